/*
 * Draws a texture at a whole-pixel position, tinted by PreColor. Update does nothing, so the
 * button keeps no per-frame state, and Width, Height and Tag are not read here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;


namespace Ganitha_Podda_2D.Controls
{
    public class Button : Component
    {
        Texture2D _texture;

        public Vector2 Position { get; set; }

        public Color PreColor { get; set; }

        public int Width { get; set; }
        public int Height { get; set; }

        public int Tag { get; set; }

        public Vector2 Vector
        {
            // Casting each coordinate to int truncates toward zero, so a Position of (3.7, -2.4)
            // draws at (3, -2).
            get => new Vector2((int)Position.X, (int)Position.Y);
        }

        public Button(Texture2D texture, SpriteFont font)
        {
            _texture = texture;

            PreColor = Color.White;
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {

            spriteBatch.Draw(_texture, Vector, PreColor);
        }

        public override void Update(GameTime gameTime)
        {
          
        }
    }
}
