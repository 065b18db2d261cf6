/*
 * Shows the level-completed screen: the constructor loads its art and fonts, reads saved progress
 * through GameDataManager.Load, lays out a star with a level number, the score and two buttons,
 * and starts the completion sound once. Each Update polls the touch panel and hands every button
 * to CheckUserInput, which replaces this state with a new GameState or MenuState; separately,
 * after five seconds the sound instance is disposed. Draw paints everything in one SpriteBatch
 * pass.
 */
using Ganitha_Podda_2D.Controls;
using Ganitha_Podda_2D.Managers;
using Ganitha_Podda_2D.Models;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using ScalingClever;
using System.Collections.Generic;

namespace Ganitha_Podda_2D.States
{
    public class LevelCompletedState : State
    {
        #region Field
        private List<Component> _buttons;
        private SpriteFont _font;
        private SpriteFont _levelFont;
        private Texture2D _background, _star, _next, _exit;
        float timer;
        SoundEffect _complete;
        SoundEffectInstance soundInstance;
        GameDataManager gameDataManager;
        #endregion
        #region Property
        Vector2 _starPosition, _levelPosition, _scorePosition,_nextPosition,_exitPosition;


        #endregion



        public LevelCompletedState(Game1 game, GraphicsDevice graphicsDevice, ContentManager content) : base(game, graphicsDevice, content)
        {
            _font = content.Load<SpriteFont>("Fonts/scoremedium");
            _levelFont = content.Load<SpriteFont>("Fonts/level");
            _background = content.Load<Texture2D>("Background/levelcompleted");
            _star = content.Load<Texture2D>("Buttons/star");
            _complete = content.Load<SoundEffect>("Music/complete");
            _next = content.Load<Texture2D>("Buttons/next");
            _exit = content.Load<Texture2D>("Buttons/backsmall");

            gameDataManager = GameDataManager.Load();
            // The star is centred horizontally and its top sits at 5/20 of the height: 1080 / 20 *
            // 5 = 270.
            _starPosition = new Vector2(Constants.Width / 2 - _star.Width / 2, Constants.Height / 20 * 5);
            // Centres the level number on the star using its measured size; the number is the
            // stored Level minus one, the same expression Draw prints, so the measured text
            // matches the drawn text.
            _levelPosition = new Vector2(_starPosition.X + _star.Width / 2 - _levelFont.MeasureString((gameDataManager.GameData.Level - 1).ToString()).X / 2, _starPosition.Y + _star.Height / 2 - _levelFont.MeasureString((gameDataManager.GameData.Level - 1).ToString()).Y / 2);
            // The score is centred horizontally at 6/10 of the height, 648 pixels.
            _scorePosition = new Vector2(Constants.Width / 2 - _font.MeasureString(gameDataManager.GameData.Score.ToString()).X / 2, Constants.Height / 10 * 6);
            // Next and exit sit on either side of the centre line at three quarters of the height
            // (810); with both textures 300 wide, next spans 610 to 910 and exit starts at 1010,
            // leaving 50 pixels each side of the centre.
            _nextPosition = new Vector2(Constants.Width / 2 - _next.Width / 6 * 7, Constants.Height / 4 * 3);
            _exitPosition = new Vector2(Constants.Width / 2 + _exit.Width / 6, Constants.Height / 4 * 3);

            var buttonNext = new Button(_next, _font)
            {
                Position = _nextPosition,
                Tag = 1,
                Width = _next.Width,
                Height = _next.Height
            };
            
            var buttonExit = new Button(_exit, _font)
            {
                Position = _exitPosition,
                Tag = 2,
                Width = _exit.Width,
                Height = _exit.Height
            };

            _buttons = new List<Component>() {
                buttonNext,
                buttonExit
            };
            // A separate instance is created so Update can dispose it after the delay.
            soundInstance = _complete.CreateInstance();
            soundInstance.IsLooped = false;
            soundInstance.Play();
        }

        public override void Draw(GameTime gametime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(_background, new Vector2(0, 0), Color.White);
            spriteBatch.Draw(_star, _starPosition, Color.White);
            spriteBatch.DrawString(_levelFont, (gameDataManager.GameData.Level - 1).ToString(), _levelPosition, new Color(191, 45, 6));
            spriteBatch.DrawString(_font, gameDataManager.GameData.Score.ToString(), _scorePosition, Color.White);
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
            TouchCollection touchCollections = TouchPanel.GetState();
            foreach (var component in _buttons)
            {
                CheckUserInput((Button)component, touchCollections);

            }

            timer += (float)gametime.ElapsedGameTime.TotalSeconds;

            // After five seconds the instance is disposed and the timer restarts; the screen
            // itself stays until a button is touched.
            if (timer > 5f)
            {
                timer = 0f;
                soundInstance.Dispose();
            }
        }

        #region Methods
        void CheckUserInput(Button button, TouchCollection touchCollection)
        {
            if (touchCollection.Count > 0)
            {
                foreach (TouchLocation touch in touchCollection)
                {
                    // Only the Pressed state counts, so a held finger acts once rather than on
                    // every frame.
                    if (touch.State == TouchLocationState.Pressed)
                    {
                        // Raw touch coordinates are mapped through ResolutionScaling into the
                        // 1920×1080 layout space the buttons were placed in, then tested as a 1×1
                        // rectangle against the button bounds.
                        Vector2 newTouch = ResolutionScaling.Position(touch.Position);
                        Rectangle touchRec = new Rectangle((int)newTouch.X, (int)newTouch.Y, 1, 1);
                        Rectangle buttonRec = new Rectangle((int)button.Position.X, (int)button.Position.Y, button.Width, button.Height);

                        if (touchRec.Intersects(buttonRec))
                        {

                            // Tag 1 is the next button and tag 2 the exit button, as assigned in
                            // the constructor.
                            if (button.Tag == 1)
                            {
                                _game.ChangeState(new GameState(_game, _graphicsDevice, _content));
                            }
                            if (button.Tag == 2)
                            {
                                _game.ChangeState(new MenuState(_game, _graphicsDevice, _content));
                            }

                        }
                    }
                }
            }


        }


        #endregion
    }
}
