/*
 * End screen shown after the game is finished. It plays the completion sound once through its own
 * instance and offers reset and back buttons. Each frame it hit-tests released touches, in virtual
 * coordinates, against both buttons. Reset clears the saved progress fields and returns to the
 * menu; back returns to the menu with saved data untouched. Five seconds after the state is
 * created, its sound instance is disposed.
 */
using System.Collections.Generic;
using Ganitha_Podda_2D.Controls;
using Ganitha_Podda_2D.Managers;
using Ganitha_Podda_2D.Models;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using ScalingClever;

namespace Ganitha_Podda_2D.States
{
    public class GameCompletedState : State
    {
        public Texture2D _background;
        private Texture2D _reset;
        private Texture2D _exit;
        private float timer;
        private SoundEffect _complete;
        private SoundEffectInstance soundInstance;
        
        private Vector2 _backgroundPosition;
        private Vector2 _resetPosition;
        private Vector2 _exitPosition;
        
        private List<Component> _buttons;
        private SpriteFont _font;
        
        private GameDataManager gameDataManager;
        public GameCompletedState(Game1 game, GraphicsDevice graphicsDevice, ContentManager content) : base(game, graphicsDevice,
            content)
        {
            _background = content.Load<Texture2D>("Background/gamecompleted");
            _complete = content.Load<SoundEffect>("Music/complete");
            _reset = content.Load<Texture2D>("Buttons/reset");
            _exit = content.Load<Texture2D>("Buttons/back");
            _font = content.Load<SpriteFont>("Fonts/score");
            _backgroundPosition = new Vector2(0, 0);
            // Both buttons sit at three quarters of the height. With 100-pixel buttons, reset
            // spans centre-200 to centre-100 and back spans centre+100 to centre+200, so they
            // mirror each other around the centre.
            _resetPosition = new Vector2(Constants.Width / 2 - (_reset.Width * 2), Constants.Height / 4 * 3);
            _exitPosition = new Vector2(Constants.Width / 2 + (_exit.Width), Constants.Height / 4 * 3);
            var buttonReset = new Button(_reset, _font)
            {
                Position = _resetPosition,
                Tag = 1,
                Width = _reset.Width,
                Height = _reset.Height
            };
            // Tag 2 marks the back button, and its texture is Buttons/back even though the field
            // is named _exit.
            var buttonExit = new Button(_exit, _font)
            {
                Position = _exitPosition,
                Tag = 2,
                Width = _exit.Width,
                Height = _exit.Height
            };
            _buttons = new List<Component>()
            {
                buttonReset,
                buttonExit
            };
    
             // The sound starts when the state is constructed, which is the frame the switch is
             // requested, one Update before the state becomes current.
             soundInstance = _complete.CreateInstance();
             soundInstance.IsLooped = false;
             soundInstance.Play();
        }

        public override void Draw(GameTime gametime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(_background, _backgroundPosition, Color.White);
            foreach (var button in _buttons)
            {
                button.Draw(gametime, spriteBatch);
            }
            spriteBatch.End();
        }

        public override void PostUpdate(GameTime gametime)
        {
        }

        public override void Update(GameTime gametime)
        {
            // Touch state is read once and shared by both button checks.
            TouchCollection touchState = TouchPanel.GetState();
            foreach (var component in _buttons)
            {
                CheckUserInput((Button) component, touchState);
            }

            // Timing is taken from elapsed game time, so disposal happens after about five
            // seconds, whatever the frame rate.
            timer += (float) gametime.ElapsedGameTime.TotalSeconds;
            if (timer > 5)
            {
                timer = 0;
                soundInstance.Dispose();
            }
        }

        private void CheckUserInput(Button button, TouchCollection touchCollection)
        {
            if (touchCollection.Count > 0)
            {
                foreach (var touch in touchCollection)
                {
                    if (touch.State == TouchLocationState.Released)
                    {
                        // The touch is mapped into virtual coordinates so it matches the button
                        // positions, then tested as a 1x1 rectangle against the button bounds.
                        var position = ResolutionScaling.Position(touch.Position);
                        var touchArea = new Rectangle((int)position.X, (int)position.Y, 1, 1);
                        var buttonArea = new Rectangle((int) button.Position.X, (int) button.Position.Y, button.Width,
                            button.Height);
                        if (touchArea.Intersects(buttonArea))
                        {
                            if (button.Tag == 1)
                            {
                                // Fresh data is loaded and only the progress fields are reset, to
                                // worksheet 1 and level 1 with zero score, medal and Completed.
                                // Fields not set here, such as Active, keep their saved values, so
                                // a purchase survives the reset.
                                gameDataManager = GameDataManager.Load();
                                var data = gameDataManager.GameData;
                                data.Completed = 0;
                                data.CurrentWorkSheet = 1;
                                data.Level = 1;
                                data.Medal = 0;
                                data.Score = 0;
                                GameDataManager.Save(new GameDataManager(data));
                                _game.ChangeState(new MenuState(_game ,_graphicsDevice, _content));
                            }

                            if (button.Tag == 2)
                            {
                                _game.ChangeState(new MenuState(_game ,_graphicsDevice, _content));
                            }
                        }
                    }
                }
            }
        }
    }
}
