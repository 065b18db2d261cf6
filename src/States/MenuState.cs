/*
 * Main menu: the constructor loads the background and three button textures, places play at the
 * left, high score at bottom centre and quit at the right of the 1920×1080 layout, and starts the
 * game's title music looping. Update polls touches each frame and CheckUserInput stops the music
 * before switching to GameState or HighScoreState, or ending the process. Draw paints the
 * background, then the buttons, in one SpriteBatch pass.
 */
using Android.OS;
using Ganitha_Podda_2D.Controls;
using Ganitha_Podda_2D.Models;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using ScalingClever;
using System.Collections.Generic;

namespace Ganitha_Podda_2D.States
{
    public class MenuState : State
    {
        private List<Component> _buttons;
        public Texture2D _background;
        public Vector2 position;
        public Texture2D coins;
        public Vector2 coinPosition;
        
        public MenuState(Game1 game, GraphicsDevice graphicsDevice, ContentManager content) : base(game, graphicsDevice, content)
        {
            var playButton = content.Load<Texture2D>("Buttons/play");
            var highScoreButton = content.Load<Texture2D>("Buttons/highscore");
            var quitButton = content.Load<Texture2D>("Buttons/quit");

            var font = content.Load<SpriteFont>("Fonts/question");
            position = new Vector2(0, 0);
            coinPosition = new Vector2(100, 100);
            _background = content.Load<Texture2D>("Background/menu");

            var _screenWidth = Constants.Width;
            // Local copies of the layout size, not the device resolution.
            var _screenHeight = Constants.Height;

            // Play sits 50 pixels from the left edge with its top 50 pixels below the vertical
            // middle, at 590.
            var buttonPlay = new Button(playButton, font)

            {
                Position = new Vector2(50, _screenHeight / 2 + 50),
                Tag = 1,
                Width = playButton.Width,
                Height = playButton.Height
            };

            // High score is centred horizontally with its bottom edge 25 pixels above the screen
            // bottom.
            var buttonHighScore = new Button(highScoreButton, font)
            {
                Position = new Vector2(_screenWidth / 2 - highScoreButton.Width / 2, (_screenHeight - highScoreButton.Height - 25)),
                Tag = 2,
                Width = highScoreButton.Width,
                Height = highScoreButton.Height
            };

            // Quit mirrors play: 50 pixels from the right edge at the same height.
            var buttonQuit = new Button(quitButton, font)
            {
                Position = new Vector2((_screenWidth - 50 - quitButton.Width), _screenHeight / 2 + 50),
                Tag = 3,
                Width = quitButton.Width,
                Height = quitButton.Height
            };

            _buttons = new List<Component>() {
                buttonPlay,
                buttonHighScore,
                buttonQuit
            };

            // The title music instance belongs to Game1, so it outlives this state and every exit
            // path below must stop it.
            game._titleInstance.IsLooped = true;
            game._titleInstance.Play();
        }

        public override void Draw(GameTime gametime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();

            spriteBatch.Draw(_background, new Vector2(0, 0), Color.White);

            foreach (var component in _buttons)
            {
                component.Draw(gametime, spriteBatch);
            }

            spriteBatch.End();

        }

        public override void PostUpdate(GameTime gametime)
        {
        }

        public override void Update(GameTime gametime)
        {

            // The touch state is read once per frame and every button is checked against it; the
            // button's Tag decides the action.
            TouchCollection touchCollections = TouchPanel.GetState();
            foreach (var component in _buttons)
            {
                CheckUserInput((Button)component, touchCollections);

            }
        }

        #region Methods
        void CheckUserInput(Button button, TouchCollection touchCollection)
        {

            if (touchCollection.Count > 0)
            {
                foreach (TouchLocation touch in touchCollection)
                {
                    // Only the first frame of a touch is handled.
                    if (touch.State == TouchLocationState.Pressed)
                    {
                        // Touch coordinates are scaled into layout space before the 1×1 hit test
                        // against the button rectangle.
                        Vector2 newTouch = ResolutionScaling.Position(touch.Position);
                        Rectangle touchRec = new Rectangle((int)newTouch.X, (int)newTouch.Y, 1, 1);
                        Rectangle buttonRec = new Rectangle((int)button.Position.X, (int)button.Position.Y, button.Width, button.Height);
                        
                        if (touchRec.Intersects(buttonRec))
                        {
                            
                            if (button.Tag == 1)
                            {
                                // Stopping first keeps the looping title music from carrying over
                                // into the next state.
                                _game._titleInstance.Stop();
                                _game.ChangeState(new GameState(_game, _graphicsDevice, _content));
                            }
                            if (button.Tag == 2)
                            {
                                _game._titleInstance.Stop(); _game.ChangeState(new HighScoreState(_game, _graphicsDevice, _content));
                            }
                            if (button.Tag == 3)
                            {
                                _game._titleInstance.Stop();
                                // Ends the app by killing its own Android process rather than
                                // changing state.
                                Process.KillProcess(Process.MyPid());
                            }

                        }
                    }
                }
            }


        }
        #endregion
    }
}
