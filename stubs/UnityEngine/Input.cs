// A plain stand-in for the engine's API, so that the scripts run without the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { W, A, S, D, Space }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), before = held;

        // The keys and buttons ("W", "Space", "Fire1"…) held this frame.
        public static void Hold(params string[] keys)
        {
            before = held;
            held = new HashSet<string>(keys);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyUp(KeyCode key) => before.Contains(key.ToString()) && !GetKey(key);
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        // There is no renderer: nothing is drawn.
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
