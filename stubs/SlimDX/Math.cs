// Stands in for SlimDX's math types, for the members the toolkit calls. The work is handed on to
// System.Numerics, which shares D3DX's conventions: row vectors (v * M), translation in M41..M43.
using System;
using N = System.Numerics;

namespace SlimDX
{
    public struct Vector2
    {
        public float X, Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public override string ToString()
        {
            return string.Format("X:{0} Y:{1}", X, Y);
        }
    }

    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 UnitX { get { return new Vector3(1, 0, 0); } }
        public static Vector3 UnitY { get { return new Vector3(0, 1, 0); } }
        public static Vector3 UnitZ { get { return new Vector3(0, 0, 1); } }
        public static Vector3 Zero { get { return new Vector3(); } }

        internal N.Vector3 ToNumerics() { return new N.Vector3(X, Y, Z); }
        internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public float Length() { return ToNumerics().Length(); }

        public static Vector3 Normalize(Vector3 v) { return From(N.Vector3.Normalize(v.ToNumerics())); }
        public static float Dot(Vector3 a, Vector3 b) { return N.Vector3.Dot(a.ToNumerics(), b.ToNumerics()); }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return From(N.Vector3.Cross(a.ToNumerics(), b.ToNumerics())); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float amount) { return From(N.Vector3.Lerp(a.ToNumerics(), b.ToNumerics(), amount)); }

        /// <summary>v * M with w = 1, divided by the resulting w.</summary>
        public static Vector3 TransformCoordinate(Vector3 v, Matrix m)
        {
            N.Vector4 r = N.Vector4.Transform(new N.Vector4(v.ToNumerics(), 1.0f), m.ToNumerics());
            return new Vector3(r.X / r.W, r.Y / r.W, r.Z / r.W);
        }

        /// <summary>v * M with w = 0: the translation row is ignored.</summary>
        public static Vector3 TransformNormal(Vector3 v, Matrix m)
        {
            return From(N.Vector3.TransformNormal(v.ToNumerics(), m.ToNumerics()));
        }

        /// <summary>From viewport coordinates (z in minZ..maxZ) back through the inverse of
        /// world-view-projection.</summary>
        public static Vector3 Unproject(Vector3 v, float x, float y, float width, float height, float minZ, float maxZ, Matrix worldViewProjection)
        {
            Vector3 ndc = new Vector3((v.X - x) / width * 2.0f - 1.0f, 1.0f - (v.Y - y) / height * 2.0f, (v.Z - minZ) / (maxZ - minZ));
            return TransformCoordinate(ndc, Matrix.Invert(worldViewProjection));
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.X, -a.Y, -a.Z); }
        public static Vector3 operator *(Vector3 a, float s) { return new Vector3(a.X * s, a.Y * s, a.Z * s); }

        public override string ToString()
        {
            return string.Format("X:{0} Y:{1} Z:{2}", X, Y, Z);
        }
    }

    public struct Quaternion
    {
        public float X, Y, Z, W;

        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        public static Quaternion Identity { get { return new Quaternion(0, 0, 0, 1); } }

        internal N.Quaternion ToNumerics() { return new N.Quaternion(X, Y, Z, W); }
        internal static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

        public static Quaternion RotationAxis(Vector3 axis, float angle)
        {
            return From(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.ToNumerics()), angle));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float amount)
        {
            return From(N.Quaternion.Slerp(a.ToNumerics(), b.ToNumerics(), amount));
        }

        /// <summary>Rotation a followed by rotation b (the Hamilton product b·a).</summary>
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return From(N.Quaternion.Concatenate(a.ToNumerics(), b.ToNumerics()));
        }
    }

    public struct Matrix
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        internal N.Matrix4x4 ToNumerics()
        {
            return new N.Matrix4x4(M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44);
        }

        internal static Matrix From(N.Matrix4x4 m)
        {
            return new Matrix
            {
                M11 = m.M11, M12 = m.M12, M13 = m.M13, M14 = m.M14,
                M21 = m.M21, M22 = m.M22, M23 = m.M23, M24 = m.M24,
                M31 = m.M31, M32 = m.M32, M33 = m.M33, M34 = m.M34,
                M41 = m.M41, M42 = m.M42, M43 = m.M43, M44 = m.M44
            };
        }

        public static Matrix Identity { get { return From(N.Matrix4x4.Identity); } }

        public static Matrix RotationX(float angle) { return From(N.Matrix4x4.CreateRotationX(angle)); }
        public static Matrix RotationY(float angle) { return From(N.Matrix4x4.CreateRotationY(angle)); }
        public static Matrix RotationZ(float angle) { return From(N.Matrix4x4.CreateRotationZ(angle)); }
        public static Matrix Scaling(float x, float y, float z) { return From(N.Matrix4x4.CreateScale(x, y, z)); }
        public static Matrix Scaling(Vector3 scale) { return Scaling(scale.X, scale.Y, scale.Z); }
        public static Matrix Translation(float x, float y, float z) { return From(N.Matrix4x4.CreateTranslation(x, y, z)); }
        public static Matrix Translation(Vector3 v) { return Translation(v.X, v.Y, v.Z); }
        public static Matrix RotationQuaternion(Quaternion q) { return From(N.Matrix4x4.CreateFromQuaternion(q.ToNumerics())); }

        /// <summary>Roll about Z, then pitch about X, then yaw about Y.</summary>
        public static Matrix RotationYawPitchRoll(float yaw, float pitch, float roll)
        {
            return From(N.Matrix4x4.CreateFromYawPitchRoll(yaw, pitch, roll));
        }

        /// <summary>Left-handed perspective projection, depth 0 at znear and 1 at zfar.</summary>
        public static Matrix PerspectiveFovLH(float fov, float aspect, float znear, float zfar)
        {
            float yScale = 1.0f / (float)Math.Tan(fov * 0.5f);
            Matrix m = new Matrix();
            m.M11 = yScale / aspect;
            m.M22 = yScale;
            m.M33 = zfar / (zfar - znear);
            m.M34 = 1.0f;
            m.M43 = -znear * zfar / (zfar - znear);
            return m;
        }

        public static Matrix Invert(Matrix m)
        {
            N.Matrix4x4 result;
            N.Matrix4x4.Invert(m.ToNumerics(), out result);
            return From(result);
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            return From(a.ToNumerics() * b.ToNumerics());
        }
    }

    public struct Color4
    {
        public float Alpha, Red, Green, Blue;

        public Color4(float alpha, float red, float green, float blue)
        {
            Alpha = alpha;
            Red = red;
            Green = green;
            Blue = blue;
        }

        public Color4(System.Drawing.Color color)
            : this(color.A / 255.0f, color.R / 255.0f, color.G / 255.0f, color.B / 255.0f)
        {
        }

        public System.Drawing.Color ToColor()
        {
            return System.Drawing.Color.FromArgb(ToByte(Alpha), ToByte(Red), ToByte(Green), ToByte(Blue));
        }

        public int ToArgb()
        {
            return ToColor().ToArgb();
        }

        private static int ToByte(float value)
        {
            return (int)Math.Round(Math.Max(0.0f, Math.Min(1.0f, value)) * 255.0f);
        }
    }
}
