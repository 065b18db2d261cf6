/*
 * Starts the built program as a separate process, finds its window with xdotool, and clicks Quit
 * until the process exits. The click point is mapped from the 1920 x 1080 virtual layout into the
 * real window, using the smaller of the two scale factors and centring the scaled layout.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Ganitha_Podda_2D.Tests
{
    public class StartTests
    {
        static string Xdotool(string arguments)
        {
            var xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { RedirectStandardOutput = true });
            // Reading starts before the wait so a full output pipe cannot stall xdotool. A run
            // longer than 20 s yields an empty string.
            var output = xdotool.StandardOutput.ReadToEndAsync();
            return xdotool.WaitForExit(20000) ? output.Result : "";
        }

        [Fact]
        public void Built_program_opens_the_menu_and_Quit_ends_it()
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Ganitha_Podda_2D.dll"));
            // Gives the program a fresh, empty temporary HOME of its own.
            start.Environment["HOME"] = Directory.CreateTempSubdirectory().FullName;
            var game = Process.Start(start);
            try
            {
                var window = Xdotool($"search --sync --onlyvisible --pid {game.Id}").Trim();
                Assert.NotEqual("", window);
                // The Quit button's top right corner, 50 px in from the right at y = 590 of the
                // 1920 x 1080 virtual screen, which fits 800 x 450 into the 800 x 480 window.
                var geometry = Xdotool($"getwindowgeometry --shell {window}");
                var width = int.Parse(geometry.Split("WIDTH=")[1].Split('\n')[0]);
                var height = int.Parse(geometry.Split("HEIGHT=")[1].Split('\n')[0]);
                var scale = Math.Min(width / 1920f, height / 1080f);
                // For 800 x 480, scale = min(0.417, 0.444) = 0.417, so x = 0 + 1860 x 0.417 = 775
                // and y = (480 - 450) / 2 + 600 x 0.417 = 265.
                var x = (int)((width - 1920 * scale) / 2 + 1860 * scale);
                var y = (int)((height - 1080 * scale) / 2 + 600 * scale);
                // Up to 20 clicks, each followed by up to a second's wait for the exit; the
                // finally block kills the process if it is still running.
                for (var click = 0; click < 20 && !game.HasExited; click++)
                {
                    Xdotool($"mousemove --window {window} {x} {y} mousedown 1 sleep 0.2 mouseup 1");
                    game.WaitForExit(1000);
                }
                Assert.True(game.HasExited);
            }
            finally
            {
                if (!game.HasExited)
                    game.Kill();
            }
        }
    }
}
