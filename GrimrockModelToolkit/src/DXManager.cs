/*
 * Creates one hardware Direct3D 9 device on the given window, then the scene that draws with it.
 * Views build their own swap chains and depth-stencil surfaces on that shared device through the
 * Create and Destroy helpers. HandleLostDevice resets the device with the present parameters
 * stored at construction and clears DeviceLost.
 */
using System;
using SlimDX.Direct3D9;

namespace GrimrockModelToolkit
{
    /// <summary>
    /// Owns the Direct3D device and the scene; views make their own swap chains on it.
    /// </summary>
    public class DXManager
    {
        public Device Device { get; private set; }
        public PresentParameters PresentParameters { get; private set; }
        /// <summary>
        /// Read only once, when the constructor fills PresentParameters, so changing it later does
        /// not affect the device or a reset.
        /// </summary>
        public MultisampleType MultisampleType = MultisampleType.None;
        public int MultisampleQuality = 0;
        public bool DeviceLost;
        public DXScene Scene { get; private set; }

        public DXManager(IntPtr windowHandle)
        {
            PresentParameters = new PresentParameters();
            PresentParameters.Windowed = true;
            PresentParameters.SwapEffect = SwapEffect.Discard;
            PresentParameters.DeviceWindowHandle = windowHandle;
            // The device's own back buffer is kept at 1x1 because drawing goes to the views' swap
            // chains.
            PresentParameters.BackBufferWidth = 1;
            PresentParameters.BackBufferHeight = 1;
            PresentParameters.Multisample = MultisampleType;
            PresentParameters.MultisampleQuality = MultisampleQuality;

            Device = new Device(new Direct3D(), 0, DeviceType.Hardware, windowHandle, CreateFlags.HardwareVertexProcessing, PresentParameters);
            // Built after Device is assigned, because DXScene's constructor creates its vertex
            // declaration on manager.Device.
            Scene = new DXScene(this);
        }

        public SwapChain CreateSwapChain(PresentParameters presentParameters)
        {
            return new SwapChain(Device, presentParameters);
        }

        /// <summary>
        /// With dispose false, nothing happens to the swap chain.
        /// </summary>
        public void DestroySwapChain(SwapChain swapChain, bool dispose)
        {
            if (dispose)
            {
                swapChain.Dispose();
            }
        }

        public Surface CreateDepthStencil(int width, int height, Format format, MultisampleType multisampleType, int multisampleQuality, bool discard)
        {
            return Surface.CreateDepthStencil(Device, width, height, format, multisampleType, multisampleQuality, discard);
        }

        public void DestroySurface(Surface surface, bool dispose)
        {
            if (dispose)
            {
                surface.Dispose();
            }
        }

        /// <summary>
        /// Resets the device once the views have released their swap chains and surfaces.
        /// </summary>
        public void HandleLostDevice()
        {
            // Resets with the stored 1x1 windowed parameters, so the device returns to the same
            // setup the constructor gave it.
            Device.Reset(PresentParameters);
            DeviceLost = false;
        }
    }
}
