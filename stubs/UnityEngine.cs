// Stand-in for the Unity engine: only the members that the scripts in src/ and the host program
// call, keeping the engine's rules that the scripts rely on. It renders nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Unity destroys at the end of the current frame and takes the children with the object.
        /// This stub marks the object at once and removes only the object itself from the scene
        /// list. A destroyed component also stays in its object's list, so GetComponent can still
        /// return it, though it then compares equal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (!ReferenceEquals(gameObject, null))
            {
                GameObject.sceneObjects.Remove(gameObject);
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.sceneObjects.Where(g => g.activeInHierarchy)
                .Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        // The objects of the scene on show, in the order they were made.
        public static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            sceneObjects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // An object activated later is woken inside this call.
        public void SetActive(bool value)
        {
            // Unity stops an object's coroutines when it is deactivated and calls OnDisable and
            // OnEnable. This stub does neither: its coroutines only pause while the object is
            // inactive, because UpdateAll steps live scripts only.
            activeSelf = value;
            if (value)
            {
                MonoBehaviour.Wake();
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the named method, public or not, on every script of the object.
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                received |= behaviour.Call(methodName, value);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // Find and FindGameObjectWithTag see active objects only.
        public static GameObject Find(string name)
        {
            // Unity's Find also takes a path of parent and child names joined by a slash; this
            // stub matches the whole name only.
            return sceneObjects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return sceneObjects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        class Routine
        {
            public IEnumerator body;
            public string method;
            public float at;
        }

        readonly List<Routine> routines = new List<Routine>();
        bool awoken, started;

        // Runs to the first yield at once.
        public void StartCoroutine(IEnumerator routine)
        {
            Routine running = new Routine { body = routine };
            routines.Add(running);
            Step(running);
        }

        public void StopAllCoroutines()
        {
            routines.RemoveAll(r => r.body != null);
        }

        public void Invoke(string methodName, float time)
        {
            routines.Add(new Routine { method = methodName, at = Time.time + time });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        void Step(Routine routine)
        {
            if (routine.body.MoveNext())
            {
                WaitForSeconds wait = routine.body.Current as WaitForSeconds;
                routine.at = Time.time + (wait == null ? 0 : wait.seconds);
            }
            else
            {
                routines.Remove(routine);
            }
        }

        internal bool Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return false;
            }
            object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            return true;
        }

        // The scripts on active objects of the scene on show.
        static List<MonoBehaviour> Live()
        {
            return GameObject.sceneObjects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void Wake()
        {
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
        }

        // Also starts the scripts that another Start activates.
        internal static void StartAll()
        {
            MonoBehaviour behaviour;
            while ((behaviour = Live().FirstOrDefault(b => !b.started)) != null)
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
        }

        // Update on every started script, then the coroutines and Invokes that are due.
        internal static void UpdateAll()
        {
            foreach (MonoBehaviour behaviour in Live().Where(b => b.started))
            {
                behaviour.Call("Update");
            }
            foreach (MonoBehaviour behaviour in Live())
            {
                foreach (Routine routine in behaviour.routines.ToList())
                {
                    if (routine.at > Time.time || !behaviour.routines.Contains(routine))
                    {
                        continue;
                    }
                    if (routine.body != null)
                    {
                        behaviour.Step(routine);
                    }
                    else
                    {
                        behaviour.routines.Remove(routine);
                        behaviour.Call(routine.method);
                    }
                }
            }
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 eulerAngles;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Unity rotates in local space through quaternions and reports eulerAngles in 0 to
            // 360. This stub adds the angles per axis and takes the remainder, so a negative turn
            // leaves a negative angle.
            eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360, (eulerAngles.y + yAngle) % 360, (eulerAngles.z + zAngle) % 360);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Animator : Component
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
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

    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    // Kept for the run of the program.
    public static class PlayerPrefs
    {
        public static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Application
    {
        // The scenes in build order, and the host program's code that makes a scene's objects.
        public static string[] levels;
        public static System.Action<string> build;
        public static int loadedLevel;
        public static event System.Action quitting;
        static string nextLevel;

        // The scene changes at the end of the frame.
        public static void LoadLevel(string name)
        {
            nextLevel = name;
        }

        public static void LoadLevel(int index)
        {
            nextLevel = levels[index];
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            if (quitting != null)
            {
                quitting();
            }
        }

        public static void OpenURL(string url)
        {
            // This stub only logs, where Unity would open the address.
            Debug.Log("Application.OpenURL " + url);
        }

        // Destroys the scene on show, makes the named one and wakes it; Start runs before its first
        // frame.
        public static void Load(string name)
        {
            foreach (GameObject gameObject in GameObject.sceneObjects.ToList())
            {
                Object.Destroy(gameObject);
            }
            loadedLevel = System.Array.IndexOf(levels, name);
            build(name);
            Debug.Log("Loaded scene " + name);
            MonoBehaviour.Wake();
            MonoBehaviour.StartAll();
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            MonoBehaviour.StartAll();
            MonoBehaviour.UpdateAll();
            if (nextLevel != null)
            {
                string name = nextLevel;
                nextLevel = null;
                Load(name);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        // Scaled time since the program started.
        public static float time;
    }

    public enum KeyCode
    {
        Escape
    }

    // No keys are pressed here: taps come in as typed commands.
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            System.Console.WriteLine("Error: " + message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public bool enabled = true;
    }
}
