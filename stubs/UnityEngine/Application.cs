// A plain stand-in for the Unity engine, not Unity: time, screen, log, application, JSON and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    // The host sets the screen's size; 16:9 unless it says otherwise
    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        private static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Bump Boss");

        // A folder that exists; the host may point it elsewhere
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        // Lets the host know that the game asks to quit
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions publicFields = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Unlike Unity's JsonUtility, this also writes public properties and skips private fields
        /// marked SerializeField.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), publicFields);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, publicFields);
    }

    // Kept in memory for the run
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        private static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var value) && value is T found ? found : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }
}
