// Part of the plain stand-in for the Unity engine, written from the game's callers:
// PlayerPrefs, a real store kept as a JSON file of string and int values.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Values live in the JSON file named by the environment variable PLAYERPREFS_FILE (default:
    /// playerprefs.json beside the program), written on each change. The file is read again
    /// whenever that path differs from the one loaded. A missing string reads "", a missing int 0.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values = new Dictionary<string, object>();
        private static string _loadedPath;

        public static bool HasKey(string key)
        {
            Load();
            return _values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            Load();
            return _values.TryGetValue(key, out var value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            Load();
            _values[key] = value;
            Write();
        }

        public static int GetInt(string key)
        {
            Load();
            return _values.TryGetValue(key, out var value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            Load();
            _values[key] = value;
            Write();
        }

        /// <summary>
        /// Makes the next access read the file again (Engine.Reset).
        /// </summary>
        internal static void Forget()
        {
            _loadedPath = null;
        }

        private static string FilePath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                return string.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, "playerprefs.json") : path;
            }
        }

        private static void Load()
        {
            var path = FilePath;
            if (path == _loadedPath)
            {
                return;
            }

            _loadedPath = path;
            _values = new Dictionary<string, object>();
            if (!File.Exists(path))
            {
                return;
            }

            foreach (var property in JObject.Parse(File.ReadAllText(path)).Properties())
            {
                _values[property.Name] = property.Value.Type == JTokenType.Integer
                    ? (object)property.Value.Value<int>()
                    : property.Value.Value<string>();
            }
        }

        private static void Write()
        {
            var json = new JObject();
            foreach (var pair in _values)
            {
                json[pair.Key] = pair.Value is int number ? new JValue(number) : new JValue((string)pair.Value);
            }

            File.WriteAllText(_loadedPath, json.ToString(Formatting.Indented));
        }
    }
}
