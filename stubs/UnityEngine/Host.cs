// The host's side of the stand-in engine: what the Unity player, the editor's scene and prefab
// files and the player's hands would do. Unity has no such class; everything else in stubs/
// keeps Unity's names. It knows nothing of the game.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        static readonly Stopwatch clock = new Stopwatch();
        static long pacedFrames;

        /// <summary>Starts an empty world: no objects, scenes or assets, time at 0, PlayerPrefs read again from its file.</summary>
        public static void Reset()
        {
            Engine.Reset();
            PlayerPrefs.Forget();
            Debug.log.Clear(); Debug.errors.Clear();
            pacedFrames = 0; clock.Restart();
        }

        /// <summary>Length of one frame in unscaled seconds (default 1/60).</summary>
        public static float FrameTime { get => Time.frameLength; set => Time.frameLength = value; }
        /// <summary>When set, frames are paced to the wall clock, so real-time waits (Task.Delay) keep step with game time.</summary>
        public static bool RealTime { get; set; }
        public static string PlayerPrefsPath => System.IO.Path.GetFullPath(PlayerPrefs.Path);
        public static IReadOnlyList<string> Log => Debug.log;
        public static IReadOnlyList<string> Errors => Debug.errors;
        public static Action<string> Echo { set => Debug.echo = value; }
        public static string ActiveScene => Engine.activeScene;

        // ---------- scenes, prefabs and assets ----------
        public static void RegisterScene(string name, Action build) => Engine.sceneBuilders[name] = build;
        /// <summary>Loads a scene at once (the game's own SceneManager.LoadScene waits for the end of the frame).</summary>
        public static void LoadScene(string name)
        {
            SceneManager.LoadScene(name);
            Engine.LoadNow();
        }
        /// <summary>Builds an asset (a prefab): objects made inside build belong to no scene and get no messages until instantiated.</summary>
        public static GameObject Prefab(string name, Action<GameObject> build = null)
        {
            Engine.buildingAssets++;
            try
            {
                var g = new GameObject(name);
                build?.Invoke(g);
                return g;
            }
            finally { Engine.buildingAssets--; }
        }
        public static void RegisterAsset(string path, Object asset) => Resources.Register(path, asset);
        /// <summary>Blank art of the given type (a sprite, a material, a silent clip of one second).</summary>
        public static T Blank<T>(string name) where T : Object => (T)Resources.Blank(name, typeof(T));
        public static AudioClip Sound(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
        public static AnimationClip Clip(string name, float length, bool loop, params (float time, string function, int arg)[] events)
        {
            var clip = new AnimationClip { name = name, clipLength = length, loop = loop };
            foreach (var e in events) clip.AddEvent(new AnimationEvent { time = e.time, functionName = e.function, intParameter = e.arg });
            return clip;
        }
        public static RuntimeAnimatorController Controller(string name, string defaultState, IEnumerable<AnimationClip> clips)
        {
            var c = new RuntimeAnimatorController { name = name, defaultState = defaultState };
            foreach (var clip in clips) c.states[clip.name] = clip;
            return c;
        }

        // ---------- running ----------
        public static void Frame()
        {
            if (RealTime)
            {
                pacedFrames++;
                var due = TimeSpan.FromSeconds(pacedFrames * (double)FrameTime) - clock.Elapsed;
                if (due > TimeSpan.Zero) Thread.Sleep(due);
            }
            else { pacedFrames = 0; clock.Restart(); }
            Engine.Frame();
        }
        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < n; i++) Frame();
        }
        /// <summary>Runs frames until the condition holds or the time is up; says whether it held.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            for (float t = 0; t < maxSeconds; t += FrameTime)
            {
                if (condition()) return true;
                Frame();
            }
            return condition();
        }

        // ---------- the player's hands ----------
        public static void KeyDown(KeyCode key) => Input.Press(key);
        public static void KeyUp(KeyCode key) => Input.Release(key);
        /// <summary>Holds a key for the given time (a tap: one frame), then lets it go.</summary>
        public static void Press(KeyCode key, float seconds = 0f)
        {
            KeyDown(key);
            Run(Math.Max(seconds, FrameTime));
            KeyUp(key);
        }

        /// <summary>Every live object of the open scenes with that name, active or not.</summary>
        public static IEnumerable<GameObject> FindAll(string name) => Engine.objects.Where(g => !g.destroyed && g.name == name).ToList();
        public static GameObject Find(string name) => FindAll(name).OrderByDescending(g => g.activeInHierarchy).FirstOrDefault();

        /// <summary>A tap on an object: its Button's onClick runs if the button is active, enabled and interactable.</summary>
        public static bool Click(GameObject target)
        {
            var handlers = target == null ? new IPointerClickHandler[0] : target.GetComponents<IPointerClickHandler>();
            if (handlers.Length == 0 || !target.activeInHierarchy) return false;
            var e = new PointerEventData { position = target.transform.position };
            foreach (var h in handlers) h.OnPointerClick(e);
            return true;
        }
        public static bool Click(string objectName) => Click(FindAll(objectName).FirstOrDefault(g => g.activeInHierarchy));

        /// <summary>A pointer pressed on the object, moved by offset from its centre, held, then lifted;
        /// whileHeld runs at the end of the hold, before the pointer is lifted.</summary>
        public static void Drag(GameObject target, Vector2 offset, float holdSeconds = 0f, Action whileHeld = null)
        {
            Vector2 start = target.transform.position;
            var e = PressAt(target, start);
            foreach (var h in target.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(e);
            e = new PointerEventData { position = start + offset, pressPosition = start, delta = offset };
            foreach (var h in target.GetComponents<IDragHandler>()) h.OnDrag(e);
            Run(Math.Max(holdSeconds, FrameTime));
            whileHeld?.Invoke();
            Lift(target, e);
            foreach (var h in target.GetComponents<IEndDragHandler>()) h.OnEndDrag(e);
        }

        /// <summary>A pointer pressed at offset from the object's centre, held, then lifted without moving (no drag begins).</summary>
        public static void Tap(GameObject target, Vector2 offset, float holdSeconds = 0f)
        {
            var e = PressAt(target, (Vector2)target.transform.position + offset);
            Run(Math.Max(holdSeconds, FrameTime));
            Lift(target, e);
        }

        // The pointer goes down on the object at that point: the press, then the set-up of a possible drag.
        static PointerEventData PressAt(GameObject target, Vector2 at)
        {
            var e = new PointerEventData { position = at, pressPosition = at };
            foreach (var h in target.GetComponents<IPointerDownHandler>()) h.OnPointerDown(e);
            foreach (var h in target.GetComponents<IInitializePotentialDragHandler>()) h.OnInitializePotentialDrag(e);
            return e;
        }

        // The lift goes, as in the engine, only to an object that took the press: one with a pointer-down or click handler.
        static void Lift(GameObject target, PointerEventData e)
        {
            if (target.GetComponents<IPointerDownHandler>().Length == 0 && target.GetComponents<IPointerClickHandler>().Length == 0) return;
            foreach (var h in target.GetComponents<IPointerUpHandler>()) h.OnPointerUp(e);
        }

        /// <summary>Sends an animation event to the scripts on the object, as a clip would.</summary>
        public static void AnimationEvent(GameObject target, string function, int arg)
        {
            foreach (var mb in target.GetComponents<MonoBehaviour>())
                if (!Engine.Call(mb, function, arg)) Engine.Call(mb, function);
        }

        /// <summary>The Blits recorded since the given frame: (material name or null).</summary>
        public static IEnumerable<Material> BlitsSince(int frame) => Graphics.blits.Where(b => b.frame >= frame).Select(b => b.mat);
    }
}
