/*
 * A four-component float vector for OBJ vertex positions. It supports component-wise subtraction,
 * conversion to a four- or three-element float array, and a Euclidean length over all four
 * components. ToThreeFloatArray drops W, which is how positions enter the three-float position
 * stream of a Grim mesh.
 */
using System;

namespace GrimrockModelToolkit.FileFormats.Obj
{
    public class GMTObjVec4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public static GMTObjVec4 operator -(GMTObjVec4 op1, GMTObjVec4 op2)
        {
            return new GMTObjVec4(op1.X - op2.X, op1.Y - op2.Y, op1.Z - op2.Z, op1.W - op2.W);
        }

        public GMTObjVec4()
        {
            this.X = this.Y = this.Z = this.W = 0;
        }

        public GMTObjVec4(float x, float y, float z, float w)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
            this.W = w;
        }

        public float[] ToFloatArray()
        {
            return new float[] { this.X, this.Y, this.Z, this.W };
        }

        public float[] ToThreeFloatArray()
        {
            return new float[] { this.X, this.Y, this.Z };
        }

        public float LengthSquared()
        {
            return ((this.X * this.X) + (this.Y * this.Y) + (this.Z * this.Z) + (this.W * this.W));
        }

        public float Length()
        {
            return (float)(Math.Sqrt(LengthSquared()));
        }

        /// <summary>
        /// Divides every component, W included, by the four-component length.
        /// </summary>
        public void Normalize()
        {
            float length = this.Length();
            this.X /= length;
            this.Y /= length;
            this.Z /= length;
            this.W /= length;
        }
    }
}
