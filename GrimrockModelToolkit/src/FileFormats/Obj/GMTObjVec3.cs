/*
 * Three float components with subtraction, addition, division by a scalar and a cross product.
 * Each operator and Cross builds a new instance and leaves its operands unchanged, while Normalize
 * rescales this instance in place. The two array methods copy the components out for code that
 * wants plain floats.
 */
using System;

namespace GrimrockModelToolkit.FileFormats.Obj
{
    /// <summary>
    /// Three-component vector for OBJ texture coordinates and normals. Normalize divides by zero
    /// for a zero-length vector, as GMTObjVec4's does.
    /// </summary>
    public class GMTObjVec3
    {
        public float X;
        public float Y;
        public float Z;

        public static GMTObjVec3 operator -(GMTObjVec3 op1, GMTObjVec3 op2)
        {
            return new GMTObjVec3(op1.X - op2.X, op1.Y - op2.Y, op1.Z - op2.Z);
        }

        public static GMTObjVec3 operator +(GMTObjVec3 op1, GMTObjVec3 op2)
        {
            return new GMTObjVec3(op1.X + op2.X, op1.Y + op2.Y, op1.Z + op2.Z);
        }

        public static GMTObjVec3 operator /(GMTObjVec3 op1, float op2)
        {
            return new GMTObjVec3(op1.X / op2, op1.Y / op2, op1.Z / op2);
        }

        public GMTObjVec3()
        {
            this.X = this.Y = this.Z = 0;
        }

        public GMTObjVec3(float x, float y, float z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public static GMTObjVec3 Cross(GMTObjVec3 a, GMTObjVec3 b)
        {
            // Right-handed cross product, traced: (1,0,0) × (0,1,0) gives (0*0-0*1, 0*0-1*0,
            // 1*1-0*0) = (0,0,1).
            return new GMTObjVec3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public float[] ToFloatArray()
        {
            return new float[] { this.X, this.Y, this.Z };
        }

        public float[] ToTwoFloatArray()
        {
            // Z is dropped, so only the first two components reach the caller, e.g. (0.25, 0.75,
            // 0) becomes {0.25, 0.75}.
            return new float[] { this.X, this.Y };
        }

        public void Normalize()
        {
            // Euclidean length, e.g. (3,0,4) has length 5 and becomes (0.6, 0, 0.8).
            float length = (float)Math.Sqrt((this.X * this.X) + (this.Y * this.Y) + (this.Z * this.Z));
            this.X /= length;
            this.Y /= length;
            this.Z /= length;
        }
    }
}
