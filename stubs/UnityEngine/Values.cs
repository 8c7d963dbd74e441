// Stand-in for the engine's value types: Vector3, Vector2, Quaternion (Euler angles only), Color, Rect.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero => new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.####}, {1:0.####}, {2:0.####})", x, y, z);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Only Euler angles are held here, whereas Unity's Quaternion stores x, y, z and w and
        /// derives eulerAngles from them.
        /// </summary>
        public Vector3 eulerAngles;

        // Each angle is kept in [0, 360).
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = Transform.Wrap(new Vector3(x, y, z)) };
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color green => new Color { g = 1, a = 1 };

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
    }

    public struct Rect
    {
        internal float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
