// Stand-in for the ScalingClever library (not served here): draws the game on a virtual screen of
// fixed size and scales it into the window, as large as fits with its aspect ratio kept, centred.
using System;
using Android.Views;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ScalingClever
{
    public static class ResolutionScaling
    {
        static Game _game;
        static Point _virtualSize;
        static RenderTarget2D _target;

        /// <summary>
        /// Returns the view to show: the game's own view, which needs no wrapping on the desktop.
        /// </summary>
        public static View OnCreate(View view, global::Android.Graphics.Point virtualSize, global::Android.Graphics.Point realSize)
        {
            return view;
        }

        public static void Initialize(Game game, Point virtualSize)
        {
            _game = game;
            _virtualSize = virtualSize;
            game.Components.Add(new MouseTouch(game));
        }

        public static void LoadContent(Game game, Point virtualSize)
        {
            _target = new RenderTarget2D(game.GraphicsDevice, virtualSize.X, virtualSize.Y);
        }

        public static void BeginDraw(Game game)
        {
            game.GraphicsDevice.SetRenderTarget(_target);
        }

        public static void EndDraw(Game game, SpriteBatch spriteBatch)
        {
            game.GraphicsDevice.SetRenderTarget(null);
            game.GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            spriteBatch.Draw(_target, Destination(), Color.White);
            spriteBatch.End();
        }

        /// <summary>
        /// Maps a position in the window to the virtual screen.
        /// </summary>
        public static Vector2 Position(Vector2 position)
        {
            var destination = Destination();
            return new Vector2((position.X - destination.X) * _virtualSize.X / destination.Width,
                (position.Y - destination.Y) * _virtualSize.Y / destination.Height);
        }

        /// <summary>
        /// Where the virtual screen stands in the window.
        /// </summary>
        public static Rectangle Destination()
        {
            var window = _game.GraphicsDevice.PresentationParameters.Bounds;
            var scale = Math.Min((float)window.Width / _virtualSize.X, (float)window.Height / _virtualSize.Y);
            var width = (int)(_virtualSize.X * scale);
            var height = (int)(_virtualSize.Y * scale);
            return new Rectangle((window.Width - width) / 2, (window.Height - height) / 2, width, height);
        }
    }
}

namespace ScalingClever.Android
{
    public class Resource
    {
        public class String
        {
            public static int ApplicationName;
            public static int Hello;
        }
    }
}
