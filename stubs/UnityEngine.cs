// Plain stand-in for the Unity engine, which can't run here and is not rebuilt. It holds only what
// the scripts in src/ call, and the few members that the engine's own side needs to run them for
// example/ and tests/: names, creating objects and adding components, SendMessage, reading a texture
// back from a material, and Engine, which runs frames and the coroutines that wait on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform = new Transform();
        private bool active = true;
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on each MonoBehaviour of this object: how
        /// Start and the physics messages reach the scripts. A method with no parameter gets none.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component is MonoBehaviour ? MonoBehaviour.Find(component, methodName) : null;
                if (method != null)
                {
                    object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;

        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    /// <summary>
    /// What a collision message carries: the other object.
    /// </summary>
    public class Collision
    {
        public GameObject gameObject;

        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Start(routine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Find(this, methodName).Invoke(this, null));
        }

        internal static MethodInfo Find(Component behaviour, string methodName)
        {
            return behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>
    /// A rotation, kept as the Euler angles it was made from.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        public readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    /// <summary>
    /// Saved values, kept in memory. A missing key reads 0 or "".
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static float ambientIntensity = 1;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            return textures.TryGetValue(name, out Texture value) ? value : null;
        }
    }

    public class SplatPrototype
    {
        public Texture2D texture;
    }

    /// <summary>
    /// Not a Unity type: the engine's own side, which runs frames for example/ and tests/.
    /// </summary>
    public static class Engine
    {
        private class Routine
        {
            public IEnumerator Steps;
            public float Wait;

            // Runs to the next yield; false once the routine has ended.
            public bool Step()
            {
                if (!Steps.MoveNext())
                {
                    return false;
                }
                Wait = Steps.Current is WaitForSeconds wait ? wait.Seconds : 0;
                return true;
            }
        }

        private static readonly List<Routine> running = new List<Routine>();

        internal static void Start(IEnumerator steps)
        {
            Routine routine = new Routine { Steps = steps };
            if (routine.Step())
            {
                running.Add(routine);
            }
        }

        /// <summary>
        /// Runs one frame: Time.deltaTime becomes its length times Time.timeScale, and each coroutine
        /// whose wait is over goes on. Waits count that scaled time, so they stand still at timeScale 0.
        /// </summary>
        public static void RunFrame(float length)
        {
            Time.deltaTime = length * Time.timeScale;
            foreach (Routine routine in running.ToArray())
            {
                routine.Wait -= Time.deltaTime;
                if (routine.Wait <= 0 && !routine.Step())
                {
                    running.Remove(routine);
                }
            }
        }

        /// <summary>
        /// What loading a scene does: the old scene's coroutines stop, the render settings and the
        /// frame time start afresh. Time.timeScale and PlayerPrefs carry over, as in Unity.
        /// </summary>
        public static void LoadScene()
        {
            running.Clear();
            Time.deltaTime = 0;
            RenderSettings.skybox = null;
            RenderSettings.ambientIntensity = 1;
        }
    }
}
