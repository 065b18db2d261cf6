// Stand-in for the Android device (Mono.Android is not served here): only the members that the
// game calls. The game runs on MonoGame DesktopGL in a window; Activity.Main plays the part of
// Android's launcher.
using System;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Microsoft.Xna.Framework.Graphics;

namespace Android.App
{
    public class Activity
    {
        public WindowManager WindowManager { get; } = new WindowManager();

        /// <summary>
        /// What Android does for the activity marked MainLauncher: creates it and calls OnCreate.
        /// </summary>
        static void Main()
        {
            // Android's Personal folder is the app's own home; .NET on Linux would take $HOME/Documents.
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
            var launcher = Assembly.GetExecutingAssembly().GetTypes()
                .First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            ((Activity)Activator.CreateInstance(launcher)).OnCreate(null);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        /// <summary>
        /// MonoGame DesktopGL shows the game in its own window, so there is no view to put up.
        /// </summary>
        public void SetContentView(View view)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public enum Result
    {
    }
}

namespace Android.Content
{
    public class Intent
    {
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        SingleInstance = 3
    }

    public enum ScreenOrientation
    {
        Landscape = 0
    }

    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Orientation = 0x80,
        ScreenSize = 0x400
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public static class Process
    {
        public static int MyPid()
        {
            return Environment.ProcessId;
        }

        public static void KillProcess(int pid)
        {
            System.Diagnostics.Process.GetProcessById(pid).Kill();
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Lets the app's Resource class hand its resource ids to the libraries' Resource classes.
        /// </summary>
        public static void UpdateIdValues()
        {
            Assembly.GetEntryAssembly()?.GetTypes().FirstOrDefault(type => type.Name == "Resource")
                ?.GetMethod("UpdateIdValues")?.Invoke(null, null);
        }
    }
}

namespace Android.Views
{
    public class View
    {
    }

    public class WindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public class Display
    {
        public void GetSize(Point outSize)
        {
            var mode = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode;
            outSize.X = mode.Width;
            outSize.Y = mode.Height;
        }
    }
}

namespace Android.Graphics
{
    public class Point
    {
        public int X;
        public int Y;

        public Point()
        {
        }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
