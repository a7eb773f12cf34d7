// Stand-in for the Unity engine: the vector and rotation math that the scripts call, computed with System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
        internal N.Vector3 ToNumerics() => new N.Vector3(x, y, z);
    }

    public struct Vector2
    {
        public float x, y;
    }

    public struct Quaternion
    {
        const float Deg2Rad = MathF.PI / 180;
        public float x, y, z, w;

        Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
        N.Quaternion ToNumerics() => new N.Quaternion(x, y, z, w);

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        // Turns z degrees about z, then x about x, then y about y, as the engine does.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));

        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.ToNumerics()), angle * Deg2Rad));

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion(N.Quaternion.Slerp(a.ToNumerics(), b.ToNumerics(), Math.Clamp(t, 0f, 1f)));

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float dot = Math.Min(Math.Abs(N.Quaternion.Dot(from.ToNumerics(), to.ToNumerics())), 1f);
            float angle = 2 * MathF.Acos(dot) / Deg2Rad;
            return angle == 0 ? to : Slerp(from, to, maxDegreesDelta / angle);
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            // A zero vector gives identity here with no message. Unity also returns identity but
            // logs that the viewing vector is zero.
            if (forward.magnitude == 0) return identity;
            return Euler(-MathF.Asin(forward.y / forward.magnitude) / Deg2Rad, MathF.Atan2(forward.x, forward.z) / Deg2Rad, 0);
        }

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 forward = this * new Vector3(0, 0, 1), right = this * new Vector3(1, 0, 0), up = this * Vector3.up;
                return new Vector3(Degrees(-MathF.Asin(Math.Clamp(forward.y, -1f, 1f))), Degrees(MathF.Atan2(forward.x, forward.z)), Degrees(MathF.Atan2(right.y, up.y)));
            }
        }

        static float Degrees(float radians) => (radians / Deg2Rad % 360 + 360) % 360;

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.ToNumerics() * b.ToNumerics());

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            N.Vector3 r = N.Vector3.Transform(v.ToNumerics(), q.ToNumerics());
            return new Vector3(r.X, r.Y, r.Z);
        }
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180 / MathF.PI;
        public static float Abs(float f) => Math.Abs(f);
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);
        public static Color blue => new Color(0, 0, 1, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
        /// <summary>
        /// Prints each channel as a plain float, e.g. RGBA(1, 1, 1, 1). Unity formats each channel
        /// with three decimals: RGBA(1.000, 1.000, 1.000, 1.000).
        /// </summary>
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }
}
