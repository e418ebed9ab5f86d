// Stand-in for the game engine (UnityEngine): objects, game objects, components, scripts with their
// lifecycle and coroutines, and transforms. Not the engine; a plain replacement so the scripts can run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objName;
        internal bool destroyed;

        public virtual string name { get => objName; set => objName = value; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Engine.destroyQueue.Add(obj);
        }

        /// <summary>Builds a new instance of a prefab that Resources.Load gave.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be instantiated here, and any other Object throws
            // InvalidCastException, while Unity also clones a component together with its game
            // object.
            GameObject prefab = (GameObject)original;
            // Only a prefab's builder makes a real copy here. A GameObject without one comes back
            // as a bare object with just a Transform, while Unity copies every component.
            GameObject go = Engine.Build(prefab.builder ?? (() => new GameObject(prefab.name)));
            go.name = prefab.name + "(Clone)";
            go.transform.position = position;
            go.transform.rotation = rotation;
            if (go.activeSelf) Engine.Activate(go);
            return go;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal Func<GameObject> builder;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            (Engine.building ? Engine.pending : Engine.roots).Add(this);
        }

        /// <summary>A prefab: not in the world; Instantiate runs its builder.</summary>
        internal GameObject(string name, Func<GameObject> builder)
        {
            this.name = name;
            this.builder = builder;
            components.Add(new Transform { gameObject = this });
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (Engine.building) return;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            // While a builder runs, Awake and OnEnable wait until the object is activated, whereas
            // Unity calls Awake on a component added to an active object at once.
            if (!Engine.building && c is MonoBehaviour && activeInHierarchy) Engine.Activate(this);
            return c;
        }

        public T GetComponent<T>() where T : class => components.FirstOrDefault(c => c is T && !c.destroyed) as T;
        public T[] GetComponents<T>() where T : class => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public void SendMessage(string method)
        {
            // A script lacking the method, or having it with parameters, is skipped silently here,
            // whereas Unity's default SendMessage logs an error when no receiver is found.
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(mb, method);
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// Any tag is accepted, so an unknown one gives an empty array, whereas Unity throws for a
        /// tag not defined in its tag manager.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.AllObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() where T : class => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && go.activeInHierarchy && mb.awoken && mb.live != value)
                {
                    mb.live = value;
                    Engine.Call(mb, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal float wakeTime;
        internal int frame;
        internal bool endOfFrame, done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        // OnEnable called and no OnDisable since.
        internal bool live;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy)
            {
                Engine.Log($"warning: coroutine couldn't be started because {name} is inactive");
                return null;
            }
            var c = new Coroutine { owner = this };
            c.stack.Push(routine);
            Engine.coroutines.Add(c);
            Engine.Step(c);
            return c;
        }

        /// <summary>Starts the coroutine method of that name on this script.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.Find(GetType(), methodName);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 p = position; Quaternion r = rotation;
                if (parentT != null) parentT.children.Remove(this); else Engine.roots.Remove(go);
                parentT = value;
                if (value != null) value.children.Add(this); else if (!go.destroyed && !Engine.building) Engine.roots.Add(go);
                position = p; rotation = r;
            }
        }

        public Transform root => parentT == null ? this : parentT.root;

        internal Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPosition);
            set
            {
                if (parentT == null) { localPosition = value; return; }
                Vector3 l = Quaternion.Inverse(parentT.rotation) * (value - parentT.position), s = parentT.lossyScale;
                localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => parentT == null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public void Translate(Vector3 v) => Translate(v, Space.Self);
        public void Translate(Vector3 v, Space space) => position += space == Space.Self ? rotation * v : v;

        public void Rotate(Vector3 euler) => Rotate(euler, Space.Self);
        public void Rotate(Vector3 euler, Space space)
        {
            if (space == Space.Self) localRotation = localRotation * Quaternion.Euler(euler);
            else rotation = Quaternion.Euler(euler) * rotation;
        }

        public void LookAt(Vector3 target)
        {
            if ((target - position).magnitude > 1e-6f) rotation = Quaternion.LookRotation(target - position);
        }
    }

    /// <summary>
    /// The frame loop, lifecycle calls, coroutines and end-of-frame destruction, and what the host
    /// uses to drive them.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<GameObject> pending = new List<GameObject>();
        internal static bool building;
        internal static int frameCount;

        /// <summary>Where log lines, played sounds and reports go; the host prints them.</summary>
        public static Action<string> Output = Console.WriteLine;

        /// <summary>Frame length in real seconds.</summary>
        public const float FrameTime = 1f / 30;

        public static void Log(string line) => Output(line);

        /// <summary>Every live object, depth first from the roots.</summary>
        public static IEnumerable<GameObject> AllObjects()
        {
            foreach (var r in roots.ToList())
                foreach (var g in Tree(r)) yield return g;
        }

        static IEnumerable<GameObject> Tree(GameObject g)
        {
            if (g.destroyed) yield break;
            yield return g;
            foreach (var c in g.transform.children.ToList())
                foreach (var d in Tree(c.gameObject)) yield return d;
        }

        /// <summary>
        /// Runs a builder with its objects' fields set before any Awake, then puts what it built
        /// into the world (inactive until activated).
        /// </summary>
        public static GameObject Build(Func<GameObject> builder)
        {
            bool outer = !building;
            building = true;
            GameObject go;
            try { go = builder(); }
            finally { if (outer) building = false; }
            if (outer)
            {
                roots.AddRange(pending.Where(g => g.transform.parent == null && !g.destroyed));
                pending.Clear();
            }
            return go;
        }

        /// <summary>Awake and OnEnable for an object that became active in the hierarchy, then its children.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToList())
            {
                if (!go.activeInHierarchy) return;
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
                    if (!go.activeInHierarchy) return;
                    if (mb.enabled && !mb.live) { mb.live = true; Call(mb, "OnEnable"); }
                }
            }
            foreach (var t in go.transform.children.ToList())
                if (t.gameObject.activeSelf && go.activeInHierarchy) Activate(t.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in coroutines.Where(c => c.owner.go == go)) c.done = true;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                if (mb.live && !mb.destroyed) { mb.live = false; Call(mb, "OnDisable"); }
            foreach (var t in go.transform.children.ToList())
                if (t.gameObject.activeSelf) Deactivate(t.gameObject);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message method if the script has it; an IEnumerator one runs as a coroutine.</summary>
        internal static void Call(MonoBehaviour mb, string method, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), method);
            if (m == null || m.GetParameters().Length != args.Length) return;
            object r;
            try { r = m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Fault(e.InnerException); return; }
            if (r is IEnumerator routine) mb.StartCoroutine(routine);
        }

        /// <summary>A script's exception is reported and the game goes on, as in the engine.</summary>
        public static void Fault(Exception e) =>
            Log("exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());

        /// <summary>Runs a coroutine until its next wait.</summary>
        internal static void Step(Coroutine c)
        {
            c.endOfFrame = false;
            while (c.stack.Count > 0 && !c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Fault(e); break; }
                if (!more) { c.stack.Pop(); continue; }
                switch (top.Current)
                {
                    case WaitForSeconds w: c.wakeTime = Time.time + w.seconds; c.frame = frameCount; return;
                    case WaitForEndOfFrame _: c.endOfFrame = true; return;
                    case IEnumerator inner: c.stack.Push(inner); continue;
                    // A yielded Coroutine lands here and only resumes the caller next frame,
                    // whereas Unity waits until that coroutine has finished.
                    default: c.wakeTime = Time.time; c.frame = frameCount; return;
                }
            }
            c.done = true;
        }

        static IEnumerable<MonoBehaviour> Scripts() =>
            AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(mb => mb.enabled && mb.awoken && !mb.destroyed).ToList();

        static void Each(string method)
        {
            foreach (var mb in Scripts())
                if (mb.go.activeInHierarchy && mb.enabled && !mb.destroyed) Call(mb, method);
        }

        static void Starts()
        {
            foreach (var mb in Scripts().Where(s => !s.started))
                if (mb.go.activeInHierarchy && mb.enabled && !mb.destroyed) { mb.started = true; Call(mb, "Start"); }
        }

        /// <summary>Runs frames for the given real time: fixed steps with physics, Update, coroutines, end of frame.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            Starts();
            float dt = FrameTime * Time.timeScale;
            float end = Time.time + dt;
            while (Time.fixedTime + Time.fixedDeltaTime <= end)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.time = Time.fixedTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Each("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            Time.time = end;
            Time.deltaTime = dt;
            Starts();
            Each("Update");
            foreach (var c in coroutines.ToList())
                if (!c.done && !c.endOfFrame && c.frame < frameCount && c.wakeTime <= Time.time + 1e-6f) Step(c);
            Each("LateUpdate");
            foreach (var c in coroutines.ToList())
                if (!c.done && c.endOfFrame) Step(c);
            coroutines.RemoveAll(c => c.done || (c.owner != null && c.owner.destroyed));
            DestroyQueued();
        }

        internal static void DestroyQueued()
        {
            var queue = destroyQueue.ToList();
            destroyQueue.Clear();
            foreach (var o in queue)
            {
                if (o.destroyed) continue;
                if (o is GameObject go)
                {
                    if (go.activeInHierarchy) Deactivate(go);
                    // No OnDestroy is called on the destroyed scripts here, whereas Unity calls it
                    // on each script of a destroyed object that had been active.
                    foreach (var g in Tree(go).ToList())
                    {
                        g.destroyed = true;
                        foreach (var c in g.components) c.destroyed = true;
                    }
                    if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                    roots.Remove(go);
                }
                else if (o is Component c)
                {
                    if (c is MonoBehaviour mb && mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                    c.destroyed = true;
                    c.go.components.Remove(c);
                }
            }
        }

        /// <summary>Removes every object, as a scene change does.</summary>
        internal static void Clear()
        {
            destroyQueue.AddRange(roots);
            DestroyQueued();
            coroutines.Clear();
            Physics.Clear();
        }

        /// <summary>Puts the engine back to its first state: no objects, clock at zero.</summary>
        public static void Reset()
        {
            Clear();
            Time.time = Time.fixedTime = 0;
            Time.timeScale = 1;
            Resources.prefabs.Clear();
            SceneManagement.SceneManager.scenes.Clear();
        }
    }
}
