// A plain stand-in for the Unity engine, not Unity: the value types and the maths the scripts use.
namespace UnityEngine
{
    /// <summary>
    /// Only addition and scaling are defined here; Unity's Vector3 also has an == that treats
    /// nearly equal vectors as equal, which this struct lacks.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color operator -(Color x, Color y) => new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
        public static float Sin(float f) => System.MathF.Sin(f);
        public static float Log10(float f) => System.MathF.Log10(f);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // max is excluded, as in Unity's integer Range
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
