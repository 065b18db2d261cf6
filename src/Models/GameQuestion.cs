/*
 * Holds one multiple-choice question with four answer tiles and draws it: Initialize copies all
 * fonts, positions and texts in and marks the question active, and Draw, only while active, paints
 * the same texture at each answer position and centres the texts on it. Update does nothing, and
 * the stored correct answer number is not read anywhere in this class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ganitha_Podda_2D.Models
{
    public class GameQuestion
    {
        public Texture2D _texture;
        public SpriteFont _font;
        public SpriteFont _answerFont;

        public Vector2 _questionPosition;
        public Vector2 _answerOnePosition, _answerTwoPosition, _answerThreePosition, _answerFourPosition;

        public string _questionText, _answerOne, _answerTwo, _answerThree, _answerFour;
        public int _correctAnswer;
        public bool _isActive;

        /// <summary>
        /// Must run before Draw, which dereferences the texture and fonts set here.
        /// </summary>
        public void Initialize(Texture2D texture, SpriteFont font, SpriteFont answerFont, Vector2 questionPosition,
            Vector2 answerOnePosition, Vector2 answerTwoPosition, Vector2 answerThreeposition, Vector2 answerFourPosition,
            string questionText, string answerOne, string answerTwo, string answerThree, string answerFour, int correctAnswer)
        {

            _texture = texture;
            _font = font;
            _answerFont = answerFont;
            _questionPosition = questionPosition;
            _answerOnePosition = answerOnePosition;
            _answerTwoPosition = answerTwoPosition;
            _answerThreePosition = answerThreeposition;
            _answerFourPosition = answerFourPosition;
            _questionText = questionText;
            _answerOne = answerOne;
            _answerTwo = answerTwo;
            _answerThree = answerThree;
            _answerFour = answerFour;
            _correctAnswer = correctAnswer;
            _isActive = true;
        }

        public void Update(GameTime gameTime)
        {

        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (_isActive)
            {
                // All four tiles share one texture, so the tile size used for centring below is
                // the same for every answer.
                spriteBatch.Draw(_texture, _answerOnePosition, Color.White);
                spriteBatch.Draw(_texture, _answerTwoPosition, Color.White);
                spriteBatch.Draw(_texture, _answerThreePosition, Color.White);
                spriteBatch.Draw(_texture, _answerFourPosition, Color.White);

                // The string drawn ends in " = ?" but only _questionText is measured, so the X
                // shift is half the width of the bare question text.
                spriteBatch.DrawString(_font, string.Format("{0} = ?",_questionText), new Vector2(_questionPosition.X-_font.MeasureString(_questionText).X/2, _questionPosition.Y), Color.White);

                // Centres the answer on its tile: tile origin plus half the texture size minus
                // half the text size; a 300×120 tile at (100, 500) with text measuring 40×30 puts
                // the text at (230, 545). Half the texture size uses integer division.
                spriteBatch.DrawString(_answerFont, _answerOne, new Vector2(_answerOnePosition.X + _texture.Width / 2 - _answerFont.MeasureString(_answerOne).X / 2, _answerOnePosition.Y + _texture.Height / 2 - _answerFont.MeasureString(_answerOne).Y / 2), Color.Black);

                spriteBatch.DrawString(_answerFont, _answerTwo, new Vector2(_answerTwoPosition.X + _texture.Width / 2 - _answerFont.MeasureString(_answerTwo).X / 2, _answerTwoPosition.Y + _texture.Height / 2 - _answerFont.MeasureString(_answerTwo).Y / 2), Color.Black);

                spriteBatch.DrawString(_answerFont, _answerThree, new Vector2(_answerThreePosition.X + _texture.Width / 2 - _answerFont.MeasureString(_answerThree).X / 2, _answerThreePosition.Y + _texture.Height / 2 - _answerFont.MeasureString(_answerThree).Y / 2), Color.Black);

                spriteBatch.DrawString(_answerFont, _answerFour, new Vector2(_answerFourPosition.X + _texture.Width / 2 - _answerFont.MeasureString(_answerFour).X / 2, _answerFourPosition.Y + _texture.Height / 2 - _answerFont.MeasureString(_answerFour).Y / 2), Color.Black);
            }
        }
    }
}
