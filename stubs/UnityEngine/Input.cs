// Stand-in for the engine's API: Input (keys, touches, tilt), Time and Screen; the host sets the input.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, LeftControl, RightControl, KeypadEnter
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), tapped = new HashSet<KeyCode>(),
            down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> nextTapped = new HashSet<KeyCode>(), nextDown = new HashSet<KeyCode>(),
            nextUp = new HashSet<KeyCode>();
        internal static Touch[] touchList = new Touch[0];

        /// <summary>Frame start: the input given since the last frame becomes current.</summary>
        internal static void BeginFrame()
        {
            tapped.Clear(); tapped.UnionWith(nextTapped); nextTapped.Clear();
            down.Clear(); down.UnionWith(nextDown); nextDown.Clear();
            up.Clear(); up.UnionWith(nextUp); nextUp.Clear();
        }
        /// <summary>Frame end: down/up flags clear; a one-frame press is released next frame.</summary>
        internal static void EndFrame()
        {
            foreach (KeyCode k in tapped) if (!held.Contains(k)) nextUp.Add(k);
            tapped.Clear(); down.Clear(); up.Clear();
        }
        internal static void Clear()
        {
            held.Clear(); tapped.Clear(); down.Clear(); up.Clear(); nextTapped.Clear(); nextDown.Clear(); nextUp.Clear();
            touchList = new Touch[0];
        }

        static KeyCode Key(string name)
        {
            string n = name.ToLowerInvariant();
            switch (n)
            {
                case "escape": return KeyCode.Escape;
                case "return": return KeyCode.Return;
                case "enter": return KeyCode.KeypadEnter;
                case "space": return KeyCode.Space;
                case "backspace": return KeyCode.Backspace;
                case "tab": return KeyCode.Tab;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left shift": return KeyCode.LeftShift;
                case "right shift": return KeyCode.RightShift;
                case "left ctrl": return KeyCode.LeftControl;
                case "right ctrl": return KeyCode.RightControl;
            }
            if (n.Length == 1 && n[0] >= 'a' && n[0] <= 'z') return KeyCode.A + (n[0] - 'a');
            if (n.Length == 1 && n[0] >= '0' && n[0] <= '9') return KeyCode.Alpha0 + (n[0] - '0');
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
        static KeyCode Button(string name)
        {
            if (name == "Jump") return KeyCode.Space;
            if (name == "Submit") return KeyCode.Return;
            if (name == "Cancel") return KeyCode.Escape;
            throw new ArgumentException("Input Button " + name + " is not setup.");
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key) || tapped.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetKey(string name) { return GetKey(Key(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(Key(name)); }
        public static bool GetButton(string name) { return GetKey(Button(name)); }
        public static bool GetButtonDown(string name) { return GetKeyDown(Button(name)); }
        public static bool GetButtonUp(string name) { return GetKeyUp(Button(name)); }
        public static bool anyKey { get { return held.Count > 0 || tapped.Count > 0; } }
        public static bool anyKeyDown { get { return down.Count > 0; } }

        /// <summary>Arrow keys as -1, 0 or 1 ("Horizontal", "Vertical").</summary>
        public static float GetAxis(string name)
        {
            if (name == "Horizontal") return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
            if (name == "Vertical") return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
            throw new ArgumentException("Input Axis " + name + " is not setup.");
        }
        public static float GetAxisRaw(string name) { return GetAxis(name); }

        public static int touchCount { get { return touchList.Length; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static Touch GetTouch(int index) { return touchList[index]; }
        public static Vector3 acceleration { get { return Host.Acceleration; } }
    }

    public static class Time
    {
        internal static double timeD;
        static float scale = 1f;
        public static float time { get { return (float)timeD; } }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get { return scale; } set { scale = value; } }
        public static int frameCount { get; internal set; }
        public static float fixedDeltaTime { get { return 1f / 60f; } }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}
