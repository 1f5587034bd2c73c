// Stand-in for the Unity 4 engine, which is not rebuilt here: its value types and enums, as far as
// the scripts use them. The game is 2D, so rotations are about z only.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity { get { return Euler(Vector3.zero); } }

        public static Quaternion Euler(Vector3 euler)
        {
            // Only the z angle is used in this stub, and the result's x and y stay zero; Unity's
            // Euler rotates about all three axes.
            double half = euler.z * Math.PI / 360;
            return new Quaternion { z = (float)Math.Sin(half), w = (float)Math.Cos(half) };
        }

        public Vector3 eulerAngles
        {
            get
            {
                double angle = Math.Atan2(z, w) * 360 / Math.PI;
                return new Vector3(0, 0, (float)(angle < 0 ? angle + 360 : angle));
            }
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }
}
