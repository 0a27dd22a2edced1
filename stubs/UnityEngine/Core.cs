// Stand-in for Unity's engine: objects, components, lifecycle, coroutines and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed, marked;
        public virtual string name { get; set; }

        // Unity's null rule: a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? ReferenceEquals(this, x) : o == null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        internal Object Copy()
        {
            var o = (Object)MemberwiseClone();
            o.destroyed = o.marked = false;
            return o;
        }

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, position, rotation);

        static T Clone<T>(T o, Vector3? pos, Quaternion? rot) where T : Object
        {
            var src = o as GameObject ?? (o as Component)?.gameObject;
            if (src is null) return (T)o.Copy();
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            int first = Engine.comps.Count;
            var g = CloneTree(src, map);
            g.name += "(Clone)";
            if (pos.HasValue) g.transform.localPosition = pos.Value;
            if (rot.HasValue) g.transform.rotation = rot.Value;
            foreach (var c in map.Values.OfType<Component>().ToArray()) Remap(c, map);
            foreach (var b in Engine.comps.Skip(first).OfType<MonoBehaviour>().ToArray()) Engine.Wake(b);
            return (T)map[o];
        }

        static GameObject CloneTree(GameObject s, Dictionary<Object, Object> map)
        {
            var g = new GameObject(s.name, (Transform)s.transform.Copy()) { tag = s.tag, activeSelf = s.activeSelf };
            map[s] = g;
            map[s.transform] = g.transform;
            foreach (var c in s.comps.ToArray())
            {
                if (c is Transform) continue;
                var k = (Component)c.Copy();
                g.Attach(k);
                map[c] = k;
            }
            foreach (var ch in s.transform.kids.ToArray()) CloneTree(ch.go, map).transform.SetParent(g.transform);
            return g;
        }

        // Points fields that refer into the copied hierarchy at the copies (arrays get their own copy).
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != null; t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
                    else if (v is Object[] a)
                    {
                        var b = (Object[])a.Clone();
                        for (int i = 0; i < b.Length; i++) if (b[i] is not null && map.TryGetValue(b[i], out n)) b[i] = n;
                        f.SetValue(c, b);
                    }
                }
            }
        }

        public static void Destroy(Object obj)
        {
            // Destroying a Transform is silently ignored here; Unity also refuses it but logs an
            // error.
            if (obj == null || obj.marked) return;
            if (obj is GameObject g) foreach (var x in g.Tree()) { x.marked = true; foreach (var c in x.comps) c.marked = true; }
            else if (obj is Transform) return;
            obj.marked = true;
            Engine.doomed.Add(obj);
        }

        /// <summary>
        /// The target's root is kept here even when the target is a child; Unity acts only on root
        /// objects and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.gameObject;
            if (g is not null) g.Root.keep = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> comps = new List<Component>();
        internal bool asset, keep;
        public Transform transform { get; private set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.p is null || transform.p.go.activeInHierarchy);

        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
            : this(name, components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform())
        {
            foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }
        internal GameObject(string name, Transform t)
        {
            this.name = name;
            Engine.objs.Add(this);
            Attach(t);
            transform = t;
        }

        internal GameObject Root => transform.p is null ? this : transform.p.go.Root;
        internal bool IsAsset => Root.asset;
        internal bool Live => !destroyed && activeInHierarchy && !IsAsset;

        internal List<GameObject> Tree()
        {
            var l = new List<GameObject> { this };
            foreach (var k in transform.kids) l.AddRange(k.go.Tree());
            return l;
        }

        internal MonoBehaviour[] Behs => comps.OfType<MonoBehaviour>().ToArray();

        internal void Attach(Component c)
        {
            c.go = this;
            c.Fresh();
            comps.Add(c);
            Engine.comps.Add(c);
        }

        public bool CompareTag(string t) => tag == t;

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t) return t;
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            var r = GetComponent<T>();
            if (r != null) return r;
            foreach (var k in transform.kids.ToArray())
            {
                if (!k.go.activeInHierarchy) continue;
                r = k.go.GetComponentInChildren<T>();
                if (r != null) return r;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour m) Engine.Wake(m);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            var tree = Tree();
            var was = tree.Select(g => g.activeInHierarchy).ToArray();
            activeSelf = value;
            for (int i = 0; i < tree.Count; i++)
            {
                var g = tree[i];
                if (g.destroyed || g.IsAsset || g.activeInHierarchy == was[i]) continue;
                foreach (var b in g.Behs)
                {
                    if (value) Engine.Wake(b);
                    else
                    {
                        Engine.Disable(b);
                        Engine.StopAll(b);
                    }
                }
            }
        }

        /// <summary>
        /// Matches the exact name only; Unity's GameObject.Find also takes a slash-separated path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objs.FirstOrDefault(g => g.name == name && g.Live);
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string t) => go.CompareTag(t);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        // Resets engine bookkeeping on a new or copied component.
        internal virtual void Fresh() { }
    }

    public class Transform : Component
    {
        internal Transform p;
        internal List<Transform> kids = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// One rotation serves as both world and local here, and a parent's rotation is never
        /// passed on; Unity keeps the two apart.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        // No rotation or scale: world position = parent's world position + local position.
        public Vector3 position
        {
            get => p is null ? localPosition : p.position + localPosition;
            set => localPosition = p is null ? value : value - p.position;
        }
        public Transform parent { get => p; set => SetParent(value); }
        public int childCount => kids.Count;

        /// <summary>
        /// The local position is kept, so the world position jumps; Unity's SetParent and parent
        /// setter keep the world position by default.
        /// </summary>
        public void SetParent(Transform parent)
        {
            p?.kids.Remove(this);
            p = parent;
            parent?.kids.Add(this);
        }

        public Transform GetChild(int index) => kids[index];
        /// <summary>
        /// Looks only at direct children by exact name; Unity's Transform.Find also follows
        /// slash-separated paths.
        /// </summary>
        public Transform Find(string n) => kids.FirstOrDefault(k => k.go.name == n);
        /// <summary>
        /// Ignores rotation and scale, which Unity's InverseTransformPoint applies.
        /// </summary>
        public Vector3 InverseTransformPoint(Vector3 point) => point - position;

        internal override void Fresh()
        {
            p = null;
            kids = new List<Transform>();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin, anchorMax, pivot, sizeDelta, anchoredPosition;
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour m)
                {
                    if (value) Engine.Wake(m);
                    else Engine.Disable(m);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started, onEnabled;

        internal override void Fresh() => awake = started = onEnabled = false;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, startFrame = Time.frameCount, startPhase = Engine.phase };
            c.stack.Push(routine);
            Engine.routines.Add(c);
            c.Step();
            return c;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int kind, frame, startFrame, startPhase, resumed = -1; // kind: 0 next frame, 1 seconds, 2 fixed, 3 end of frame, 4 coroutine
        internal float until;
        internal Coroutine target;

        internal void Step()
        {
            while (!done && stack.Count > 0)
            {
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x)
                {
                    Debug.LogError(x);
                    break;
                }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object y = e.Current;
                if (y is IEnumerator inner)
                {
                    stack.Push(inner);
                    continue;
                }
                target = y as Coroutine;
                kind = y is WaitForSeconds ? 1 : y is WaitForFixedUpdate ? 2 : y is WaitForEndOfFrame ? 3 : target is not null ? 4 : 0;
                if (y is WaitForSeconds w) until = Time.time + w.seconds;
                frame = Engine.phase == 0 ? Time.frameCount - 1 : Time.frameCount;
                return;
            }
            done = true;
        }

        internal bool Due(int phase)
        {
            if (done || resumed == Time.frameCount || (startFrame == Time.frameCount && startPhase == phase)) return false;
            switch (kind)
            {
                case 1: return phase == 5 && Time.time + 1e-4f >= until;
                case 2: return phase == 3;
                case 3: return phase == 8;
                case 4: return phase == 5 && target.done;
                default: return phase == 5 && Time.frameCount > frame;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is dropped, so AddComponent here never adds it; Unity adds the
        /// required component automatically.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    // Host side: drives frames, scene loads and test resets.
    public static class Engine
    {
        public static Action<string> SceneBuilder;
        public static string SceneName { get; internal set; } = "";
        public static List<GameObject> Objects => objs.FindAll(g => !g.destroyed && !g.IsAsset);

        internal static List<GameObject> objs = new List<GameObject>();
        internal static List<Component> comps = new List<Component>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<Object> doomed = new List<Object>();
        internal static string pendingScene;
        internal static bool building;
        // 0 outside a frame, 1 Start, 2 FixedUpdate, 3 after physics, 4 Update, 5 coroutines, 6 LateUpdate, 7 OnGUI, 8 end of frame, 9 cleanup
        internal static int phase;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static T[] Live<T>() where T : Component => comps.OfType<T>().Where(c => !c.destroyed && c.go.Live).ToArray();

        public static void Frame()
        {
            Input.Apply();
            StartPass();
            Call(2, "FixedUpdate");
            Physics2D.Step();
            Resume(3);
            // Animators advance here, before Update; in Unity's normal update mode they advance
            // after Update and its coroutines, before LateUpdate.
            foreach (var a in Live<Animator>()) if (a.enabled) a.Advance();
            StartPass();
            Call(4, "Update");
            Resume(5);
            StartPass();
            Call(6, "LateUpdate");
            StartPass();
            Renderer.UpdateVisibility();
            GUI.Drawn.Clear();
            Call(7, "OnGUI");
            Resume(8);
            phase = 9;
            while (doomed.Count > 0)
            {
                var d = doomed.ToArray();
                doomed.Clear();
                foreach (var o in d) Kill(o);
            }
            if (pendingScene != null) Load();
            phase = 0;
            Time.frameCount++;
        }

        // Objects woken during the frame start before the next group of messages, as in Unity.
        static void StartPass()
        {
            int saved = phase;
            phase = 1;
            foreach (var b in Live<MonoBehaviour>())
            {
                if (b.started || !b.awake || !b.enabled || b.marked || !b.go.Live) continue;
                b.started = true;
                Send(b, "Start");
            }
            phase = saved;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.fixedDeltaTime); i > 0; i--) Frame();
        }

        public static void Reset()
        {
            building = false;
            pendingScene = null;
            foreach (var g in objs.ToArray()) if (!g.destroyed && g.transform.p is null) Kill(g);
            objs.Clear();
            comps.Clear();
            routines.Clear();
            doomed.Clear();
            Resources.assets.Clear();
            Physics2D.contacts.Clear();
            Input.Clear();
            GUI.Drawn.Clear();
            PlayerPrefs.cache = null;
            Time.frameCount = 0;
            phase = 0;
            SceneName = "";
        }

        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var g in objs.ToArray()) if (!g.destroyed && g.transform.p is null && !g.asset && !g.keep) Kill(g);
            SceneName = name;
            building = true;
            try { SceneBuilder?.Invoke(name); }
            finally { building = false; }
            foreach (var b in comps.OfType<MonoBehaviour>().ToArray()) Wake(b);
        }

        static void Call(int p, string message)
        {
            phase = p;
            foreach (var b in Live<MonoBehaviour>()) if (b.started && b.enabled && b.go.Live && !b.destroyed) Send(b, message);
        }

        static void Resume(int p)
        {
            phase = p;
            // Repeat so a coroutine waiting for one that ended in this pass resumes too.
            for (bool any = true; any;)
            {
                any = false;
                foreach (var c in routines.ToArray())
                {
                    if (!c.Due(p)) continue;
                    any = true;
                    c.resumed = Time.frameCount;
                    c.Step();
                }
            }
            routines.RemoveAll(c => c.done);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (building || b.destroyed || !b.go.activeInHierarchy || b.go.IsAsset) return;
            if (!b.awake)
            {
                b.awake = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.onEnabled && !b.destroyed && b.go.activeInHierarchy)
            {
                b.onEnabled = true;
                Send(b, "OnEnable");
            }
        }

        internal static void Disable(MonoBehaviour b)
        {
            if (!b.onEnabled) return;
            b.onEnabled = false;
            Send(b, "OnDisable");
        }

        internal static void StopAll(MonoBehaviour b)
        {
            foreach (var c in routines) if (c.owner == b) c.done = true;
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                var tree = g.Tree();
                foreach (var x in tree) foreach (var b in x.Behs) Disable(b);
                foreach (var x in tree) foreach (var b in x.Behs) if (b.awake && !b.destroyed) Send(b, "OnDestroy");
                g.transform.SetParent(null);
                foreach (var x in tree)
                {
                    foreach (var c in x.comps)
                    {
                        if (c is MonoBehaviour b) StopAll(b);
                        c.destroyed = true;
                    }
                    comps.RemoveAll(c => ReferenceEquals(c.go, x));
                    objs.Remove(x);
                    x.destroyed = true;
                }
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b)
                {
                    Disable(b);
                    if (b.awake) Send(b, "OnDestroy");
                    StopAll(b);
                }
                c.go.comps.Remove(c);
                comps.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }

        // Messages go to the most derived class that declares a method of that name.
        internal static void Send(MonoBehaviour b, string message, object arg = null)
        {
            var t = b.GetType();
            if (!methods.TryGetValue((t, message), out var m))
            {
                for (var x = t; m == null && x != null && x != typeof(MonoBehaviour); x = x.BaseType)
                    m = x.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(i => i.Name == message && i.GetParameters().Length <= 1);
                methods[(t, message)] = m;
            }
            if (m == null) return;
            try
            {
                if (m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator e) b.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        internal static void SendTo(GameObject g, string message, object arg = null)
        {
            if (!g.Live) return;
            foreach (var b in g.Behs) if (b.awake && !b.destroyed) Send(b, message, arg);
        }
    }
}
