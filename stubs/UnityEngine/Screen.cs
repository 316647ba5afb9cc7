// Stand-in for Unity's screen types (UnityEngine.dll): a fixed portrait phone screen with a status bar at its top.
using System;

namespace UnityEngine
{
    public struct Vector2Int : IEquatable<Vector2Int>
    {
        public int x;
        public int y;

        public Vector2Int(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2Int zero => new Vector2Int(0, 0);

        public static bool operator ==(Vector2Int a, Vector2Int b)
        {
            return a.x == b.x && a.y == b.y;
        }

        public static bool operator !=(Vector2Int a, Vector2Int b)
        {
            return !(a == b);
        }

        public bool Equals(Vector2Int other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is Vector2Int v && this == v;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(x, y);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float yMax => y + height;
    }

    public static class Screen
    {
        /// <summary>
        /// Unity reads width, height and safeArea from the running device, and they change with
        /// resolution and orientation; here they never change.
        /// </summary>
        public static int width => 1080;

        public static int height => 2400;

        /// <summary>The screen less the 96 pixel status bar.</summary>
        public static Rect safeArea => new Rect(0, 0, width, height - 96);
    }
}
