// Stand-in for Unity's runtime services: time, screen, scenes, input, immediate-mode GUI, shaders, preferences, log, Java bridge and WWW.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale = 1f;
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Both are fixed and settable here. Unity's Screen.width and Screen.height are read-only
        /// and report the actual window.
        /// </summary>
        public static int width = 1136;
        public static int height = 640;
    }

    public static class Application
    {
        private static readonly List<string> s_levelNames = new List<string>();

        public static string loadedLevelName { get; private set; } = string.Empty;

        /// <summary>Destroys the objects that DontDestroyOnLoad did not keep, then sends OnLevelWasLoaded to the rest.</summary>
        public static void LoadLevel(string p_name)
        {
            if (!s_levelNames.Contains(p_name))
            {
                s_levelNames.Add(p_name);
            }
            loadedLevelName = p_name;
            foreach (GameObject go in GameObject.s_all.Where(p_go => !p_go.transform.root.gameObject.m_isKeptOnLoad).ToList())
            {
                Host.DestroyNow(go);
            }
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                // The index sent here is the order in which each name was first loaded, not the
                // build-settings index that Unity passes to OnLevelWasLoaded.
                behaviour.Call("OnLevelWasLoaded", s_levelNames.IndexOf(p_name));
            }
        }
    }

    public enum KeyCode
    {
        None = 0,
        Return = 13,
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode p_key) { return Host.s_keysUp.Contains(p_key); }
    }

    public sealed class GUIStyle
    {
        public readonly string name;
        public GUIStyle(string p_name) { name = p_name; }
        public static implicit operator GUIStyle(string p_name) { return new GUIStyle(p_name); }
    }

    public static class GUI
    {
        public static int depth;
        public static Color color = Color.white;
        public static bool enabled = true;

        private static void Record(string p_kind, Rect p_rect, string p_text, GUIStyle p_style)
        {
            Host.Calls.Add(new Host.GUICall(p_kind, p_rect, p_text, p_style == null ? null : p_style.name, GUIUtility.s_angle));
        }

        public static void Box(Rect p_rect, string p_text, GUIStyle p_style = null) { Record("Box", p_rect, p_text, p_style ?? "box"); }
        public static void Label(Rect p_rect, string p_text, GUIStyle p_style = null) { Record("Label", p_rect, p_text, p_style ?? "label"); }
        public static void DrawTexture(Rect p_rect, Texture p_texture) { Record("DrawTexture", p_rect, p_texture.name, null); }

        /// <summary>True in the frame the host clicks inside its rect, while the GUI is enabled; the click is used up.</summary>
        public static bool Button(Rect p_rect, string p_text, GUIStyle p_style = null)
        {
            Record("Button", p_rect, p_text, p_style ?? "button");
            if (enabled && Host.s_click.HasValue && p_rect.Contains(Host.s_click.Value))
            {
                Host.s_click = null;
                return true;
            }
            return false;
        }

        /// <summary>Gives the text the host typed in this frame, else the text it was given.</summary>
        public static string TextField(Rect p_rect, string p_text, GUIStyle p_style = null)
        {
            if (enabled && Host.s_typed != null)
            {
                p_text = Host.s_typed;
                Host.s_typed = null;
            }
            Record("TextField", p_rect, p_text, p_style ?? "textfield");
            return p_text;
        }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// Only the angle is summed. The pivot given to RotateAroundPivot is ignored here, whereas
        /// Unity rotates GUI.matrix about that point.
        /// </summary>
        internal static float s_angle;

        /// <summary>Turns what is drawn after it about the pivot; the angle is kept with each recorded call.</summary>
        public static void RotateAroundPivot(float p_angle, Vector2 p_pivot) { s_angle += p_angle; }
    }

    public static class Shader
    {
        private static readonly Dictionary<string, float> s_floats = new Dictionary<string, float>();
        public static void SetGlobalFloat(string p_name, float p_value) { s_floats[p_name] = p_value; }
        public static float GetGlobalFloat(string p_name) { float value; return s_floats.TryGetValue(p_name, out value) ? value : 0f; }
    }

    /// <summary>Kept in memory for the process.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();
        public static int GetInt(string p_key, int p_default = 0) { object value; return s_values.TryGetValue(p_key, out value) && value is int ? (int)value : p_default; }
        public static string GetString(string p_key, string p_default = "") { object value; return s_values.TryGetValue(p_key, out value) && value is string ? (string)value : p_default; }
        public static void SetInt(string p_key, int p_value) { s_values[p_key] = p_value; }
        public static void SetString(string p_key, string p_value) { s_values[p_key] = p_value; }
        public static bool HasKey(string p_key) { return s_values.ContainsKey(p_key); }
        public static void DeleteAll() { s_values.Clear(); }
    }

    public static class Debug
    {
        private static void Write(string p_line) { Host.Log.Add(p_line); Console.WriteLine(p_line); }
        public static void Log(object p_message) { Write("Log: " + p_message); }
        public static void LogWarning(object p_message) { Write("Warning: " + p_message); }
        public static void LogError(object p_message) { Write("Error: " + p_message); }
    }

    /// <summary>Calls the static methods of the stand-in class whose full name is the Java class's name.</summary>
    public class AndroidJavaClass
    {
        private readonly Type m_type;

        public AndroidJavaClass(string p_className)
        {
            IEnumerable<Assembly> assemblies = AppDomain.CurrentDomain.GetAssemblies()
                .Concat(Assembly.GetCallingAssembly().GetReferencedAssemblies().Select(Assembly.Load));
            m_type = assemblies.Select(p_a => p_a.GetType(p_className)).FirstOrDefault(p_t => p_t != null);
            if (m_type == null)
            {
                throw new Exception("AndroidJavaClass: class not found: " + p_className);
            }
        }

        public void CallStatic(string p_methodName, params object[] p_args)
        {
            m_type.GetMethod(p_methodName, BindingFlags.Public | BindingFlags.Static).Invoke(null, p_args);
        }
    }

    /// <summary>A real HTTP GET; a coroutine that yields it resumes once it is done.</summary>
    public class WWW
    {
        private static readonly HttpClient s_client = new HttpClient();
        private readonly Task<byte[]> m_task;

        public WWW(string p_url)
        {
            m_task = s_client.GetByteArrayAsync(p_url);
        }

        public bool isDone { get { return m_task.IsCompleted; } }
        /// <summary>
        /// Progress is only 0 or 1 here, while Unity's WWW reports values in between as the
        /// download runs.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public byte[] bytes { get { return m_task.IsCompletedSuccessfully ? m_task.Result : new byte[0]; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public string error { get { return m_task.IsFaulted ? m_task.Exception.GetBaseException().Message : (m_task.IsCanceled ? "timed out" : null); } }
    }
}
