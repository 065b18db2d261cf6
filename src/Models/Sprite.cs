/*
 * A basic sprite that draws its texture at Position and its text in red at the same top-left
 * corner; Update is an empty virtual for subclasses to override, and isRemoved is neither set nor
 * read in this class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace Ganitha_Podda_2D.Models
{
   public class Sprite
    {
        #region Field

        protected Texture2D _texture;

        protected SpriteFont _font;
        #endregion

        #region Properties
        public Vector2 Position;
        public bool isRemoved = false;
        public String _text;
        #endregion

        public Sprite(Texture2D texture,SpriteFont font,string text)
        {
            _texture = texture; _font = font;
            _text = text;
        }

        public virtual void Update(GameTime gametime, List<Sprite> sprites)
        {
          
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(_texture, Position, Color.White);
            spriteBatch.DrawString(_font, _text, Position, Color.Red);
        }
    }
}
