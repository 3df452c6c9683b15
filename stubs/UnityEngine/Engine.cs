// Stand-in for the Unity player loop. It keeps the scene's objects in creation order and runs one
// frame per Step: Start, FixedUpdate, 2D box physics, Update, invokes and coroutines, camera
// visibility, then the end-of-frame destroys (with OnDestroy) and scene load. The host sets Build,
// the scene builders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Builds scene number i, as the scene file would; called by a scene load.</summary>
        public static Action<int> Build;

        internal record Timer(MonoBehaviour owner, IEnumerator routine, string method, float due);

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static List<Action> nextFrame = new List<Action>();
        internal static bool building;
        internal static int load = -1;
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Forgets every object, kept ones too, and starts the clock again.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            timers.Clear();
            nextFrame.Clear();
            touching.Clear();
            load = -1;
            Time.time = 0;
        }

        /// <summary>Takes an object tree out of the scene: no messages, not found, not removed by a load.</summary>
        public static void Prefab(GameObject prefab) => Remove(prefab);

        /// <summary>Runs one frame; true when it ended by loading a scene.</summary>
        public static bool Step()
        {
            Time.time += Time.deltaTime;
            var due = nextFrame;
            nextFrame = new List<Action>();
            Each(null);
            Each("FixedUpdate");
            Physics();
            Each("Update");
            due.ForEach(a => a());
            foreach (var t in timers.ToArray())
            {
                if (!timers.Contains(t))
                    continue;
                // A coroutine keeps running here while its object is merely inactive; Unity stops
                // coroutines when their object is deactivated.
                if (!t.owner.gameObject.inScene)
                    timers.Remove(t);
                else if (Time.time + 0.001f >= t.due)
                {
                    timers.Remove(t);
                    if (t.routine == null)
                        Send(t.owner, t.method);
                    else
                        Resume(t.owner, t.routine);
                }
            }
            Visibility();
            destroyed.ToList().ForEach(Destroy);
            destroyed.Clear();
            if (load < 0)
                return false;
            objects.Where(g => g.transform.parent == null && !g.kept).ToList().ForEach(Destroy);
            touching.Clear();
            int first = objects.Count, scene = load;
            load = -1;
            building = true;
            Build(scene);
            building = false;
            foreach (var c in objects.Skip(first).Where(g => g.inScene).SelectMany(g => g.components).ToList())
                Send(c, "Awake");
            return true;
        }

        internal static List<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != null; type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        internal static void Send(Component c, string message, object arg = null)
        {
            var key = (c.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }

        static void SendAll(GameObject g, string message, object arg = null) => g.components.ToList().ForEach(c => Send(c, message, arg));

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                timers.Add(new Timer(owner, routine, null, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>Start once before a behaviour's first step, then the message, while enabled and active.</summary>
        static void Each(string message)
        {
            foreach (var g in objects.ToList())
                foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!g.activeInHierarchy || !b.enabled)
                        continue;
                    if (!b.started)
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
                    if (message != null)
                        Send(b, message);
                }
        }

        static void Physics()
        {
            var live = Active();
            foreach (var body in live.Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null))
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            var boxes = live.SelectMany(g => g.components.OfType<BoxCollider2D>()).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    bool trigger = a.isTrigger || b.isTrigger;
                    // Unlike Unity, this stub sends no OnTriggerExit2D, OnCollisionStay2D or
                    // OnCollisionExit2D, and solid boxes pass through each other instead of being
                    // pushed apart.
                    if (a.gameObject == b.gameObject || a.isTrigger && b.isTrigger || !Overlap(a, b)
                        || a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                    {
                        if (trigger)
                        {
                            SendAll(a.gameObject, "OnTriggerStay2D", b);
                            SendAll(b.gameObject, "OnTriggerStay2D", a);
                        }
                    }
                    else if (trigger)
                    {
                        SendAll(a.gameObject, "OnTriggerEnter2D", b);
                        SendAll(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
                        SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
                    }
                }
            touching = now;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position + (Vector3)a.offset, pb = b.transform.position + (Vector3)b.offset;
            return Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y;
        }

        static void Visibility()
        {
            var camera = GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
            foreach (var g in Active())
                foreach (var r in g.components.OfType<Renderer>().ToList())
                {
                    // Visibility here depends only on the object's position lying inside the
                    // camera rectangle; Unity uses the renderer's bounds, so an object partly on
                    // screen with its centre outside counts as visible there but not here.
                    bool seen = camera != null && camera.Sees(g.transform.position);
                    if (seen != r.isVisible)
                    {
                        r.isVisible = seen;
                        SendAll(g, seen ? "OnBecameVisible" : "OnBecameInvisible");
                    }
                }
        }

        /// <summary>Sends OnDestroy through a scene object's tree, then takes it out.</summary>
        static void Destroy(GameObject g)
        {
            if (g.inScene)
                Tree(g).ToList().ForEach(t => SendAll(t, "OnDestroy"));
            Remove(g);
        }

        static void Remove(GameObject g)
        {
            g.transform.parent?.children.Remove(g.transform);
            foreach (var t in Tree(g))
            {
                objects.Remove(t);
                t.inScene = false;
            }
        }

        static IEnumerable<GameObject> Tree(GameObject g) => g.transform.children.SelectMany(c => Tree(c.gameObject)).Prepend(g);
    }
}
