// Stands in for AssimpNet over libassimp: AssimpContext imports a file through the C API, copies
// the native scene into these managed objects and releases it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Assimp
{
    /// <summary>assimp's own aiPostProcessSteps values.</summary>
    [Flags]
    public enum PostProcessSteps
    {
        None = 0,
        CalculateTangentSpace = 0x1,
        MakeLeftHanded = 0x4,
        Triangulate = 0x8,
        GenerateNormals = 0x20,
        GenerateSmoothNormals = 0x40,
        FixInFacingNormals = 0x2000,
        OptimizeMeshes = 0x200000,
        OptimizeGraph = 0x400000,
        FlipUVs = 0x800000,
        FlipWindingOrder = 0x1000000
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Vector3D
    {
        public float X, Y, Z;
    }

    /// <summary>Stored w, x, y, z, as aiQuaternion is.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Quaternion
    {
        public float W, X, Y, Z;
    }

    /// <summary>Row-major, as aiMatrix4x4: translation in A4, B4, C4.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Matrix4x4
    {
        public float A1, A2, A3, A4, B1, B2, B3, B4, C1, C2, C3, C4, D1, D2, D3, D4;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct VectorKey
    {
        public double Time;
        public Vector3D Value;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct QuaternionKey
    {
        public double Time;
        public Quaternion Value;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct VertexWeight
    {
        public int VertexID;
        public float Weight;
    }

    public class AssimpContext
    {
        /// <summary>Throws with assimp's error text when the import fails.</summary>
        public Scene ImportFile(string file, PostProcessSteps steps)
        {
            IntPtr scene = Native.aiImportFile(file, (uint)steps);
            if (scene == IntPtr.Zero)
            {
                throw new AssimpException("Error importing file: " + Marshal.PtrToStringAnsi(Native.aiGetErrorString()));
            }
            try
            {
                return new Scene(Native.Read<AiScene>(scene));
            }
            finally
            {
                Native.aiReleaseImport(scene);
            }
        }
    }

    public class AssimpException : Exception
    {
        public AssimpException(string message) : base(message)
        {
        }
    }

    public class Scene
    {
        public Node RootNode;
        public List<Mesh> Meshes;
        public List<Material> Materials;
        public List<Animation> Animations;

        internal Scene(AiScene native)
        {
            RootNode = native.RootNode == IntPtr.Zero ? null : new Node(Native.Read<AiNode>(native.RootNode), null);
            Meshes = Native.ReadPointerArray<AiMesh>(native.Meshes, native.NumMeshes).Select(m => new Mesh(m)).ToList();
            Materials = new List<Material>();
            for (int i = 0; native.Materials != IntPtr.Zero && i < native.NumMaterials; i++)
            {
                Materials.Add(new Material(Native.MaterialName(Marshal.ReadIntPtr(native.Materials, i * IntPtr.Size))));
            }
            Animations = Native.ReadPointerArray<AiAnimation>(native.Animations, native.NumAnimations).Select(a => new Animation(a)).ToList();
        }

        public bool HasMeshes { get { return Meshes.Count > 0; } }
        public int MaterialCount { get { return Materials.Count; } }
        public bool HasAnimations { get { return Animations.Count > 0; } }
    }

    public class Node
    {
        public string Name;
        public Matrix4x4 Transform;
        public Node Parent;
        public List<Node> Children;
        public List<int> MeshIndices;

        internal Node(AiNode native, Node parent)
        {
            Name = native.Name.ToString();
            Transform = native.Transformation;
            Parent = parent;
            Children = Native.ReadPointerArray<AiNode>(native.Children, native.NumChildren).Select(c => new Node(c, this)).ToList();
            MeshIndices = Native.ReadArray<int>(native.Meshes, native.NumMeshes).ToList();
        }

        public bool HasChildren { get { return Children.Count > 0; } }
        public bool HasMeshes { get { return MeshIndices.Count > 0; } }

        /// <summary>This node or the first descendant, depth first, with the name.</summary>
        public Node FindNode(string name)
        {
            if (Name == name)
            {
                return this;
            }
            foreach (Node child in Children)
            {
                Node found = child.FindNode(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class Mesh
    {
        public string Name;
        public int MaterialIndex;
        public List<Vector3D> Vertices, Normals, Tangents, BiTangents;
        public List<Vector3D>[] TextureCoordinateChannels = new List<Vector3D>[8];
        public List<Face> Faces;
        public List<Bone> Bones;

        /// <summary>
        /// Vertex colour channels and the primitive type are not copied. The real AssimpNet Mesh
        /// exposes them as VertexColorChannels and PrimitiveType.
        /// </summary>
        internal Mesh(AiMesh native)
        {
            Name = native.Name.ToString();
            MaterialIndex = (int)native.MaterialIndex;
            Vertices = Native.ReadArray<Vector3D>(native.Vertices, native.NumVertices).ToList();
            Normals = Native.ReadArray<Vector3D>(native.Normals, native.NumVertices).ToList();
            Tangents = Native.ReadArray<Vector3D>(native.Tangents, native.NumVertices).ToList();
            BiTangents = Native.ReadArray<Vector3D>(native.Bitangents, native.NumVertices).ToList();
            for (int i = 0; i < 8; i++)
            {
                TextureCoordinateChannels[i] = Native.ReadArray<Vector3D>(native.TextureCoords[i], native.NumVertices).ToList();
            }
            Faces = Native.ReadArray<AiFace>(native.Faces, native.NumFaces).Select(f => new Face(Native.ReadArray<int>(f.Indices, f.NumIndices).ToList())).ToList();
            Bones = Native.ReadPointerArray<AiBone>(native.Bones, native.NumBones).Select(b => new Bone(b)).ToList();
        }

        public int VertexCount { get { return Vertices.Count; } }
        public int FaceCount { get { return Faces.Count; } }
        public bool HasVertices { get { return Vertices.Count > 0; } }
        public bool HasFaces { get { return Faces.Count > 0; } }
        public bool HasNormals { get { return Normals.Count > 0; } }
        public bool HasBones { get { return Bones.Count > 0; } }

        public bool HasTextureCoords(int channel)
        {
            return channel >= 0 && channel < 8 && TextureCoordinateChannels[channel].Count > 0;
        }
    }

    public class Face
    {
        public List<int> Indices;

        public Face(List<int> indices)
        {
            Indices = indices;
        }
    }

    public class Bone
    {
        public string Name;
        public Matrix4x4 OffsetMatrix;
        public List<VertexWeight> VertexWeights;

        internal Bone(AiBone native)
        {
            Name = native.Name.ToString();
            OffsetMatrix = native.OffsetMatrix;
            VertexWeights = Native.ReadArray<VertexWeight>(native.Weights, native.NumWeights).ToList();
        }

        public int VertexWeightCount { get { return VertexWeights.Count; } }
        public bool HasVertexWeights { get { return VertexWeights.Count > 0; } }
    }

    /// <summary>
    /// Holds only the material's name. The real AssimpNet Material also carries colours, textures
    /// and shading properties.
    /// </summary>
    public class Material
    {
        public string Name;

        public Material(string name)
        {
            Name = name;
        }

        public bool HasName { get { return !string.IsNullOrEmpty(Name); } }
    }

    public class Animation
    {
        public string Name;
        public double TicksPerSecond;
        public List<NodeAnimationChannel> NodeAnimationChannels;

        /// <summary>
        /// The native Duration is read but not kept. The real AssimpNet Animation exposes it as
        /// DurationInTicks.
        /// </summary>
        internal Animation(AiAnimation native)
        {
            Name = native.Name.ToString();
            TicksPerSecond = native.TicksPerSecond;
            NodeAnimationChannels = Native.ReadPointerArray<AiNodeAnim>(native.Channels, native.NumChannels).Select(c => new NodeAnimationChannel(c)).ToList();
        }

        public bool HasNodeAnimations { get { return NodeAnimationChannels.Count > 0; } }
    }

    public class NodeAnimationChannel
    {
        public string NodeName;
        public List<VectorKey> PositionKeys, ScalingKeys;
        public List<QuaternionKey> RotationKeys;

        /// <summary>
        /// The pre- and post-animation states are not copied. The real AssimpNet
        /// NodeAnimationChannel has them as PreState and PostState.
        /// </summary>
        internal NodeAnimationChannel(AiNodeAnim native)
        {
            NodeName = native.NodeName.ToString();
            PositionKeys = Native.ReadArray<VectorKey>(native.PositionKeys, native.NumPositionKeys).ToList();
            RotationKeys = Native.ReadArray<QuaternionKey>(native.RotationKeys, native.NumRotationKeys).ToList();
            ScalingKeys = Native.ReadArray<VectorKey>(native.ScalingKeys, native.NumScalingKeys).ToList();
        }

        public int PositionKeyCount { get { return PositionKeys.Count; } }
        public int RotationKeyCount { get { return RotationKeys.Count; } }
        public int ScalingKeyCount { get { return ScalingKeys.Count; } }
    }
}
