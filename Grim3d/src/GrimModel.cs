/*
 * Holds a model as a flat list of nodes. Each node has a local transform, a parent index and an
 * optional mesh entity whose bones point at nodes by index. Read and Write walk the same layout
 * node by node, writing each mesh entity inline after its node, while GrimModelMeshData handles
 * the mesh block. Clone reuses that pair to make a deep copy. Because parents and bones refer to
 * nodes by position, RemoveNodeAtIndex must renumber both whenever the list shrinks.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Grim3d
{
    /// <summary>
    /// A .model file: a list of nodes, each naming its parent by index.
    /// </summary>
    public class GrimModel : ICloneable
    {
        /// <summary>
        /// This value is always written; Read skips the version number stored in a file.
        /// </summary>
        public const int Version = 2;

        public List<GrimModelNode> Nodes = new List<GrimModelNode>();

        /// <summary>
        /// Reads a .model file; throws when the file is not one.
        /// </summary>
        public static GrimModel ReadFromPath(string path)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                return Read(reader);
            }
        }

        public static GrimModel Read(BinaryReader reader)
        {
            GrimBinary.ReadMagic(reader, "MDL1", "Grimrock model");
            // File version, read and discarded.
            reader.ReadInt32();
            GrimModel model = new GrimModel();
            int numNodes = reader.ReadInt32();
            for (int i = 0; i < numNodes; i++)
            {
                string name = GrimBinary.ReadString(reader);
                GrimMat4x3 localToParent = GrimBinary.ReadMat4x3(reader);
                int parent = reader.ReadInt32();
                // Type 0 means a mesh entity follows the node; any other value means nothing more
                // follows for this node.
                int type = reader.ReadInt32();
                model.Nodes.Add(new GrimModelNode(name, localToParent, parent, type == 0 ? GrimModelMeshEntity.Read(reader) : null));
            }
            return model;
        }

        public void WriteToPath(string path)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                Write(writer);
            }
        }

        public void Write(BinaryWriter writer)
        {
            GrimBinary.WriteMagic(writer, "MDL1");
            writer.Write(Version);
            writer.Write(Nodes.Count);
            foreach (GrimModelNode node in Nodes)
            {
                GrimBinary.WriteString(writer, node.Name);
                GrimBinary.WriteMat4x3(writer, node.LocalToParent);
                writer.Write(node.Parent);
                // Writes 0 or -1 to match the type check in Read.
                writer.Write(node.MeshEntity != null ? 0 : -1);
                if (node.MeshEntity != null)
                {
                    node.MeshEntity.Write(writer);
                }
            }
        }

        /// <summary>
        /// A deep copy, made by writing the model out and reading it back.
        /// </summary>
        public object Clone()
        {
            // The copy is decoded from bytes, so it shares no objects with the original; a null
            // node name comes back as an empty string.
            using (MemoryStream stream = new MemoryStream())
            {
                Write(new BinaryWriter(stream));
                // Rewinds the stream so Read starts at the tag just written.
                stream.Position = 0;
                return Read(new BinaryReader(stream));
            }
        }

        public void AddNode(GrimModelNode node)
        {
            Nodes.Add(node);
        }

        /// <summary>
        /// Removes a node. Without removeChildren its children move up to its parent; with it,
        /// every descendant goes too. Parent and bone indices are renumbered so they name the same
        /// nodes as before; a bone of a removed node passes to that node's nearest kept ancestor.
        /// </summary>
        public void RemoveNodeAtIndex(int index, bool removeChildren)
        {
            // Marks every node to drop, indexed by its old position.
            bool[] removed = new bool[Nodes.Count];
            removed[index] = true;
            if (removeChildren)
            {
                // Parents may come after their children, so repeat until nothing changes.
                bool changed = true;
                // Example: node 0 is the root, node 1 a child of 0 and node 2 a child of 1;
                // removing 1 marks 2 on the first pass. A negative or out-of-range parent counts
                // as no parent.
                while (changed)
                {
                    changed = false;
                    for (int i = 0; i < Nodes.Count; i++)
                    {
                        int p = Nodes[i].Parent;
                        if (!removed[i] && p >= 0 && p < Nodes.Count && removed[p])
                        {
                            removed[i] = changed = true;
                        }
                    }
                }
            }

            // Maps old index to new index for kept nodes and gives -1 for removed ones; with node
            // 1 of three removed, this is [0, -1, 1].
            int[] newIndex = new int[Nodes.Count];
            for (int i = 0, kept = 0; i < Nodes.Count; i++)
            {
                newIndex[i] = removed[i] ? -1 : kept++;
            }

            // Walks from a removed node up through its parents to the first kept one and returns
            // that node's new index. An index out of range, such as a root's -1, passes through
            // unchanged. In the example above, old index 1 walks to 0 and maps to 0.
            Func<int, int> remap = delegate(int old)
            {
                int visited = 0;
                // visited caps the walk at Nodes.Count steps, so a parent cycle among removed
                // nodes ends; the result is then -1. A removed root with no kept ancestor also
                // gives -1.
                while (old >= 0 && old < Nodes.Count && removed[old] && visited++ < Nodes.Count)
                {
                    old = Nodes[old].Parent;
                }
                return (old >= 0 && old < Nodes.Count) ? newIndex[old] : old;
            };

            // Bones of removed nodes are remapped as well, even though those nodes are dropped
            // below.
            foreach (GrimModelNode node in Nodes)
            {
                if (node.MeshEntity != null && node.MeshEntity.Bones != null)
                {
                    foreach (GrimModelBone bone in node.MeshEntity.Bones)
                    {
                        bone.BoneNodeIndex = remap(bone.BoneNodeIndex);
                    }
                }
            }
            // New parents go into a separate array first because remap reads the old Parent
            // values; assigning them in place would make later walks follow indices that are
            // already renumbered.
            int[] newParents = new int[Nodes.Count];
            for (int i = 0; i < Nodes.Count; i++)
            {
                newParents[i] = remap(Nodes[i].Parent);
            }

            // Kept nodes stay in their original relative order, which is the order newIndex
            // assumes.
            List<GrimModelNode> keptNodes = new List<GrimModelNode>();
            for (int i = 0; i < Nodes.Count; i++)
            {
                if (!removed[i])
                {
                    Nodes[i].Parent = newParents[i];
                    keptNodes.Add(Nodes[i]);
                }
            }
            Nodes = keptNodes;
        }
    }

    /// <summary>
    /// Parent is an index into the owning model's Nodes list; RemoveNodeAtIndex treats a negative
    /// parent as a root.
    /// </summary>
    public class GrimModelNode
    {
        public string Name;
        public GrimMat4x3 LocalToParent;
        public int Parent;
        public GrimModelMeshEntity MeshEntity;

        public GrimModelNode(string name, GrimMat4x3 localToParent, int parent, GrimModelMeshEntity meshEntity)
        {
            Name = name;
            LocalToParent = localToParent;
            Parent = parent;
            MeshEntity = meshEntity;
        }

        public string GetFriendlyDescription()
        {
            string text = string.Format("Name: {0}\nParent: {1}\nTranslation: {2}", Name, Parent, LocalToParent.Translation);
            // A node with no mesh entity, or with one that lacks mesh data, gets the short
            // description.
            if (MeshEntity == null || MeshEntity.MeshData == null)
            {
                return text + "\nNo mesh";
            }
            GrimModelMeshData data = MeshEntity.MeshData;
            return text + string.Format("\nVertices: {0}\nTriangles: {1}\nSegments: {2}\nBones: {3}",
                data.NumVertices, data.Indices.Length / 3, data.Segments.Length, MeshEntity.Bones != null ? MeshEntity.Bones.Length : 0);
        }
    }

    public class GrimModelMeshEntity
    {
        public GrimModelMeshData MeshData;
        public GrimModelBone[] Bones;
        public GrimVec3 EmissiveColor;
        public bool CastShadow;

        public GrimModelMeshEntity(GrimModelMeshData meshData, GrimModelBone[] bones, GrimVec3 emissiveColor, bool castShadow)
        {
            MeshData = meshData;
            // A null bone array becomes an empty one, so Write and callers can read Bones.Length
            // without a null check.
            Bones = bones ?? new GrimModelBone[0];
            EmissiveColor = emissiveColor;
            CastShadow = castShadow;
        }

        /// <summary>
        /// Layout is the mesh block, a bone count, then per bone its node index and inverse rest
        /// matrix, then the emissive colour and one cast-shadow byte where any non-zero value means
        /// true. Constructor arguments are evaluated left to right, which keeps the colour read
        /// before the shadow byte.
        /// </summary>
        internal static GrimModelMeshEntity Read(BinaryReader reader)
        {
            GrimModelMeshData data = GrimModelMeshData.Read(reader);
            GrimModelBone[] bones = new GrimModelBone[reader.ReadInt32()];
            for (int i = 0; i < bones.Length; i++)
            {
                bones[i] = new GrimModelBone(reader.ReadInt32(), GrimBinary.ReadMat4x3(reader));
            }
            return new GrimModelMeshEntity(data, bones, GrimBinary.ReadVec3(reader), reader.ReadByte() != 0);
        }

        internal void Write(BinaryWriter writer)
        {
            // MeshData must be set before writing.
            MeshData.Write(writer);
            writer.Write(Bones.Length);
            foreach (GrimModelBone bone in Bones)
            {
                writer.Write(bone.BoneNodeIndex);
                GrimBinary.WriteMat4x3(writer, bone.InvRestMatrix);
            }
            // A null emissive colour is written as a default-constructed GrimVec3.
            GrimBinary.WriteVec3(writer, EmissiveColor ?? new GrimVec3());
            writer.Write((byte)(CastShadow ? 1 : 0));
        }
    }

    public class GrimModelBone
    {
        /// <summary>The node that deforms the mesh.</summary>
        public int BoneNodeIndex;
        /// <summary>Model space to bone space.</summary>
        public GrimMat4x3 InvRestMatrix;

        public GrimModelBone(int boneNodeIndex, GrimMat4x3 invRestMatrix)
        {
            BoneNodeIndex = boneNodeIndex;
            InvRestMatrix = invRestMatrix;
        }
    }
}
