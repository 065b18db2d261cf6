/*
 * Android entry activity that builds the game, wraps its rendering view in a resolution-scaling
 * view, shows that and starts the game loop. It also forwards activity results to the in-app
 * billing plugin, so a purchase started from the buy screen can complete.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Ganitha_Podda_2D.Models;
using Microsoft.Xna.Framework;
using ScalingClever;

namespace Ganitha_Podda_2D
{
    /// <summary>
    /// Declaring these configuration changes means Android does not recreate the activity, and so
    /// the game, when orientation, keyboard or screen size changes.
    /// </summary>
    [Activity(Label = "Ganitha Podda",
              MainLauncher = true,
              Icon = "@drawable/icon",
              Theme = "@style/Theme.Splash",
              AlwaysRetainTaskState = true,
              LaunchMode = Android.Content.PM.LaunchMode.SingleInstance,
              ScreenOrientation = ScreenOrientation.Landscape,
              ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.Keyboard | Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class Activity1 : Microsoft.Xna.Framework.AndroidGameActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var game = new Game1();
            // The view the game renders into is taken from the game's service container, so the
            // game must be constructed before this lookup.
            var view = (View)game.Services.GetService(typeof(View));
            var size = new Android.Graphics.Point();
            WindowManager.DefaultDisplay.GetSize(size);
            var width = size.X;
            var height = size.Y;
            // The view is wrapped using the virtual size from Constants plus a 1920x1080 point,
            // and the returned wrapper becomes the content view instead of the raw game view.
            var model = ResolutionScaling.OnCreate(view, new Android.Graphics.Point(Constants.Width, Constants.Height), new Android.Graphics.Point(1920, 1080));
            SetContentView(model);
            game.Run();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Without this forwarding, the billing plugin would not receive the purchase result
            // that BuyGameState waits on.
            Plugin.InAppBilling.InAppBillingImplementation.HandleActivityResult(requestCode, resultCode, data);
        }
    }
}
