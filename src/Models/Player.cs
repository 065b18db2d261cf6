/*
 * Stores the HUD values for score, lives and level together with fonts, anchor positions and
 * textures, and draws the three values as text. The textures themselves are not drawn here; only
 * their sizes place the numbers, so Initialize must run before Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ganitha_Podda_2D.Models
{
    public class Player
    {
        #region Fields
        public SpriteFont _font,_livesFont;
        public Vector2 _scorePosition, _livesPosition, _levelPosition;
        public Texture2D _levelTexture, _livesTexture, _scoreTexture;
        public int _score,_lives,_level;

        
        #endregion

        public void Initialize(SpriteFont font,SpriteFont livesFont, Vector2 scorePosition, Vector2 livesPosition, Vector2 levelPosition, Texture2D levelTexture, Texture2D livesTexture, Texture2D scoreTexture, int score, int lives, int level)
        {
             _font = font;
            _livesFont = livesFont;
            _scorePosition = scorePosition;
            _livesPosition = livesPosition;
            _levelPosition = levelPosition;
            _levelTexture =levelTexture;
            _livesTexture = livesTexture;
            _scoreTexture = scoreTexture;

            _score = score;
            _lives = lives;
              _level = level;

    }

        public void Update(GameTime gameTime)
        {

        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Score and lives are centred on a point three quarters across their texture and
            // halfway down; with integer division a 200-pixel wide texture gives 200 / 4 * 3 = 150
            // pixels in from the anchor.
            spriteBatch.DrawString(_font,_score.ToString() ,new Vector2(_scorePosition.X+_scoreTexture.Width/4*3-_font.MeasureString(_score.ToString()).X/2, _scorePosition.Y+_scoreTexture.Height/2- _font.MeasureString(_score.ToString()).Y/2), Color.White);
            spriteBatch.DrawString(_livesFont, _lives.ToString(), new Vector2(_livesPosition.X + _livesTexture.Width / 4 * 3 - _livesFont.MeasureString(_lives.ToString()).X / 2, _livesPosition.Y + _livesTexture.Height / 2 - _livesFont.MeasureString(_lives.ToString()).Y / 2), Color.White);
            // The level label is centred on its texture both horizontally and vertically.
            spriteBatch.DrawString(_font, string.Format("LEVEL {0}",_level.ToString()) , new Vector2(_levelPosition.X + _levelTexture.Width / 2 - _font.MeasureString(string.Format("LEVEL {0}", _level.ToString())).X / 2, _levelPosition.Y + _levelTexture.Height / 2 - _font.MeasureString(string.Format("LEVEL {0}", _level.ToString())).Y / 2), Color.White);

        }
    }
}
