// Stands in for the Unity engine, which cannot be had here: the members the game's scripts call, and
// what the engine itself does to run them (a scene of objects, messages to scripts, a 2D physics step
// seen from above, and the gamepad as the host sets it each frame).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public class SerializeField : Attribute
    {
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        private readonly List<Component> components = new List<Component>();

        // joins the open scene, with a Transform as every object has
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            SceneManager.GetActiveScene().objects.Add(this);
        }

        public void SetActive(bool value)
        {
            // Unity also sends OnEnable or OnDisable to the object's scripts and affects its
            // children; this stub only sets the flag.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake and OnEnable on a newly added script; this stub only attaches it.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // calls the method of that name, public or private, on each script of the object
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A message that no script handles is skipped silently here, whereas Unity's
                // default SendMessage logs an error.
                if (method != null)
                {
                    method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    // no parents here, so the local position is the position
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 localPosition
        {
            get => position;
            set => position = value;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float drag;

        private Vector2 force;

        public void AddForce(Vector2 added)
        {
            force.x += added.x;
            force.y += added.y;
        }

        internal void Step(float step)
        {
            // Unlike Unity, this step applies no gravity.
            float slowing = 1 / (1 + drag * step);
            velocity.x = (velocity.x + force.x / mass * step) * slowing;
            velocity.y = (velocity.y + force.y / mass * step) * slowing;
            force = new Vector2(0, 0);
            Transform transform = GetComponent<Transform>();
            transform.position.x += velocity.x * step;
            transform.position.y += velocity.y * step;
        }
    }

    // a box around its object's position
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal readonly HashSet<Collider2D> touching = new HashSet<Collider2D>();

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = GetComponent<Transform>().position, b = other.GetComponent<Transform>().position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public static class Physics2D
    {
        // moves each body of an active object, then tells both sides of each trigger contact
        public static void Simulate(float step)
        {
            List<GameObject> active = SceneManager.GetActiveScene().objects.Where(o => o.activeSelf).ToList();
            foreach (Rigidbody2D body in active.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.Step(step);
            }

            List<Collider2D> colliders = active.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // This stub only reports trigger contacts; Unity also keeps solid colliders
                    // apart and sends collision messages.
                    bool counts = (a.isTrigger || b.isTrigger) && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null);
                    bool overlaps = counts && a.Overlaps(b);
                    bool was = a.touching.Contains(b);
                    string message = overlaps ? (was ? "OnTriggerStay2D" : "OnTriggerEnter2D") : (was ? "OnTriggerExit2D" : null);
                    if (overlaps)
                    {
                        a.touching.Add(b);
                        b.touching.Add(a);
                    }
                    else
                    {
                        a.touching.Remove(b);
                        b.touching.Remove(a);
                    }
                    if (message != null)
                    {
                        a.gameObject.SendMessage(message, b);
                        b.gameObject.SendMessage(message, a);
                    }
                }
            }
        }
    }

    // the host sets each frame's axes and the buttons that went down on that frame
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();

        public static float GetAxis(string axisName)
        {
            // An axis that was never set gives 0 here, unlike Unity, which throws for an axis not
            // defined.
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttonsDown.Contains(buttonName);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // the upper bound is left out
        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            // Unity also closes the player; this stub only raises the event and the process keeps
            // running.
            quitting?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // no scene files here: loading a scene records its name, and the objects stay
    public class Scene
    {
        public string name;
        public readonly List<GameObject> objects = new List<GameObject>();
    }

    public static class SceneManager
    {
        private static readonly Scene active = new Scene();

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            active.name = sceneName;
        }
    }
}
