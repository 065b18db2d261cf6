// Stand-in for MonoGame's Android activity, which the DesktopGL package lacks: on the desktop the
// game makes its own window, so the activity adds nothing to Android.App.Activity.
namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Android.App.Activity
    {
    }
}
