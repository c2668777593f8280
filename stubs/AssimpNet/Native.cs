// Stands in for AssimpNet over libassimp (Debian's libassimp5): the C structures of assimp 5's
// headers (scene.h, mesh.h, anim.h, types.h), as far as the managed scene reads them.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Assimp
{
    internal static class Native
    {
        private const string Library = "libassimp.so.5";

        [DllImport(Library)] public static extern IntPtr aiImportFile(string file, uint flags);
        [DllImport(Library)] public static extern void aiReleaseImport(IntPtr scene);
        [DllImport(Library)] public static extern IntPtr aiGetErrorString();
        [DllImport(Library)] public static extern int aiGetMaterialString(IntPtr material, string key, uint type, uint index, IntPtr str);

        public static T Read<T>(IntPtr ptr)
        {
            return (T)Marshal.PtrToStructure(ptr, typeof(T));
        }

        /// <summary>count structures laid one after the other from ptr.</summary>
        public static T[] ReadArray<T>(IntPtr ptr, uint count)
        {
            T[] result = new T[ptr == IntPtr.Zero ? 0 : count];
            int size = Marshal.SizeOf(typeof(T));
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = Read<T>(IntPtr.Add(ptr, i * size));
            }
            return result;
        }

        /// <summary>count structures reached through an array of pointers.</summary>
        public static T[] ReadPointerArray<T>(IntPtr ptr, uint count)
        {
            T[] result = new T[ptr == IntPtr.Zero ? 0 : count];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = Read<T>(Marshal.ReadIntPtr(ptr, i * IntPtr.Size));
            }
            return result;
        }

        public static string MaterialName(IntPtr material)
        {
            IntPtr str = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(AiString)));
            try
            {
                return aiGetMaterialString(material, "?mat.name", 0, 0, str) == 0 ? Read<AiString>(str).ToString() : null;
            }
            finally
            {
                Marshal.FreeHGlobal(str);
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct AiString
    {
        public uint Length;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)] public byte[] Data;

        public override string ToString()
        {
            return Encoding.UTF8.GetString(Data, 0, (int)Math.Min(Length, 1024));
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct AiScene
    {
        public uint Flags;
        public IntPtr RootNode;
        public uint NumMeshes;
        public IntPtr Meshes;
        public uint NumMaterials;
        public IntPtr Materials;
        public uint NumAnimations;
        public IntPtr Animations;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct AiNode
    {
        public AiString Name;
        public Matrix4x4 Transformation;
        public IntPtr Parent;
        public uint NumChildren;
        public IntPtr Children;
        public uint NumMeshes;
        public IntPtr Meshes;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct AiMesh
    {
        public uint PrimitiveTypes;
        public uint NumVertices;
        public uint NumFaces;
        public IntPtr Vertices;
        public IntPtr Normals;
        public IntPtr Tangents;
        public IntPtr Bitangents;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public IntPtr[] Colors;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public IntPtr[] TextureCoords;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public uint[] NumUVComponents;
        public IntPtr Faces;
        public uint NumBones;
        public IntPtr Bones;
        public uint MaterialIndex;
        public AiString Name;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct AiFace
    {
        public uint NumIndices;
        public IntPtr Indices;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct AiBone
    {
        public AiString Name;
        public uint NumWeights;
        public IntPtr Armature;
        public IntPtr Node;
        public IntPtr Weights;
        public Matrix4x4 OffsetMatrix;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct AiAnimation
    {
        public AiString Name;
        public double Duration;
        public double TicksPerSecond;
        public uint NumChannels;
        public IntPtr Channels;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct AiNodeAnim
    {
        public AiString NodeName;
        public uint NumPositionKeys;
        public IntPtr PositionKeys;
        public uint NumRotationKeys;
        public IntPtr RotationKeys;
        public uint NumScalingKeys;
        public IntPtr ScalingKeys;
    }
}
