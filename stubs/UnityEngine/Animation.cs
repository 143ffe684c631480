// Stand-in for UnityEngine's Animator, animation clips and their events, AudioSource/AudioClip
// and the 2D trigger colliders: written for this project; not Unity's code. Clips are art and
// missing: a state the host did not register plays a blank clip named after the state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        internal readonly Dictionary<string, AnimationClip> states = new Dictionary<string, AnimationClip>();
        internal string defaultState;
        public AnimationClip[] animationClips => states.Values.ToArray();
    }

    public class Motion : Object { }

    /// <summary>
    /// Holds only intParameter; Unity's AnimationEvent also carries float, string and object
    /// parameters for its receivers.
    /// </summary>
    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
        public int intParameter;
    }

    public class AnimationClip : Motion
    {
        internal readonly List<AnimationEvent> eventList = new List<AnimationEvent>();
        internal float clipLength = 1f;
        internal bool loop;
        public float length => clipLength;
        public float frameRate { get; set; } = 60f;
        public bool isLooping => loop;
        public AnimationEvent[] events => eventList.ToArray();
        public void AddEvent(AnimationEvent e) { eventList.Add(e); eventList.Sort((a, b) => a.time.CompareTo(b.time)); }

        /// <summary>
        /// SetCurve ignores relativePath, so every curve drives a component on the Animator's own
        /// object; Unity resolves relativePath to a child transform.
        /// </summary>
        internal readonly List<(Type type, string property, AnimationCurve curve)> curves = new List<(Type, string, AnimationCurve)>();
        /// <summary>Animates a field of a script on the Animator's own object (relativePath "").</summary>
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) => curves.Add((type, propertyName, curve));
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        /// <summary>
        /// Keys hold no tangents; Unity's AnimationCurve evaluates smooth segments through them, so
        /// values between keys differ from this straight-line result.
        /// </summary>
        readonly Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys.OrderBy(k => k.time).ToArray(); }
        /// <summary>Linear between keys, held before the first and after the last.</summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                {
                    var a = keys[i - 1]; var b = keys[i];
                    return b.time == a.time ? b.value : a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
                }
            return keys[keys.Length - 1].value;
        }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip c;
        public AnimationClip clip => c;
        public float weight => 1f;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        /// <summary>
        /// Stays between 0 and 1 because a loop resets clipTime to 0; in Unity a looping state's
        /// normalizedTime keeps growing, its integer part counting loops.
        /// </summary>
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
        /// <summary>
        /// Matches only the exact state name; Unity's IsName also accepts the full "Layer.State"
        /// path.
        /// </summary>
        public bool IsName(string name) => state == name;
    }

    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public AnimatorUpdateMode updateMode { get; set; }
        [NonSerialized] AnimationClip current;
        [NonSerialized] string currentState;
        [NonSerialized] float clipTime, firedUpTo;
        [NonSerialized] int playCount;

        AnimationClip ClipFor(string state)
        {
            if (runtimeAnimatorController != null && runtimeAnimatorController.states.TryGetValue(state, out var c)) return c;
            // A state the controller lacks plays a blank clip here; Unity instead warns that the
            // state could not be found and stays where it is.
            return new AnimationClip { name = state };
        }

        void EnsureState()
        {
            if (current != null) return;
            currentState = runtimeAnimatorController?.defaultState ?? "";
            current = ClipFor(currentState);
            firedUpTo = -1e-4f;
        }

        /// <summary>A deactivated animator starts again from its default state, as in the engine.</summary>
        internal void Rewind() { current = null; currentState = null; clipTime = 0; }

        /// <summary>Plays a state; without a time, a state that is already playing goes on where it is.</summary>
        public void Play(string stateName) => Play(stateName, -1, float.NegativeInfinity);
        public void Play(string stateName, int layer) => Play(stateName, layer, float.NegativeInfinity);
        public void Play(string stateName, int layer, float normalizedTime)
        {
            EnsureState();
            if (float.IsNegativeInfinity(normalizedTime) && stateName == currentState) return;
            // The new state shows at once in GetCurrentAnimatorStateInfo; in Unity a Play call
            // takes effect at the Animator's next update.
            currentState = stateName;
            current = ClipFor(stateName);
            clipTime = (float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime) * current.length;
            firedUpTo = clipTime - 1e-4f;
            playCount++;
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            EnsureState();
            return new[] { new AnimatorClipInfo { c = current } };
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            EnsureState();
            return new AnimatorStateInfo { state = currentState, length = current.length, normalizedTime = current.length > 0 ? clipTime / current.length : 1f };
        }

        /// <summary>Advances the clip and sends the events passed on the way, in order, to the scripts on this object.</summary>
        internal void Tick()
        {
            EnsureState();
            float dt = (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime) * speed;
            if (dt <= 0) return;
            float to = clipTime + dt;
            int serial = playCount;
            while (true)
            {
                float end = Math.Min(to, current.length);
                foreach (var e in current.eventList.Where(e => e.time > firedUpTo && e.time <= end).ToList())
                {
                    firedUpTo = e.time;
                    Send(e);
                    if (serial != playCount || destroyed || !gameObject.activeInHierarchy) return;
                }
                firedUpTo = end;
                if (to < current.length || current.length <= 0) { clipTime = to; WriteCurves(); return; }
                if (!current.loop) { clipTime = current.length; WriteCurves(); return; }
                to -= current.length;
                clipTime = 0; firedUpTo = -1e-4f;
            }
        }

        void WriteCurves()
        {
            foreach (var (type, property, curve) in current.curves)
            {
                var target = gameObject.GetComponent(type);
                var f = target?.GetType().GetField(property, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (f == null) continue;
                float v = curve.Evaluate(clipTime);
                f.SetValue(target, f.FieldType == typeof(bool) ? v != 0 : f.FieldType == typeof(int) ? (object)(int)Math.Round(v) : v);
            }
        }

        void Send(AnimationEvent e)
        {
            bool received = false;
            foreach (var mb in gameObject.GetComponents<MonoBehaviour>())
            {
                if (Engine.FindMethod(mb.GetType(), e.functionName, 1) != null) received |= Engine.Call(mb, e.functionName, e.intParameter);
                else received |= Engine.Call(mb, e.functionName);
            }
            if (!received) Debug.LogError($"'{gameObject.name}' AnimationEvent '{e.functionName}' has no receiver!");
        }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
    }

    /// <summary>A clip "plays" for its length in real time; nothing is heard.</summary>
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        [NonSerialized] float playedFor;
        [NonSerialized] bool playing, paused;
        public bool isPlaying => playing && !paused && isActiveAndEnabled;
        public float time => playedFor;
        public void Play() { playing = clip != null; paused = false; playedFor = 0; }
        public void Stop() { playing = false; paused = false; }
        public void Pause() => paused = true;
        public void UnPause() => paused = false;
        internal void Tick(float dt)
        {
            if (!playing || paused) return;
            playedFor += dt;
            if (clip != null && playedFor >= clip.length)
            {
                if (loop && clip.length > 0) playedFor -= clip.length;
                else playing = false;
            }
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        internal virtual Vector2 HalfSize => Vector2.zero;
        /// <summary>
        /// An axis-aligned box from offset, size and lossy scale; rotation is ignored, unlike
        /// Unity's colliders, which turn with their transform.
        /// </summary>
        internal (Vector2 min, Vector2 max) Box()
        {
            var c = transform.TransformPoint(offset);
            var s = transform.lossyScale;
            var h = new Vector2(Math.Abs(HalfSize.x * s.x), Math.Abs(HalfSize.y * s.y));
            return (new Vector2(c.x - h.x, c.y - h.y), new Vector2(c.x + h.x, c.y + h.y));
        }
        internal bool Overlaps(Collider2D other)
        {
            var a = Box(); var b = other.Box();
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 HalfSize => size / 2f;
    }
}
