/*
 * Describes a sprite sheet whose frames are stacked vertically: each frame spans the full texture
 * width and Texture.Height / FrameCount pixels of height, so a 400-pixel tall sheet with 4 frames
 * gives 100-pixel frames.
 */
using Microsoft.Xna.Framework.Graphics;

namespace Ganitha_Podda_2D.Models
{
    public class Animation
    {
        public int CurrentFrame { get; set; }
        public int FrameCount { get; private set; }
        public int FrameHeight { get { return Texture.Height / FrameCount; } }
        public int FrameWidth { get { return Texture.Width; } }
        public float FrameSpeed { get; set; }
        public bool IsLooping { get; set; }
        public Texture2D Texture { get; private set; }

        public Animation(Texture2D texture, int frameCount)
        {
            Texture = texture;
            FrameCount = frameCount;

            IsLooping = false;
            FrameSpeed = 0.019f;
        }
    }
}
