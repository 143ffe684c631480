// Each test starts a fresh world through the start's own builders, with its own PlayerPrefs file.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public static class World
    {
        /// <summary>A new world; keepSave keeps the PlayerPrefs file of the run before (a new run of the game).</summary>
        public static void New(bool keepSave = false)
        {
            var path = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.json");
            Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", path);
            if (!keepSave) File.Delete(path);
            Host.RealTime = false;
            Host.Reset();
            Start.Scenes.Register();
        }

        public static string SaveFile => File.ReadAllText(Host.PlayerPrefsPath);
    }
}
