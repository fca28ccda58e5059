// Stand-in for the Unity engine's data and platform services: PlayerPrefs kept in a file under
// Application.persistentDataPath, Resources registered by the host, Application, ScriptableObject
// and the editor attributes. An opened URL is written as one line to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedFrom;

        /// <summary>
        /// The saved values, read again whenever persistentDataPath points somewhere new.
        /// </summary>
        private static Dictionary<string, string> prefs()
        {
            string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
            if (path != loadedFrom)
            {
                loadedFrom = path;
                values = File.Exists(path)
                    ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
                    : new Dictionary<string, string>();
            }
            return values;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        }

        /// <summary>
        /// Sets the value and writes the file at once, so it lasts past any way the program ends.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            prefs()[key] = value.ToString();
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(loadedFrom, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return assets.TryGetValue(path, out Object asset) ? asset : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return assets.Where(a => a.Key.StartsWith(path + "/")).Select(a => a.Value).OfType<T>().ToArray();
        }
    }

    public static class Application
    {
        /// <summary>
        /// A host setting: true runs as in the editor, where quitting does nothing.
        /// </summary>
        public static bool isEditor;

        /// <summary>
        /// The environment variable GAME_DATA_PATH, when set, points it at another folder.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                return Environment.GetEnvironmentVariable("GAME_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "goat");
            }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL: " + url);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }
}
