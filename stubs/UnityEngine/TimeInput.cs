// Stand-in for Unity's engine: Time, Input and KeyCode, driven by EngineHost.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            // Unlike Unity, which caps deltaTime at maximumDeltaTime, this stub applies no cap.
            deltaTime = dt * timeScale;
            time += deltaTime;
            realtimeSinceStartup += dt;
        }

        internal static void ResetClock()
        {
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f;
        }
    }

    public static class Input
    {
        static readonly HashSet<int> held = new HashSet<int>();
        static readonly HashSet<int> downPending = new HashSet<int>();
        static HashSet<int> downNow = new HashSet<int>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static void Set(int key, bool down)
        {
            if (down && held.Add(key))
            {
                downPending.Add(key);
            }
            else if (!down)
            {
                held.Remove(key);
            }
        }

        internal static void BeginFrame()
        {
            downNow = new HashSet<int>(downPending);
            downPending.Clear();
        }

        internal static void ResetState()
        {
            held.Clear();
            downPending.Clear();
            downNow.Clear();
            axes.Clear();
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return downNow.Contains((int)key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static float GetAxis(string axisName)
        {
            float v;
            // An axis that was never set gives 0 here, where Unity throws. A set value comes back
            // at once, without Unity's keyboard smoothing.
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }
    }

    public enum KeyCode
    {
        None = 0,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }
}
