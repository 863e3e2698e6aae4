// A stand-in for the Unity engine: time, input, application, randomness and rotations, as far as
// src/ and the example call them.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Each frame lasts a fixed 0.02 s here, unlike Unity, where deltaTime varies from frame to
        /// frame.
        /// </summary>
        public static float deltaTime => PlayerLoop.frameLength;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static bool down, held, escape;

        /// <summary>
        /// Only button 0 ever reports a press here, unlike Unity, where buttons 1 and 2 report the
        /// right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && escape;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            PlayerLoop.Show("load level " + index);
            PlayerLoop.pending = index;
        }

        public static void Quit()
        {
            if (!PlayerLoop.quit)
                PlayerLoop.Show("quit");
            PlayerLoop.quit = true;
        }
    }

    public static class Random
    {
        static System.Random source = new();

        public static void InitState(int seed) => source = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);

        // A uniform random rotation (Shoemake's method).
        public static Quaternion rotation
        {
            get
            {
                double u1 = source.NextDouble(), u2 = 2 * Math.PI * source.NextDouble(), u3 = 2 * Math.PI * source.NextDouble();
                float a = (float)Math.Sqrt(1 - u1), b = (float)Math.Sqrt(u1);
                return new Quaternion(a * (float)Math.Sin(u2), a * (float)Math.Cos(u2), b * (float)Math.Sin(u3), b * (float)Math.Cos(u3));
            }
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

        public static Quaternion identity => new(0, 0, 0, 1);

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            var q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            var length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }
    }
}
