// Stand-in for the engine's platform side: screen, camera, keys, log, application, stored prefs,
// resources, sprites, animators, canvases, 2D colliders, audio (the device: a played clip prints
// its name), the Android bridge (absent off Android) and the scene list of the build settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// These are plain fields fixed at 1920 by 1080 that any code may overwrite, whereas
        /// Unity's are read-only properties giving the real display size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return Engine.Objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        /// <summary>Orthographic: the screen's height spans twice orthographicSize.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (point.x - Screen.width / 2f) * unit, eye.y + (point.y - Screen.height / 2f) * unit, eye.z + point.z);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("error: " + message);
        }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
    }

    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>The language of the process's culture, by its English name; Unknown where none fits.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                SystemLanguage language;
                return Enum.TryParse((culture.IsNeutralCulture ? culture : culture.Parent).EnglishName, out language) ? language : SystemLanguage.Unknown;
            }
        }

        public static void Quit()
        {
            // This only sets Engine.quit, whereas Unity's Quit closes the running player outside
            // the editor.
            Engine.quit = true;
        }
    }

    public static class QualitySettings
    {
        public static int antiAliasing;
        public static int shadowCascades;
    }

    /// <summary>The Java bridge exists only on Android: here making one throws.</summary>
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className)
        {
            throw new PlatformNotSupportedException(className + ": there is no Java runtime off Android");
        }

        public T Call<T>(string method, params object[] args)
        {
            throw new PlatformNotSupportedException(method);
        }

        public T CallStatic<T>(string method, params object[] args)
        {
            throw new PlatformNotSupportedException(method);
        }

        public T GetStatic<T>(string field)
        {
            throw new PlatformNotSupportedException(field);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    /// <summary>Kept in a file (PLAYERPREFS_FILE, else beside the program), so the next start sees them.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"); }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath) ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                return values;
            }
        }

        internal static void Reload()
        {
            values = null;
        }

        public static int GetInt(string key)
        {
            int value;
            Values.TryGetValue(key, out value);
            return value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            if (HasKey(key) && Values[key] == value)
                return;
            // Every change rewrites the whole file at once, whereas Unity keeps changes in memory
            // until PlayerPrefs.Save or a normal quit.
            Values[key] = value;
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class TextAsset : Object
    {
        public byte[] bytes;
    }

    public static class Resources
    {
        /// <summary>A file under Resources/ beside the program, whatever its extension; null when there is none.</summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            // Any file comes back as a TextAsset of its raw bytes, whereas Unity returns the
            // imported asset in its own type.
            return file == null ? null : new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Animator : Behaviour
    {
        public string trigger;

        public void SetTrigger(string name)
        {
            // This only records the last name and no state machine runs, unlike Unity's Animator.
            trigger = name;
        }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
    }

    /// <summary>A box trigger: size in the object's own units, scaled like the object.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            Vector3 sa = Vector3.Scale(transform.lossyScale, size), sb = Vector3.Scale(other.transform.lossyScale, other.size);
            // The test compares centres against half sizes only, so rotation is ignored, whereas
            // Unity's box colliders turn with their object.
            return Math.Abs(a.x - b.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x) && Math.Abs(a.y - b.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("music: " + clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("music stops");
        }

        public void PlayOneShot(AudioClip effect)
        {
            Console.WriteLine("sound: " + effect.name);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static int pending = -1;

        /// <summary>The build settings: the next index goes to this name; build makes its objects.</summary>
        public static void AddScene(string name, Action build)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0)
                scenes.Add(new KeyValuePair<string, Action>(name, build));
            else
                scenes[index] = new KeyValuePair<string, Action>(name, build);
        }

        /// <summary>At the end of the frame.</summary>
        public static void LoadScene(int index)
        {
            pending = index;
        }

        public static void LoadScene(string name)
        {
            pending = scenes.FindIndex(s => s.Key == name);
        }
    }
}
