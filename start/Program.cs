// The start: loads a scene through the registered builders, reads the player's actions from
// standard input, one a line, runs frames between them and prints what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Start
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The first argument not starting with "--" names the scene to load; with none, "主界面"
            // is loaded.
            var scene = args.FirstOrDefault(a => !a.StartsWith("--")) ?? "主界面";
            bool fast = args.Contains("--fast"), quiet = args.Contains("--quiet");
            float every = 1f;
            int i = Array.IndexOf(args, "--every");
            // --every takes effect only when a value follows it; it sets the seconds between
            // printouts during a wait.
            if (i >= 0 && i + 1 < args.Length) every = float.Parse(args[i + 1], CultureInfo.InvariantCulture);

            Host.Reset();
            Host.RealTime = !fast;
            if (!quiet) Host.Echo = line => Console.WriteLine("  log " + line);
            Scenes.Register();
            Host.LoadScene(scene);
            // One frame runs after loading, before the first printout.
            Host.Frame();
            var screen = new Screen(Console.Out);
            Show(screen);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                // Blank lines and lines starting with "#" are skipped without being echoed.
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                try { Act(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), screen, every); }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
                {
                    // Bad numbers, unknown actions or key names and missing arguments are reported
                    // on one line and reading goes on; any other exception ends the program.
                    Console.WriteLine("  ? " + e.Message);
                }
            }
            Show(screen);
            // Once input ends, reports whether the PlayerPrefs file exists.
            Console.WriteLine(File.Exists(Host.PlayerPrefsPath) ? "save written to " + Host.PlayerPrefsPath : "no save written");
            return 0;
        }

        static void Show(Screen screen)
        {
            screen.Print();
            foreach (var line in MenuScreen.Describe()) Console.WriteLine("  " + line);
        }

        /// <summary>
        /// Invariant culture, so "0.5" parses the same on every locale.
        /// </summary>
        static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        static void Act(string[] a, Screen screen, float every)
        {
            switch (a[0])
            {
                case "wait":
                    Wait(Num(a[1]), screen, every);
                    break;
                case "key":
                    // Key names match case-insensitively, so "key space" gives KeyCode.Space.
                    var key = Enum.Parse<KeyCode>(a[1], true);
                    Host.KeyDown(key);
                    // The key is held for the given seconds, one frame time by default, then
                    // released with one more frame run after it.
                    Wait(a.Length > 2 ? Num(a[2]) : Host.FrameTime, screen, every);
                    Host.KeyUp(key);
                    Host.Frame();
                    break;
                case "click":
                    // The rest of the line is joined back, so names containing spaces work.
                    if (!Host.Click(string.Join(' ', a.Skip(1)))) Console.WriteLine("  ? nothing to tap named " + string.Join(' ', a.Skip(1)));
                    Host.Frame();
                    break;
                case "drag":
                case "tap":
                    // Arguments: object name, x and y offset, then optional hold seconds
                    // defaulting to one frame time.
                    var target = Host.Find(a[1]) ?? throw new ArgumentException("no object named " + a[1]);
                    var offset = new Vector2(Num(a[2]), Num(a[3]));
                    float hold = a.Length > 4 ? Num(a[4]) : Host.FrameTime;
                    // A drag is handed a callback that prints the screen.
                    if (a[0] == "drag") Host.Drag(target, offset, hold, () => Show(screen));
                    else Host.Tap(target, offset, hold);
                    Host.Frame();
                    break;
                case "load":
                    Host.LoadScene(a[1]);
                    Host.Frame();
                    break;
                case "set":
                    // No frame runs after a setting.
                    Console.WriteLine("  " + Settings.Set(a[1], string.Join(' ', a.Skip(2))));
                    break;
                case "show":
                    Show(screen);
                    break;
                default:
                    throw new ArgumentException("unknown action " + a[0] + " (wait, key, click, drag, load, set, show)");
            }
        }

        static void Wait(float seconds, Screen screen, float every)
        {
            // Frames advance in steps of Host.FrameTime and the screen prints each time elapsed
            // time reaches the next multiple of every; e.g. wait 2 with every 1 prints near 1s and
            // 2s, and a wait shorter than every prints nothing.
            float next = every;
            for (float t = 0; t < seconds; t += Host.FrameTime)
            {
                Host.Frame();
                if (t + Host.FrameTime >= next) { Show(screen); next += every; }
            }
        }
    }
}
