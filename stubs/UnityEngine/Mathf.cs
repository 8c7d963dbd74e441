// Stand-in for the engine's Mathf, with a real 2-D gradient (Perlin) noise.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 57.29578f;

        public static float Abs(float f) => Math.Abs(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Sqrt(float f) => (float)Math.Sqrt(f);

        // The signed shortest turn from current to target, in (-180, 180].
        public static float DeltaAngle(float current, float target)
        {
            float Turn = ((target - current) % 360f + 360f) % 360f;
            return Turn > 180f ? Turn - 360f : Turn;
        }

        // Gradient noise on the integer lattice, mapped from about -1..1 to about 0..1.
        public static float PerlinNoise(float x, float y)
        {
            int X = (int)Math.Floor(x), Y = (int)Math.Floor(y);
            float fx = x - X, fy = y - Y;
            float u = Fade(fx), v = Fade(fy);
            float Bottom = Lerp(Gradient(X, Y, fx, fy), Gradient(X + 1, Y, fx - 1, fy), u);
            float Top = Lerp(Gradient(X, Y + 1, fx, fy - 1), Gradient(X + 1, Y + 1, fx - 1, fy - 1), u);
            return (Lerp(Bottom, Top, v) + 1f) * 0.5f;
        }

        static float Fade(float t) => t * t * t * (t * (t * 6 - 15) + 10);
        static float Lerp(float a, float b, float t) => a + (b - a) * t;

        // One of the four diagonal gradients, picked by a hash of the lattice point.
        static float Gradient(int X, int Y, float dx, float dy)
        {
            uint Hash = (uint)(X * 374761393 + Y * 668265263);
            Hash = (Hash ^ (Hash >> 13)) * 1274126177u;
            Hash ^= Hash >> 16;
            return ((Hash & 1) == 0 ? dx : -dx) + ((Hash & 2) == 0 ? dy : -dy);
        }
    }
}
