// Stand-in for the engine's Input, Touch, TouchPhase, KeyCode, Time, Screen, Random and Application:
// the host sets what is held, the scripts read it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { W, S, A, D, UpArrow, DownArrow, LeftArrow, RightArrow, Z, Space, X, N, C, M, Return, Escape, Q, LeftBracket, RightBracket, Mouse0, Mouse1, Mouse2 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        // Set by the host: keys and mouse buttons held, mouse pixel (origin bottom left), wheel, fingers.
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static float Wheel;
        public static readonly List<Vector2> Touches = new List<Vector2>();
        static readonly HashSet<KeyCode> HeldBefore = new HashSet<KeyCode>();
        static int TouchesBefore;

        public static bool GetKey(KeyCode key) => Held.Contains(key);
        public static bool GetMouseButton(int button) => Held.Contains(KeyCode.Mouse0 + button);
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? Wheel : 0f;
        public static int touchCount => Touches.Count;

        // A finger is Began on its first frame, then Stationary.
        public static Touch GetTouch(int index) => new Touch { position = Touches[index], phase = index < TouchesBefore ? TouchPhase.Stationary : TouchPhase.Began };

        internal static bool WentDown(KeyCode key) => Held.Contains(key) && !HeldBefore.Contains(key);

        internal static void EndFrame()
        {
            HeldBefore.Clear();
            HeldBefore.UnionWith(Held);
            TouchesBefore = Touches.Count;
        }
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;
        public static float time;
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Random
    {
        public static int seed;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Player.Pending = name;
        public static void Quit() => Player.Quitting = true;
    }
}
