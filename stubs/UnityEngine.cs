// Stand-in for the Unity engine: only the members that src/ and the example call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null reference gives false here; Unity's also gives false once the object is
        /// destroyed.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return o != null;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Debug.Log(name + (value ? " shown" : " hidden"));
        }
    }

    public class MonoBehaviour : Object
    {
        static float now;
        static readonly List<(float due, MonoBehaviour target, string method)> pending = new();

        // Calls the named method, private ones too, as Unity calls Awake and Start.
        public void SendMessage(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(this, null);
        }

        /// <summary>
        /// Runs only once Advance reaches its due time; Unity's time passes on its own.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            pending.Add((now + time, this, methodName));
        }

        public static void Advance(float seconds)
        {
            now += seconds;
            foreach (var call in pending.FindAll(c => c.due <= now))
            {
                pending.Remove(call);
                call.target.SendMessage(call.method);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only; Unity saves the values to disk.
        /// </summary>
        static readonly Dictionary<string, int> values = new();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return values.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            // Only logged; Unity opens the URL.
            Debug.Log("OpenURL " + url);
        }
    }
}

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.UI { }
namespace UnityEngine.Advertisements { }
namespace UnityEngine.Purchasing { }
namespace UnityEngine.EventSystems { }
namespace Stores { }
namespace DG.Tweening { }
