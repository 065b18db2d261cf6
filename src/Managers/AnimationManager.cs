/*
 * Steps and draws a frame animation: Update adds elapsed seconds and advances CurrentFrame on the
 * held Animation, wrapping to 0 after the last frame, and Draw copies that frame's band of the
 * texture to Position.
 */
using Ganitha_Podda_2D.Models;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Ganitha_Podda_2D.Managers
{
    public class AnimationManager
    {
        #region Fields

        private Animation _animation;

        private float _timer;
        #endregion Fields

        public Vector2 Position;

        #region Constructors

        public AnimationManager(Animation animation)
        {
            _animation = animation;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns early for the animation already held, so calling it every frame does not keep
        /// rewinding it to frame 0.
        /// </summary>
        public void Play(Animation animation)
        {
            if (_animation == animation)
            { return; }

            _animation = animation;
            _animation.CurrentFrame = 0;
            _timer = 0;
        }

        public void Stop(Animation animation)
        {
            _timer = 0f;
            _animation.CurrentFrame = 0;
        }

        public void Update(GameTime gametime)
        {
            _timer += (float)gametime.ElapsedGameTime.TotalSeconds;
            // At most one frame advances per call and surplus time is dropped; at 60 fps (about
            // 0.0167 s a tick) and FrameSpeed 0.019, the frame steps every second tick.
            if (_timer > _animation.FrameSpeed)
            {
                _timer = 0f;
                _animation.CurrentFrame++;

                if (_animation.CurrentFrame >= _animation.FrameCount)
                {
                    _animation.CurrentFrame = 0;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(_animation.Texture, Position,
                    new Rectangle(0, (_animation.FrameHeight * _animation.CurrentFrame), _animation.FrameWidth, _animation.FrameHeight),
                    Color.White);
        }

        #endregion Methods
    }
}
