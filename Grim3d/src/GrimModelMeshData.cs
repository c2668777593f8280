/*
 * Stores a mesh's vertex streams, triangle indices, material segments and bounds, and moves them
 * to and from the mesh block inside a model file. Each GrimModelMeshData owns fifteen
 * GrimModelVertexArray slots, which are always read and written in slot order. The raw bytes in
 * each slot must agree with NumVertices. Callers convert streams to and from per-vertex arrays
 * with the put and get methods, and can recompute the bounds from the position stream with
 * CalculateBoundingData.
 */
using System;
using System.IO;

namespace Grim3d
{
    /// <summary>
    /// The slots of a mesh's vertex arrays, numbered as in the file.
    /// </summary>
    public enum GrimModelMeshVertexArray
    {
        /// <summary>
        /// Each value is a slot index into VertexArrays.
        /// </summary>
        GMTVA_Position = 0,
        GMTVA_Normal = 1,
        GMTVA_Tangent = 2,
        GMTVA_Bitangent = 3,
        GMTVA_Color = 4,
        GMTVA_TexCoord = 5,
        /// <summary>
        /// Slots 6 to 12 have no name here but are still read and written like the others.
        /// </summary>
        GMTVA_BoneIndices = 13,
        GMTVA_BoneWeights = 14
    }

    public class GrimModelMeshData
    {
        /// <summary>
        /// Every mesh reads and writes exactly this many slots, so the enum values must stay below
        /// it.
        /// </summary>
        public const int NumVertexArrays = 15;

        public int NumVertices;
        /// <summary>
        /// The constructor fills every slot with an empty array, so Write never meets a null slot.
        /// </summary>
        public GrimModelVertexArray[] VertexArrays = new GrimModelVertexArray[NumVertexArrays];
        public uint[] Indices = new uint[0];
        public GrimModelMeshSegment[] Segments = new GrimModelMeshSegment[0];
        public GrimVec3 BoundCenter = new GrimVec3();
        public float BoundRadius;
        public GrimVec3 BoundMin = new GrimVec3();
        public GrimVec3 BoundMax = new GrimVec3();

        public GrimModelMeshData()
        {
            for (int i = 0; i < NumVertexArrays; i++)
            {
                VertexArrays[i] = new GrimModelVertexArray();
            }
        }

        /// <summary>
        /// Box from the positions' extremes, centre at its middle and radius from the centre to a
        /// corner.
        /// </summary>
        public void CalculateBoundingData()
        {
            // Uses only the first three components of each position, so the position stream needs
            // a Dim of at least 3.
            float[][] positions = VertexArrays[(int)GrimModelMeshVertexArray.GMTVA_Position].getVertexDataAsFloatArray();
            // With no positions, the previous bounds are kept unchanged.
            if (positions.Length == 0)
            {
                return;
            }
            GrimVec3 min = new GrimVec3(positions[0][0], positions[0][1], positions[0][2]);
            GrimVec3 max = new GrimVec3(positions[0][0], positions[0][1], positions[0][2]);
            foreach (float[] p in positions)
            {
                min = new GrimVec3(Math.Min(min.X, p[0]), Math.Min(min.Y, p[1]), Math.Min(min.Z, p[2]));
                max = new GrimVec3(Math.Max(max.X, p[0]), Math.Max(max.Y, p[1]), Math.Max(max.Z, p[2]));
            }
            BoundMin = min;
            BoundMax = max;
            // Example: min (0,0,0) and max (2,2,2) give centre (1,1,1) and a radius of half of
            // sqrt(12), about 1.73. The sphere encloses the box but is not always the tightest
            // sphere around the points.
            BoundCenter = new GrimVec3((min.X + max.X) * 0.5f, (min.Y + max.Y) * 0.5f, (min.Z + max.Z) * 0.5f);
            BoundRadius = new GrimVec3(max.X - min.X, max.Y - min.Y, max.Z - min.Z).Length() * 0.5f;
        }

        internal static GrimModelMeshData Read(BinaryReader reader)
        {
            GrimBinary.ReadMagic(reader, "MESH", "Grimrock mesh");
            // Mesh version, read and discarded; Write always writes 2.
            reader.ReadInt32();
            GrimModelMeshData data = new GrimModelMeshData();
            data.NumVertices = reader.ReadInt32();
            for (int i = 0; i < NumVertexArrays; i++)
            {
                // Each slot reads Stride × NumVertices bytes, so NumVertices must be read first.
                data.VertexArrays[i] = GrimModelVertexArray.Read(reader, data.NumVertices);
            }
            data.Indices = new uint[reader.ReadInt32()];
            for (int i = 0; i < data.Indices.Length; i++)
            {
                // Indices are stored as Int32 and reinterpreted as uint; Write casts them back the
                // same way.
                data.Indices[i] = (uint)reader.ReadInt32();
            }
            data.Segments = new GrimModelMeshSegment[reader.ReadInt32()];
            for (int i = 0; i < data.Segments.Length; i++)
            {
                GrimModelMeshSegment seg = new GrimModelMeshSegment();
                seg.Material = GrimBinary.ReadString(reader);
                seg.PrimitiveType = reader.ReadInt32();
                seg.FirstIndex = reader.ReadInt32();
                seg.TriCount = reader.ReadInt32();
                data.Segments[i] = seg;
            }
            // Bounds are taken as stored; call CalculateBoundingData to recompute them after
            // editing positions.
            data.BoundCenter = GrimBinary.ReadVec3(reader);
            data.BoundRadius = reader.ReadSingle();
            data.BoundMin = GrimBinary.ReadVec3(reader);
            data.BoundMax = GrimBinary.ReadVec3(reader);
            return data;
        }

        internal void Write(BinaryWriter writer)
        {
            GrimBinary.WriteMagic(writer, "MESH");
            writer.Write(2);
            writer.Write(NumVertices);
            foreach (GrimModelVertexArray array in VertexArrays)
            {
                array.Write(writer);
            }
            writer.Write(Indices.Length);
            foreach (uint index in Indices)
            {
                writer.Write((int)index);
            }
            writer.Write(Segments.Length);
            foreach (GrimModelMeshSegment seg in Segments)
            {
                GrimBinary.WriteString(writer, seg.Material);
                writer.Write(seg.PrimitiveType);
                writer.Write(seg.FirstIndex);
                writer.Write(seg.TriCount);
            }
            GrimBinary.WriteVec3(writer, BoundCenter);
            writer.Write(BoundRadius);
            GrimBinary.WriteVec3(writer, BoundMin);
            GrimBinary.WriteVec3(writer, BoundMax);
        }
    }

    /// <summary>
    /// One vertex stream: dim components of one data type per vertex, kept as the file's bytes.
    /// An unused slot has dim and stride 0 and no data.
    /// </summary>
    public class GrimModelVertexArray
    {
        /// <summary>
        /// TypeSizes is indexed by these codes, so a DataType outside 0 to 3 makes Put and
        /// getVertexDataAsFloatArray throw.
        /// </summary>
        public const int TypeByte = 0, TypeInt16 = 1, TypeInt32 = 2, TypeFloat = 3;
        private static readonly int[] TypeSizes = { 1, 2, 4, 4 };

        public int DataType = TypeFloat;
        public int Dim;
        public int Stride;
        /// <summary>
        /// Must hold Stride × NumVertices bytes of the owning mesh, because Read takes exactly that
        /// many bytes and Write writes Data unchanged.
        /// </summary>
        public byte[] Data = new byte[0];

        internal static GrimModelVertexArray Read(BinaryReader reader, int numVertices)
        {
            GrimModelVertexArray array = new GrimModelVertexArray();
            array.DataType = reader.ReadInt32();
            array.Dim = reader.ReadInt32();
            array.Stride = reader.ReadInt32();
            // An unused slot has a stride of 0 and so reads no bytes.
            array.Data = reader.ReadBytes(array.Stride * numVertices);
            return array;
        }

        internal void Write(BinaryWriter writer)
        {
            writer.Write(DataType);
            writer.Write(Dim);
            writer.Write(Stride);
            writer.Write(Data);
        }

        /// <summary>
        /// Replaces the slot's type, Dim, Stride and Data but does not change the mesh's
        /// NumVertices, which must already match the number of vertices passed.
        /// </summary>
        public void putVertexDataAsFloatArray(float[][] vertices)
        {
            Put(vertices, TypeFloat, delegate(BinaryWriter w, float[] v, int i) { w.Write(v[i]); });
        }

        public void putVertexDataAsInt32Array(int[][] vertices)
        {
            Put(vertices, TypeInt32, delegate(BinaryWriter w, int[] v, int i) { w.Write(v[i]); });
        }

        private void Put<T>(T[][] vertices, int dataType, Action<BinaryWriter, T[], int> write)
        {
            DataType = dataType;
            // Dim comes from the first vertex; every vertex must have at least that many
            // components, and any extra ones are dropped. An empty input leaves Dim, Stride and
            // Data empty, the same as an unused slot.
            Dim = vertices.Length > 0 ? vertices[0].Length : 0;
            // Example: three floats give a stride of 3 × 4 = 12 bytes.
            Stride = Dim * TypeSizes[dataType];
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            foreach (T[] vertex in vertices)
            {
                for (int i = 0; i < Dim; i++)
                {
                    write(writer, vertex, i);
                }
            }
            Data = stream.ToArray();
        }

        /// <summary>
        /// One float array of Dim values per vertex, whatever the stored type; empty for an
        /// unused slot.
        /// </summary>
        public float[][] getVertexDataAsFloatArray()
        {
            // The vertex count comes from the byte length: 48 bytes at stride 12 give 4 vertices,
            // and an unused slot with stride 0 gives none.
            int count = Stride > 0 ? Data.Length / Stride : 0;
            float[][] result = new float[count][];
            int size = TypeSizes[DataType];
            for (int v = 0; v < count; v++)
            {
                result[v] = new float[Dim];
                for (int i = 0; i < Dim; i++)
                {
                    // Component i of vertex v starts i × size bytes into that vertex; for floats
                    // at stride 12, component 1 of vertex 2 is at byte 28.
                    int at = v * Stride + i * size;
                    switch (DataType)
                    {
                        // Bytes are read as unsigned values from 0 to 255; integer types are
                        // converted to float without scaling.
                        case TypeByte: result[v][i] = Data[at]; break;
                        case TypeInt16: result[v][i] = BitConverter.ToInt16(Data, at); break;
                        case TypeInt32: result[v][i] = BitConverter.ToInt32(Data, at); break;
                        default: result[v][i] = BitConverter.ToSingle(Data, at); break;
                    }
                }
            }
            return result;
        }
    }

    public class GrimModelMeshSegment
    {
        public string Material;
        /// <summary>2: a triangle list.</summary>
        public int PrimitiveType = 2;
        /// <summary>The first slot of the segment in the index list.</summary>
        public int FirstIndex;
        public int TriCount;

        public string GetFriendlyDescription()
        {
            return string.Format("Material: {0}\nFirst index: {1}\nTriangles: {2}", Material, FirstIndex, TriCount);
        }
    }
}
