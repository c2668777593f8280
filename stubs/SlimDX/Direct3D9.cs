// Stands in for SlimDX's Direct3D 9 wrapper. A renderer is not rebuilt here: the device keeps the
// state set on it so it can be read back, draw calls draw nothing, Clear remembers its colour on
// the current render target, and Surface.ToFile writes a PNG of the surface's size in that colour.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace SlimDX.Direct3D9
{
    public enum Cull { None = 1, Clockwise = 2, Counterclockwise = 3 }
    public enum FillMode { Point = 1, Wireframe = 2, Solid = 3 }
    public enum VertexBlend { Disable = 0, Weights1 = 1, Weights2 = 2, Weights3 = 3 }
    public enum RenderState { ZEnable = 7, FillMode = 8, ZWriteEnable = 14, CullMode = 22, Lighting = 137, Ambient = 139, NormalizeNormals = 143, VertexBlend = 151, IndexedVertexBlendEnable = 167 }
    public enum TransformState { View = 2, Projection = 3, Texture0 = 16, World = 256 }
    [Flags] public enum ClearFlags { None = 0, Target = 1, ZBuffer = 2, Stencil = 4 }
    public enum Format { Unknown = 0, A8R8G8B8 = 21, X8R8G8B8 = 22, D24S8 = 75, Index16 = 101, Index32 = 102 }
    public enum MultisampleType { None = 0 }
    public enum LightType { Point = 1, Spot = 2, Directional = 3 }
    [Flags] public enum VertexFormat { None = 0, Position = 2, PositionBlend4 = 10, Normal = 16, Diffuse = 64, Texture1 = 256, LastBetaUByte4 = 4096 }
    public enum DeclarationType { Float1 = 0, Float2 = 1, Float3 = 2, Float4 = 3, Color = 4, UByte4 = 5, Unused = 17 }
    public enum DeclarationMethod { Default = 0 }
    public enum DeclarationUsage { Position = 0, BlendWeight = 1, BlendIndices = 2, Normal = 3, TextureCoordinate = 5, Color = 10 }
    [Flags] public enum Present { None = 0 }
    public enum ImageFileFormat { Bmp = 0, Jpg = 1, Png = 3 }
    public enum DeviceType { Hardware = 1, Reference = 2 }
    [Flags] public enum CreateFlags { None = 0, SoftwareVertexProcessing = 32, HardwareVertexProcessing = 64 }
    public enum SwapEffect { Discard = 1 }
    public enum PrimitiveType { PointList = 1, LineList = 2, LineStrip = 3, TriangleList = 4 }
    [Flags] public enum Usage { None = 0, WriteOnly = 8 }
    public enum Pool { Default = 0, Managed = 1 }
    [Flags] public enum LockFlags { None = 0 }

    public struct Light
    {
        public LightType Type;
        public Color4 Diffuse, Specular, Ambient;
        public Vector3 Position, Direction;
        public float Range, Falloff, Attenuation0, Attenuation1, Attenuation2, Theta, Phi;
    }

    public struct Material
    {
        public Color4 Diffuse, Ambient, Specular, Emissive;
        public float Power;
    }

    public struct Viewport
    {
        public int X, Y, Width, Height;
        public float MinZ, MaxZ;

        public Viewport(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            MinZ = 0.0f;
            MaxZ = 1.0f;
        }
    }

    public struct VertexElement
    {
        public short Stream, Offset;
        public DeclarationType Type;
        public DeclarationMethod Method;
        public DeclarationUsage Usage;
        public byte UsageIndex;

        public VertexElement(short stream, short offset, DeclarationType type, DeclarationMethod method, DeclarationUsage usage, byte usageIndex)
        {
            Stream = stream;
            Offset = offset;
            Type = type;
            Method = method;
            Usage = usage;
            UsageIndex = usageIndex;
        }

        public static readonly VertexElement VertexDeclarationEnd = new VertexElement(255, 0, DeclarationType.Unused, DeclarationMethod.Default, DeclarationUsage.Position, 0);
    }

    public class PresentParameters
    {
        public int BackBufferWidth, BackBufferHeight;
        public Format BackBufferFormat = Format.X8R8G8B8;
        public bool Windowed = true;
        public SwapEffect SwapEffect = SwapEffect.Discard;
        public IntPtr DeviceWindowHandle;
        public MultisampleType Multisample;
        public int MultisampleQuality;
    }

    public class ComObject : IDisposable
    {
        public bool Disposed { get; private set; }

        /// <summary>
        /// Only sets the flag. Real SlimDX objects release their COM interface here.
        /// </summary>
        public virtual void Dispose()
        {
            Disposed = true;
        }
    }

    public class Direct3D : ComObject
    {
    }

    public class Device : ComObject
    {
        private Dictionary<RenderState, int> mRenderStates = new Dictionary<RenderState, int>();
        private Dictionary<int, Matrix> mTransforms = new Dictionary<int, Matrix>();
        private Dictionary<int, Light> mLights = new Dictionary<int, Light>();
        private Dictionary<int, bool> mLightsEnabled = new Dictionary<int, bool>();
        private Dictionary<int, BaseTexture> mTextures = new Dictionary<int, BaseTexture>();
        private Surface mRenderTarget;

        public Viewport Viewport { get; set; }
        public Surface DepthStencilSurface { get; set; }
        public VertexFormat VertexFormat { get; set; }
        public VertexDeclaration VertexDeclaration { get; set; }
        public IndexBuffer Indices { get; set; }
        public Material Material { get; set; }

        /// <summary>
        /// All arguments are ignored and no device is opened, so construction never fails. Real
        /// SlimDX throws when no device can be created.
        /// </summary>
        public Device(Direct3D direct3D, int adapter, DeviceType deviceType, IntPtr controlHandle, CreateFlags createFlags, params PresentParameters[] presentParameters)
        {
        }

        /// <summary>
        /// Every stored state is kept. A real device reset loses all device state.
        /// </summary>
        public void Reset(params PresentParameters[] presentParameters)
        {
        }

        public void SetRenderState(RenderState state, int value) { mRenderStates[state] = value; }
        public void SetRenderState(RenderState state, bool value) { mRenderStates[state] = value ? 1 : 0; }
        public void SetRenderState<T>(RenderState state, T value) where T : struct { mRenderStates[state] = Convert.ToInt32(value); }

        /// <summary>
        /// A state that was never set reads as 0. A real Direct3D 9 device returns its defaults,
        /// such as a Counterclockwise CullMode and Lighting on.
        /// </summary>
        public int GetRenderState(RenderState state)
        {
            int value;
            return mRenderStates.TryGetValue(state, out value) ? value : 0;
        }

        public T GetRenderState<T>(RenderState state) where T : struct
        {
            return (T)Enum.ToObject(typeof(T), GetRenderState(state));
        }

        public void SetTransform(TransformState state, Matrix value) { mTransforms[(int)state] = value; }
        public void SetTransform(int index, Matrix value) { mTransforms[(int)TransformState.World + index] = value; }

        public Matrix GetTransform(TransformState state)
        {
            Matrix value;
            return mTransforms.TryGetValue((int)state, out value) ? value : Matrix.Identity;
        }

        public void SetLight(int index, Light light) { mLights[index] = light; }
        public Light GetLight(int index) { return mLights[index]; }
        public void EnableLight(int index, bool enable) { mLightsEnabled[index] = enable; }

        public bool IsLightEnabled(int index)
        {
            bool value;
            return mLightsEnabled.TryGetValue(index, out value) && value;
        }

        public void SetTexture(int sampler, BaseTexture texture) { mTextures[sampler] = texture; }

        public BaseTexture GetTexture(int sampler)
        {
            BaseTexture texture;
            return mTextures.TryGetValue(sampler, out texture) ? texture : null;
        }

        /// <summary>
        /// The index is ignored, so every index shares one target. Direct3D 9 keeps a separate
        /// render target for each index.
        /// </summary>
        public void SetRenderTarget(int index, Surface target) { mRenderTarget = target; }
        public Surface GetRenderTarget(int index) { return mRenderTarget; }
        public void SetStreamSource(int stream, VertexBuffer buffer, int offset, int stride) { }
        public void BeginScene() { }
        public void EndScene() { }

        /// <summary>
        /// Depth, stencil and the rectangles are ignored. A clear limited to rectangles still sets
        /// the colour of the whole surface.
        /// </summary>
        public void Clear(ClearFlags flags, Color4 color, float zdepth, int stencil, Rectangle[] rectangles)
        {
            if (mRenderTarget != null && (flags & ClearFlags.Target) != 0)
            {
                mRenderTarget.ClearColor = color;
            }
        }

        public void DrawIndexedPrimitives(PrimitiveType type, int baseVertexIndex, int minVertexIndex, int numVertices, int startIndex, int primCount) { }
        public void DrawUserPrimitives<T>(PrimitiveType type, int primitiveCount, T[] data) where T : struct { }
    }

    public class Surface : ComObject
    {
        public int Width { get; private set; }
        public int Height { get; private set; }
        internal Color4 ClearColor;

        private Surface(int width, int height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Format, multisampling and lockable are ignored; only the size is kept.
        /// </summary>
        public static Surface CreateRenderTarget(Device device, int width, int height, Format format, MultisampleType multisampleType, int multisampleQuality, bool lockable)
        {
            return new Surface(width, height);
        }

        public static Surface CreateDepthStencil(Device device, int width, int height, Format format, MultisampleType multisampleType, int multisampleQuality, bool discard)
        {
            return new Surface(width, height);
        }

        /// <summary>An image of the surface's size in its clear colour.</summary>
        public static void ToFile(Surface surface, string fileName, ImageFileFormat format)
        {
            using (Bitmap bitmap = new Bitmap(Math.Max(1, surface.Width), Math.Max(1, surface.Height), PixelFormat.Format32bppArgb))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(surface.ClearColor.ToColor());
                bitmap.Save(fileName, format == ImageFileFormat.Png ? ImageFormat.Png : format == ImageFileFormat.Jpg ? ImageFormat.Jpeg : ImageFormat.Bmp);
            }
        }
    }

    public class SwapChain : ComObject
    {
        private Surface mBackBuffer;

        public SwapChain(Device device, PresentParameters presentParameters)
        {
            mBackBuffer = Surface.CreateRenderTarget(device, presentParameters.BackBufferWidth, presentParameters.BackBufferHeight, presentParameters.BackBufferFormat, presentParameters.Multisample, presentParameters.MultisampleQuality, false);
        }

        /// <summary>
        /// The same surface is returned for any index.
        /// </summary>
        public Surface GetBackBuffer(int index)
        {
            return mBackBuffer;
        }

        /// <summary>
        /// Nothing reaches the window. Real SlimDX shows the back buffer here.
        /// </summary>
        public void Present(Present flags)
        {
        }
    }

    public class BaseTexture : ComObject
    {
    }

    public class Texture : BaseTexture
    {
        public string FileName { get; private set; }

        /// <summary>Throws for a missing file, as the real loader does.</summary>
        public static Texture FromFile(Device device, string fileName)
        {
            // Any existing file is accepted without being decoded. SlimDX throws when the file is
            // not a readable image.
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("Texture file not found.", fileName);
            }
            return new Texture { FileName = fileName };
        }
    }

    public class VertexDeclaration : ComObject
    {
        public VertexDeclaration(Device device, VertexElement[] elements)
        {
        }
    }

    /// <summary>Memory that a buffer's Lock hands out for writing.</summary>
    public class DataStream : MemoryStream
    {
        public void WriteRange<T>(T[] data) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            byte[] bytes = new byte[size * data.Length];
            GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                Marshal.Copy(handle.AddrOfPinnedObject(), bytes, 0, bytes.Length);
            }
            finally
            {
                handle.Free();
            }
            Write(bytes, 0, bytes.Length);
        }
    }

    public class VertexBuffer : ComObject
    {
        public VertexBuffer(Device device, int sizeInBytes, Usage usage, VertexFormat format, Pool pool) { }
        /// <summary>
        /// Each call returns a new, empty, growable stream that is not tied to the buffer, so data
        /// written into it is discarded. Real SlimDX returns a stream over the locked buffer
        /// memory.
        /// </summary>
        public DataStream Lock(int offset, int size, LockFlags flags) { return new DataStream(); }
        public void Unlock() { }
    }

    public class IndexBuffer : ComObject
    {
        public IndexBuffer(Device device, int sizeInBytes, Usage usage, Pool pool, bool sixteenBit) { }
        public DataStream Lock(int offset, int size, LockFlags flags) { return new DataStream(); }
        public void Unlock() { }
    }
}
