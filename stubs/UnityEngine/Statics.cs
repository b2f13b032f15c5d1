// Stand-in for the Unity engine (it can't be had here): Application, Time, Random, Input, Screen,
// SleepTimeout and Debug.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// A folder under the user's local application data, as the engine's is; tests point it
        /// elsewhere.
        /// </summary>
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolderOption.DoNotVerify), "TilePairs");

        /// <summary>
        /// The scene is replaced at the end of the frame; static fields keep their values.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.pendingLevel = name;
        }

        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = Engine.buildOrder[index];
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random numbers = new System.Random();

        /// <summary>
        /// The maximum is excluded; when the two meet, the minimum comes back.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : numbers.Next(min, max);
        }
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
        public static int width = 800;
        public static int height = 480;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
