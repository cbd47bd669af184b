// Stand-in for the Unity engine (no registry serves it): objects, components, messages,
// coroutines, circle contacts and the frame loop; only what src/ calls and the example needs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class SerializeFieldAttribute : System.Attribute { }

    public enum Space { World }

    public enum KeyCode { Space }

    public class GameObject
    {
        // The running scene, children included; a prefab and its children are not in it.
        public static readonly List<GameObject> scene = new List<GameObject>();

        public string name;
        public string tag;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name, GameObject parent = null, bool prefab = false)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (parent != null)
            {
                transform.parent = parent.transform;
                parent.transform.children.Add(transform);
                prefab = !scene.Contains(parent);
            }
            if (!prefab)
            {
                scene.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            // Transform is not in the components list, so GetComponent<Transform>() gives null
            // here, while Unity always returns the object's transform.
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.Find(o => o.tag == tag);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone(GameObject owner)
        {
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            return clone;
        }
    }

    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; internal set; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += translation;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs to its first yield at once.
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Coroutine coroutine = new Engine.Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Step(coroutine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Engine.AnyMethod).Invoke(this, null));
        }

        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
            foreach (Transform child in obj.transform.children)
            {
                Destroy(child.gameObject);
            }
        }

        // A copy of the object, its components with their field values and its children.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original, null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject original, GameObject parent)
        {
            GameObject copy = new GameObject(original.name, parent) { tag = original.tag };
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component component in original.components)
            {
                // Field values are copied as they are, so a copied component that referred to
                // parts of its own object still points at the original's. Unity redirects such
                // references within the copied hierarchy to the copy.
                copy.components.Add(component.Clone(copy));
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy);
            }
            return copy;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// No gravity is applied here, unlike a default Unity Rigidbody2D, which falls with a gravity
    /// scale of 1.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force)
        {
            velocity = new Vector2(velocity.x + force.x / mass * Time.fixedDeltaTime, velocity.y + force.y / mass * Time.fixedDeltaTime);
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public Transform transform;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class TrailRenderer : Component { }

    public class Animator : Component
    {
        public string state;

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
        }
    }

    public class Canvas : Component
    {
        public Camera worldCamera;
    }

    // An orthographic camera over the 800x600 screen.
    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = orthographicSize / (Screen.height / 2f);
            Vector3 at = transform.position;
            return new Vector3(at.x + (position.x - Screen.width / 2f) * unit, at.y + (position.y - Screen.height / 2f) * unit, at.z + position.z);
        }
    }

    public static class Screen
    {
        public const int width = 800;
        public const int height = 600;
    }

    public static class Time
    {
        public const float fixedDeltaTime = 0.02f;
        /// <summary>
        /// Always 0.02 here, with exactly one FixedUpdate per frame; in Unity deltaTime varies with
        /// the frame rate, and FixedUpdate may run zero or several times per frame.
        /// </summary>
        public static float deltaTime => fixedDeltaTime;
        public static int frameCount;
        public static float time => frameCount * fixedDeltaTime;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static float horizontal, vertical;
        public static bool space, leftButton;

        public static float GetAxis(string axisName)
        {
            // Returns the set value at once and treats every name other than Horizontal as
            // Vertical. Unity's keyboard axes ramp toward the held value, and an unknown axis name
            // throws.
            return axisName == "Horizontal" ? horizontal : vertical;
        }

        public static bool GetKey(KeyCode key)
        {
            return key == KeyCode.Space && space;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && leftButton;
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static bool hasQuit;

        public static void Quit()
        {
            hasQuit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    // The frame loop: Start, FixedUpdate, physics, Update, coroutines, removals, scene load.
    public static class Engine
    {
        internal const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static bool inFrame;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal class Coroutine
        {
            internal MonoBehaviour owner;
            internal IEnumerator routine;
            internal float due;
        }

        public static void Frame()
        {
            inFrame = true;
            List<MonoBehaviour> behaviours = GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start", null);
            }
            behaviours.ForEach(b => Send(b, "FixedUpdate", null));
            Physics();
            behaviours.ForEach(b => Send(b, "Update", null));
            coroutines.Where(c => Time.time >= c.due - 0.001f).ToList().ForEach(Step);
            Time.frameCount++;
            GameObject.scene.RemoveAll(o => o.destroyed);
            coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
            contacts.RemoveWhere(c => c.Item1.gameObject.destroyed || c.Item2.gameObject.destroyed);
            inFrame = false;
            if (SceneManager.pending != null)
            {
                SceneManager.Load();
            }
        }

        // On to the next yield, and when that yield is over.
        internal static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.due = Time.time + (wait == null ? Time.fixedDeltaTime : wait.seconds);
        }

        static void Send(Component component, string message, object argument)
        {
            MethodInfo method = component.GetType().GetMethod(message, AnyMethod);
            method?.Invoke(component, argument == null ? null : new[] { argument });
        }

        // Bodies move; then two circles that begin to touch tell both objects, once.
        static void Physics()
        {
            foreach (Rigidbody2D body in GameObject.scene.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.transform.position += body.velocity * Time.fixedDeltaTime;
            }
            List<CircleCollider2D> circles = GameObject.scene.Select(o => o.GetComponent<CircleCollider2D>()).Where(c => c != null).ToList();
            for (int i = 0; i < circles.Count; i++)
            {
                for (int j = i + 1; j < circles.Count; j++)
                {
                    CircleCollider2D a = circles[i], b = circles[j];
                    // Any two circles meet here, with or without a Rigidbody2D, and pass through
                    // each other. Unity needs a Rigidbody2D on at least one side and pushes
                    // non-trigger colliders apart. Only enter messages are sent.
                    if (Vector2.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                    {
                        contacts.Remove((a, b));
                    }
                    else if (contacts.Add((a, b)))
                    {
                        bool trigger = a.isTrigger || b.isTrigger;
                        Tell(a, trigger ? b : new Collision2D { transform = b.transform }, trigger);
                        Tell(b, trigger ? a : new Collision2D { transform = a.transform }, trigger);
                    }
                }
            }
        }

        static void Tell(Component receiver, object other, bool trigger)
        {
            foreach (MonoBehaviour behaviour in receiver.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", other);
            }
        }
    }
}
