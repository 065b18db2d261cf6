using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Ganitha_Podda_2D.Controls;
using Ganitha_Podda_2D.Managers;
using Ganitha_Podda_2D.Models;
using Ganitha_Podda_2D.States;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using ScalingClever;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

namespace Ganitha_Podda_2D.Tests
{
    /// <summary>
    /// One real Game1 for the whole run (MonoGame keeps one game a process), driven on the test thread
    /// one Update a frame. Each test starts at the menu with a fresh HOME, so gamedata.xml is its own.
    /// </summary>
    static class Play
    {
        public static readonly Game1 Game = Start();

        static readonly MethodInfo AddEvent = typeof(TouchPanel).GetMethod("AddEvent",
            BindingFlags.NonPublic | BindingFlags.Static, new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) });

        static Game1 Start()
        {
            NewHome();
            var game = new Game1 { IsFixedTimeStep = false };
            game.RunOneFrame();
            return game;
        }

        /// <summary>A fresh HOME, which is also the Personal folder, as the launcher makes it.</summary>
        static void NewHome()
        {
            var home = Directory.CreateTempSubdirectory().FullName;
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", home);
        }

        /// <summary>A fresh HOME holding the given progress (none: no gamedata.xml), and the menu.</summary>
        public static void Menu(GameData saved = null)
        {
            _ = Game; // the game starts first, with a HOME of its own
            NewHome();
            if (saved != null)
                GameDataManager.Save(new GameDataManager(saved));
            Game.ChangeState(new MenuState(Game, Game.GraphicsDevice, Game.Content));
            Frame();
        }

        public static GameData Saved => GameDataManager.Load().GameData;

        public static State Current => Get<State>(Game, "_currentState");

        public static State Next => Get<State>(Game, "_nextState");

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void Frame()
        {
            Game.RunOneFrame();
        }

        /// <summary>Runs the current state's own clock forward.</summary>
        public static void Wait(double seconds)
        {
            Current.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds)));
        }

        /// <summary>
        /// A tap at a point of the virtual screen: the finger is down for one frame, then lifted, and
        /// the screen on which it is lifted sees that too where asked.
        /// </summary>
        public static void Tap(Vector2 at, bool actOnRelease = false)
        {
            var screen = ResolutionScaling.Destination();
            var position = screen.Location.ToVector2() + at * screen.Width / Constants.Width;
            AddEvent.Invoke(null, new object[] { 0, TouchLocationState.Pressed, position });
            Frame();
            AddEvent.Invoke(null, new object[] { 0, TouchLocationState.Released, position });
            if (actOnRelease)
                Frame();
            else
                TouchPanel.GetState();
        }

        /// <summary>Taps the current screen's button with this tag.</summary>
        public static void Button(int tag, bool actOnRelease = false)
        {
            var button = Get<List<Component>>(Current, "_buttons").Cast<Button>().Single(b => b.Tag == tag);
            Tap(button.Position + new Vector2(button.Width, button.Height) / 2, actOnRelease);
        }

        /// <summary>Taps answer tile 1 to 4 of the question on screen.</summary>
        public static void Answer(int number)
        {
            var question = Get<GameQuestion>(Current, "_question");
            var tiles = new[] { question._answerOnePosition, question._answerTwoPosition, question._answerThreePosition, question._answerFourPosition };
            Tap(tiles[number - 1] + new Vector2(question._texture.Width, question._texture.Height) / 2);
        }
    }
}
