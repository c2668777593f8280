using System;
using Grim3d;
using SlimDX;

namespace GrimrockModelToolkit
{
    public static class GMUtils
    {
        /// <summary>
        /// The number in the text, or fallback when it does not parse.
        /// </summary>
        public static float ParseFloat(string text, float fallback)
        {
            float value;
            return float.TryParse(text, out value) ? value : fallback;
        }

        /// <summary>
        /// One slot of a mesh's vertex arrays, a float array per vertex; empty for an unused slot.
        /// </summary>
        public static float[][] VertexSlot(GrimModelMeshData data, GrimModelMeshVertexArray slot)
        {
            return data.VertexArrays[(int)slot].getVertexDataAsFloatArray();
        }
    }

    /// <summary>
    /// Conversions between Grim3d's types and SlimDX's.
    /// </summary>
    public static class DXUtils
    {
        public static float DegToRad(float degrees)
        {
            return degrees * (float)Math.PI / 180.0f;
        }

        public static float RadToDeg(float radians)
        {
            return radians * 180.0f / (float)Math.PI;
        }

        public static Vector3 GrimVec3ToVector3(GrimVec3 v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }

        public static GrimVec3 Vector3ToGrimVec3(Vector3 v)
        {
            return new GrimVec3(v.X, v.Y, v.Z);
        }

        /// <summary>
        /// BaseX, BaseY and BaseZ become rows 1 to 3 and Translation row 4.
        /// </summary>
        public static Matrix GrimMatToMatrix(GrimMat4x3 m)
        {
            Matrix result = Matrix.Identity;
            result.M11 = m.BaseX.X; result.M12 = m.BaseX.Y; result.M13 = m.BaseX.Z;
            result.M21 = m.BaseY.X; result.M22 = m.BaseY.Y; result.M23 = m.BaseY.Z;
            result.M31 = m.BaseZ.X; result.M32 = m.BaseZ.Y; result.M33 = m.BaseZ.Z;
            result.M41 = m.Translation.X; result.M42 = m.Translation.Y; result.M43 = m.Translation.Z;
            return result;
        }

        public static GrimMat4x3 MatrixToGrimMat(Matrix m)
        {
            return new GrimMat4x3(new GrimVec3(m.M11, m.M12, m.M13), new GrimVec3(m.M21, m.M22, m.M23),
                new GrimVec3(m.M31, m.M32, m.M33), new GrimVec3(m.M41, m.M42, m.M43));
        }

        public static Quaternion GrimQuaternionToQuaternion(GrimQuaternion q)
        {
            return new Quaternion(q.X, q.Y, q.Z, q.W);
        }
    }
}
