// Stand-in for the Unity engine: only the members the scripts call, and Engine, which plays the
// engine's part of running them. Not Unity's code; written from the scripts' own calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Takes a GameObject out of the scene at once; its coroutines stop with it.
        /// </summary>
        public static void Destroy (Object obj)
        {
            GameObject gameObject = obj as GameObject;
            Engine.objects.Remove(gameObject);
            Engine.routines.RemoveAll(routine => routine.owner.gameObject == gameObject);
        }

        /// <summary>
        /// Copies a GameObject into the scene: its tag, active state and each component with its
        /// field values. The copies Start on the next frame.
        /// </summary>
        public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            foreach (Component component in source.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public GameObject (string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public void SetActive (bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T> () where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject[] FindGameObjectsWithTag (string tag)
        {
            return Engine.objects.FindAll(gameObject => gameObject.activeSelf && gameObject.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the routine at once up to its first yield; the engine goes on with it later.
        /// </summary>
        public void StartCoroutine (IEnumerator routine)
        {
            Engine.Routine started = new Engine.Routine { owner = this, body = routine };
            Engine.routines.Add(started);
            Engine.Step(started);
        }

        public void StopAllCoroutines ()
        {
            Engine.routines.RemoveAll(routine => routine.owner == this);
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3 (float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds (float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Kept in memory only, so nothing but a SetInt call stores a value.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt (string key)
        {
            int value;
            values.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt (string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll ()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        public static void OpenURL (string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit ()
        {
            Console.WriteLine("Quit");
        }
    }

    /// <summary>
    /// The engine's own part: the scene's objects, their coroutines and the frames that run them.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public decimal resumeAt;
            public int frame;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        static decimal time;
        static int frame;

        /// <summary>
        /// Runs frames of 0.1 s of game time: Start once on each new script of an active object,
        /// then Update on each, then the time passes and each coroutine whose wait is over goes on.
        /// </summary>
        public static void Run (float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 10); i++)
            {
                frame++;
                foreach (MonoBehaviour script in Scripts())
                {
                    if (!script.started)
                    {
                        script.started = true;
                        Call(script, "Start");
                    }
                }
                foreach (MonoBehaviour script in Scripts())
                {
                    if (script.started)
                    {
                        Call(script, "Update");
                    }
                }
                time += 0.1m;
                foreach (Routine routine in routines.ToArray())
                {
                    // A routine that yielded in this frame waits at least for the next one.
                    if (routines.Contains(routine) && routine.frame < frame && routine.resumeAt <= time)
                    {
                        Step(routine);
                    }
                }
            }
        }

        internal static void Step (Routine routine)
        {
            routine.frame = frame;
            if (routine.body.MoveNext())
            {
                WaitForSeconds wait = routine.body.Current as WaitForSeconds;
                routine.resumeAt = time + (wait == null ? 0 : (decimal)wait.seconds);
            }
            else
            {
                routines.Remove(routine);
            }
        }

        static List<MonoBehaviour> Scripts ()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects)
            {
                if (gameObject.activeSelf)
                {
                    foreach (Component component in gameObject.components)
                    {
                        MonoBehaviour script = component as MonoBehaviour;
                        if (script != null)
                        {
                            scripts.Add(script);
                        }
                    }
                }
            }
            return scripts;
        }

        // Start and Update are private in the scripts, so they are found by name, as Unity does.
        static void Call (MonoBehaviour script, string name)
        {
            // A script that an earlier one destroyed or unloaded in this frame is not called.
            if (!objects.Contains(script.gameObject) || !script.gameObject.activeSelf)
            {
                return;
            }
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(script, null);
            }
        }
    }
}
