// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, ScriptableObject): written for this project from how the game calls it; not
// Unity's code. A destroyed object compares equal to null and is false as a bool.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal readonly int id = ++nextId;
        [NonSerialized] string objectName;

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => objectName ?? "";
        internal virtual void SetName(string value) => objectName = value;
        public int GetInstanceID() => id;
        public override string ToString() => name;

        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool da = Dead(a), db = Dead(b);
            return da || db ? da && db : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => id;

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original, null, null, null, true);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Engine.Clone(original, position, rotation, null, true);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            Engine.Clone(original, position, rotation, parent, true);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.Clone(original, null, null, parent, false);

        public static void Destroy(Object obj) => Engine.Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target) => Engine.KeepAcrossLoads(target);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindAll<T>().ToArray();
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Only the constructor runs in this stub; Unity's CreateInstance also calls the new
        /// object's Awake and OnEnable, which are not called here.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner?.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        internal override string GetName() => owner?.name ?? base.GetName();
        internal override void SetName(string value) { if (owner != null) owner.name = value; else base.SetName(value); }
        public T GetComponent<T>() => owner.GetComponent<T>();
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => owner.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
        public bool TryGetComponent<T>(out T component) => owner.TryGetComponent(out component);
        public bool CompareTag(string t) => owner.CompareTag(t);
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                bool was = isActiveAndEnabled;
                isEnabled = value;
                if (this is MonoBehaviour mb && owner != null && owner.activeInHierarchy && !owner.isAsset) Engine.EnabledChanged(mb, was);
            }
        }
        public bool isActiveAndEnabled => isEnabled && owner != null && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, enabledCalled;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (m == null) { Debug.LogError($"Coroutine '{methodName}' couldn't be started!"); return null; }
            return StartCoroutine((IEnumerator)m.Invoke(this, value == null ? null : new[] { value }));
        }
        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutine(this, routine, null);
        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutine(this, null, routine);
        public void StopAllCoroutines() => Engine.StopCoroutine(this, null, null);
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
        public void CancelInvoke() => Engine.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
        public bool IsInvoking(string methodName) => Engine.IsInvoking(this, methodName);
        public static void print(object message) => Debug.Log(message);
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool isActive = true, isAsset, awakeDone;
        [NonSerialized] internal string sceneName;
        /// <summary>
        /// Any string is accepted in this stub; Unity throws when a tag that is not defined in the
        /// project's tag list is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Array.Empty<Type>()) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var t = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.owner = this;
            this.components.Add(t);
            Engine.Created(this);
            foreach (var c in components.Where(c => !typeof(Transform).IsAssignableFrom(c))) AddComponent(c);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => isActive;
        public bool activeInHierarchy => !destroyed && isActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => Engine.SetActive(this, value);
        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => Engine.AddComponent(this, type);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        /// <summary>The object itself is always searched, active or not; its children only when active, unless includeInactive.</summary>
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children.ToList())
            {
                var found = child.gameObject.GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
                if (found != null) return found;
            }
            return default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            void Walk(GameObject g)
            {
                if (!includeInactive && !g.activeInHierarchy && !g.isAsset) return;
                found.AddRange(g.GetComponents<T>());
                foreach (var child in g.transform.children.ToList()) Walk(child.gameObject);
            }
            Walk(this);
            return found.ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }
        /// <summary>
        /// Compares the whole name only; Unity also reads a name containing '/' as a path down the
        /// hierarchy, which in this stub matches only an object whose own name contains that text.
        /// </summary>
        public static GameObject Find(string name) => Engine.FindAll<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingOn;
        internal float resumeAt;
        internal int lastStep;
        internal bool done;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup < until;
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
}
