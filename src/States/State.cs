/*
 * Abstract base for screens: it keeps the game, graphics device and content manager for
 * subclasses, which call _game.ChangeState to swap screens and implement Update, PostUpdate and
 * Draw, each Draw in the subclasses here opening and closing its own SpriteBatch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace Ganitha_Podda_2D.States
{
    public abstract class State
    {
        protected ContentManager _content;
        protected GraphicsDevice _graphicsDevice;
        protected Game1 _game;
        public State(Game1 game, GraphicsDevice graphicsDevice, ContentManager content)
        {
            _game = game; _graphicsDevice = graphicsDevice;
            _content = content;
        }

        public abstract void Draw(GameTime gametime, SpriteBatch spriteBatch);
        public abstract void PostUpdate(GameTime gametime);
        public abstract void Update(GameTime gametime);

    }
}
