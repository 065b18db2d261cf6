// Stand-in for the Android touch screen: the left mouse button is the finger. Each frame it hands
// MonoGame's touch panel a press on the button's down edge, moves while it is held and a release on
// its up edge, at the mouse's position in the window.
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Microsoft.Xna.Framework
{
    public class MouseTouch : GameComponent
    {
        static readonly MethodInfo AddEvent = typeof(TouchPanel).GetMethod("AddEvent",
            BindingFlags.NonPublic | BindingFlags.Static, new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) });

        bool _down;

        public MouseTouch(Game game) : base(game)
        {
        }

        public override void Update(GameTime gameTime)
        {
            var mouse = Mouse.GetState();
            var down = mouse.LeftButton == ButtonState.Pressed;
            if (down || _down)
            {
                var state = !_down ? TouchLocationState.Pressed : down ? TouchLocationState.Moved : TouchLocationState.Released;
                AddEvent.Invoke(null, new object[] { 0, state, mouse.Position.ToVector2() });
            }
            _down = down;
        }
    }
}
