/*
 * Describes one vertex layout for lit, textured geometry that can be bent by up to four bones, in
 * two matching forms. VertexFormat gives the flexible-format flags for fixed-function drawing, and
 * VertexElements gives a declaration whose byte offsets follow the field order. A separate record
 * pairs a material with a first index and a count.
 */
using System.Runtime.InteropServices;
using SlimDX;
using SlimDX.Direct3D9;

namespace GrimrockModelToolkit
{
	/// <summary>
	/// Vertex definition
	/// </summary>
	public struct VertexPositionBlendNormalTextured
	{
		// Data
		public Vector3 Position;
        /// <summary>
        /// Three float weights follow the position, so PositionBlend4 reserves four blend slots and
        /// LastBetaUByte4 turns the fourth slot into the packed indices.
        /// </summary>
        public float Blend1, Blend2, Blend3;
        /// <summary>
        /// Holds four byte-sized bone indices, read as UByte4 at offset 24.
        /// </summary>
        public uint BlendIndices;
		public Vector3 Normal;
		public Vector2 TexCoords;

		/// <summary>
		/// Gets the struct size, in bytes.
		/// </summary>
		public static int Size
		{
			// The sequential fields give 12+12+4+12+8 = 48 bytes, which matches the element
			// offsets below.
			get { return Marshal.SizeOf(typeof(VertexPositionBlendNormalTextured)); }
		}
		
		/// <summary>
		/// Gets the format of this struct.
		/// </summary>
		public static SlimDX.Direct3D9.VertexFormat VertexFormat
		{
			get { return SlimDX.Direct3D9.VertexFormat.PositionBlend4 | SlimDX.Direct3D9.VertexFormat.Normal | SlimDX.Direct3D9.VertexFormat.Texture1 | SlimDX.Direct3D9.VertexFormat.LastBetaUByte4; }
		}

		/// <summary>
		/// Gets the vertex elements
		/// </summary>
		public static VertexElement[] VertexElements
		{
			get
			{
				// The offsets hold only while the fields keep their declared order: position 0,
				// weights 12, indices 24, normal 28, texture 40.
				return new[]
				{
					new VertexElement(0, 0, SlimDX.Direct3D9.DeclarationType.Float3, SlimDX.Direct3D9.DeclarationMethod.Default, SlimDX.Direct3D9.DeclarationUsage.Position, 0),
					new VertexElement(0, 12, SlimDX.Direct3D9.DeclarationType.Float3, SlimDX.Direct3D9.DeclarationMethod.Default, SlimDX.Direct3D9.DeclarationUsage.BlendWeight, 0),
					new VertexElement(0, 24, SlimDX.Direct3D9.DeclarationType.UByte4, SlimDX.Direct3D9.DeclarationMethod.Default, SlimDX.Direct3D9.DeclarationUsage.BlendIndices, 0),
					new VertexElement(0, 28, SlimDX.Direct3D9.DeclarationType.Float3, SlimDX.Direct3D9.DeclarationMethod.Default, SlimDX.Direct3D9.DeclarationUsage.Normal, 0),
					new VertexElement(0, 40, SlimDX.Direct3D9.DeclarationType.Float2, SlimDX.Direct3D9.DeclarationMethod.Default, SlimDX.Direct3D9.DeclarationUsage.TextureCoordinate, 0),			
					SlimDX.Direct3D9.VertexElement.VertexDeclarationEnd
				};
			}
		}

		public VertexPositionBlendNormalTextured(Vector3 pos, Vector3 normal, Vector2 tex)
        {
            Position = pos;
            // A rigid vertex gets all of its weight on the first slot, and every packed index is
            // zero.
            Blend1 = 1.0f;
            Blend2 = 0.0f;
            Blend3 = 0.0f;
            BlendIndices = 0;
            Normal = normal;
            TexCoords = tex;
        }

		public override string ToString()
		{
			return string.Format("P({0}), B({1}, {2}, {3}), I({4}), N({5}), T({6})", Position, Blend1, Blend2, Blend3, BlendIndices, Normal, TexCoords);
		}
	}


    public class DXModelMeshSegment
    {
        public Grim3d.GrimMaterial GrimMaterial;
        public int FirstIndex;
        public int Count;
    }
}
