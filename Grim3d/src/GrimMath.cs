using System;

namespace Grim3d
{
    /// <summary>
    /// Three-component vector, stored in files as float32 x, y, z.
    /// </summary>
    public class GrimVec3
    {
        public float X;
        public float Y;
        public float Z;

        public GrimVec3()
        {
        }

        public GrimVec3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public float Length()
        {
            return (float)Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        public static GrimVec3 operator +(GrimVec3 a, GrimVec3 b)
        {
            return new GrimVec3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static GrimVec3 operator *(GrimVec3 a, float b)
        {
            return new GrimVec3(a.X * b, a.Y * b, a.Z * b);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", X, Y, Z);
        }
    }

    /// <summary>
    /// Rotation quaternion, stored in files as float32 x, y, z, w.
    /// </summary>
    public class GrimQuaternion
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public GrimQuaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>
        /// The rotation of a row-vector matrix whose rows are the unit axes m1, m2, m3 (the layout
        /// of GrimMat4x3's bases), so that rotating by the result gives the same matrix back.
        /// </summary>
        public static GrimQuaternion FromRotationRows(GrimVec3 m1, GrimVec3 m2, GrimVec3 m3)
        {
            float trace = m1.X + m2.Y + m3.Z;
            if (trace > 0.0f)
            {
                float s = (float)Math.Sqrt(trace + 1.0f) * 2.0f;
                return new GrimQuaternion((m2.Z - m3.Y) / s, (m3.X - m1.Z) / s, (m1.Y - m2.X) / s, 0.25f * s);
            }
            if (m1.X > m2.Y && m1.X > m3.Z)
            {
                float s = (float)Math.Sqrt(1.0f + m1.X - m2.Y - m3.Z) * 2.0f;
                return new GrimQuaternion(0.25f * s, (m1.Y + m2.X) / s, (m1.Z + m3.X) / s, (m2.Z - m3.Y) / s);
            }
            if (m2.Y > m3.Z)
            {
                float s = (float)Math.Sqrt(1.0f + m2.Y - m1.X - m3.Z) * 2.0f;
                return new GrimQuaternion((m1.Y + m2.X) / s, 0.25f * s, (m2.Z + m3.Y) / s, (m3.X - m1.Z) / s);
            }
            float t = (float)Math.Sqrt(1.0f + m3.Z - m1.X - m2.Y) * 2.0f;
            return new GrimQuaternion((m1.Z + m3.X) / t, (m2.Z + m3.Y) / t, 0.25f * t, (m1.Y - m2.X) / t);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2}, {3})", X, Y, Z, W);
        }
    }

    /// <summary>
    /// A 4x3 transform for row vectors: BaseX, BaseY and BaseZ are the first three rows and
    /// Translation the fourth.
    /// </summary>
    public class GrimMat4x3
    {
        public GrimVec3 BaseX;
        public GrimVec3 BaseY;
        public GrimVec3 BaseZ;
        public GrimVec3 Translation;

        public GrimMat4x3() : this(new GrimVec3(1, 0, 0), new GrimVec3(0, 1, 0), new GrimVec3(0, 0, 1), new GrimVec3())
        {
        }

        public GrimMat4x3(GrimVec3 baseX, GrimVec3 baseY, GrimVec3 baseZ, GrimVec3 translation)
        {
            BaseX = baseX;
            BaseY = baseY;
            BaseZ = baseZ;
            Translation = translation;
        }

        public static GrimMat4x3 IdentityMatrix()
        {
            return new GrimMat4x3();
        }

        public override string ToString()
        {
            return string.Format("[{0} {1} {2} {3}]", BaseX, BaseY, BaseZ, Translation);
        }
    }
}
