// Stand-in for UnityEngine.Mathf and UnityEngine.Random.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static int Abs(int i)
        {
            return Math.Abs(i);
        }

        public static bool Approximately(float a, float b)
        {
            return Math.Abs(b - a) < Math.Max(1E-06f * Math.Max(Math.Abs(a), Math.Abs(b)), 1.121039E-44f);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        public static float Max(float a, float b)
        {
            return a > b ? a : b;
        }

        public static int Max(int a, int b)
        {
            return a > b ? a : b;
        }

        public static float Min(float a, float b)
        {
            return a < b ? a : b;
        }

        public static int Min(int a, int b)
        {
            return a < b ? a : b;
        }

        public static float Pow(float f, float p)
        {
            return (float)Math.Pow(f, p);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f, MidpointRounding.ToEven);
        }

        public static float Sqrt(float f)
        {
            return (float)Math.Sqrt(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float Clamp01(float value)
        {
            return Clamp(value, 0f, 1f);
        }
    }

    public static class Random
    {
        /// <summary>
        /// A fixed seed gives the same numbers on every run, unlike Unity, which seeds itself
        /// differently at each start.
        /// </summary>
        static System.Random rng = new System.Random(1);

        internal static void Reset()
        {
            rng = new System.Random(1);
        }

        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max)
        {
            return min + (float)rng.NextDouble() * (max - min);
        }

        /// <summary>An int from min to max, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : rng.Next(min, max);
        }

        public static float value
        {
            get { return (float)rng.NextDouble(); }
        }
    }
}
