// Stand-in for Unity's runtime services and the Android device that the game's scripts call:
// time, input, the application, the log, saved preferences, resources, screen and system facts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime, timeScale = 1;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>The device's language, from the process's culture (LANG).</summary>
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(new CultureInfo(CultureInfo.CurrentCulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;

        /// <summary>
        /// Calls OnApplicationQuit on running scripts and raises quitting but stops neither the
        /// process nor the frames, unlike Unity, which closes the player.
        /// </summary>
        public static void Quit()
        {
            foreach (Behaviour b in Engine.behaviours.Where(b => b.live && b is MonoBehaviour).ToList()) Engine.Call(b, "OnApplicationQuit");
            quitting?.Invoke();
        }

        public static void LoadLevel(string name) => Engine.Request(name);
        public static AsyncOperation LoadLevelAsync(string name) => Engine.Request(name);
    }

    /// <summary>The player's log, on standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    /// <summary>Kept in the file PlayerPrefs.txt of the working folder, a line a key: the key, a tab, the value.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, string> Read() => File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        /// <summary>
        /// Every Set rewrites the file at once and every Get reads it again, whereas Unity keeps
        /// values in memory and writes them to disk on Save or at quit.
        /// </summary>
        static void Write(string key, IConvertible value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value.ToString(CultureInfo.InvariantCulture);
            File.WriteAllLines(FileName, prefs.Select(p => p.Key + "\t" + p.Value));
        }

        static string Get(string key) => Read().TryGetValue(key, out string value) ? value : null;

        public static int GetInt(string key, int defaultValue = 0) => Get(key) is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Get(key) is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;
        public static void SetInt(string key, int value) => Write(key, value);
        public static void SetFloat(string key, float value) => Write(key, value);
        public static void SetString(string key, string value) => Write(key, value);
        public static void DeleteAll() => File.Delete(FileName);
    }

    public class TextAsset : Object
    {
        public byte[] bytes;
    }

    /// <summary>Loads src/Resources/NAME.* (any extension), copied beside the build, as a TextAsset.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = path, bytes = File.ReadAllBytes(file) };
        }

        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    public struct Resolution { public int width; }
    public static class SleepTimeout { public const int SystemSetting = -2; }

    /// <summary>The device's screen.</summary>
    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        /// <summary>
        /// Fixed values: the resolution width is always 1920 and system memory always 4096, whereas
        /// Unity reports the device's own.
        /// </summary>
        public static Resolution currentResolution = new Resolution { width = 1920 };
    }

    public static class SystemInfo
    {
        public static int systemMemorySize = 4096;
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    /// <summary>Android's Java classes: only java.util.Locale, answered from the process's culture.</summary>
    public class AndroidJavaObject : IDisposable
    {
        internal CultureInfo locale;

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName != "getDisplayCountry") throw new NotSupportedException(methodName);
            try
            {
                return (T)(object)new RegionInfo(locale.Name).EnglishName;
            }
            catch (ArgumentException)
            {
                return (T)(object)"";
            }
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        public T CallStatic<T>(string methodName, params object[] args) => Locale<T>(methodName == "getDefault" ? CultureInfo.CurrentCulture : null, methodName);
        public T GetStatic<T>(string fieldName) => Locale<T>(fieldName == "ENGLISH" ? CultureInfo.GetCultureInfo("en") : null, fieldName);

        T Locale<T>(CultureInfo culture, string member)
        {
            if (className != "java.util.Locale" || culture == null) throw new NotSupportedException(className + "." + member);
            return (T)(object)new AndroidJavaObject { locale = culture };
        }
    }
}
