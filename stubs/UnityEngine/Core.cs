// Stand-in for the Unity engine: objects, game objects, components, the lifecycle messages, coroutines, Invoke,
// Time and Debug, and the frame loop (StandIn) that runs them in simulated time (1/60 s a frame, nothing sleeps).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public Type m_Type1;
        public Type m_Type2;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
            m_Type2 = requiredComponent3;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
        public string fileName { get; set; }
        public int order { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteAlways : Attribute
    {
    }

    // The frame loop and the engine's bookkeeping.
    public static partial class StandIn
    {
        public const float FrameLength = 1f / 60f;

        public static event Action OnFrame;
        public static event Action OnReset;
        public static TextWriter Output = Console.Out;

        internal static int activeSceneHandle;
        internal static readonly List<GameObject> AllGameObjects = new List<GameObject>();

        private static readonly List<Component> s_StartQueue = new List<Component>();
        private static readonly List<Component> s_Held = new List<Component>();
        private static int s_HoldDepth;
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<InvokeCall> s_Invokes = new List<InvokeCall>();
        private static readonly List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();

        public static void Print(string line)
        {
            Output.WriteLine(line);
        }

        public static void Frame()
        {
            Time.Advance();
            RunStarts();
            // FixedUpdate runs exactly once per frame here, whatever fixedDeltaTime is, while
            // Unity runs it zero or more times per frame on its fixed timestep.
            SendToAll("FixedUpdate");
            SendToAll("Update");
            RunInvokes();
            RunCoroutines(false);
            Action hooks = OnFrame;
            if (hooks != null)
            {
                foreach (Action hook in hooks.GetInvocationList())
                {
                    try
                    {
                        hook();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
            SendToAll("LateUpdate");
            RunCoroutines(true);
            RunDestroyQueue();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameLength - 1e-4);
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        public static void Reset()
        {
            s_HoldDepth = 0;
            s_Held.Clear();
            foreach (GameObject go in AllGameObjects.ToArray())
            {
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null)
                {
                    DestroyNow(go);
                }
            }
            foreach (GameObject go in AllGameObjects)
            {
                go.m_Destroyed = true;
            }
            AllGameObjects.Clear();
            s_StartQueue.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_DestroyQueue.Clear();
            Time.ResetClock();
            activeSceneHandle = 0;
            OnReset?.Invoke();
        }

        // While held (a scene being built), Awake and OnEnable wait, so that the builder can set the fields first;
        // ReleaseAwake runs them in the order the components were made, as a scene load does.
        internal static void HoldAwake()
        {
            s_HoldDepth++;
        }

        internal static void ReleaseAwake()
        {
            if (s_HoldDepth == 0 || --s_HoldDepth > 0)
            {
                return;
            }
            Component[] held = s_Held.ToArray();
            s_Held.Clear();
            foreach (Component c in held)
            {
                c.m_Held = false;
                if (!c.m_Destroyed && !c.m_Awoken && c.m_GameObject.activeInHierarchy)
                {
                    Wake(c);
                }
            }
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (s_Messages.TryGetValue((type, name), out MethodInfo found))
            {
                return found;
            }
            MethodInfo m = null;
            for (Type t = type; t != null && t != typeof(Object) && m == null; t = t.BaseType)
            {
                m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            }
            s_Messages[(type, name)] = m;
            return m;
        }

        internal static object Call(object target, MethodInfo m, object[] args = null)
        {
            try
            {
                return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        internal static void Send(Object target, string message)
        {
            MethodInfo m = FindMessage(target.GetType(), message);
            if (m == null)
            {
                return;
            }
            object result = Call(target, m);
            if (message == "Start" && result is IEnumerator routine && target is MonoBehaviour mb)
            {
                mb.StartCoroutine(routine);
            }
        }

        // Awake (now, or when the hold ends) and then OnEnable if the component is enabled.
        internal static void Wake(Component c)
        {
            if (s_HoldDepth > 0)
            {
                if (!c.m_Held)
                {
                    c.m_Held = true;
                    s_Held.Add(c);
                }
                return;
            }
            c.m_Awoken = true;
            Send(c, "Awake");
            Refresh(c);
        }

        // Calls OnEnable or OnDisable when the component's enabled-and-active state has changed.
        internal static void Refresh(Component c)
        {
            bool should = c.m_Awoken && !c.m_Destroyed && c.m_GameObject.activeInHierarchy && (!(c is Behaviour b) || b.m_Enabled);
            if (should && !c.m_EnabledCalled)
            {
                c.m_EnabledCalled = true;
                if (!c.m_Started && !c.m_StartQueued)
                {
                    c.m_StartQueued = true;
                    s_StartQueue.Add(c);
                }
                Send(c, "OnEnable");
            }
            else if (!should && c.m_EnabledCalled)
            {
                c.m_EnabledCalled = false;
                Send(c, "OnDisable");
            }
        }

        // After a change of active state under go: Awake/OnEnable on what became active, OnDisable and the end
        // of coroutines on what became inactive.
        internal static void Sync(GameObject go)
        {
            if (go.m_Destroyed)
            {
                return;
            }
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Destroyed)
                {
                    continue;
                }
                if (!c.m_Awoken && go.activeInHierarchy)
                {
                    Wake(c);
                }
                else
                {
                    Refresh(c);
                }
            }
            if (!go.activeInHierarchy)
            {
                StopCoroutinesOn(go);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                Sync(child.m_GameObject);
            }
        }

        private static void RunStarts()
        {
            while (s_StartQueue.Count > 0)
            {
                Component[] batch = s_StartQueue.ToArray();
                s_StartQueue.Clear();
                foreach (Component c in batch)
                {
                    c.m_StartQueued = false;
                    if (!c.m_Destroyed && !c.m_Started && c.m_EnabledCalled)
                    {
                        c.m_Started = true;
                        Send(c, "Start");
                    }
                }
            }
        }

        private static void SendToAll(string message)
        {
            var batch = new List<Component>();
            foreach (GameObject go in AllGameObjects)
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.m_Components)
                    {
                        if (c.m_Started && FindMessage(c.GetType(), message) != null)
                        {
                            batch.Add(c);
                        }
                    }
                }
            }
            foreach (Component c in batch)
            {
                if (!c.m_Destroyed && c.m_EnabledCalled)
                {
                    Call(c, FindMessage(c.GetType(), message));
                }
            }
        }

        internal static IEnumerable<Component> LiveComponents(bool includeInactive)
        {
            foreach (GameObject go in AllGameObjects.ToArray())
            {
                if (!go.m_Destroyed && (includeInactive || go.activeInHierarchy))
                {
                    foreach (Component c in go.m_Components.ToArray())
                    {
                        yield return c;
                    }
                }
            }
        }

        // Coroutines.

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var co = new Coroutine { m_Owner = owner, m_Routine = routine, m_MethodName = methodName };
            co.m_Stack.Push(routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        // Runs the coroutine until its next yield and records what it waits for.
        internal static void Step(Coroutine co)
        {
            co.m_Wait = Coroutine.Wait.Running;
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.m_Done = true;
                    co.m_Stack.Clear();
                    return;
                }
                if (co.m_Done)
                {
                    return;
                }
                if (!more)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0)
                    {
                        Finish(co);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                co.m_WaitFrame = Time.frameCount;
                switch (y)
                {
                    case null:
                        co.m_Wait = Coroutine.Wait.NextFrame;
                        return;
                    case WaitForSeconds w:
                        co.m_Wait = Coroutine.Wait.Seconds;
                        co.m_WaitUntil = Time.s_Time + w.m_Seconds;
                        return;
                    case WaitForEndOfFrame _:
                        co.m_Wait = Coroutine.Wait.EndOfFrame;
                        return;
                    case Coroutine other:
                        if (other.m_Done)
                        {
                            continue;
                        }
                        co.m_Wait = Coroutine.Wait.Coroutine;
                        other.m_Waiters.Add(co);
                        return;
                    case AsyncOperation op:
                        if (op.isDone)
                        {
                            continue;
                        }
                        co.m_Wait = Coroutine.Wait.Async;
                        co.m_WaitOp = op;
                        return;
                    case IEnumerator inner:
                        co.m_Stack.Push(inner);
                        continue;
                    default:
                        co.m_Wait = Coroutine.Wait.NextFrame;
                        return;
                }
            }
        }

        private static void Finish(Coroutine co)
        {
            co.m_Done = true;
            co.m_Stack.Clear();
            Coroutine[] waiters = co.m_Waiters.ToArray();
            co.m_Waiters.Clear();
            foreach (Coroutine w in waiters)
            {
                if (!w.m_Done && w.m_Wait == Coroutine.Wait.Coroutine)
                {
                    Step(w);
                }
            }
        }

        internal static void Stop(Coroutine co)
        {
            co.m_Done = true;
            co.m_Stack.Clear();
        }

        internal static void StopCoroutinesOn(GameObject go)
        {
            foreach (Coroutine co in s_Coroutines)
            {
                if (!co.m_Done && co.m_Owner.m_GameObject == go)
                {
                    Stop(co);
                }
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done)
                {
                    continue;
                }
                bool ready;
                switch (co.m_Wait)
                {
                    case Coroutine.Wait.NextFrame:
                        ready = !endOfFrame && co.m_WaitFrame < Time.frameCount;
                        break;
                    case Coroutine.Wait.Seconds:
                        ready = !endOfFrame && co.m_WaitFrame < Time.frameCount && Time.s_Time + 1e-6 >= co.m_WaitUntil;
                        break;
                    case Coroutine.Wait.EndOfFrame:
                        ready = endOfFrame;
                        break;
                    case Coroutine.Wait.Async:
                        ready = !endOfFrame && co.m_WaitOp.isDone;
                        break;
                    default:
                        ready = false;
                        break;
                }
                if (ready)
                {
                    Step(co);
                }
            }
            s_Coroutines.RemoveAll(co => co.m_Done);
        }

        // Invoke and InvokeRepeating.

        internal sealed class InvokeCall
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeat;
            public bool cancelled;
        }

        private static void RunInvokes()
        {
            foreach (InvokeCall call in s_Invokes.ToArray())
            {
                if (call.cancelled)
                {
                    continue;
                }
                if (call.target.m_Destroyed)
                {
                    call.cancelled = true;
                    continue;
                }
                if (Time.s_Time + 1e-6 < call.due)
                {
                    continue;
                }
                if (call.repeat > 0f)
                {
                    call.due += call.repeat;
                }
                else
                {
                    call.cancelled = true;
                }
                MethodInfo m = FindMessage(call.target.GetType(), call.method);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + call.target.GetType().Name + "." + call.method + " couldn't be called.");
                }
                else
                {
                    Call(call.target, m);
                }
            }
            s_Invokes.RemoveAll(c => c.cancelled);
        }

        // Destroy.

        internal static void QueueDestroy(Object obj, float delay)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + delay));
        }

        private static void RunDestroyQueue()
        {
            if (s_DestroyQueue.Count == 0)
            {
                return;
            }
            var due = new List<Object>();
            s_DestroyQueue.RemoveAll(p =>
            {
                if (Time.s_Time + 1e-6 >= p.Value)
                {
                    due.Add(p.Key);
                    return true;
                }
                return false;
            });
            foreach (Object obj in due)
            {
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                DestroyGameObject(go);
            }
            else if (obj is Transform t)
            {
                Debug.LogError("Can't destroy Transform component of '" + t.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void CollectHierarchy(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.m_Transform.m_Children)
            {
                CollectHierarchy(child.m_GameObject, into);
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.m_Destroying)
            {
                return;
            }
            var all = new List<GameObject>();
            CollectHierarchy(go, all);
            foreach (GameObject g in all)
            {
                g.m_Destroying = true;
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c.m_EnabledCalled)
                    {
                        c.m_EnabledCalled = false;
                        Send(c, "OnDisable");
                    }
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g.m_Components.ToArray())
                {
                    if (c.m_Awoken)
                    {
                        c.m_Awoken = false;
                        Send(c, "OnDestroy");
                    }
                }
            }
            Transform parent = go.m_Transform.m_Parent;
            if (parent != null)
            {
                parent.m_Children.Remove(go.m_Transform);
                go.m_Transform.m_Parent = null;
            }
            foreach (GameObject g in all)
            {
                StopCoroutinesOn(g);
                foreach (Component c in g.m_Components)
                {
                    c.m_Destroyed = true;
                    CancelInvokes(c);
                }
                AllGameObjects.Remove(g);
                g.m_Destroyed = true;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c.m_EnabledCalled)
            {
                c.m_EnabledCalled = false;
                Send(c, "OnDisable");
            }
            if (c.m_Awoken)
            {
                c.m_Awoken = false;
                Send(c, "OnDestroy");
            }
            foreach (Coroutine co in s_Coroutines)
            {
                if (co.m_Owner == (object)c)
                {
                    Stop(co);
                }
            }
            CancelInvokes(c);
            c.m_GameObject.m_Components.Remove(c);
            c.m_Destroyed = true;
        }

        private static void CancelInvokes(Component c)
        {
            foreach (InvokeCall call in s_Invokes)
            {
                if (call.target == (object)c)
                {
                    call.cancelled = true;
                }
            }
        }
    }

    public partial class Object
    {
        private static int s_NextInstanceId;
        internal int m_InstanceId = ++s_NextInstanceId;
        internal bool m_Destroyed;
        private string m_Name = "";

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => m_Name;

        internal virtual void SetName(string value)
        {
            m_Name = value ?? "";
        }

        public int GetInstanceID() => m_InstanceId;

        internal static bool IsNull(Object o) => (object)o == null || o.m_Destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object exists) => !IsNull(exists);

        public override bool Equals(object other)
        {
            if (other is Object o)
            {
                return this == o;
            }
            return other == null && m_Destroyed;
        }

        public override int GetHashCode() => m_InstanceId;

        public override string ToString() => m_Destroyed ? "null" : name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj, float t = 0f)
        {
            if (!IsNull(obj))
            {
                StandIn.QueueDestroy(obj, t);
            }
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
        {
            // allowDestroyingAssets is ignored and the object is destroyed at once, while Unity
            // refuses to destroy an asset unless it is true.
            StandIn.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                go.transform.root.gameObject.SetScene(-1);
            }
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectOfType<T>(false);

        public static T FindObjectOfType<T>(bool includeInactive) where T : Object
        {
            foreach (Object o in FindAll(typeof(T), includeInactive))
            {
                return (T)o;
            }
            return null;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in FindAll(type, false))
            {
                return o;
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var list = new List<T>();
            foreach (Object o in FindAll(typeof(T), includeInactive))
            {
                list.Add((T)o);
            }
            return list.ToArray();
        }

        public static Object[] FindObjectsOfType(Type type) => new List<Object>(FindAll(type, false)).ToArray();

        private static IEnumerable<Object> FindAll(Type type, bool includeInactive)
        {
            foreach (GameObject go in StandIn.AllGameObjects.ToArray())
            {
                if (go.m_Destroyed || !(includeInactive || go.activeInHierarchy))
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                }
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (type.IsInstanceOfType(c))
                    {
                        yield return c;
                    }
                }
            }
        }
    }

    public partial class GameObject
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_Destroying;
        internal int sceneHandle;
        internal string m_Tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            Register(name);
            Attach(new Transform());
        }

        public GameObject(string name, params Type[] components)
        {
            Register(name);
            Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            foreach (Type t in components)
            {
                if (t != typeof(Transform) && t != typeof(RectTransform))
                {
                    AddComponent(t);
                }
            }
        }

        // A game object without components, for Instantiate.
        internal GameObject(string name, bool bare)
        {
            Register(name);
        }

        private void Register(string name)
        {
            this.name = name;
            sceneHandle = StandIn.activeSceneHandle;
            StandIn.AllGameObjects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            if (c is Transform t)
            {
                m_Transform = t;
                m_Components.Insert(0, t);
            }
            else
            {
                m_Components.Add(c);
            }
        }

        internal void SetScene(int handle)
        {
            sceneHandle = handle;
            foreach (Transform child in m_Transform.m_Children)
            {
                child.m_GameObject.SetScene(handle);
            }
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;

        public string tag
        {
            get => m_Tag;
            // Any string is stored as the tag, unlike Unity, which throws when the tag is not
            // defined in the project.
            set => m_Tag = value;
        }

        /// <summary>
        /// Compares the strings only, while Unity reports an error for a tag that is not defined.
        /// </summary>
        public bool CompareTag(string tag) => m_Tag == tag;

        /// <summary>
        /// Any value is kept, while Unity accepts only layers 0 to 31 and reports an error
        /// otherwise.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf => m_ActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed)
                {
                    return false;
                }
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed)
            {
                return;
            }
            m_ActiveSelf = value;
            StandIn.Sync(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return m_Transform;
            }
            if (componentType == typeof(RectTransform))
            {
                return ToRectTransform();
            }
            if (componentType.IsAbstract || componentType.IsInterface || !typeof(Component).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent: cannot add a component of type " + componentType.Name + " to '" + name + "'.");
                return null;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type needed in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (needed != null && !needed.IsAbstract && GetComponent(needed) == null)
                    {
                        AddComponent(needed);
                    }
                }
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (activeInHierarchy)
            {
                StandIn.Wake(c);
            }
            return c;
        }

        // The Transform is replaced by a RectTransform that keeps its place, values and children.
        private RectTransform ToRectTransform()
        {
            if (m_Transform is RectTransform existing)
            {
                return existing;
            }
            Transform old = m_Transform;
            var rt = new RectTransform
            {
                m_GameObject = this,
                m_LocalPosition = old.m_LocalPosition,
                m_LocalRotation = old.m_LocalRotation,
                m_LocalScale = old.m_LocalScale,
                m_Parent = old.m_Parent,
                m_Children = old.m_Children
            };
            foreach (Transform child in rt.m_Children)
            {
                child.m_Parent = rt;
            }
            if (old.m_Parent != null)
            {
                int index = old.m_Parent.m_Children.IndexOf(old);
                old.m_Parent.m_Children[index] = rt;
            }
            m_Components[0] = rt;
            m_Transform = rt;
            old.m_Destroyed = true;
            return rt;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_Components)
            {
                if (c is T found)
                {
                    list.Add(found);
                }
            }
            return list.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            return m_Components.FindAll(type.IsInstanceOfType).ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(this, includeInactive, list, true);
            return list.Count > 0 ? list[0] : default;
        }

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            var list = new List<Component>();
            CollectInChildren(this, includeInactive, list, true);
            return list.Find(type.IsInstanceOfType);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(this, includeInactive, list, false);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            CollectInChildren(this, includeInactive, result, false);
        }

        public void GetComponentsInChildren<T>(List<T> result) => GetComponentsInChildren(false, result);

        private static bool CollectInChildren<T>(GameObject go, bool includeInactive, List<T> into, bool firstOnly)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return false;
            }
            foreach (Component c in go.m_Components)
            {
                if (c is T found)
                {
                    into.Add(found);
                    if (firstOnly)
                    {
                        return true;
                    }
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (CollectInChildren(child.m_GameObject, includeInactive, into, firstOnly))
                {
                    return true;
                }
            }
            return false;
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (includeInactive || t.m_GameObject.activeInHierarchy)
                {
                    T found = t.m_GameObject.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default;
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (includeInactive || t.m_GameObject.activeInHierarchy)
                {
                    list.AddRange(t.m_GameObject.GetComponents<T>());
                }
            }
            return list.ToArray();
        }

        public static GameObject Find(string name)
        {
            bool fromRoot = name.StartsWith("/");
            string path = fromRoot ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            string rest = slash < 0 ? null : path.Substring(slash + 1);
            foreach (GameObject go in StandIn.AllGameObjects.ToArray())
            {
                if (go.name != first || !go.activeInHierarchy || (fromRoot && go.m_Transform.m_Parent != null))
                {
                    continue;
                }
                if (rest == null)
                {
                    return go;
                }
                Transform found = go.m_Transform.Find(rest);
                if (found != null && found.m_GameObject.activeInHierarchy)
                {
                    return found.m_GameObject;
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        /// <summary>
        /// A tag that is not defined gives null here, and an empty array in FindGameObjectsWithTag,
        /// unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in StandIn.AllGameObjects)
            {
                if (go.m_Tag == tag && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return StandIn.AllGameObjects.FindAll(go => go.m_Tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public partial class Component
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;
        internal bool m_EnabledCalled;
        internal bool m_Started;
        internal bool m_StartQueued;
        internal bool m_Held;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject.m_Transform;

        internal override string GetName() => m_GameObject != null ? m_GameObject.name : base.GetName();

        internal override void SetName(string value)
        {
            if (m_GameObject != null)
            {
                m_GameObject.name = value;
            }
            else
            {
                base.SetName(value);
            }
        }

        public string tag
        {
            get => m_GameObject.tag;
            set => m_GameObject.tag = value;
        }

        public bool CompareTag(string tag) => m_GameObject.CompareTag(tag);

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
        public bool TryGetComponent<T>(out T component) => m_GameObject.TryGetComponent(out component);
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public Component[] GetComponents(Type type) => m_GameObject.GetComponents(type);
        public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive = false) => m_GameObject.GetComponentInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) => m_GameObject.GetComponentsInChildren(includeInactive, result);
        public void GetComponentsInChildren<T>(List<T> result) => m_GameObject.GetComponentsInChildren(result);
        public T GetComponentInParent<T>(bool includeInactive = false) => m_GameObject.GetComponentInParent<T>(includeInactive);
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => m_GameObject.GetComponentsInParent<T>(includeInactive);
    }

    public partial class Behaviour
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (m_GameObject != null)
                {
                    StandIn.Refresh(this);
                }
            }
        }

        public bool isActiveAndEnabled => m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy;
    }

    public partial class MonoBehaviour
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Begin(routine, null);
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = null;
            for (Type t = GetType(); t != null && m == null; t = t.BaseType)
            {
                foreach (MethodInfo candidate in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (candidate.Name == methodName && candidate.GetParameters().Length == (value == null ? 0 : 1))
                    {
                        m = candidate;
                        break;
                    }
                }
            }
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var routine = StandIn.Call(this, m, value == null ? null : new[] { value }) as IEnumerator;
            return routine == null ? null : Begin(routine, methodName);
        }

        private Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                Debug.LogError("Coroutine couldn't be started because the routine is null!");
                return null;
            }
            if (m_Destroyed || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return StandIn.StartRoutine(this, routine, methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in StandIn.s_Coroutines)
            {
                if (co.m_Owner == (object)this && co.m_Routine == routine && routine != null)
                {
                    StandIn.Stop(co);
                }
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if ((object)routine != null && routine.m_Owner == (object)this)
            {
                StandIn.Stop(routine);
            }
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine co in StandIn.s_Coroutines)
            {
                if (co.m_Owner == (object)this && co.m_MethodName == methodName)
                {
                    StandIn.Stop(co);
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in StandIn.s_Coroutines)
            {
                if (co.m_Owner == (object)this)
                {
                    StandIn.Stop(co);
                }
            }
        }

        public void Invoke(string methodName, float time)
        {
            StandIn.s_Invokes.Add(new StandIn.InvokeCall { target = this, method = methodName, due = Time.s_Time + time, repeat = -1f });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            StandIn.s_Invokes.Add(new StandIn.InvokeCall { target = this, method = methodName, due = Time.s_Time + time, repeat = repeatRate });
        }

        public void CancelInvoke()
        {
            foreach (StandIn.InvokeCall call in StandIn.s_Invokes)
            {
                if (call.target == (object)this)
                {
                    call.cancelled = true;
                }
            }
        }

        public void CancelInvoke(string methodName)
        {
            foreach (StandIn.InvokeCall call in StandIn.s_Invokes)
            {
                if (call.target == (object)this && call.method == methodName)
                {
                    call.cancelled = true;
                }
            }
        }

        public bool IsInvoking() => StandIn.s_Invokes.Exists(c => !c.cancelled && c.target == (object)this);

        public bool IsInvoking(string methodName) => StandIn.s_Invokes.Exists(c => !c.cancelled && c.target == (object)this && c.method == methodName);
    }

    public partial class ScriptableObject
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            StandIn.Send(so, "Awake");
            StandIn.Send(so, "OnEnable");
            return so;
        }
    }

    public partial class YieldInstruction
    {
    }

    public partial class WaitForSeconds
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public abstract partial class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;

        public virtual void Reset()
        {
        }
    }

    public partial class WaitForSecondsRealtime
    {
        private double m_Until = -1;

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public float waitTime { get; set; }

        public override bool keepWaiting
        {
            get
            {
                if (m_Until < 0)
                {
                    m_Until = Time.s_Unscaled + waitTime;
                }
                if (Time.s_Unscaled + 1e-6 < m_Until)
                {
                    return true;
                }
                m_Until = -1;
                return false;
            }
        }
    }

    public partial class WaitUntil
    {
        private readonly Func<bool> m_Predicate;

        public WaitUntil(Func<bool> predicate)
        {
            m_Predicate = predicate;
        }

        public override bool keepWaiting => !m_Predicate();
    }

    public partial class WaitWhile
    {
        private readonly Func<bool> m_Predicate;

        public WaitWhile(Func<bool> predicate)
        {
            m_Predicate = predicate;
        }

        public override bool keepWaiting => m_Predicate();
    }

    public partial class Coroutine
    {
        internal enum Wait
        {
            Running,
            NextFrame,
            Seconds,
            EndOfFrame,
            Coroutine,
            Async
        }

        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal readonly List<Coroutine> m_Waiters = new List<Coroutine>();
        internal bool m_Done;
        internal Wait m_Wait;
        internal int m_WaitFrame;
        internal double m_WaitUntil;
        internal AsyncOperation m_WaitOp;

        internal Coroutine()
        {
        }
    }

    public partial class AsyncOperation
    {
        private bool m_IsDone;
        private Action<AsyncOperation> m_Completed;

        public float progress { get; internal set; }

        public bool isDone
        {
            get => m_IsDone;
            internal set
            {
                if (m_IsDone == value)
                {
                    return;
                }
                m_IsDone = value;
                if (value)
                {
                    progress = 1f;
                    m_Completed?.Invoke(this);
                }
            }
        }

        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (m_IsDone)
                {
                    value(this);
                }
                else
                {
                    m_Completed += value;
                }
            }
            remove => m_Completed -= value;
        }
    }

    public static partial class Time
    {
        internal static double s_Time;
        internal static double s_Unscaled;

        public static float time => (float)s_Time;
        /// <summary>
        /// Both deltas are the fixed 1/60 s frame, deltaTime scaled by timeScale, even inside
        /// FixedUpdate. In Unity they are measured frame times, and deltaTime inside FixedUpdate is
        /// fixedDeltaTime.
        /// </summary>
        public static float deltaTime => StandIn.FrameLength * timeScale;
        public static float unscaledDeltaTime => StandIn.FrameLength;
        public static float unscaledTime => (float)s_Unscaled;
        /// <summary>
        /// These advance only by 1/60 s per simulated frame, not with the wall clock as in Unity.
        /// </summary>
        public static float realtimeSinceStartup => (float)s_Unscaled;
        /// <summary>
        /// Stored only: nothing here schedules FixedUpdate by it, while Unity steps FixedUpdate at
        /// this interval.
        /// </summary>
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            s_Time += (double)StandIn.FrameLength * timeScale;
            s_Unscaled += StandIn.FrameLength;
        }

        internal static void ResetClock()
        {
            s_Time = 0;
            s_Unscaled = 0;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }

    public static partial class Debug
    {
        private static string Text(object message) => message == null ? "Null" : message.ToString();

        public static void Log(object message) => StandIn.Print("Log: " + Text(message));
        /// <summary>
        /// The context is ignored, while Unity uses it to link the console entry to that object.
        /// </summary>
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => StandIn.Print("Warning: " + Text(message));
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => StandIn.Print("Error: " + Text(message));
        public static void LogError(object message, Object context) => LogError(message);

        // The message and the script's part of the stack (the frames up to the engine's reflection call).
        public static void LogException(Exception exception)
        {
            var lines = new List<string> { "Exception: " + exception.GetType().Name + ": " + exception.Message };
            foreach (string frame in (exception.StackTrace ?? "").Split('\n'))
            {
                if (frame.Contains("System.Reflection.") || frame.Contains("UnityEngine.StandIn."))
                {
                    break;
                }
                lines.Add(frame.TrimEnd('\r'));
            }
            StandIn.Print(string.Join(Environment.NewLine, lines));
        }

        public static void LogException(Exception exception, Object context) => LogException(exception);

        /// <summary>
        /// Does nothing here, while in the Unity editor it pauses play mode.
        /// </summary>
        public static void Break()
        {
        }
    }
}
