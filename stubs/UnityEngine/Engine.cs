// Stand-in for the Unity player loop: the objects of the open scenes, the Unity messages the
// scripts declare, Instantiate/Destroy, coroutines, Invoke, trigger overlaps and scene loads.
// Written for this project from how the game relies on the engine; not Unity's code.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const string KeptScene = "DontDestroyOnLoad";
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string activeScene = "";
        internal static string pendingScene;
        internal static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        internal static int buildingAssets;

        static readonly List<(Object obj, float at)> toDestroy = new List<(Object, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour mb, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Dictionary<(int, int), (Collider2D, Collider2D)> touching = new Dictionary<(int, int), (Collider2D, Collider2D)>();
        internal static FrameContext context = new FrameContext();

        internal static void Reset()
        {
            foreach (var g in objects.ToList()) if (g.transform.parent == null) DestroyNow(g);
            objects.Clear(); toDestroy.Clear(); coroutines.Clear(); invokes.Clear(); touching.Clear();
            sceneBuilders.Clear(); Resources.assets.Clear(); activeScene = ""; pendingScene = null;
            Time.Reset(); Input.Reset(); Graphics.blits.Clear(); Camera.current = null;
            context = new FrameContext();
            SynchronizationContext.SetSynchronizationContext(context);
        }

        // ---------- objects ----------
        internal static void Created(GameObject g)
        {
            if (buildingAssets > 0) { g.isAsset = true; return; }
            g.sceneName = activeScene;
            objects.Add(g);
        }

        internal static Component AddComponent(GameObject g, Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(g.transform is RectTransform)) UpgradeTransform(g);
                return g.transform;
            }
            if (typeof(EventSystems.UIBehaviour).IsAssignableFrom(type) && !(g.transform is RectTransform)) UpgradeTransform(g);
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = g;
            g.components.Add(c);
            if (!g.isAsset && g.activeInHierarchy && c is MonoBehaviour mb) Activate(mb);
            return c;
        }

        static void UpgradeTransform(GameObject g)
        {
            var old = g.transform;
            var r = new RectTransform { owner = g, localPos = old.localPos, localRot = old.localRot, localScl = old.localScl, parentTransform = old.parentTransform, children = old.children };
            if (old.parentTransform != null) old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = r;
            foreach (var c in r.children) c.parentTransform = r;
            g.components[0] = r;
        }

        internal static IEnumerable<GameObject> Tree(GameObject g)
        {
            yield return g;
            foreach (var c in g.transform.children.ToList())
                foreach (var d in Tree(c.gameObject)) yield return d;
        }

        internal static IEnumerable<T> FindAll<T>() where T : Object
        {
            foreach (var g in objects.ToList())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (g is T t) { yield return t; continue; }
                foreach (var c in g.components.ToList()) if (c is T tc && !c.destroyed) yield return tc;
            }
        }

        internal static string SceneOf(GameObject g) => g.transform.root.gameObject.sceneName;

        internal static void KeepAcrossLoads(Object target)
        {
            var g = target as GameObject ?? (target as Component)?.gameObject;
            // Given a child, this stub marks the child's root as kept across loads, whereas Unity
            // keeps only root objects and logs a warning for an object that is not a root.
            if (g != null) g.transform.root.gameObject.sceneName = KeptScene;
        }

        // ---------- activation and messages ----------
        static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.isEnabled && !mb.enabledCalled && !mb.destroyed && mb.owner.activeInHierarchy)
            {
                mb.enabledCalled = true;
                Call(mb, "OnEnable");
            }
        }

        static void Deactivate(MonoBehaviour mb, bool stopCoroutines)
        {
            if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
            if (stopCoroutines) StopCoroutine(mb, null, null);
        }

        internal static void SetActive(GameObject g, bool value)
        {
            if (g.isActive == value) return;
            bool was = g.activeInHierarchy;
            g.isActive = value;
            if (!g.isAsset && !g.destroyed && was != g.activeInHierarchy) HierarchyChanged(g, !was);
        }

        internal static void ParentChanged(GameObject g, bool wasActive)
        {
            if (!g.isAsset && !g.destroyed && wasActive != g.activeInHierarchy) HierarchyChanged(g, !wasActive);
        }

        static void HierarchyChanged(GameObject g, bool nowActive)
        {
            void Walk(GameObject o)
            {
                if (o != g && !o.isActive) return;
                foreach (var c in o.components.ToList())
                {
                    if (c is MonoBehaviour mb && !mb.destroyed)
                    {
                        if (nowActive) Activate(mb); else Deactivate(mb, true);
                    }
                    else if (!nowActive && c is Animator a) a.Rewind();
                    else if (!nowActive && c is AudioSource s) s.Stop();
                }
                foreach (var child in o.transform.children.ToList()) Walk(child.gameObject);
            }
            Walk(g);
        }

        internal static void EnabledChanged(MonoBehaviour mb, bool was)
        {
            bool now = mb.isActiveAndEnabled;
            if (now && !was) Activate(mb);
            else if (!now && was) Deactivate(mb, false);
        }

        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            var key = (type, name, paramCount);
            if (methodCache.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == paramCount && !x.IsGenericMethod);
                if (m != null) break;
            }
            return methodCache[key] = m;
        }

        internal static bool Call(MonoBehaviour mb, string name, params object[] args)
        {
            var m = FindMethod(mb.GetType(), name, args.Length);
            if (m == null) return false;
            try
            {
                var r = m.Invoke(mb, args.Length == 0 ? null : args);
                // Only Start runs as a coroutine when it returns an IEnumerator. Unity also runs
                // some other messages as coroutines when they return one, such as the trigger and
                // collision messages; here their enumerators are dropped unrun.
                if (r is IEnumerator e && name == "Start") StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            catch (ArgumentException ex) { Debug.LogException(ex); }
            return true;
        }

        static List<MonoBehaviour> LiveBehaviours() =>
            objects.ToList().Where(g => !g.destroyed && g.activeInHierarchy)
                   .SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>()
                   .Where(mb => !mb.destroyed && mb.isEnabled).ToList();

        static void RunStarts()
        {
            foreach (var mb in LiveBehaviours())
                if (!mb.started && mb.awoken && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
        }

        static void Broadcast(string message)
        {
            foreach (var mb in LiveBehaviours())
                if (mb.started && mb.isActiveAndEnabled) Call(mb, message);
        }

        // ---------- the frame ----------
        internal static void Frame()
        {
            Time.BeginFrame();
            Input.BeginFrame();
            RunStarts();
            Time.fixedAccumulator += Time.deltaTime;
            int steps = 0;
            // This stub runs at most ten fixed steps in a frame and leaves any remaining time in
            // the accumulator for later frames. Unity instead limits how much time a frame can add
            // by clamping it with Time.maximumDeltaTime.
            while (Time.fixedDeltaTime > 0 && Time.fixedAccumulator >= Time.fixedDeltaTime && steps++ < 10)
            {
                Time.fixedAccumulator -= Time.fixedDeltaTime;
                Time.FixedStep();
                Time.inFixedStep = true;
                Broadcast("FixedUpdate");
                Physics2DStep();
                ResumeCoroutines(typeof(WaitForFixedUpdate));
                Time.inFixedStep = false;
            }
            RunStarts();
            Broadcast("Update");
            context.Pump();
            ResumeCoroutines(null);
            RunInvokes();
            foreach (var a in FindAll<Animator>().ToList()) if (a.enabled) a.Tick();
            foreach (var s in FindAll<AudioSource>().ToList()) s.Tick(Time.unscaledDeltaTime);
            Broadcast("LateUpdate");
            Render();
            ResumeCoroutines(typeof(WaitForEndOfFrame));
            FlushDestroy();
            if (pendingScene != null) LoadNow();
            Input.EndFrame();
        }

        static void Render()
        {
            foreach (var cam in FindAll<Camera>().Where(c => c.enabled).ToList())
            {
                Camera.current = cam;
                // In this stub, OnRenderImage gets two new, empty RenderTextures and nothing
                // reaches the screen. Unity passes in the camera's rendered image and the target
                // that the effect must write to.
                var src = new RenderTexture(); var dst = new RenderTexture();
                foreach (var mb in cam.GetComponents<MonoBehaviour>())
                    if (mb.isActiveAndEnabled && mb.started) Call(mb, "OnRenderImage", src, dst);
            }
            var gui = LiveBehaviours().Where(mb => mb.started && FindMethod(mb.GetType(), "OnGUI", 0) != null).ToList();
            if (gui.Count == 0) return;
            // Here OnGUI gets only KeyDown and Repaint events. Unity also sends a Layout event
            // before each other event, and this stub never does.
            foreach (var key in Input.down.ToList())
            {
                Event.current = new Event { type = EventType.KeyDown, keyCode = key };
                foreach (var mb in gui) if (mb.isActiveAndEnabled) Call(mb, "OnGUI");
            }
            Event.current = new Event { type = EventType.Repaint };
            foreach (var mb in gui) if (mb.isActiveAndEnabled) Call(mb, "OnGUI");
        }

        // ---------- scenes ----------
        internal static void LoadNow()
        {
            var name = pendingScene;
            pendingScene = null;
            if (!sceneBuilders.TryGetValue(name, out var build))
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (var g in objects.ToList())
                if (!g.destroyed && g.transform.parent == null && g.sceneName != KeptScene) DestroyNow(g);
            touching.Clear();
            activeScene = name;
            build();
        }

        // ---------- destroy ----------
        internal static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            toDestroy.Add((obj, Time.time + t));
        }

        static void FlushDestroy()
        {
            var due = toDestroy.Where(d => d.at <= Time.time).ToList();
            toDestroy.RemoveAll(d => d.at <= Time.time);
            foreach (var d in due) DestroyNow(d.obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject g)
            {
                var tree = Tree(g).ToList();
                var behaviours = tree.SelectMany(o => o.components.ToList()).OfType<MonoBehaviour>().Where(m => !m.destroyed).ToList();
                foreach (var mb in behaviours) Deactivate(mb, true);
                foreach (var mb in behaviours) if (mb.awoken) Call(mb, "OnDestroy");
                foreach (var o in tree)
                {
                    foreach (var c in o.components) c.destroyed = true;
                    o.destroyed = true;
                    objects.Remove(o);
                }
                g.transform.parentTransform?.children.Remove(g.transform);
                g.transform.parentTransform = null;
                foreach (var mb in behaviours) CancelInvoke(mb, null);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component."); return; }
                if (c is MonoBehaviour mb)
                {
                    Deactivate(mb, true);
                    if (mb.awoken) Call(mb, "OnDestroy");
                    CancelInvoke(mb, null);
                }
                c.destroyed = true;
                c.owner?.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---------- Instantiate ----------
        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation, Transform parent, bool worldSpace) where T : Object
        {
            if (original is null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>();
            if (source == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            GameObject root;
            buildingAssets++;
            try { root = CloneTree(source, map); }
            finally { buildingAssets--; }
            foreach (var pair in map.ToList())
                if (pair.Key is Component sc && pair.Value is Component dc)
                {
                    CopyFields(sc, dc, map);
                    if (sc is Behaviour sb) ((Behaviour)dc).isEnabled = sb.isEnabled;
                }
            root.name = source.name + "(Clone)";
            var t = root.transform;
            if (parent == null)
            {
                t.localPos = source.transform.position;
                t.localRot = source.transform.rotation;
            }
            else
            {
                t.parentTransform = parent;
                parent.children.Add(t);
                if (worldSpace) { t.position = source.transform.position; t.rotation = source.transform.rotation; }
            }
            if (position.HasValue) t.position = position.Value;
            if (rotation.HasValue) t.rotation = rotation.Value;
            bool asset = parent != null && parent.gameObject.isAsset;
            foreach (var g in Tree(root))
            {
                g.isAsset = asset;
                if (asset) continue;
                g.sceneName = activeScene;
                objects.Add(g);
            }
            if (!asset && root.activeInHierarchy) HierarchyChanged(root, true);
            return original is GameObject ? (T)(Object)root : (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            g.isActive = src.isActive; g.tag = src.tag; g.layer = src.layer;
            map[src] = g;
            map[src.transform] = g.transform;
            foreach (var c in src.components.Skip(1).Where(c => !c.destroyed))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.owner = g;
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.children.Where(c => !c.destroyed))
            {
                var cg = CloneTree(child.gameObject, map);
                cg.transform.parentTransform = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        static readonly Assembly engineAssembly = typeof(Engine).Assembly;

        /// <summary>Copies what the engine serializes: every field of its own components; of the game's, the
        /// public and [SerializeField] fields of serializable types, never [NonSerialized] ones.</summary>
        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    bool engineField = t.Assembly == engineAssembly;
                    if (!engineField && !(f.IsPublic || f.IsDefined(typeof(SerializeField))) ) continue;
                    if (!engineField && !Serializable(f.FieldType)) continue;
                    var value = CopyValue(f.GetValue(src), map);
                    if (value == null && !engineField) value = EmptyValue(f.FieldType);
                    f.SetValue(dst, value);
                }
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
            if (t.Assembly == engineAssembly) return true;
            return t.IsSerializable && !(t.Namespace ?? "").StartsWith("System");
        }

        /// <summary>The engine's serializer never leaves a string, list or array field null.</summary>
        static object EmptyValue(Type t)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            return null;
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
            }
            var t = v.GetType();
            if (t.IsValueType) return v;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) list.Add(CopyValue(e, map));
                return list;
            }
            if (Serializable(t) && !(v is Delegate) && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var copy = Activator.CreateInstance(t);
                CopyFields(v, copy, map);
                return copy;
            }
            return v;
        }

        // ---------- coroutines and Invoke ----------
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (mb.destroyed || !mb.owner.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{mb.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.lastStep = Time.frameCount;
            while (true)
            {
                if (co.stack.Count == 0) { co.done = true; coroutines.Remove(co); return; }
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; coroutines.Remove(co); return; }
                if (!moved) { co.stack.Pop(); continue; }
                var cur = top.Current;
                co.waitingOn = cur;
                switch (cur)
                {
                    case WaitForSeconds w: co.resumeAt = Time.time + w.seconds; return;
                    case CustomYieldInstruction y: if (!y.keepWaiting) continue; return;
                    case IEnumerator e: co.stack.Push(e); continue;
                    default: return;
                }
            }
        }

        static void ResumeCoroutines(Type phase)
        {
            foreach (var co in coroutines.ToList())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.owner.activeInHierarchy) { co.done = true; coroutines.Remove(co); continue; }
                bool ready;
                switch (co.waitingOn)
                {
                    case WaitForFixedUpdate _: ready = phase == typeof(WaitForFixedUpdate); break;
                    case WaitForEndOfFrame _: ready = phase == typeof(WaitForEndOfFrame); break;
                    case WaitForSeconds _: ready = phase == null && Time.time >= co.resumeAt; break;
                    case Coroutine c: ready = phase == null && c.done; break;
                    case CustomYieldInstruction y: ready = phase == null && !y.keepWaiting; break;
                    default: ready = phase == null && co.lastStep < Time.frameCount; break;
                }
                if (ready) Step(co);
            }
        }

        internal static void StopCoroutine(MonoBehaviour mb, Coroutine routine, IEnumerator e)
        {
            foreach (var co in coroutines.ToList())
                if (co.owner == mb && (routine == null && e == null || co == routine || co.stack.Contains(e)))
                {
                    co.done = true;
                    coroutines.Remove(co);
                }
        }

        internal static void Invoke(MonoBehaviour mb, string method, float t) => invokes.Add((mb, method, Time.time + t));
        internal static void CancelInvoke(MonoBehaviour mb, string method) => invokes.RemoveAll(i => i.mb == mb && (method == null || i.method == method));
        internal static bool IsInvoking(MonoBehaviour mb, string method) => invokes.Any(i => i.mb == mb && i.method == method);

        static void RunInvokes()
        {
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!i.mb.destroyed && i.mb.owner.activeInHierarchy) Call(i.mb, i.method);
            }
        }

        // ---------- 2D triggers ----------
        static void Physics2DStep()
        {
            // This stub sends only trigger messages. A pair reports as soon as either collider is
            // a trigger and their shapes overlap, with no Rigidbody2D required. Unity requires one
            // of the two colliders to have a Rigidbody2D and also sends collision messages for
            // pairs where neither is a trigger.
            var cols = FindAll<Collider2D>().Where(c => c.enabled).ToList();
            var now = new Dictionary<(int, int), (Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    var a = cols[i]; var b = cols[j];
                    if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    var key = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
                    now[key] = (a, b);
                }
            foreach (var pair in now)
            {
                string msg = touching.ContainsKey(pair.Key) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Notify(pair.Value.Item1, pair.Value.Item2, msg);
            }
            foreach (var pair in touching)
                if (!now.ContainsKey(pair.Key)) Notify(pair.Value.Item1, pair.Value.Item2, "OnTriggerExit2D");
            touching.Clear();
            foreach (var pair in now) touching[pair.Key] = pair.Value;
        }

        static void Notify(Collider2D a, Collider2D b, string msg)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                if (self.destroyed || other.destroyed) continue;
                foreach (var mb in self.owner.components.ToList().OfType<MonoBehaviour>())
                    if (!mb.destroyed && !other.destroyed) Call(mb, msg, other);
            }
        }
    }

    /// <summary>Runs the continuations of the game's async methods on the frame loop, as the engine's own
    /// synchronization context does.</summary>
    internal sealed class FrameContext : SynchronizationContext
    {
        readonly ConcurrentQueue<(SendOrPostCallback, object)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
        public override void Post(SendOrPostCallback d, object state) => queue.Enqueue((d, state));
        /// <summary>
        /// Send runs the callback at once on whatever thread calls it. Unity's context runs it
        /// inline only on the main thread; from another thread it queues the call and blocks until
        /// the frame loop has run it.
        /// </summary>
        public override void Send(SendOrPostCallback d, object state) => d(state);
        internal int Pending => queue.Count;
        internal void Pump()
        {
            int n = queue.Count;
            while (n-- > 0 && queue.TryDequeue(out var item))
            {
                try { item.Item1(item.Item2); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
