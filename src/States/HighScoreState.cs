using System.Collections.Generic;
using Ganitha_Podda_2D.Controls;
using Ganitha_Podda_2D.Managers;
using Ganitha_Podda_2D.Models;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace Ganitha_Podda_2D.States
{
    /// <summary>
    /// Shows the saved score and the cup for the saved medal, with buttons to play again or go back
    /// to the menu.
    /// </summary>
    public class HighScoreState : State
    {

        //Collection of buttons
        private List<Component> _buttons;

        // font for the user's score
        private readonly SpriteFont _font;

        // Buttons to play again, Home screen
        private readonly Texture2D _next;
        private readonly Texture2D _exit;

        // background screen
        public Texture2D _background;
        public Texture2D _medal;

        GameDataManager gameDataManager;

        /// <summary>
        /// Gets the player's score
        /// </summary>
        public int _score;

        //Load the music
        SoundEffect title;
        SoundEffectInstance titleInstance;

        //Position fot the elements on high sccore screen.
        private readonly Vector2 _backgroundPosition;
        private readonly Vector2 _scorePosition;
        private readonly Vector2 _medalPosition;
        private readonly Vector2 _nextPosition;
        private readonly Vector2 _exitPosition;

        public HighScoreState(Game1 game,
            GraphicsDevice graphicsDevice,
            ContentManager content)
            : base(game, graphicsDevice, content)
        {
            //Load the images to class
            _background = content.Load<Texture2D>("Background/highscore");
            _font = content.Load<SpriteFont>("Fonts/scoremedium");
            content.Load<Texture2D>("Buttons/play");
            title = content.Load<SoundEffect>("Music/title");

            _next = content.Load<Texture2D>("Buttons/next");
            _exit = content.Load<Texture2D>("Buttons/backsmall");

            //Get the data from the GameDatamanager class
            gameDataManager = GameDataManager.Load();
            _score = gameDataManager.GameData.Score;
            // The cup image is chosen from the saved Medal value before loading, since the asset
            // name depends on it.
            var medal =GetMedal(gameDataManager.GameData.Medal);
            _medal = content.Load<Texture2D>(medal);

            //Asseign the values to the positons.
            _backgroundPosition = new Vector2(0, 0);
            // The score text is centred: half its measured width is taken off the screen's middle
            // x.
            _scorePosition = new Vector2(Constants.Width / 2 - _font.MeasureString(_score.ToString()).X / 2, Constants.Height / 10 * 4);
            _medalPosition = new Vector2(Constants.Width / 2 - _medal.Width / 2, Constants.Height / 10 * 5);
            // The play-again and back buttons sit at a quarter and three quarters of the screen
            // width, both three quarters of the way down.
            _nextPosition = new Vector2(Constants.Width / 4 - _next.Width / 2, Constants.Height / 4 * 3);
            _exitPosition = new Vector2(Constants.Width / 4 * 3 - _exit.Width / 2, Constants.Height / 4 * 3);

            //Create the buttons
            var playAgainButton = new Button(_next, _font)
            {
                Position = _nextPosition,
                Tag = 1,
                Width = _next.Width,
                Height = _next.Height
            };

            var closeButton = new Button(_exit, _font)
            {
                Position = _exitPosition,
                Tag = 2,
                Width = _exit.Width,
                Height = _exit.Height
            };

            //Adjusting buttons to collection of buttons
            _buttons = new List<Component>()
            {
                playAgainButton,closeButton
            };

            //Players the background music
            titleInstance = title.CreateInstance();
            // The title music loops until one of the buttons stops it.
            titleInstance.IsLooped = true;
            titleInstance.Play();
        }

        // change the score to a string, figure out the center of the string
        // then draw the score just above to the center of the screen
        public override void Draw(GameTime gametime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
           spriteBatch.Draw(_background, _backgroundPosition, Color.White);
            spriteBatch.DrawString(_font, _score.ToString(), _scorePosition, Color.White);

            //Draw the medal.
            spriteBatch.Draw(_medal, _medalPosition, Color.White);

            //Draws the buttons
            foreach (var button in _buttons)
            {
                button.Draw(gametime, spriteBatch);
            }


            spriteBatch.End();
        }

        public override void PostUpdate(GameTime gametime)
        {
        }

        // provide the menu buttons to the user
        // user chooses to play game, go to menu or close
        public override void Update(GameTime gametime)
        {
            var touchCollection = TouchPanel.GetState();
            foreach (var component in _buttons)
            {
                // Every button is tested against the same touches; each one checks only its own
                // rectangle.
                CheckUserInput((Button)component, touchCollection);
            }
        }

        // checks the user input (if the button is pressed)
        private void CheckUserInput(Button button, TouchCollection touchCollection)
        {
            if (touchCollection.Count > 0)
            {
                foreach (var touch in touchCollection)
                {
                    // Only Pressed counts, so a finger held down across frames does not trigger a
                    // button again.
                    if (touch.State == TouchLocationState.Pressed)
                    {
                        var position = ScalingClever.ResolutionScaling.Position(touch.Position);
                        var touchArea = new Rectangle((int)position.X, (int)position.Y, 1, 1);
                        var buttonArea = new Rectangle((int)button.Position.X, (int)button.Position.Y,
                            button.Width, button.Height);
                        if (touchArea.Intersects(buttonArea))
                        {
                            // Tag 1 starts a new GameState, which reloads the saved worksheet and
                            // level. Tag 2 returns to the menu.
                            if (button.Tag == 1)
                            {
                                // The music is stopped and released before the state changes;
                                // otherwise the looped sound would keep playing on the next screen.
                                titleInstance.Dispose();
                                _game.ChangeState(new GameState(_game, _graphicsDevice, _content));
                            }
                            if (button.Tag == 2)
                            {
                                titleInstance.Dispose();
                                _game.ChangeState(new MenuState(_game, _graphicsDevice, _content));
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Medal 1 shows the silver cup, and 2 or 3 show the gold cup. Any other value, including
        /// 0, falls back to the silver cup.
        /// </summary>
        private string GetMedal(int medal) 
        { 
            if (medal == 1)
            {
                return "Buttons/silvercup";
            }
            else if (medal == 2)
            {
                return "Buttons/goldcup";
            }
            else if (medal == 3)
            {
                return "Buttons/goldcup";
            }
            else
            {
                return "Buttons/silvercup";
            }
        }
    }
}
