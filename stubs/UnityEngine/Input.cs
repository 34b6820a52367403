// Stand-in for the engine's API: Input (keys, touches, tilt), Time and Screen; the host sets the input.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        Return, Escape, Space, O, UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public enum TouchPhase { Began, Stationary, Ended }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), tapped = new HashSet<KeyCode>(),
            down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> nextTapped = new HashSet<KeyCode>(), nextDown = new HashSet<KeyCode>();
        internal static Touch[] touchList = new Touch[0];

        /// <summary>Frame start: the input given since the last frame becomes current.</summary>
        internal static void BeginFrame()
        {
            tapped.Clear(); tapped.UnionWith(nextTapped); nextTapped.Clear();
            down.Clear(); down.UnionWith(nextDown); nextDown.Clear();
        }
        /// <summary>Frame end: down flags clear; a one-frame press is released.</summary>
        internal static void EndFrame()
        {
            tapped.Clear(); down.Clear();
        }
        internal static void Clear()
        {
            held.Clear(); tapped.Clear(); down.Clear(); nextTapped.Clear(); nextDown.Clear();
            touchList = new Touch[0];
        }

        static KeyCode Key(string name)
        {
            string n = name.ToLowerInvariant();
            switch (n)
            {
                case "escape": return KeyCode.Escape;
                case "return": return KeyCode.Return;
                case "space": return KeyCode.Space;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "o": return KeyCode.O;
            }
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
        static KeyCode Button(string name)
        {
            // Only "Jump" exists here, fixed to the Space key, and any other name throws. In
            // Unity, buttons and their keys come from the project's input settings.
            if (name == "Jump") return KeyCode.Space;
            throw new ArgumentException("Input Button " + name + " is not setup.");
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key) || tapped.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
        public static bool GetButtonDown(string name) { return GetKeyDown(Button(name)); }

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
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here, whatever the window. Unity reports the current screen or
        /// window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}
