/*
 * Shows a red "activation failed" message over the game background for just over two seconds, then
 * queues a return to MenuState. It shows the same layout and timing as BuySucessState.
 */
using Ganitha_Podda_2D.Models;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ganitha_Podda_2D.States
{
    public class BuyFailedState : State
    {
        public  Texture2D _background;
        private SpriteFont _font;
        private float timer;
        
        private Vector2 _backgroundPosition;
        private Vector2 _messagePosition;
        private Vector2 _messageTwoPosition;
        
        private string message = "Activation Failed!";
        private string messageTwo = "Try Again";
        
        public BuyFailedState(Game1 game, GraphicsDevice graphicsDevice, ContentManager content) : base(game, graphicsDevice, content)
        {
            _background = content.Load<Texture2D>("Background/game");
            _backgroundPosition = new Vector2(0,0);
            _font = content.Load<SpriteFont>("Fonts/message");
            // Text is centred horizontally with Width/2 minus half the measured text width. For
            // example, with a width of 800 and a text 300 wide, X is 250, and the line starts at
            // half the height.
            _messagePosition = new Vector2(Constants.Width / 2 - (_font.MeasureString(message).X / 2), Constants.Height / 2);
            // The second line starts one text height of the first message below the first line.
            _messageTwoPosition = new Vector2(Constants.Width / 2 - (_font.MeasureString(messageTwo).X / 2),
                Constants.Height / 2 + _font.MeasureString(message).Y);
        }

        public override void Draw(GameTime gametime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(_background, _backgroundPosition, Color.White);
            spriteBatch.DrawString(_font, message, _messagePosition, Color.Red);
            spriteBatch.DrawString(_font, messageTwo, _messageTwoPosition, Color.Red);
            spriteBatch.End();
        }

        public override void PostUpdate(GameTime gametime)
        {
        }

        public override void Update(GameTime gametime)
        {
            // Elapsed seconds build up each frame, and the switch happens on the first frame where
            // more than two seconds have passed.
            timer += (float)gametime.ElapsedGameTime.TotalSeconds;
            if (timer > 2)
            {
                timer = 0;
                // The switch is only queued; Game1 makes it at the start of its next Update.
                _game.ChangeState(new MenuState(_game, _graphicsDevice, _content));    
            }
        }
    }
}
