// The engine stand-in's own class, for the host and the tests: scenes, frames, physics, taps, clearing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        public static bool quit;
        internal static string activeScene = "", pendingScene;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<(float time, Object owner, Action act)> timers = new List<(float, Object, Action)>();
        static readonly List<Object> doomed = new List<Object>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        public static readonly List<Exception> errors = new List<Exception>();

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        public static void Clear()
        {
            foreach (GameObject go in roots.ToList()) Kill(go);
            timers.Clear(); doomed.Clear(); touching.Clear(); errors.Clear();
            activeScene = ""; pendingScene = null; quit = false;
            Time.time = 0f;
        }

        // Takes an object out of the scene: it becomes an asset (a prefab) that only Instantiate copies.
        public static GameObject Prefab(GameObject go) { roots.Remove(go); return go; }

        // Every object active in the scene, parents before children.
        public static List<GameObject> Objects()
        {
            var all = new List<GameObject>();
            void Walk(GameObject go) { if (!go.active) return; all.Add(go); foreach (Transform t in go.transform.children.ToList()) Walk(t.gameObject); }
            foreach (GameObject go in roots.ToList()) Walk(go);
            return all;
        }

        public static void Run(float seconds) { for (int i = 0; i < (int)Math.Round(seconds / FrameTime); i++) Frame(); }

        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            List<MonoBehaviour> all, fresh;
            // Objects made by an Awake or a Start wake and start too, before any Update.
            do
            {
                all = Objects().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
                fresh = all.Where(b => !b.started && Live(b)).ToList();
                foreach (MonoBehaviour b in all.Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
                foreach (MonoBehaviour b in fresh.Where(b => !b.started && Live(b))) { b.started = true; Call(b, "Start"); }
            } while (fresh.Count > 0);
            // FixedUpdate runs exactly once per frame here, unlike Unity, which runs it on its own
            // fixed step, zero or more times a frame.
            foreach (MonoBehaviour b in all.Where(b => b.started && Live(b))) Call(b, "FixedUpdate");
            Physics();
            foreach (MonoBehaviour b in all.Where(b => b.started && Live(b))) Call(b, "Update");
            foreach (var t in timers.Where(t => t.time <= Time.time).ToList())
            {
                timers.Remove(t);
                if (t.owner != null) t.act();
            }
            foreach (AudioSource a in Objects().SelectMany(go => go.components.OfType<AudioSource>())) a.Advance(FrameTime);
            foreach (Object o in doomed.ToList()) Kill(o);
            doomed.Clear();
            if (pendingScene != null) LoadNow();
        }

        static bool Live(Behaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in roots.Where(go => !go.kept).ToList()) Kill(go);
            activeScene = name;
            scenes[name]();
        }

        internal static void After(float delay, Object owner, Action act) { timers.Add((Time.time + delay, owner, act)); }

        internal static void Destroy(Object obj, float delay)
        {
            if (delay <= 0f) doomed.Add(obj); else After(delay, obj, () => Kill(obj));
        }

        /// <summary>
        /// Destroying here only marks and unlinks; no OnDisable or OnDestroy is called, unlike
        /// Unity, which calls OnDestroy on a destroyed script.
        /// </summary>
        static void Kill(Object obj)
        {
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            GameObject go = (GameObject)obj;
            foreach (Transform t in go.transform.children.ToList()) Kill(t.gameObject);
            foreach (Component k in go.components) k.destroyed = true;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform); else roots.Remove(go);
            go.destroyed = true;
        }

        // Lifecycle methods and messages are private methods called by name.
        internal static void Call(MonoBehaviour b, string method, params object[] args)
        {
            var key = (b.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && m.GetParameters().Length == args.Length) Run(m, b, args);
        }

        // A script's exception is logged and the frame goes on, as in Unity.
        static void Run(MethodInfo m, object target, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { errors.Add(e.InnerException); Console.Error.WriteLine(e.InnerException); }
        }

        internal static void Send(GameObject go, string method, object arg)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (arg == null) Call(b, method); else Call(b, method, arg);
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            foreach (Object o in map.Values.OfType<Component>().Where(k => !(k is Transform)).ToList())
            {
                for (Type t = o.GetType(); t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(o) is Object r && map.TryGetValue(r, out Object inside)) f.SetValue(o, inside);
                        else if (f.GetValue(o) is Object[] refs && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                        {
                            var arr = (Object[])refs.Clone();
                            for (int i = 0; i < arr.Length; i++) if (arr[i] is Object a && map.TryGetValue(a, out Object n)) arr[i] = n;
                            f.SetValue(o, arr);
                        }
                    }
                ((Component)o).Cloned();
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
                map[c] = copy.Attach((Component)c.Copy());
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        // The physics step: bodies fall and land on colliders below them; triggers report first overlaps.
        static void Physics()
        {
            List<GameObject> objs = Objects();
            List<BoxCollider2D> colliders = objs.SelectMany(go => go.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();
            Dictionary<BoxCollider2D, Rigidbody2D> body = colliders.ToDictionary(c => c, c => Body(c));
            foreach (Rigidbody2D rb in objs.SelectMany(go => go.components.OfType<Rigidbody2D>()).ToList())
            {
                rb.velocity.y += -9.81f * rb.gravityScale * FrameTime;
                Vector3 move = (Vector3)rb.velocity * FrameTime;
                GameObject ground = null;
                // Bodies only land on the top face of solid boxes while falling. There is no
                // sideways or upward blocking, unlike Unity's 2D physics, which resolves contacts
                // on every side.
                foreach (BoxCollider2D c in colliders.Where(c => !c.isTrigger && body[c] == rb))
                    foreach (BoxCollider2D g in colliders.Where(g => !g.isTrigger && body[g] != rb))
                    {
                        c.Bounds(Vector3.zero, out Vector2 oldMin, out _);
                        c.Bounds(move, out Vector2 min, out Vector2 max);
                        g.Bounds(Vector3.zero, out Vector2 gMin, out Vector2 gMax);
                        if (rb.velocity.y <= 0f && min.x < gMax.x && max.x > gMin.x && oldMin.y >= gMax.y - 0.01f && min.y <= gMax.y)
                        {
                            move.y += gMax.y - min.y;
                            ground = g.gameObject;
                        }
                    }
                rb.transform.position = rb.transform.position + move;
                if (ground != null) rb.velocity.y = 0f;
                bool landed = ground != null && !rb.grounded;
                rb.grounded = ground != null;
                // Only the landing body's scripts hear OnCollisionEnter2D, once per landing; in
                // Unity the ground's scripts would hear it too.
                if (landed) Send(rb.gameObject, "OnCollisionEnter2D", new Collision2D(ground));
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    if (!(a.isTrigger || b.isTrigger) || body[a] == body[b] || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    // A trigger pair is reported only on its first frame of overlap. No
                    // OnTriggerStay2D or OnTriggerExit2D is ever sent, unlike Unity.
                    if (touching.Contains((a, b))) continue;
                    Tell(a, b);
                    Tell(b, a);
                }
            touching = now;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            a.Bounds(Vector3.zero, out Vector2 aMin, out Vector2 aMax);
            b.Bounds(Vector3.zero, out Vector2 bMin, out Vector2 bMax);
            return aMin.x < bMax.x && aMax.x > bMin.x && aMin.y < bMax.y && aMax.y > bMin.y;
        }

        static Rigidbody2D Body(Collider2D c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
                if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
            return null;
        }

        // The scripts of a collider's object, and of its body's object, hear of the other collider.
        static void Tell(Collider2D self, Collider2D other)
        {
            Send(self.gameObject, "OnTriggerEnter2D", other);
            Rigidbody2D rb = Body(self);
            if (rb != null && rb.gameObject != self.gameObject) Send(rb.gameObject, "OnTriggerEnter2D", other);
        }

        // Taps the active button, or presses or lets go of the event trigger, wired to that public method, or to that
        // method and argument: like a touch, it runs every call of that event.
        public static string Tap(string typed)
        {
            var events = Objects().SelectMany(go => go.components.OfType<Button>().Where(b => b.enabled).Select(b => ((Behaviour)b, b.onClick))
                .Concat(go.components.OfType<EventTrigger>().Where(t => t.enabled).SelectMany(t => t.triggers.Select(e => ((Behaviour)t, e.callback)))));
            foreach (var (owner, onEvent) in events)
            {
                if (!onEvent.calls.Any(call => call.method == typed || UnityEngine.Events.UnityEvent.Line(call) == typed)) continue;
                if (owner is Button b && !b.IsInteractable()) return b.name + " is not interactable";
                foreach (var call in onEvent.calls.ToList())
                    Run(call.target.GetType().GetMethod(call.method), call.target, call.argument == null ? new object[0] : new[] { call.argument });
                return null;
            }
            return "no button for " + typed;
        }
    }
}
