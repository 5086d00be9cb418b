// Stand-in for UnityEngine.Application, Screen, SystemInfo and PlayerPrefs (kept in a file in the data folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        ChineseSimplified,
        ChineseTraditional,
        Japanese,
        Korean
    }

    public static class Application
    {
        internal static bool quit;
        public static string productName = "Game";
        public static int targetFrameRate = -1;
        public static SystemLanguage systemLanguage = SystemLanguage.ChineseSimplified;

        public static string persistentDataPath { get; internal set; }

        /// <summary>Set by Quit: the host's loop ends.</summary>
        public static bool HasQuit
        {
            get { return quit; }
        }

        public static string dataPath
        {
            get { return Engine.AssetsPath; }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(Engine.AssetsPath, "StreamingAssets"); }
        }

        public static void Quit()
        {
            // This only sets the flag that the host polls; unlike Unity, no OnApplicationQuit is
            // sent.
            quit = true;
        }

        public static void OpenURL(string url)
        {
            // This only prints the address; Unity opens it.
            Console.WriteLine("OpenURL " + url);
        }

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return SceneManagement.SceneManager.LoadSceneAsync(name);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout = -2;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return "device-" + Environment.MachineName; }
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        internal static void Load()
        {
            values = File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                : new Dictionary<string, JsonElement>();
        }

        static void Set(string key, object value)
        {
            values[key] = JsonSerializer.SerializeToElement(value);
            // This saves on every set; Unity writes only on Save or quit.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }
    }
}
