using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Player;
using UnityEngine;

namespace Tests
{
    /// <summary>
    /// Each test starts the game anew at its entry scene, on its own PlayerPrefs file.
    /// </summary>
    public abstract class PlayerTest : IDisposable
    {
        private readonly string _prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

        protected PlayerTest()
        {
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", _prefsFile);
            ResetStatics();
            Engine.Reset();
            Game.Start();
        }

        /// <summary>
        /// The scripts' static fields as a new process has them (PlayerPref keeps the profile in
        /// statics, and LogIn reads its IsLog before any save exists), read before any test runs.
        /// </summary>
        private static readonly (FieldInfo Field, object Value)[] Statics = typeof(LogIn).Assembly.GetTypes()
            .Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .Select(f => (f, Copy(f.GetValue(null)))).ToArray();

        private static object Copy(object value) => value is Array array ? array.Clone() : value;

        /// <summary>
        /// Each start of the game is a new process: the static fields start afresh.
        /// </summary>
        private static void ResetStatics()
        {
            foreach (var (field, value) in Statics)
            {
                field.SetValue(null, Copy(value));
            }
        }

        protected static string Run(string command) => Game.Execute(command);

        /// <summary>
        /// Registers a player through the LogIn scene, which then loads the main menu.
        /// </summary>
        protected static void Register(string name = "Вася")
        {
            Run("type Text Panel_Account " + name);
            Run("click Button_Reg");
        }

        /// <summary>
        /// A store read from the PlayerPrefs file, as the game's scripts read it.
        /// </summary>
        protected static T Read<T>() where T : new()
        {
            dynamic save = new T();
            save.Load();
            return (T) save;
        }

        /// <summary>
        /// A store changed in the PlayerPrefs file, as the game's scripts change it.
        /// </summary>
        protected static void Change<T>(Action<T> change) where T : new()
        {
            var save = Read<T>();
            change(save);
            ((dynamic) save).Save();
        }

        protected static string TextOf(string path) => Game.Find(path).GetComponent<UnityEngine.UI.Text>().text;

        public void Dispose()
        {
            Engine.Reset();
            File.Delete(_prefsFile);
        }
    }
}
