// Stand-in for Unity's engine: input, GUI, time, debug, player prefs, WWW, screen and scenes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static Vector3 next;
        static bool nextPressed, pending, pressed, down, up;
        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// No touches ever exist here, unlike Unity on touch devices.
        /// </summary>
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => new Touch();
        /// <summary>
        /// Only the left button (0) is simulated; other buttons always read false, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && pressed;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        // Host: takes effect at the start of the next frame.
        public static void SetMouse(Vector3 screenPos, bool isPressed)
        {
            next = screenPos;
            nextPressed = isPressed;
            pending = true;
        }

        internal static void Apply()
        {
            down = up = false;
            if (!pending) return;
            pending = false;
            mousePosition = next;
            down = nextPressed && !pressed;
            up = !nextPressed && pressed;
            pressed = nextPressed;
        }

        internal static void Clear()
        {
            pending = pressed = down = up = false;
            mousePosition = Vector3.zero;
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        // Host: what OnGUI drew this frame.
        public static List<(Rect rect, string text, bool button)> Drawn = new List<(Rect rect, string text, bool button)>();
        public static void Label(Rect position, string text) => Drawn.Add((position, text, false));
        /// <summary>
        /// The style is ignored here; Unity draws with its alignment, font size and color.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
        public static void Box(Rect position, string text) => Drawn.Add((position, text, false));

        // GUI rects have a top-left origin.
        public static bool Button(Rect position, string text)
        {
            Drawn.Add((position, text, true));
            var m = Input.mousePosition;
            // Fires on the frame the left button goes down inside the rect; Unity's GUI.Button
            // fires when the press is released over it.
            return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(m.x, Screen.height - m.y));
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 seconds every frame; Unity measures the real frame time.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
        public static int frameCount { get; internal set; }
        public static float time => frameCount * 0.02f;
    }

    public static class Debug
    {
        public static TextWriter Out = Console.Error;
        public static void Log(object message) => Out?.WriteLine(message ?? "Null");
        public static void LogWarning(object message) => Out?.WriteLine("Warning: " + (message ?? "Null"));
        public static void LogError(object message) => Out?.WriteLine("Error: " + (message ?? "Null"));
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    // Kept in a text file, one "key<TAB>type+value" a line with \ escapes; read on first use, written by Save.
    public static class PlayerPrefs
    {
        static string path = "playerprefs.txt";
        internal static Dictionary<string, string> cache;

        public static string Path
        {
            get => path;
            set
            {
                path = value;
                cache = null;
            }
        }

        static Dictionary<string, string> Data
        {
            get
            {
                if (cache != null) return cache;
                cache = new Dictionary<string, string>();
                if (File.Exists(path))
                {
                    foreach (var line in File.ReadAllLines(path))
                    {
                        int i = line.IndexOf('\t');
                        if (i > 0) cache[Unescape(line.Substring(0, i))] = Unescape(line.Substring(i + 1));
                    }
                }
                return cache;
            }
        }

        static string Get(string key, char type) => Data.TryGetValue(key, out var v) && v.Length > 0 && v[0] == type ? v.Substring(1) : null;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string v ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, 'f') is string v ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
        public static void SetInt(string key, int value) => Data[key] = "i" + value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => Data[key] = "f" + value.ToString("R", CultureInfo.InvariantCulture);
        public static void SetString(string key, string value) => Data[key] = "s" + value;
        /// <summary>
        /// Nothing reaches the file unless Save is called; Unity also saves on quit.
        /// </summary>
        public static void Save() => File.WriteAllLines(path, Data.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) b.Append(s[i]);
                else
                {
                    char c = s[++i];
                    b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
            }
            return b.ToString();
        }
    }

    // Synchronous: the request is made in the constructor.
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        public bool isDone { get; }
        public string text { get; } = "";
        public string error { get; }
        public void Dispose() { } // the response is read and closed in the constructor

        public WWW(string url) : this(url, null) { }
        public WWW(string url, byte[] postData)
        {
            try
            {
                var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null)
                {
                    req.Content = new ByteArrayContent(postData);
                    // Always labelled JSON; Unity's WWW sends raw post data as
                    // application/x-www-form-urlencoded by default.
                    req.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                }
                using var res = http.Send(req);
                using var body = new StreamReader(res.Content.ReadAsStream());
                text = body.ReadToEnd();
                if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            isDone = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
