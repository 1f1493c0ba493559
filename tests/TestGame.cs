using System;
using System.IO;
using System.Runtime.CompilerServices;
using NAudio.Wave;
using UnityEngine;
using Xunit;

// PathUtil's cached paths, the Lua env and App.Instance are shared: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Points the engine's folders at a fresh project folder and starts the App, as the game does,
    /// before any test touches PathUtil.
    /// </summary>
    public static class TestGame
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

        [ModuleInitializer]
        internal static void Start()
        {
            Directory.CreateDirectory(Root);
            Application.dataPath = Root + "/Assets";
            Application.streamingAssetsPath = Root + "/Assets/StreamingAssets";
            Application.persistentDataPath = Root + "/files";
            var app = new GameObject("App");
            app.AddComponent<App>();
            app.SendMessage("Awake");
            app.SendMessage("Start");
        }

        public static string Write(string folder, string file, string text)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, file);
            File.WriteAllText(path, text);
            return path;
        }

        public static void Wav(string path, int channels, int rate, int samples)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var writer = new WaveFileWriter(path, new WaveFormat(rate, 16, channels)))
                writer.Write(new byte[samples * channels * 2], 0, samples * channels * 2);
        }
    }
}
