// Stand-in for Unity's scene objects: GameObjects, components and the calls the engine makes on MonoBehaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_isDestroyed;
        private string m_name;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object p_a, Object p_b)
        {
            bool aNull = (object)p_a == null || p_a.m_isDestroyed, bNull = (object)p_b == null || p_b.m_isDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(p_a, p_b);
        }

        public static bool operator !=(Object p_a, Object p_b) { return !(p_a == p_b); }

        /// <summary>The object (or the component) is gone at the end of the frame.</summary>
        public static void Destroy(Object p_object)
        {
            if ((object)p_object != null)
            {
                Host.s_toDestroy.Add(p_object);
            }
        }

        public static void DontDestroyOnLoad(Object p_object)
        {
            GameObject go = p_object as GameObject ?? ((Component)p_object).gameObject;
            go.transform.root.gameObject.m_isKeptOnLoad = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components on live objects are searched, so FindObjectsOfType<GameObject>()
            // gives an empty array here, whereas Unity returns the scene's GameObjects.
            return GameObject.s_all.Where(p_go => !p_go.m_isDestroyed).SelectMany(p_go => p_go.m_components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_all = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_isKeptOnLoad;

        public GameObject(string p_name)
        {
            name = p_name;
            tag = "Untagged";
            s_all.Add(this);
            AddComponent<Transform>();
        }

        public string tag { get; set; }
        public Transform transform { get { return GetComponent<Transform>(); } }
        public GameObject gameObject { get { return this; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        /// <summary>Adds the component, and first the ones its RequireComponent attributes name; a MonoBehaviour gets Awake at once.</summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type p_type)
        {
            foreach (RequireComponent require in p_type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.m_type) == null)
                {
                    AddComponent(require.m_type);
                }
            }
            Component component = (Component)Activator.CreateInstance(p_type);
            component.m_gameObject = this;
            m_components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                // Only Awake is sent here. Unity also sends OnEnable right after Awake to an
                // enabled behaviour.
                behaviour.Call("Awake");
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type p_type)
        {
            return m_components.FirstOrDefault(p_c => !p_c.m_isDestroyed && p_type.IsInstanceOfType(p_c));
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return transform.GetComponentInChildren<T>();
        }

        public static GameObject Find(string p_name)
        {
            // A name holding '/' is compared whole here, whereas Unity's GameObject.Find treats it
            // as a path through the hierarchy.
            return s_all.FirstOrDefault(p_go => !p_go.m_isDestroyed && p_go.name == p_name);
        }

        public static GameObject FindWithTag(string p_tag)
        {
            // A tag that no object carries gives null in this stub, unlike Unity, which throws for
            // a tag that is not defined.
            return s_all.FirstOrDefault(p_go => !p_go.m_isDestroyed && p_go.tag == p_tag);
        }

        /// <summary>Calls the method of that name, whatever its access, on each MonoBehaviour of the object.</summary>
        public void SendMessage(string p_methodName, object p_value = null)
        {
            bool isReceived = false;
            foreach (MonoBehaviour behaviour in m_components.OfType<MonoBehaviour>().ToList())
            {
                isReceived |= behaviour.Call(p_methodName, p_value);
            }
            if (!isReceived)
            {
                Debug.LogError("SendMessage " + p_methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
        public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }
        public AudioSource audio { get { return m_gameObject.audio; } }
        public Camera camera { get { return m_gameObject.camera; } }
        public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
        public void SendMessage(string p_methodName, object p_value = null) { m_gameObject.SendMessage(p_methodName, p_value); }

        /// <summary>The first such component on this object or any of its descendants.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T component = GetComponent<T>();
            for (int i = 0; component == null && i < transform.childCount; i++)
            {
                component = transform.GetChild(i).GetComponentInChildren<T>();
            }
            return component;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// In this stub enabled is a plain field, so setting it sends no OnEnable or OnDisable as
        /// it does in Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_isStarted;
        internal readonly List<IEnumerator> m_coroutines = new List<IEnumerator>();

        /// <summary>Runs the routine to its first yield at once; the host resumes it when what it yielded is over.</summary>
        public Coroutine StartCoroutine(IEnumerator p_routine)
        {
            if (p_routine.MoveNext())
            {
                m_coroutines.Add(p_routine);
            }
            return new Coroutine();
        }

        internal bool Call(string p_methodName, object p_value = null)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(p_methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    int count = method.GetParameters().Length;
                    method.Invoke(this, count == 0 ? null : new object[] { p_value });
                    return true;
                }
            }
            return false;
        }
    }

    public sealed class Transform : Component, IEnumerable
    {
        private Transform m_parent;
        private readonly List<Transform> m_children = new List<Transform>();

        /// <summary>
        /// Position is a plain world value here, so moving a parent leaves its children where they
        /// are, unlike Unity.
        /// </summary>
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Transform root { get { return m_parent == null ? this : m_parent.root; } }
        public int childCount { get { return m_children.Count; } }
        public Transform GetChild(int p_index) { return m_children[p_index]; }
        public IEnumerator GetEnumerator() { return m_children.ToList().GetEnumerator(); }

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if ((object)m_parent != null)
                {
                    m_parent.m_children.Remove(this);
                }
                m_parent = value;
                if ((object)value != null)
                {
                    value.m_children.Add(this);
                }
            }
        }

        public void LookAt(Vector3 p_worldPosition)
        {
            rotation = Quaternion.LookRotation(p_worldPosition - position);
        }
    }

    public sealed class Camera : Behaviour
    {
        internal Vector3 m_lastPosition;

        public float fieldOfView = 60f;
        public Vector3 velocity { get; internal set; }

        /// <summary>The enabled camera on an object tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(p_c => p_c.enabled && p_c.tag == "MainCamera"); }
        }
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1f;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only Stop clears isPlaying here, so it stays true after a non-looping clip would have
        /// ended. In Unity it turns false at that point.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }

        /// <summary>The host reads the clips played this way.</summary>
        public void PlayOneShot(AudioClip p_clip, float p_volumeScale)
        {
            // The volume scale is ignored here, and nothing is heard.
            Host.OneShots.Add(p_clip);
        }
    }

    public class AudioClip : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public static class Resources
    {
        /// <summary>Gives a blank placeholder of the asked type named by its path.</summary>
        public static T Load<T>(string p_path) where T : Object, new()
        {
            // A path with no asset still gives a new object here, whereas Unity's Resources.Load
            // returns null.
            T asset = new T();
            asset.name = p_path;
            return asset;
        }
    }

    public sealed class Coroutine
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float m_until;
        public WaitForSeconds(float p_seconds) { m_until = Time.time + p_seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type m_type;
        public RequireComponent(Type p_type) { m_type = p_type; }
    }
}
