/*
 * Shows the game-over background, plays the game's shared game-over sound once, and after five
 * seconds stops that sound and queues MenuState.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Ganitha_Podda_2D.States
{
    public  class GameOverState : State
    {
        public Texture2D _background;
        private float timer;
        
        public GameOverState(Game1 game, GraphicsDevice graphicsDevice, ContentManager content) : base(game, graphicsDevice, content)
        {
            _background = content.Load<Texture2D>("Background/gameover");
            // The shared instance on Game1 is used, not a new one, so Update can stop this exact
            // sound through _game.
            game._gameoverInstance.IsLooped = false;
            game._gameoverInstance.Play();
        }

        public override void Draw(GameTime gametime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(_background, new Vector2(0, 0), Color.White);
            spriteBatch.End();
        }

        public override void PostUpdate(GameTime gametime)
        {
        }

        public override void Update(GameTime gametime)
        {
            // Once more than five seconds have passed, the sound is stopped before the menu is
            // queued, so it does not keep playing over the menu.
            timer += (float) gametime.ElapsedGameTime.TotalSeconds;
            if (timer > 5)
            {
                timer = 0;
                _game._gameoverInstance.Stop();
                _game.ChangeState(new MenuState(_game, _graphicsDevice, _content));
            }
        }
    }
}
