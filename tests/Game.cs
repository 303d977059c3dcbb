using System;
using System.IO;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A run of the example with a fresh save folder; commands as the example takes them.</summary>
    public sealed class Game : IDisposable
    {
        public readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        readonly StringWriter output = new StringWriter();
        public Host Host { get; private set; }

        public Game()
        {
            Directory.CreateDirectory(SaveDir);
            Environment.SetEnvironmentVariable("GAME_SAVE_DIR", SaveDir);
            Restart();
        }

        /// <summary>A new run of the program on the same save folder.</summary>
        public void Restart()
        {
            Host = new Host(output);
            Host.Start();
        }

        /// <summary>Runs the commands and returns what they printed.</summary>
        public string Run(params string[] commands)
        {
            output.GetStringBuilder().Clear();
            foreach (string c in commands) Assert.True(Host.Run(c), c);
            return output.ToString();
        }

        /// <summary>A first run's opening: the language prompt answered (English), the daily reward it then gives
        /// closed, on the main menu.</summary>
        public Game AtMenu()
        {
            Run("frames 200", "click image43", "click button61", "frames 5", "click button87", "frames 2");
            return this;
        }

        public string Get(string path) { return Run("get " + path).Trim().Split(" = ", 2)[1]; }

        public void Dispose()
        {
            try { Directory.Delete(SaveDir, true); } catch (IOException) { }
        }
    }
}
