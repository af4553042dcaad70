// Stand-in for the Unity engine (not the engine itself): its value types, maths and attributes.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        /// <summary>
        /// Only vector times float is defined. Unity also defines float times vector, which does
        /// not compile against this stub.
        /// </summary>
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }

        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    // A rotation kept as its Euler angles.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity { get { return new Quaternion(); } }

        // Turns the point about z, then x, then y, as Unity applies Euler angles.
        public static Vector3 operator *(Quaternion q, Vector3 p)
        {
            Turn(ref p.x, ref p.y, q.eulerAngles.z);
            Turn(ref p.y, ref p.z, q.eulerAngles.x);
            Turn(ref p.z, ref p.x, q.eulerAngles.y);
            return p;
        }

        static void Turn(ref float a, ref float b, float degrees)
        {
            float r = degrees * Mathf.Deg2Rad, c = (float)Math.Cos(r), s = (float)Math.Sin(r), a0 = a;
            a = a0 * c - b * s;
            b = a0 * s + b * c;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public Color(float r, float g, float b) : this(r, g, b, 1) { }

        public static Color white { get { return new Color(1, 1, 1, 1); } }

        public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);

        public static float Abs(float f) { return Math.Abs(f); }

        public static float Max(float a, float b) { return Math.Max(a, b); }

        public static int Min(int a, int b) { return Math.Min(a, b); }
    }

    // Seeded the same at every start, so that a run repeats.
    public static class Random
    {
        static System.Random random;

        public static int Range(int min, int max)
        {
            if (random == null) random = new System.Random(0);
            return max <= min ? min : random.Next(min, max);
        }
    }

    /// <summary>
    /// The tooltip text is dropped, unlike Unity's TooltipAttribute, which keeps it in its tooltip
    /// field.
    /// </summary>
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public class SerializeField : Attribute { }

    // AddComponent adds the components named here first.
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type[] types;

        public RequireComponent(params Type[] types) { this.types = types; }
    }
}
