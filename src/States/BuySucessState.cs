/*
 * Shows a green "activation success" message over the game background for just over two seconds,
 * then queues a return to MenuState. Its layout and timing match BuyFailedState.
 */
using Ganitha_Podda_2D.Models;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Ganitha_Podda_2D.States
{
    public class BuySucessState : State
    {
        public Texture2D _background;
        private float timer;
        private SpriteFont _font;
        
        private Vector2 _backgroundPosition;
        private Vector2 _lineOnePosition;
        private Vector2 _lineTwoPosition;
        
        private string lineOne = "Activation Success!";
        private string lineTwo = "Thank You";
        public BuySucessState(Game1 game, GraphicsDevice graphicsDevice, ContentManager content) : base(game, graphicsDevice, content)
        {
            _background = content.Load<Texture2D>("Background/game");
            _font = content.Load<SpriteFont>("Fonts/message");
            // Each line is centred horizontally with Width/2 minus half its measured width, and
            // the first line starts at half the height.
            _lineOnePosition = new Vector2(Constants.Width / 2 - (_font.MeasureString(lineOne).X / 2), Constants.Height / 2);
            // The second line is placed one text height of the first line below the first line.
            _lineTwoPosition = new Vector2(Constants.Width / 2 - (_font.MeasureString(lineTwo).X / 2),
                Constants.Height / 2 + _font.MeasureString(lineOne).Y);
            _backgroundPosition = new Vector2(0,0);
        }

        public override void Draw(GameTime gametime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(_background, _backgroundPosition, Color.White);
            spriteBatch.DrawString(_font, lineOne, _lineOnePosition, Color.Green);
            spriteBatch.DrawString(_font, lineTwo, _lineTwoPosition, Color.Green);
            spriteBatch.End();
        }

        public override void PostUpdate(GameTime gametime)
        {
        }

        public override void Update(GameTime gametime)
        {
            // Seconds build up across frames, and the first frame past two seconds queues the
            // menu. Resetting the timer keeps it from queuing again before the switch takes
            // effect.
            timer += (float)gametime.ElapsedGameTime.TotalSeconds;
            if (timer > 2)
            {
                timer = 0;
                _game.ChangeState(new MenuState(_game, _graphicsDevice, _content));    
            }
        }
    }
}
