// A plain stand-in for the Unity engine: time, input, log, quit, and the frame that the host runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    // The host sets the input for one frame.
    public static class Input
    {
        public static string keyDown;
        public static bool mouseButtonDown;
        public static Vector3 mousePosition;

        public static bool GetKeyDown(string name)
        {
            return keyDown == name;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseButtonDown;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class Application
    {
        // Set by Quit: the host stops.
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    // The engine's frame, run by the host: the objects of the loaded scene, time, Start, physics,
    // Update, destruction and scene loads.
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static string sceneToLoad;
        private static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        // As at a new start of the program.
        public static void Reset()
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            toDestroy.Clear();
            contacts.Clear();
            sceneToLoad = null;
            Time.timeScale = 1;
            Time.deltaTime = Time.time = Time.realtimeSinceStartup = 0;
            Random.InitState(0);
            Application.quitRequested = false;
        }

        // Runs one frame of that many seconds; true when a scene was loaded at its end, so the
        // host builds it (its name is SceneManager.GetActiveScene().name).
        public static bool Frame(float seconds)
        {
            Time.realtimeSinceStartup += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            if (Time.deltaTime > 0)
            {
                Physics();
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started).ToList())
            {
                if (behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update", null);
                }
            }
            Input.keyDown = null;
            Input.mouseButtonDown = false;
            foreach (Object obj in toDestroy)
            {
                obj.destroyed = true;
            }
            toDestroy.Clear();
            objects.Where(Destroyed).ToList().ForEach(o => o.destroyed = true);
            objects.RemoveAll(o => o.destroyed);
            if (sceneToLoad == null)
            {
                return false;
            }
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            contacts.Clear();
            SceneManagement.SceneManager.active = sceneToLoad;
            sceneToLoad = null;
            return true;
        }

        static bool Destroyed(GameObject o)
        {
            return o.destroyed || !(o.transform.parent is null) && Destroyed(o.transform.parent.gameObject);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        // Calls the method of that name, of any visibility, if the component has it.
        internal static bool Call(Component component, string name, object argument)
        {
            MethodInfo method = component.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(component, method.GetParameters().Length == 1 ? new[] { argument } : null);
            return method != null;
        }

        // Moves the bodies, then sends Enter, Stay and Exit to both objects of each pair of
        // overlapping colliders: trigger messages when either is a trigger, else collision ones.
        static void Physics()
        {
            List<GameObject> active = objects.Where(o => o.activeInHierarchy).ToList();
            foreach (GameObject o in active)
            {
                Rigidbody body = o.GetComponent<Rigidbody>();
                if (body != null && !body.isKinematic)
                {
                    o.transform.position += body.velocity * Time.deltaTime;
                }
            }
            List<Collider> colliders = active.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; ++i)
            {
                for (int j = i + 1; j < colliders.Count; ++j)
                {
                    if (colliders[i].Overlaps(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach (var pair in now)
            {
                Contact(pair, contacts.Contains(pair) ? "Stay" : "Enter");
            }
            foreach (var pair in contacts.Where(p => !now.Contains(p) && colliders.Contains(p.Item1) && colliders.Contains(p.Item2)))
            {
                Contact(pair, "Exit");
            }
            contacts = now;
        }

        static void Contact((Collider, Collider) pair, string phase)
        {
            (Collider a, Collider b) = pair;
            bool trigger = a.isTrigger || b.isTrigger;
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
            a.gameObject.Send(message, trigger ? b : (object)new Collision { gameObject = b.gameObject });
            b.gameObject.Send(message, trigger ? a : (object)new Collision { gameObject = a.gameObject });
        }
    }
}
