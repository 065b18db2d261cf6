/*
 * Purchase prompt showing two question lines, a payment note near the bottom, and yes and no
 * buttons. Each frame, every button is hit-tested against released touches mapped into virtual
 * coordinates. Yes starts an in-app purchase, and its result leads to BuySucessState or
 * BuyFailedState; on success, it first saves the game data again with Active set to 1. No goes
 * straight back to MenuState.
 */
using System.Collections.Generic;
using Ganitha_Podda_2D.Controls;
using Ganitha_Podda_2D.Managers;
using Ganitha_Podda_2D.Models;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using ScalingClever;

namespace Ganitha_Podda_2D.States
{
    public class BuyGameState : State
    {
        public  Texture2D _background;
        private Texture2D _yes;
        private Texture2D _no;

        private Vector2 _backgroundPosition;
        private Vector2 _yesPosition;
        private Vector2 _noPosition;
        private Vector2 _messagePosition;
        private Vector2 _messageTwoPosition;
        private Vector2 _messageThreePosition;
        
        private List<Component> _buttons;
        private SpriteFont _font;
        
        private string lineOne = "Do You Want To Play All";
        private string lineTwo = "Questions and Levels?";
        private string lineThree = "Pay with a debit or credit card";

        public BuyGameState(Game1 game, GraphicsDevice graphicsDevice, ContentManager content) : base(game, graphicsDevice, content)
        {
            _background = content.Load<Texture2D>("Background/game");
            _backgroundPosition = new Vector2(0,0);
            _yes = content.Load<Texture2D>("Buttons/yes");
            _no = content.Load<Texture2D>("Buttons/no");
            _font = content.Load<SpriteFont>("Fonts/message");
            // Integer division runs before the multiply, so for a 200-pixel button yes starts at
            // centre minus 250 (200/4*5) and ends at centre minus 50. No starts at centre plus 50,
            // leaving an equal gap on both sides of the centre.
            _yesPosition = new Vector2( Constants.Width / 2 - (_yes.Width / 4 * 5), Constants.Height / 4 * 2);
            _noPosition = new Vector2(Constants.Width / 2 + (_no.Width / 4), Constants.Height / 4 * 2);
            // Tag identifies the button in CheckUserInput: 1 starts the purchase and 2 cancels.
            var buttonYes = new Button(_yes, _font)
            {
                Position = _yesPosition,
                Tag = 1,
                Width = _yes.Width,
                Height = _yes.Height
            };
            var buttonNo = new Button(_no, _font)
            {
                Position = _noPosition,
                Tag = 2,
                Width = _no.Width,
                Height = _no.Height
            };
            _buttons = new List<Component>()
            {
                buttonYes,
                buttonNo
            };
            // The first two lines are centred at a quarter of the height, and the second line sits
            // one text height of the first line lower.
            _messagePosition = new Vector2(Constants.Width / 2 - (_font.MeasureString(lineOne).X / 2), Constants.Height / 4);
            _messageTwoPosition = new Vector2(Constants.Width / 2 - (_font.MeasureString(lineTwo).X / 2),
                Constants.Height / 4 + _font.MeasureString(lineOne).Y);
            // The payment note is placed two of its own text heights above the bottom edge.
            _messageThreePosition = new Vector2(Constants.Width / 2 - (_font.MeasureString(lineThree).X / 2),
                Constants.Height - _font.MeasureString(lineThree).Y *2);
        }

        public override void Draw(GameTime gametime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(_background, _backgroundPosition, Color.White);
            spriteBatch.DrawString(_font, lineOne, _messagePosition, Color.White);
            spriteBatch.DrawString(_font, lineTwo, _messageTwoPosition, Color.White);
            spriteBatch.DrawString(_font, lineThree, _messageThreePosition, Color.White);
            foreach (var button in _buttons)
            {
                button.Draw(gametime,spriteBatch);
            }
            spriteBatch.End();
        }

        public override void PostUpdate(GameTime gametime)
        {
        }

        public override void Update(GameTime gametime)
        {
            // Touch state is read once per frame and shared by every button check, so all buttons
            // see the same touches.
            TouchCollection touchState = TouchPanel.GetState();
            foreach (var component in _buttons)
            {
                // The cast holds because only Button instances are put into _buttons.
                CheckUserInput((Button)component, touchState);    
            }
        }

        private void CheckUserInput(Button button, TouchCollection touchCollection)
        {
            if (touchCollection.Count > 0)
            {
                foreach (var touch in touchCollection)
                {
                    // Only touches in the Released state count, so a button acts when the finger
                    // lifts, not when it goes down.
                    if (touch.State == TouchLocationState.Released)
                    {
                        // Screen coordinates are mapped into the virtual coordinate space the
                        // buttons were placed in, otherwise hits would be off on screens of other
                        // sizes.
                        var position = ResolutionScaling.Position(touch.Position);
                        // A 1x1 rectangle at the touch point intersects the button rectangle
                        // exactly when the point lies inside the button.
                        var touchArea = new Rectangle((int)position.X, (int)position.Y, 1, 1);
                        var buttonArea = new Rectangle((int) button.Position.X, (int) button.Position.Y, button.Width,
                            button.Height);
                        if (touchArea.Intersects(buttonArea))
                        {
                            if (button.Tag == 1)
                            {
                                // Make returns a task with a boolean result, and the continuation
                                // runs after the purchase flow finishes. The state change it
                                // requests is still only queued, so it is applied on a later
                                // Update.
                                new InAppBilling().Make("ganithapoddapr1").ContinueWith((b) =>
                                {
                                    if (b.Result)
                                    {
                                        // The saved data is loaded first so that score, progress
                                        // and medal are copied over unchanged, and only Active is
                                        // set to 1.
                                        var manager = GameDataManager.Load();
                                        GameDataManager.Save(new GameDataManager(new GameData
                                        {
                                            Score = manager.GameData.Score,
                                            Active = 1,
                                            Completed = manager.GameData.Completed,
                                            CurrentWorkSheet = manager.GameData.CurrentWorkSheet,
                                            Level = manager.GameData.Level,
                                            Medal = manager.GameData.Medal
                                        }));
                                        _game.ChangeState(new BuySucessState(_game, _graphicsDevice, _content));
                                    }
                                    else
                                    {
                                        _game.ChangeState(new BuyFailedState(_game, _graphicsDevice, _content));
                                    }
                                });
                            }

                            if (button.Tag == 2)
                            {
                                // Cancel discards the prompt and returns to the menu without
                                // touching saved data.
                                _game.ChangeState(new MenuState(_game, _graphicsDevice, _content));
                            }
                        }
                    }
                }
            }
        }
    }
}
