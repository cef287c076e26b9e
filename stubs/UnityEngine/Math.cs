// Stand-in for Unity's math types: the members the game calls, with the engine's math.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float p_x, float p_y) { x = p_x; y = p_y; }
        public static Vector2 zero { get { return new Vector2(0f, 0f); } }
        public static Vector2 up { get { return new Vector2(0f, 1f); } }
        public static Vector2 operator +(Vector2 p_a, Vector2 p_b) { return new Vector2(p_a.x + p_b.x, p_a.y + p_b.y); }
        public static Vector2 operator -(Vector2 p_a, Vector2 p_b) { return new Vector2(p_a.x - p_b.x, p_a.y - p_b.y); }
        public static Vector2 operator *(float p_f, Vector2 p_a) { return new Vector2(p_a.x * p_f, p_a.y * p_f); }
        public static Vector2 operator *(Vector2 p_a, float p_f) { return p_f * p_a; }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float p_x, float p_y, float p_z) { x = p_x; y = p_y; z = p_z; }
        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1E-05f ? this / m : zero; } }
        public static Vector3 operator +(Vector3 p_a, Vector3 p_b) { return new Vector3(p_a.x + p_b.x, p_a.y + p_b.y, p_a.z + p_b.z); }
        public static Vector3 operator -(Vector3 p_a, Vector3 p_b) { return new Vector3(p_a.x - p_b.x, p_a.y - p_b.y, p_a.z - p_b.z); }
        public static Vector3 operator *(Vector3 p_a, float p_f) { return new Vector3(p_a.x * p_f, p_a.y * p_f, p_a.z * p_f); }
        public static Vector3 operator *(float p_f, Vector3 p_a) { return p_a * p_f; }
        public static Vector3 operator /(Vector3 p_a, float p_f) { return new Vector3(p_a.x / p_f, p_a.y / p_f, p_a.z / p_f); }
        public static bool operator ==(Vector3 p_a, Vector3 p_b) { return (p_a - p_b).magnitude < 1E-05f; }
        public static bool operator !=(Vector3 p_a, Vector3 p_b) { return !(p_a == p_b); }
        public static float Dot(Vector3 p_a, Vector3 p_b) { return p_a.x * p_b.x + p_a.y * p_b.y + p_a.z * p_b.z; }
        public static Vector3 Cross(Vector3 p_a, Vector3 p_b) { return new Vector3(p_a.y * p_b.z - p_a.z * p_b.y, p_a.z * p_b.x - p_a.x * p_b.z, p_a.x * p_b.y - p_a.y * p_b.x); }
        public static float Distance(Vector3 p_a, Vector3 p_b) { return (p_a - p_b).magnitude; }

        public static Vector3 SmoothDamp(Vector3 p_current, Vector3 p_target, ref Vector3 p_velocity, float p_smoothTime)
        {
            return new Vector3(Mathf.SmoothDamp(p_current.x, p_target.x, ref p_velocity.x, p_smoothTime),
                Mathf.SmoothDamp(p_current.y, p_target.y, ref p_velocity.y, p_smoothTime),
                Mathf.SmoothDamp(p_current.z, p_target.z, ref p_velocity.z, p_smoothTime));
        }

        public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float p_x, float p_y, float p_z, float p_w) { x = p_x; y = p_y; z = p_z; w = p_w; }
        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        private static Quaternion AngleAxis(float p_degrees, Vector3 p_axis)
        {
            double half = p_degrees * Math.PI / 360.0;
            float s = (float)Math.Sin(half);
            return new Quaternion(p_axis.x * s, p_axis.y * s, p_axis.z * s, (float)Math.Cos(half));
        }

        /// <summary>Rotation about z, then x, then y, as the engine orders Euler angles.</summary>
        public static Quaternion Euler(float p_x, float p_y, float p_z)
        {
            return AngleAxis(p_y, Vector3.up) * AngleAxis(p_x, new Vector3(1f, 0f, 0f)) * AngleAxis(p_z, Vector3.forward);
        }

        public static Quaternion operator *(Quaternion p_a, Quaternion p_b)
        {
            return new Quaternion(
                p_a.w * p_b.x + p_a.x * p_b.w + p_a.y * p_b.z - p_a.z * p_b.y,
                p_a.w * p_b.y + p_a.y * p_b.w + p_a.z * p_b.x - p_a.x * p_b.z,
                p_a.w * p_b.z + p_a.z * p_b.w + p_a.x * p_b.y - p_a.y * p_b.x,
                p_a.w * p_b.w - p_a.x * p_b.x - p_a.y * p_b.y - p_a.z * p_b.z);
        }

        public static Vector3 operator *(Quaternion p_q, Vector3 p_v)
        {
            Quaternion r = p_q * new Quaternion(p_v.x, p_v.y, p_v.z, 0f) * new Quaternion(-p_q.x, -p_q.y, -p_q.z, p_q.w);
            return new Vector3(r.x, r.y, r.z);
        }

        public static float Angle(Quaternion p_a, Quaternion p_b)
        {
            float dot = Math.Min(Math.Abs(p_a.x * p_b.x + p_a.y * p_b.y + p_a.z * p_b.z + p_a.w * p_b.w), 1f);
            return (float)(2.0 * Math.Acos(dot) * 180.0 / Math.PI);
        }

        public static Quaternion Slerp(Quaternion p_a, Quaternion p_b, float p_t)
        {
            p_t = Mathf.Clamp01(p_t);
            float dot = p_a.x * p_b.x + p_a.y * p_b.y + p_a.z * p_b.z + p_a.w * p_b.w;
            if (dot < 0f)
            {
                p_b = new Quaternion(-p_b.x, -p_b.y, -p_b.z, -p_b.w);
                dot = -dot;
            }
            float wa = 1f - p_t, wb = p_t;
            if (dot < 0.9995f)
            {
                double theta = Math.Acos(dot), sin = Math.Sin(theta);
                wa = (float)(Math.Sin((1f - p_t) * theta) / sin);
                wb = (float)(Math.Sin(p_t * theta) / sin);
            }
            Quaternion q = new Quaternion(wa * p_a.x + wb * p_b.x, wa * p_a.y + wb * p_b.y, wa * p_a.z + wb * p_b.z, wa * p_a.w + wb * p_b.w);
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        /// <summary>The rotation whose forward axis is p_forward and whose up axis is as near Vector3.up as it can be.</summary>
        public static Quaternion LookRotation(Vector3 p_forward)
        {
            // A zero forward vector logs nothing here and gives (0, 0, 0, 0.71), since r falls
            // back to (1, 0, 0), u is zero and the trace is 1. Unity logs that the look rotation
            // viewing vector is zero and returns identity.
            Vector3 f = p_forward.normalized;
            Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
            if (r.magnitude < 0.5f)
            {
                r = new Vector3(1f, 0f, 0f);
            }
            Vector3 u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z;
            if (trace > 0f)
            {
                float s = (float)Math.Sqrt(trace + 1f) * 2f;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
                return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
                return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float t = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
            return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, 0.25f * t, (r.y - u.x) / t);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float p_x, float p_y, float p_width, float p_height) { x = p_x; y = p_y; width = p_width; height = p_height; }
        public Rect(Rect p_source) : this(p_source.x, p_source.y, p_source.width, p_source.height) { }
        public float xMin { get { return x; } set { width += x - value; x = value; } }
        public float yMin { get { return y; } set { height += y - value; y = value; } }
        public float xMax { get { return x + width; } set { width = value - x; } }
        public float yMax { get { return y + height; } set { height = value - y; } }
        public Vector2 center
        {
            get { return new Vector2(x + width * 0.5f, y + height * 0.5f); }
            set { x = value.x - width * 0.5f; y = value.y - height * 0.5f; }
        }
        public bool Contains(Vector2 p_point) { return p_point.x >= x && p_point.x < xMax && p_point.y >= y && p_point.y < yMax; }
        public override string ToString() { return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float p_r, float p_g, float p_b, float p_a) { r = p_r; g = p_g; b = p_b; a = p_a; }
        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color operator *(Color p_c, float p_f) { return new Color(p_c.r * p_f, p_c.g * p_f, p_c.b * p_f, p_c.a * p_f); }
    }

    public static class Mathf
    {
        public static float Min(float p_a, float p_b) { return p_a < p_b ? p_a : p_b; }
        public static float Max(float p_a, float p_b) { return p_a > p_b ? p_a : p_b; }
        public static float Pow(float p_f, float p_p) { return (float)Math.Pow(p_f, p_p); }
        public static float Clamp01(float p_f) { return p_f < 0f ? 0f : (p_f > 1f ? 1f : p_f); }

        /// <summary>A critically damped spring towards the target over about p_smoothTime seconds of Time.deltaTime.</summary>
        public static float SmoothDamp(float p_current, float p_target, ref float p_velocity, float p_smoothTime)
        {
            float deltaTime = Time.deltaTime;
            p_smoothTime = Max(0.0001f, p_smoothTime);
            float omega = 2f / p_smoothTime;
            float x = omega * deltaTime;
            float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            float change = p_current - p_target;
            float temp = (p_velocity + omega * change) * deltaTime;
            p_velocity = (p_velocity - omega * temp) * exp;
            float result = p_target + (change + temp) * exp;
            if ((p_target - p_current > 0f) == (result > p_target))
            {
                result = p_target;
                p_velocity = deltaTime > 0f ? (result - p_target) / deltaTime : 0f;
            }
            return result;
        }

        private static readonly int[] s_permutation = MakePermutation();

        private static int[] MakePermutation()
        {
            int[] p = new int[512];
            // The shuffle uses a fixed seed, so the noise repeats from run to run, but its values
            // need not match the engine's.
            Random random = new Random(0);
            for (int i = 0; i < 256; i++) { p[i] = i; }
            for (int i = 255; i > 0; i--) { int j = random.Next(i + 1); int t = p[i]; p[i] = p[j]; p[j] = t; }
            for (int i = 0; i < 256; i++) { p[256 + i] = p[i]; }
            return p;
        }

        private static float Fade(float p_t) { return p_t * p_t * p_t * (p_t * (p_t * 6f - 15f) + 10f); }

        private static float Gradient(int p_hash, float p_x, float p_y)
        {
            int h = p_hash & 7;
            float u = h < 4 ? p_x : p_y, v = h < 4 ? p_y : p_x;
            return ((h & 1) == 0 ? u : -u) + ((h & 2) == 0 ? 2f * v : -2f * v);
        }

        /// <summary>Two-dimensional gradient noise, between 0 and 1 and smooth in both coordinates.</summary>
        public static float PerlinNoise(float p_x, float p_y)
        {
            int xi = (int)Math.Floor(p_x) & 255, yi = (int)Math.Floor(p_y) & 255;
            float xf = p_x - (float)Math.Floor(p_x), yf = p_y - (float)Math.Floor(p_y);
            float u = Fade(xf), v = Fade(yf);
            int[] p = s_permutation;
            int aa = p[p[xi] + yi], ab = p[p[xi] + yi + 1], ba = p[p[xi + 1] + yi], bb = p[p[xi + 1] + yi + 1];
            float x1 = Gradient(aa, xf, yf) + u * (Gradient(ba, xf - 1f, yf) - Gradient(aa, xf, yf));
            float x2 = Gradient(ab, xf, yf - 1f) + u * (Gradient(bb, xf - 1f, yf - 1f) - Gradient(ab, xf, yf - 1f));
            // The result is clamped to 0..1 here, whereas Unity's PerlinNoise can come out
            // slightly below 0 or above 1.
            return Clamp01(0.5f + 0.25f * (x1 + v * (x2 - x1)));
        }
    }
}
