/*
 * Interstitial shown after a paper: it draws a background and a centred message, plays the
 * completion sound once, and after four seconds disposes the sound and replaces itself with a new
 * GameState without waiting for input.
 */
using Ganitha_Podda_2D.Managers;
using Ganitha_Podda_2D.Models;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Ganitha_Podda_2D.States
{
    public class PaperCompletedState : State
    {
        #region Field
        SpriteFont _font;
        public Texture2D _background;
        float _timer;
        SoundEffect _complete;
        SoundEffectInstance soundInstance;
        GameDataManager gameDataManager;

        #endregion
        #region Properties
        Vector2 _backgroundPosition,_levelPosition;
        string message;

        #endregion

        public PaperCompletedState(Game1 game, GraphicsDevice graphicsDevice, ContentManager content) : base(game, graphicsDevice, content)
        {
            _background = content.Load<Texture2D>("Background/papercompleted");
            _font = content.Load<SpriteFont>("Fonts/level");
            _complete = content.Load<SoundEffect>("Music/complete");

            gameDataManager = GameDataManager.Load();

            _backgroundPosition = new Vector2(0, 0);
            message = "Let's Go To Next Step";
            // The message is centred horizontally using its measured width, at 4/10 of the height
            // (432).
            _levelPosition = new Vector2(Constants.Width / 2 - _font.MeasureString(message).X / 2, Constants.Height / 10 * 4);

            
            // Playing an instance rather than the SoundEffect directly gives a handle that Update
            // can dispose.
            soundInstance = _complete.CreateInstance();
            soundInstance.IsLooped = false;
            soundInstance.Play();
        }

        public override void Draw(GameTime gametime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            
            // The background is drawn first so the message painted after it stays visible.
            spriteBatch.Draw(_background, _backgroundPosition, Color.White);
            spriteBatch.DrawString(_font,message,_levelPosition,Color.White);
            
            spriteBatch.End();
        }

        public override void PostUpdate(GameTime gametime)
        {
        }

        public override void Update(GameTime gametime)
        {
            _timer += (float)gametime.ElapsedGameTime.TotalSeconds;
            // Elapsed seconds accumulate across Update calls; the first call that pushes the total
            // past 4 performs the switch, roughly 240 frames at 60 fps.
            if (_timer > 4f)
            {
                _timer = 0f;
                // The sound is stopped and released before handing over so it does not play
                // under the new GameState.
                soundInstance.Dispose();
                _game.ChangeState(new GameState(_game,_graphicsDevice,_content));
            }

        }
    }
}
