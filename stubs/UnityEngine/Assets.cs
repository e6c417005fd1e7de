// Stand-in for Unity's saved data, resources, art, audio, camera, animator and inspector
// attributes: only the members this game's scripts call. Sprites and clips are named blank
// placeholders; sound is a printed line, as there is no audio device. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    // Kept as key=value lines in the file that PLAYERPREFS_FILE names, else PlayerPrefs.txt in the working folder.
    public static class PlayerPrefs
    {
        static string loadedFrom;
        static Dictionary<string, string> data;

        static Dictionary<string, string> Data
        {
            get
            {
                string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
                if (loadedFrom != file)
                {
                    loadedFrom = file;
                    data = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
                }
                return data;
            }
        }

        static void Set(string key, string value)
        {
            Data[key] = value;
            // Every set rewrites the whole file at once, unlike Unity, which writes PlayerPrefs to
            // disk on quit or on PlayerPrefs.Save.
            File.WriteAllLines(loadedFrom, data.Select(p => p.Key + "=" + p.Value));
        }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }
        public static string GetString(string key) { return Data.TryGetValue(key, out string v) ? v : ""; }
        public static int GetInt(string key, int defaultValue = 0) { return int.TryParse(GetString(key), out int v) ? v : defaultValue; }
        public static float GetFloat(string key) { return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0; }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        // A TextAsset from the Resources folder beside the built assembly.
        public static T Load<T>(string path) where T : Object
        {
            string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
            // Only a TextAsset is made here, so any other T gives null, unlike Unity, which loads
            // any asset type.
            return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            foreach (JsonProperty p in JsonDocument.Parse(json).RootElement.EnumerateObject())
            {
                // Only public fields are matched, unlike Unity's JsonUtility, which also fills
                // private fields marked SerializeField.
                FieldInfo f = objectToOverwrite.GetType().GetField(p.Name);
                if (f != null)
                    f.SetValue(objectToOverwrite, p.Value.Deserialize(f.FieldType, options));
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) { Console.WriteLine("sound: " + clip.name + " at " + position); }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return EngineLoop.Active().Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c); } }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>
        /// A trigger stays set here, unlike Unity, where a transition that uses it resets it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class HideInInspector : Attribute
    {
    }
}
