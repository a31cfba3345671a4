// Stand-in for Unity's player loop, the host's part: it runs frames over the one scene in Unity's
// order, resumes coroutines, finds contacts and passes the host's input to OnGUI. Tests and the
// example drive it with Frame, Run, Click, Hold, Release, PressKey and ReleaseKey.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static Vector2? click;
        internal static Vector2? held;
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static int frame;
        private static double now;

        /// <summary>The controls drawn by the last frame's OnGUI, in drawing order.</summary>
        public static readonly List<Control> Drawn = new List<Control>();

        public static void Click(float x, float y) => click = new Vector2(x, y);
        public static void Hold(float x, float y) => held = new Vector2(x, y);
        public static void Release() => held = null;
        public static void PressKey(KeyCode key) => keys.Add(key);
        public static void ReleaseKey(KeyCode key) => keys.Remove(key);

        /// <summary>Runs frames until that much time has passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (int i = (int)Math.Ceiling(seconds / dt - 1e-4); i > 0; i--) Frame(dt);
        }

        /// <summary>One frame in Unity's order.</summary>
        public static void Frame(float dt = 0.02f)
        {
            frame++;
            now += dt;
            Time.time = (float)now;
            Time.deltaTime = dt;
            foreach (var behaviour in Behaviours().Where(b => !started.Contains(b)).ToList())
                if (Live(behaviour) && started.Add(behaviour)) Send(behaviour, "Start");
            // FixedUpdate is sent once a frame here, just before contacts and Update, whereas
            // Unity runs it on its own fixed step, which may be zero or several times in one
            // frame.
            SendAll("FixedUpdate");
            // Contacts come only from enabled box colliders that overlap, with no Rigidbody needed
            // on either object, unlike Unity, which needs one; no OnCollisionExit, OnCollisionStay
            // or OnTriggerStay is ever sent.
            FindContacts();
            SendAll("Update");
            foreach (var coroutine in coroutines.ToList())
                if (coroutine.wakeFrame <= frame && coroutine.wakeTime <= now + 1e-6) Step(coroutine);
            Drawn.Clear();
            GUI.Reset();
            // OnGUI runs once a frame here, where Unity calls it several times, once for each GUI
            // event such as layout and repaint, so a pending click is seen in this single pass
            // only.
            SendAll("OnGUI");
            click = null;
            foreach (var obj in destroyQueue.ToList()) Remove(obj);
            destroyQueue.Clear();
        }

        /// <summary>Empties the scene and resets time, input and every static the stand-in keeps.</summary>
        public static void Clear()
        {
            ClearScene();
            frame = 0;
            now = Time.time = Time.deltaTime = 0;
            click = held = null;
            keys.Clear();
            Drawn.Clear();
            Screen.width = 1280;
            Screen.height = 720;
            Screen.orientation = ScreenOrientation.Unknown;
            GUI.skin = null;
            RenderSettings.fogColor = default;
            RenderSettings.fogDensity = 0;
            RenderSettings.skybox = null;
            Application.loadedLevel = 0;
            Application.openedURL = null;
            Application.quitRequested = false;
            LevelSerializer.Reset();
            Random.source = new System.Random(0);
        }

        internal static void ClearScene()
        {
            foreach (var obj in objects.Concat<Object>(components)) obj.destroyed = true;
            objects.Clear();
            components.Clear();
            started.Clear();
            coroutines.Clear();
            contacts.Clear();
            destroyQueue.Clear();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutinesUnder(GameObject root)
        {
            foreach (var coroutine in coroutines.Where(c => IsUnder(c.owner.transform, root.transform)).ToList())
            {
                coroutine.wakeFrame = int.MaxValue;
                coroutines.Remove(coroutine);
            }
        }

        internal static List<BoxCollider> LiveBoxes() =>
            components.OfType<BoxCollider>().Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList();

        internal static Object Copy(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            var source = original as GameObject ?? ((Component)original).gameObject;
            var copy = GameObject.CopyOf(source, null, copies);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // The copy is always made active, unlike Unity's Instantiate, where a clone of an
            // inactive object stays inactive.
            copy.SetActive(true);
            // Fields are copied as they are, but those that point into the copied hierarchy point at the copies.
            foreach (var pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (var type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value is Object o && copies.TryGetValue(o, out var mapped) ? mapped : value);
                    }
            return copies[original];
        }

        private static bool IsUnder(Transform transform, Transform root) =>
            transform == root || (transform.parent != null && IsUnder(transform.parent, root));

        private static IEnumerable<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>();

        private static bool Live(MonoBehaviour behaviour) =>
            !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        private static void SendAll(string message)
        {
            foreach (var behaviour in Behaviours().ToList())
                if (started.Contains(behaviour) && Live(behaviour)) Send(behaviour, message);
        }

        private static void SendToObject(GameObject target, string message, object argument)
        {
            if (!target.activeInHierarchy) return;
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList()) Send(behaviour, message, argument);
        }

        /// <summary>Calls the message by name, public or not; one that returns IEnumerator runs as a coroutine.</summary>
        private static void Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = behaviour.GetType()
                    .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
            if (method == null) return;
            object[] arguments = method.GetParameters().Length == 1 ? new[] { argument } : null;
            object result = method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            if (result is IEnumerator routine) StartCoroutine(behaviour, routine);
        }

        private static void Step(Coroutine coroutine)
        {
            if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy || !coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.wakeFrame = frame + 1;
            coroutine.wakeTime = now + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        /// <summary>Boxes that begin to overlap send OnTriggerEnter or OnCollisionEnter; a trigger overlap that ends sends OnTriggerExit.</summary>
        private static void FindContacts()
        {
            var boxes = LiveBoxes();
            var current = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].gameObject != boxes[j].gameObject && boxes[i].Overlaps(boxes[j]))
                        current.Add((boxes[i], boxes[j]));
            var previous = contacts;
            contacts = current;
            foreach (var (a, b) in current.Where(p => !previous.Contains(p)))
            {
                if (a.isTrigger || b.isTrigger)
                {
                    SendToObject(a.gameObject, "OnTriggerEnter", b);
                    SendToObject(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    SendToObject(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                    SendToObject(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
                }
            }
            foreach (var (a, b) in previous.Where(p => !current.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
            {
                SendToObject(a.gameObject, "OnTriggerExit", b);
                SendToObject(b.gameObject, "OnTriggerExit", a);
            }
        }

        private static void Remove(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (var child in gameObject.transform.children.ToList()) Remove(child.gameObject);
                gameObject.transform.parent = null;
                objects.Remove(gameObject);
                // The components stay on the destroyed object, so a running script can still reach them.
                foreach (var component in gameObject.components)
                {
                    components.Remove(component);
                    component.destroyed = true;
                }
            }
            else if (obj is Component component)
            {
                components.Remove(component);
                if (!(component is Transform)) component.gameObject.components.Remove(component);
            }
            if (obj != null) obj.destroyed = true;
        }
    }
}
