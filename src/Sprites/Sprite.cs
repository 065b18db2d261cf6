/*
 * An animated sprite that rises for one second: each Update moves it up by Speed, plays the "up"
 * animation and advances it, and once accumulated time passes one second it sets isRemoved
 * instead. Position stays in sync with the AnimationManager through the property setter, and Draw
 * uses a plain texture when one is set and not removed, otherwise the animation.
 */
using Ganitha_Podda_2D.Managers;
using Ganitha_Podda_2D.Models;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using System.Linq;

namespace Ganitha_Podda_2D.Sprites
{
    public class Sprite
    {
        #region Fields

        protected AnimationManager _animationManager;

        protected Dictionary<string, Animation> _animations;

        protected Vector2 _position;

        protected Texture2D _texture;

        public Vector2 Velocity;

        public bool isRemoved = false;

        #endregion Fields

        #region Properties

        public Vector2 Position
        {
            get => _position;
            set
            {
                _position = value;
                if (_animationManager != null)
                {
                    _animationManager.Position = _position;
                }
            }
        }

        public float Speed = 1f;

        #endregion Properties

        #region Constructors

        public Sprite(Dictionary<string, Animation> animations)
        {
            _animations = animations;
            // The first entry the dictionary enumerates becomes the starting animation; First()
            // throws on an empty dictionary.
            _animationManager = new AnimationManager(_animations.First().Value);
            
        }

        #endregion Constructors

        #region Methods
        float timer;
        public virtual void Draw(SpriteBatch spriteBatch)
        {
            if (_texture != null && isRemoved == false)
            {
                spriteBatch.Draw(_texture, Position, Color.White);
            }
            else
            {
                if (_animationManager != null)
                {
                    _animationManager.Draw(spriteBatch);
                }
            }
        }

        protected virtual void Move()
        {
            Velocity.Y = -Speed;
        }

        public virtual void Update(GameTime gametime, List<Sprite> sprites)
        {
            timer += (float)gametime.ElapsedGameTime.TotalSeconds;
            if (timer > 1f)
            {
                
                timer = 0f;
                isRemoved = true;
            }
            else
            {
                
                Move();
                SetAnimations();
                _animationManager.Update(gametime);
                // Assigning through the Position property rather than the field is what moves the
                // animation's draw position too.
                Position += Velocity;
                // Velocity is cleared each tick, so Move must set it again before the next step.
                Velocity = Vector2.Zero;
            }

        }

        protected virtual void SetAnimations()
        {
            if (Velocity.Y < 0)
            {
                // Requires an "up" key in the dictionary; a missing key throws
                // KeyNotFoundException.
                _animationManager.Play(_animations["up"]);
            }
        }

        #endregion Methods
    }
}
