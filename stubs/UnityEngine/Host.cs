// Stand-in for the Unity player loop: the host's controls that run frames and play the player's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    /// <summary>The host's controls: run a frame, click, release a key, type text, read what the frame drew.</summary>
    public static class Host
    {
        /// <summary>One GUI call of the last frame.</summary>
        public sealed class GUICall
        {
            public readonly string Kind, Text, Style;
            public readonly Rect Rect;
            public readonly float Angle;

            public GUICall(string p_kind, Rect p_rect, string p_text, string p_style, float p_angle)
            {
                Kind = p_kind; Rect = p_rect; Text = p_text; Style = p_style; Angle = p_angle;
            }

            public override string ToString() { return Kind + " " + Rect + " '" + Text + "' " + Style; }
        }

        internal static readonly List<Object> s_toDestroy = new List<Object>();
        internal static readonly List<KeyCode> s_keysUp = new List<KeyCode>();
        internal static Vector2? s_click;
        internal static string s_typed;

        public static List<GUICall> Calls = new List<GUICall>();
        public static readonly List<string> Log = new List<string>();
        public static readonly List<AudioClip> OneShots = new List<AudioClip>();

        public static void Click(float p_x, float p_y) { s_click = new Vector2(p_x, p_y); }
        public static void ReleaseKey(KeyCode p_key) { s_keysUp.Add(p_key); }
        public static void Type(string p_text) { s_typed = p_text; }

        /// <summary>Clicks the middle of the first GUI call of the last frame whose text or style is the one given.</summary>
        public static void Click(string p_textOrStyle)
        {
            GUICall call = Calls.First(p_c => p_c.Text == p_textOrStyle || p_c.Style == p_textOrStyle);
            Click(call.Rect.center.x, call.Rect.center.y);
        }

        /// <summary>Runs one frame of p_seconds real time: Start, Update, coroutines, OnGUI, then the frame's destroys.</summary>
        public static void Frame(float p_seconds = 0.02f)
        {
            Time.frameCount++;
            Time.realtimeSinceStartup += p_seconds;
            Time.deltaTime = p_seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(p_b => !p_b.m_isStarted))
            {
                if (behaviour != null && behaviour.enabled)
                {
                    behaviour.m_isStarted = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour != null && behaviour.enabled && behaviour.m_isStarted)
                {
                    // Only Start, Update, coroutines and OnGUI run here; LateUpdate and
                    // FixedUpdate, which Unity also calls, never run.
                    behaviour.Call("Update");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                foreach (IEnumerator routine in behaviour.m_coroutines.ToList())
                {
                    // Anything yielded other than WaitForSeconds or WWW, a nested coroutine
                    // included, resumes the routine on the next frame, whereas Unity waits for a
                    // yielded coroutine to finish.
                    if (behaviour != null && IsOver(routine.Current) && !routine.MoveNext())
                    {
                        behaviour.m_coroutines.Remove(routine);
                    }
                }
            }
            foreach (Camera camera in Object.FindObjectsOfType<Camera>())
            {
                camera.velocity = Time.deltaTime > 0f ? (camera.transform.position - camera.m_lastPosition) / Time.deltaTime : Vector3.zero;
                camera.m_lastPosition = camera.transform.position;
            }
            Calls = new List<GUICall>();
            GUI.enabled = true;
            GUIUtility.s_angle = 0f;
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour != null && behaviour.enabled && behaviour.m_isStarted)
                {
                    // OnGUI runs once per frame here, while Unity calls it once per GUI event, at
                    // least once for layout and once for repaint.
                    behaviour.Call("OnGUI");
                }
            }
            s_click = null;
            s_typed = null;
            s_keysUp.Clear();
            foreach (Object destroyed in s_toDestroy.ToList())
            {
                DestroyNow(destroyed);
            }
            s_toDestroy.Clear();
        }

        /// <summary>Runs frames, sleeping a little between them for network answers, until p_isDone or p_maxFrames.</summary>
        public static bool RunUntil(Func<bool> p_isDone, int p_maxFrames = 500)
        {
            for (int i = 0; i < p_maxFrames && !p_isDone(); i++)
            {
                Frame();
                Thread.Sleep(5);
            }
            return p_isDone();
        }

        private static bool IsOver(object p_yielded)
        {
            WaitForSeconds wait = p_yielded as WaitForSeconds;
            WWW www = p_yielded as WWW;
            return wait != null ? Time.time >= wait.m_until : (www == null || www.isDone);
        }

        internal static void DestroyNow(Object p_object)
        {
            GameObject go = p_object as GameObject;
            if (go == null)
            {
                p_object.m_isDestroyed = true;
                return;
            }
            foreach (Transform child in go.transform)
            {
                DestroyNow(child.gameObject);
            }
            foreach (Component component in go.m_components)
            {
                component.m_isDestroyed = true;
            }
            go.m_isDestroyed = true;
            GameObject.s_all.Remove(go);
        }

        /// <summary>Removes every object, preference, shader value, log line and pending input: a new run of the game.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.s_all.ToList())
            {
                DestroyNow(go);
            }
            PlayerPrefs.DeleteAll();
            Log.Clear();
            OneShots.Clear();
            Calls = new List<GUICall>();
            s_toDestroy.Clear();
            s_keysUp.Clear();
            s_click = null;
            Time.timeScale = 1f;
        }
    }
}
