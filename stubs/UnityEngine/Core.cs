// Stand-in for UnityEngine's Time, Input, KeyCode, Event, Debug, Application and the Inspector
// attributes: written for this project from how the game calls them; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Time
    {
        internal static float frameLength = 1f / 60f, fixedAccumulator;
        internal static bool inFixedStep;
        static float scaledDelta, scale = 1f, fixedDelta = 0.02f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Advances only by the fixed frame length, once per frame; Unity's realtimeSinceStartup is
        /// wall-clock time and also moves within a frame.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static float fixedTime { get; private set; }
        public static int frameCount { get; private set; }
        /// <summary>The scaled frame time; inside FixedUpdate, the fixed step.</summary>
        public static float deltaTime => inFixedStep ? fixedDelta : scaledDelta;
        /// <summary>
        /// Every frame lasts the same here; Unity measures the real time between frames.
        /// </summary>
        public static float unscaledDeltaTime => frameLength;
        public static float fixedDeltaTime { get => fixedDelta; set => fixedDelta = Math.Max(value, 0.0001f); }
        public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }

        internal static void Reset()
        {
            time = unscaledTime = fixedTime = fixedAccumulator = 0; frameCount = 0;
            scale = 1f; fixedDelta = 0.02f; scaledDelta = 0; inFixedStep = false;
        }
        internal static void BeginFrame()
        {
            frameCount++;
            scaledDelta = frameLength * scale;
            time += scaledDelta;
            unscaledTime += frameLength;
        }
        internal static void FixedStep() => fixedTime += fixedDelta;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Semicolon = 59, Equals = 61, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2,
    }

    /// <summary>Key states come from the host (Host.KeyDown/KeyUp); a press shows in GetKeyDown for one frame.</summary>
    public class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pendingDown = new HashSet<KeyCode>(), pendingUp = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool anyKey => held.Count > 0;
        public static bool anyKeyDown => down.Count > 0;

        internal static void Press(KeyCode k) { if (held.Add(k)) pendingDown.Add(k); }
        internal static void Release(KeyCode k) { if (held.Remove(k)) pendingUp.Add(k); }
        internal static void BeginFrame()
        {
            down = new HashSet<KeyCode>(pendingDown); up = new HashSet<KeyCode>(pendingUp);
            pendingDown.Clear(); pendingUp.Clear();
        }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); pendingDown.Clear(); pendingUp.Clear(); }
    }

    public enum EventType { MouseDown = 0, MouseUp = 1, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8 }

    public sealed class Event
    {
        public static Event current { get; set; }
        public EventType type { get; set; }
        public KeyCode keyCode { get; set; }
        public bool isKey => type == EventType.KeyDown || type == EventType.KeyUp;
    }

    public static class Debug
    {
        internal static readonly List<string> log = new List<string>();
        internal static readonly List<string> errors = new List<string>();
        internal static Action<string> echo;
        static void Write(string kind, object message)
        {
            var line = kind + message;
            log.Add(line);
            echo?.Invoke(line);
        }
        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("warning: ", message);
        public static void LogError(object message) { errors.Add(message?.ToString()); Write("error: ", message); }
        public static void LogException(Exception e) { errors.Add(e.ToString()); Write("exception: ", e); }
    }

    public class Application
    {
        /// <summary>
        /// Always true here; Unity returns false in the Editor outside Play mode.
        /// </summary>
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;
    }

    [AttributeUsage(AttributeTargets.Field)] public class PropertyAttribute : Attribute { }
    public class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    public class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}
