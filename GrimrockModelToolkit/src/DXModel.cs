/*
 * Uploads each mesh-bearing node of a GrimModel into Direct3D vertex and index buffers and
 * computes a model-space matrix for every node. Pose first builds each node's local matrix, taken
 * from its rest LocalToParent or from an animation frame. It then resolves every node through its
 * parent chain with ToModelSpace, computing each node only once. The constructor poses once at
 * rest, so NodeMatrices is filled before anything draws. DXModelMesh packs each vertex's bone
 * indices and weights and turns every mesh segment into an index range tied to a material found by
 * name.
 */
using System;
using System.Collections.Generic;
using Grim3d;
using SlimDX;
using SlimDX.Direct3D9;

namespace GrimrockModelToolkit
{
    /// <summary>
    /// A GrimModel's meshes in Direct3D buffers, placed in the scene by Position and Rotation.
    /// </summary>
    public class DXModel : IDisposable
    {
        public string Name;
        public Vector3 Position;
        /// <summary>Radians about X (pitch), Y (yaw) and Z (roll).</summary>
        public Vector3 Rotation;
        public GrimModel Model;
        /// <summary>One per node; null for a node without a mesh.</summary>
        public DXModelMesh[] Meshes;
        /// <summary>Each node's model-space matrix as last posed.</summary>
        public Matrix[] NodeMatrices;

        public DXModel(Device device, GrimModel model, List<GrimMaterial> materials)
        {
            Model = model;
            // Meshes, NodeMatrices and Model.Nodes share one indexing, so index i in each always
            // refers to the same node.
            Meshes = new DXModelMesh[model.Nodes.Count];
            for (int i = 0; i < Meshes.Length; i++)
            {
                GrimModelNode node = model.Nodes[i];
                // A node without a mesh entity, without mesh data or with zero vertices gets no
                // buffers, and its slot stays null.
                if (node.MeshEntity != null && node.MeshEntity.MeshData != null && node.MeshEntity.MeshData.NumVertices > 0)
                {
                    Meshes[i] = new DXModelMesh(device, node.MeshEntity.MeshData, materials);
                }
            }
            // Posing with no animation fills NodeMatrices from the rest transforms, so the model
            // can be drawn before any animation plays.
            Pose(null, 0.0f);
        }

        public Matrix WorldMatrix
        {
            // Row-vector order: the model is rotated about its own origin first and then moved to
            // Position.
            get { return Matrix.RotationYawPitchRoll(Rotation.Y, Rotation.X, Rotation.Z) * Matrix.Translation(Position); }
        }

        /// <summary>
        /// Sets NodeMatrices: a node named by an animation item takes that frame's scale, rotation
        /// and translation (between two keys, interpolated) as its local matrix; the others keep
        /// LocalToParent.
        /// </summary>
        public void Pose(GrimAnimation animation, float frame)
        {
            Matrix[] local = new Matrix[Model.Nodes.Count];
            for (int i = 0; i < local.Length; i++)
            {
                local[i] = DXUtils.GrimMatToMatrix(Model.Nodes[i].LocalToParent);
            }
            if (animation != null && animation.Items != null)
            {
                foreach (GrimAnimationItem item in animation.Items)
                {
                    // Only the first node with a matching name is driven. An item naming no node,
                    // or having no keyframes, leaves the nodes at rest.
                    int index = Model.Nodes.FindIndex(n => n.Name == item.NodeName);
                    if (index < 0 || item.KeyFrames == null || item.KeyFrames.Length == 0)
                    {
                        continue;
                    }
                    int count = item.KeyFrames.Length;
                    // The double modulo also wraps negative frames, which Pose itself accepts.
                    // With 4 keys and frame -1.25, Floor gives -2, and -2 % 4 + 4 gives key 2,
                    // blended with key 3 at t = 0.75.
                    int first = ((int)Math.Floor(frame) % count + count) % count;
                    GrimAnimationKeyFrame a = item.KeyFrames[first];
                    // The last key blends toward key 0, so a track loops. With 4 keys, frame 3.5
                    // blends key 3 into key 0 at t = 0.5.
                    GrimAnimationKeyFrame b = item.KeyFrames[(first + 1) % count];
                    float t = frame - (float)Math.Floor(frame);
                    Vector3 scale = Vector3.Lerp(DXUtils.GrimVec3ToVector3(a.Scale), DXUtils.GrimVec3ToVector3(b.Scale), t);
                    Quaternion rotation = Quaternion.Slerp(DXUtils.GrimQuaternionToQuaternion(a.Rotation), DXUtils.GrimQuaternionToQuaternion(b.Rotation), t);
                    Vector3 position = Vector3.Lerp(DXUtils.GrimVec3ToVector3(a.Position), DXUtils.GrimVec3ToVector3(b.Position), t);
                    // Scale, then rotate, then translate. The result replaces LocalToParent
                    // entirely for this node.
                    local[index] = Matrix.Scaling(scale) * Matrix.RotationQuaternion(rotation) * Matrix.Translation(position);
                }
            }

            NodeMatrices = new Matrix[local.Length];
            // The flags let each node be computed once, although ToModelSpace reaches it both from
            // this loop and through its children.
            bool[] done = new bool[local.Length];
            for (int i = 0; i < local.Length; i++)
            {
                ToModelSpace(i, local, done, 0);
            }
        }

        /// <summary>
        /// Returns the node's model-space matrix, recursing up the parent chain first and storing
        /// each result in NodeMatrices.
        /// </summary>
        private Matrix ToModelSpace(int index, Matrix[] local, bool[] done, int depth)
        {
            if (!done[index])
            {
                int parent = Model.Nodes[index].Parent;
                // A node is treated as a root when its parent index is out of range or points to
                // itself. It is also treated as a root when recursion gets deeper than the node
                // count, which only a cycle of Parent links can reach.
                bool hasParent = parent >= 0 && parent < local.Length && parent != index && depth < local.Length;
                // Row vectors put the child's local matrix first. For a chain in which node 2's
                // parent is node 1, and node 1's parent is root node 0, this gives local2 * local1
                // * local0.
                NodeMatrices[index] = hasParent ? local[index] * ToModelSpace(parent, local, done, depth + 1) : local[index];
                done[index] = true;
            }
            return NodeMatrices[index];
        }

        public void Dispose()
        {
            foreach (DXModelMesh mesh in Meshes)
            {
                if (mesh != null)
                {
                    mesh.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// One node's mesh: its vertex and index buffers and its segments.
    /// </summary>
    public class DXModelMesh : IDisposable
    {
        public VertexBuffer VertexBuffer;
        public IndexBuffer IndexBuffer;
        public VertexPositionBlendNormalTextured[] Vertices;
        public int NumIndices;
        public List<DXModelMeshSegment> Segments = new List<DXModelMeshSegment>();

        public DXModelMesh(Device device, GrimModelMeshData data, List<GrimMaterial> materials)
        {
            float[][] positions = GMUtils.VertexSlot(data, GrimModelMeshVertexArray.GMTVA_Position);
            float[][] normals = GMUtils.VertexSlot(data, GrimModelMeshVertexArray.GMTVA_Normal);
            float[][] uvs = GMUtils.VertexSlot(data, GrimModelMeshVertexArray.GMTVA_TexCoord);
            float[][] boneIndices = GMUtils.VertexSlot(data, GrimModelMeshVertexArray.GMTVA_BoneIndices);
            float[][] boneWeights = GMUtils.VertexSlot(data, GrimModelMeshVertexArray.GMTVA_BoneWeights);

            Vertices = new VertexPositionBlendNormalTextured[data.NumVertices];
            for (int i = 0; i < Vertices.Length; i++)
            {
                // Each attribute falls back to a zero vector when its array has fewer entries than
                // NumVertices.
                Vertices[i] = new VertexPositionBlendNormalTextured(
                    i < positions.Length ? new Vector3(positions[i][0], positions[i][1], positions[i][2]) : new Vector3(),
                    i < normals.Length ? new Vector3(normals[i][0], normals[i][1], normals[i][2]) : new Vector3(),
                    i < uvs.Length ? new Vector2(uvs[i][0], uvs[i][1]) : new Vector2());
                // Blend data is written only when both bone arrays cover vertex i. Otherwise
                // BlendIndices and Blend1 to Blend3 keep what the constructor set.
                if (i < boneIndices.Length && i < boneWeights.Length)
                {
                    uint packed = 0;
                    for (int b = 0; b < 4 && b < boneIndices[i].Length; b++)
                    {
                        // Packs up to four bone indices one byte each, with index b in bits 8b to
                        // 8b+7. Indices 2 and 5 give 0x0502. Each index is cut to 8 bits, so 300
                        // becomes 44.
                        packed |= ((uint)boneIndices[i][b] & 0xff) << (8 * b);
                    }
                    Vertices[i].BlendIndices = packed;
                    // Only three weights are stored. With the scene's Weights3 blending, Direct3D
                    // derives a fourth weight as one minus these three.
                    Vertices[i].Blend1 = boneWeights[i].Length > 0 ? boneWeights[i][0] : 0.0f;
                    Vertices[i].Blend2 = boneWeights[i].Length > 1 ? boneWeights[i][1] : 0.0f;
                    Vertices[i].Blend3 = boneWeights[i].Length > 2 ? boneWeights[i][2] : 0.0f;
                }
            }

            // Sizes are at least one element, so a buffer can still be created when there is no
            // data to write.
            VertexBuffer = new VertexBuffer(device, Math.Max(1, Vertices.Length) * VertexPositionBlendNormalTextured.Size, Usage.WriteOnly, VertexPositionBlendNormalTextured.VertexFormat, Pool.Managed);
            DataStream stream = VertexBuffer.Lock(0, 0, LockFlags.None);
            stream.WriteRange(Vertices);
            VertexBuffer.Unlock();

            NumIndices = data.Indices.Length;
            // The false argument selects 32-bit indices, matching the sizeof(uint) stride used for
            // the size.
            IndexBuffer = new IndexBuffer(device, Math.Max(1, NumIndices) * sizeof(uint), Usage.WriteOnly, Pool.Managed, false);
            stream = IndexBuffer.Lock(0, 0, LockFlags.None);
            stream.WriteRange(data.Indices);
            IndexBuffer.Unlock();

            foreach (GrimModelMeshSegment segment in data.Segments)
            {
                DXModelMeshSegment dxSegment = new DXModelMeshSegment();
                // A segment whose material name matches none gets a null GrimMaterial, which the
                // scene draws untextured.
                dxSegment.GrimMaterial = materials.Find(m => m.Name == segment.Material);
                dxSegment.FirstIndex = segment.FirstIndex;
                // A triangle count, which is the primitive count DrawIndexedPrimitives expects.
                dxSegment.Count = segment.TriCount;
                Segments.Add(dxSegment);
            }
        }

        public void Dispose()
        {
            VertexBuffer.Dispose();
            IndexBuffer.Dispose();
        }
    }
}
