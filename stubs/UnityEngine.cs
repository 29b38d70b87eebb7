// Stand-in for the Unity engine: only the members this project calls, so its scripts build and run under .NET.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates only the Unity members that the game and the tests touch. Every GameObject sits in
    /// one static list that Find searches, LoadScene prunes and DontDestroyOnLoad exempts, and
    /// component methods are called by reflection.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool kept;

        public static void DontDestroyOnLoad(Object target)
        {
            target.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        private List<Component> _components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        // As in Unity, inactive objects are not found
        public static GameObject Find(string name)
        {
            return all.Find(o => o.name == name && o.activeSelf);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            _components.Add(component);
            Invoke(component, "Awake");
            // Start runs here at once, unlike Unity, which calls it just before the object's first
            // frame.
            Invoke(component, "Start");
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)_components.Find(c => c is T);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in _components.ToArray())
            {
                Invoke(component, methodName, value);
            }
        }

        private static void Invoke(Component component, string methodName, params object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(component, args);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, int> _ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            _ints.TryGetValue(key, out int value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            _ints[key] = value;
        }

        /// <summary>
        /// Saves nothing and values live only in memory, unlike Unity, which writes them to disk.
        /// </summary>
        public static void Save()
        {
        }
    }

    public static class Time
    {
        private static readonly DateTime _start = DateTime.Now;

        public static float time
        {
            get { return (float)(DateTime.Now - _start).TotalSeconds; }
        }
    }

    public static class Application
    {
        public static event Action quitting;

        // Raises quitting instead of ending the process
        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    // A Java class is the C# class of that full name in this assembly
    public class AndroidJavaObject
    {
        private object _target;

        internal AndroidJavaObject(object target)
        {
            _target = target;
        }

        public void Call(string methodName, params object[] args)
        {
            _target.GetType().GetMethod(methodName).Invoke(_target, args);
        }
    }

    public class AndroidJavaClass
    {
        private Type _type;

        public AndroidJavaClass(string className)
        {
            _type = Type.GetType(className);
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(_type.GetField(fieldName).GetValue(null));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static Scene _active;

        public static Scene GetActiveScene()
        {
            return _active;
        }

        // Drops every object not kept by DontDestroyOnLoad
        public static void LoadScene(string sceneName)
        {
            GameObject.all.RemoveAll(o => !o.kept);
            _active.name = sceneName;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}
