/*
 * A Windows Forms control that draws the shared DXManager scene into its own swap chain and
 * depth-stencil surface on each tick of the program's render timer. SetupView builds the swap
 * chain, depth stencil, render states and projection. It runs when the view is created, after
 * bounds changes and after the device is lost. Render handles device loss, then calls BeginRender,
 * DoRender and EndRender in that order. Keyboard and mouse handlers change the camera translation
 * and rotation, which DoRender turns into the view matrix every frame. ScreenCapture reuses the
 * same render path with an offscreen target.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;
using Format = SlimDX.Direct3D9.Format;

namespace GrimrockModelToolkit
{
    public class DirectXView : UserControl, IDisposable
    {
        /// <summary>
        /// Each camera step is a base speed times a multiplier. Ctrl and Shift change the
        /// multipliers while they are held.
        /// </summary>
        private float mBaseZoomSpeed = 0.001f;
        private float mBaseTranslationSpeed = 0.01f;
        private float mBaseRotationSpeed = 0.01f;
        private float mZoomSpeedMultiplier = 1.0f;
        private float mTranslationSpeedMultiplier = 1.0f;
        private float mRotationSpeedMultiplier = 1.0f;

        public DirectXView(DXManager dxManager)
        {
            mDXManager = dxManager;
            mPresentParameters = dxManager.PresentParameters;
            // The swap chain built from these parameters presents into this control's window.
            mPresentParameters.DeviceWindowHandle = Handle;

            // Set styles
            ResizeRedraw = true;

            // Init component
            InitializeComponent();

            // Reset camera
            ResetCamera();

            // Setup view
            SetupView();

            // Hook render timer
            Program.RenderTimerTick += Program_RenderTimerTick;
        }

        public struct PositionColored
        {
            public Vector3 Position;
            public int Color;

            public PositionColored(float x, float y, float z, int col)
            {
                Position = new Vector3(x, y, z);
                Color = col;
            }

            public static readonly VertexFormat Format = VertexFormat.Position | VertexFormat.Diffuse;
        }

        /// <summary>
        /// Timer ticks drive rendering, so a frame is drawn even when the control receives no paint
        /// message.
        /// </summary>
        void Program_RenderTimerTick(float elapsedTime)
        {
            Render(elapsedTime);
        }

        /// <summary>
        /// Rebuilds only for bounds changes with a positive size. A zero width or height would give
        /// an empty back buffer and a broken aspect ratio.
        /// </summary>
        private void DirectXView_Layout(object sender, LayoutEventArgs e)
        {
            if (e.AffectedProperty == "Bounds")
            {
                if (Width > 0 && Height > 0)
                    SetupView();
            }
        }

        /// <summary>
        /// Ctrl sets rotation to x2 and zoom and translation to x10, while Shift sets x0.5 and
        /// x0.1. Whichever modifier is pressed last wins. Each key press moves one step, so W with
        /// Ctrl held adds 0.01 * 10 = 0.1 to Y, and holding the key repeats the step.
        /// </summary>
        private void DirectXView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey)
            {
                mRotationSpeedMultiplier = 2.0f;
                mZoomSpeedMultiplier = 10.0f;
                mTranslationSpeedMultiplier = 10.0f;
            }
            if (e.KeyCode == Keys.ShiftKey)
            {
                mRotationSpeedMultiplier = 0.5f;
                mZoomSpeedMultiplier = 0.1f;
                mTranslationSpeedMultiplier = 0.1f;
            }

            if (e.KeyCode == Keys.W)
            {
                mCameraTranslation.Y += mBaseTranslationSpeed * mTranslationSpeedMultiplier;
            }
            else if (e.KeyCode == Keys.S)
            {
                mCameraTranslation.Y -= mBaseTranslationSpeed * mTranslationSpeedMultiplier;
            }
            if (e.KeyCode == Keys.D)
            {
                mCameraTranslation.X += mBaseTranslationSpeed * mTranslationSpeedMultiplier;
            }
            else if (e.KeyCode == Keys.A)
            {
                mCameraTranslation.X -= mBaseTranslationSpeed * mTranslationSpeedMultiplier;
            }
            if (e.KeyCode == Keys.E)
            {
                mCameraTranslation.Z += mBaseTranslationSpeed * mTranslationSpeedMultiplier;
            }
            else if (e.KeyCode == Keys.Q)
            {
                mCameraTranslation.Z -= mBaseTranslationSpeed * mTranslationSpeedMultiplier;
            }

            // I/K change pitch (X), J/L change yaw (Y) and U/O change roll (Z), matching the
            // argument order of RotationYawPitchRoll in DoRender.
            if (e.KeyCode == Keys.I)
            {
                mCameraRotation.X += mBaseRotationSpeed * mRotationSpeedMultiplier;
            }
            else if (e.KeyCode == Keys.K)
            {
                mCameraRotation.X -= mBaseRotationSpeed * mRotationSpeedMultiplier;
            }
            if (e.KeyCode == Keys.J)
            {
                mCameraRotation.Y += mBaseRotationSpeed * mRotationSpeedMultiplier;
            }
            else if (e.KeyCode == Keys.L)
            {
                mCameraRotation.Y -= mBaseRotationSpeed * mRotationSpeedMultiplier;
            }
            if (e.KeyCode == Keys.U)
            {
                mCameraRotation.Z += mBaseRotationSpeed * mRotationSpeedMultiplier;
            }
            else if (e.KeyCode == Keys.O)
            {
                mCameraRotation.Z -= mBaseRotationSpeed * mRotationSpeedMultiplier;
            }
        }
        
        /// <summary>
        /// Releasing either modifier resets all three multipliers to 1, even if the other modifier
        /// is still held.
        /// </summary>
        private void DirectXView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.ShiftKey)
            {
                mRotationSpeedMultiplier = 1.0f;
                mZoomSpeedMultiplier = 1.0f;
                mTranslationSpeedMultiplier = 1.0f;
            }
        }
        
        private void DirectXView_MouseWheel(object sender, MouseEventArgs e)
        {
            // One standard wheel notch reports 120, so it moves Z by 120 * 0.001 = 0.12. Rolling
            // forward gives a positive delta and lowers Z.
            mCameraTranslation.Z -= e.Delta * mZoomSpeedMultiplier * mBaseZoomSpeed;
        }

        private void DirectXView_MouseLeave(object sender, EventArgs e)
        {
            // Ends any drag, so a button released outside the control cannot leave a rotation or
            // pan active.
            mouseStatus = MouseStatus.MouseUp;
        }

        private void DirectXView_MouseUp(object sender, MouseEventArgs e)
        {
            mouseStatus = MouseStatus.MouseUp;
        }
        
        private void DirectXView_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseStatus == MouseStatus.MouseDownLeftButton)
            {
                float mouseMoveX = e.X - mouseLastPosition.X;
                float mouseMoveY = e.Y - mouseLastPosition.Y;
                float pi2 = (float)Math.PI * 2.0f;
                float pi = (float)Math.PI;

                // Wraps yaw into [0, 2π] so the facing test below works after many turns.
                while (mCameraRotation.Y < 0.0f)
                    mCameraRotation.Y += pi2;
                while (mCameraRotation.Y > pi2)
                    mCameraRotation.Y -= pi2;

                // The vertical drag direction flips while the camera faces the back half-turn, so
                // dragging down tilts the view the same way on screen. After ResetCamera the yaw
                // is π, so dragging down 10 pixels adds 0.1 to pitch. At yaw 0 the same drag
                // subtracts 0.1.
                if (mCameraRotation.Y > pi * 0.5f && mCameraRotation.Y < pi * 1.5f)
                {
                    mCameraRotation.X += mouseMoveY * mBaseRotationSpeed * mRotationSpeedMultiplier;
                }
                else
                {
                    mCameraRotation.X -= mouseMoveY * mBaseRotationSpeed * mRotationSpeedMultiplier;
                }
                mCameraRotation.Y -= mouseMoveX * mBaseRotationSpeed * mRotationSpeedMultiplier;
            }
            if (mouseStatus == MouseStatus.MouseDownRightButton)
            {
                float mouseMoveX = e.X - mouseLastPosition.X;
                float mouseMoveY = e.Y - mouseLastPosition.Y;

                // Right drag pans the view. Y is subtracted because screen Y grows downward.
                mCameraTranslation.X += mouseMoveX * mBaseTranslationSpeed * mTranslationSpeedMultiplier;
                mCameraTranslation.Y -= mouseMoveY * mBaseTranslationSpeed * mTranslationSpeedMultiplier;
            }
            // Tracked on every move, so the next delta is always measured from the latest pointer
            // position.
            mouseLastPosition = new Vector2(e.X, e.Y);
        }

        /// <summary>
        /// Only one drag mode is active at a time. Pressing the right button during a left drag
        /// switches from rotating to panning.
        /// </summary>
        private void DirectXView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseStatus = MouseStatus.MouseDownLeftButton;
                mouseLastPosition = new Vector2(e.X, e.Y);
            }
            if (e.Button == MouseButtons.Right)
            {
                mouseStatus = MouseStatus.MouseDownRightButton;
                mouseLastPosition = new Vector2(e.X, e.Y);
            }

            if (e.Button == MouseButtons.Middle)
            {
                // A middle click asks the scene to pick a node under the cursor, in client pixels,
                // without changing the drag state.
                mDXManager.Scene.PickNodeFromViewCoordinates(new Vector2(e.X, e.Y));
            }
        }

        /// <summary>
        /// Any failure logs an error and returns early, leaving the swap chain or depth stencil
        /// null. BeginRender then declines to draw until a later call succeeds. Old resources are
        /// released before new ones are created at the current client size.
        /// </summary>
        public void SetupView()
        {
            if (mDXManager.Device == null)
            {
                Grim3d.Logger.Instance.Error("DirectXView: Failed to setup view as DirectX manager device is null.");
                return;
            }
            mPresentParameters.BackBufferWidth = ClientSize.Width;
            mPresentParameters.BackBufferHeight = ClientSize.Height;

            // Destroy existing swap chain if it exists
            if (mSwapChain != null)
            {
                mDXManager.DestroySwapChain(mSwapChain, true);
                mSwapChain = null;
            }

            // Create new swap chain
            mSwapChain = mDXManager.CreateSwapChain(mPresentParameters);
            if (mSwapChain == null)
            {
                Grim3d.Logger.Instance.Error("DirectXView: Failed to create a valid swap chain.");
                return;
            }

            // Destroy existing depth stencil surface
            if (mDepthStencil != null)
            {
                mDXManager.DestroySurface(mDepthStencil, true);
                mDepthStencil = null;
            }

            // Create depth-stencil surface
            mDepthStencil = mDXManager.CreateDepthStencil(ClientSize.Width, ClientSize.Height, Format.D24S8, mDXManager.MultisampleType, mDXManager.MultisampleQuality, true);
            if (mDepthStencil == null)
            {
                Grim3d.Logger.Instance.Error("DirectXView: Failed to create a valid depth stencil surface.");
                return;
            }

            // Set render states
            mDXManager.Device.SetRenderState(RenderState.CullMode, Cull.None);
            // These render states are set on the device shared through DXManager, so they are
            // applied again on every rebuild.
            mDXManager.Device.SetRenderState(RenderState.Lighting, true);
            mDXManager.Device.SetRenderState(RenderState.NormalizeNormals, true);

            // Create projection matrix
            mProjectionMatrix = Matrix.PerspectiveFovLH((float)Math.PI / 3.0f, (float)ClientSize.Width / (float)ClientSize.Height, 0.01f, 1000.0f);
        }

        /// <summary>
        /// Puts the camera 5 units along Z with a half-turn yaw and unit scale. DoRender shows how
        /// this places the scene in front of the camera.
        /// </summary>
        public void ResetCamera()
        {
            mCameraTranslation = new Vector3(0.0f, 0.0f, 5.0f);
            mCameraRotation = new Vector3(0.0f, (float)Math.PI, 0.0f);
            mCameraScale = 1.0f;
        }

        /// <summary>
        /// Seven overlay flags are saved and switched off so the image shows only the model. The
        /// frame is then drawn into an offscreen surface of client size and written as PNG. Because
        /// a target is passed, EndRender does not present it. Returns true whenever no exception
        /// escapes. Render catches its own exceptions, and exceptions from saving leave the method
        /// after the finally block runs.
        /// </summary>
        public bool ScreenCapture(string path)
        {
            bool shouldRenderBones = mDXManager.Scene.ShouldRenderBones;
            bool shouldRenderBoundingBoxes = mDXManager.Scene.ShouldRenderBoundingBoxes;
            bool shouldRenderBoundingSpheres = mDXManager.Scene.ShouldRenderBoundingSpheres;
            bool shouldRenderGrid = mDXManager.Scene.ShouldRenderGrid;
            bool shouldRenderNodeNodules = mDXManager.Scene.ShouldRenderNodeNodules;
            bool shouldRenderNormals = mDXManager.Scene.ShouldRenderNormals;
            bool shouldRenderOrigin = mDXManager.Scene.ShouldRenderOrigin;
            mDXManager.Scene.ShouldRenderBones = false;
            mDXManager.Scene.ShouldRenderBoundingBoxes = false;
            mDXManager.Scene.ShouldRenderBoundingSpheres = false;
            mDXManager.Scene.ShouldRenderGrid = false;
            mDXManager.Scene.ShouldRenderNormals = false;
            mDXManager.Scene.ShouldRenderNodeNodules = false;
            mDXManager.Scene.ShouldRenderOrigin = false;

            // Uses the A8R8G8B8 format so the saved PNG keeps an alpha channel.
            Surface surface = Surface.CreateRenderTarget(mDXManager.Device, ClientSize.Width, ClientSize.Height, Format.A8R8G8B8, mDXManager.MultisampleType, mDXManager.MultisampleQuality, false);
            try
            {
                Render(0.0f, surface);
                Surface.ToFile(surface, path, ImageFileFormat.Png);
            }
            finally
            {
                // The surface is released and the flags are restored even when saving fails.
                surface.Dispose();

                mDXManager.Scene.ShouldRenderBones = shouldRenderBones;
                mDXManager.Scene.ShouldRenderBoundingBoxes = shouldRenderBoundingBoxes;
                mDXManager.Scene.ShouldRenderBoundingSpheres = shouldRenderBoundingSpheres;
                mDXManager.Scene.ShouldRenderGrid = shouldRenderGrid;
                mDXManager.Scene.ShouldRenderNodeNodules = shouldRenderNodeNodules;
                mDXManager.Scene.ShouldRenderNormals = shouldRenderNormals;
                mDXManager.Scene.ShouldRenderOrigin = shouldRenderOrigin;
            }
            return true;
        }

        /// <summary>
        /// A lost device releases this view's surfaces before HandleLostDevice runs, then SetupView
        /// rebuilds them and the frame is skipped. Any exception is printed to the console and
        /// swallowed, so one failed frame does not stop later timer ticks. EndRender runs only when
        /// BeginRender has opened a scene.
        /// </summary>
        public void Render(float dt, Surface renderTarget = null)
        {
            try
            {
                // Check if the device is lost
                if (mDXManager.DeviceLost)
                {
                    if (mDepthStencil != null)
                    {
                        mDXManager.DestroySurface(mDepthStencil, true);
                        mDepthStencil = null;
                    }
                    if (mSwapChain != null)
                    {
                        mDXManager.DestroySwapChain(mSwapChain, true);
                        mSwapChain = null;
                    }
                    mDXManager.HandleLostDevice();
                    SetupView();
                    return;
                }

                // Render
                if (BeginRender(dt, renderTarget))
                {
                    DoRender(dt);
                    EndRender(dt, renderTarget);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns false without touching the device when any required resource is missing. When no
        /// target is given, back buffer 0 of this view's swap chain is used.
        /// </summary>
        public bool BeginRender(float dt, Surface renderTarget = null)
        {
            if (mDXManager.Device == null || mSwapChain == null || mDepthStencil == null)
            {
                Grim3d.Logger.Instance.Warning("DirectXView: Device, SwapChain or DepthStencil is null.");
                return false;
            }

            // Set the view port
            Rectangle viewPort = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);

            // Get render target surface; the back buffer reference is released once the device
            // holds it
            bool isBackBuffer = renderTarget == null;
            if (isBackBuffer)
                renderTarget = mSwapChain.GetBackBuffer(0);

            // Set render target
            mDXManager.Device.SetRenderTarget(0, renderTarget);
            if (isBackBuffer)
                renderTarget.Dispose();

            // Set depth-stencil surface
            mDXManager.Device.DepthStencilSurface = mDepthStencil;

            // Set viewport
            mDXManager.Device.Viewport = new Viewport(viewPort.X, viewPort.Y, viewPort.Width, viewPort.Height);

            // Alpha is forced to zero, so pixels the scene never draws stay transparent in the
            // A8R8G8B8 capture.
            Color4 backgroundColor = new Color4(Properties.Settings.Default.BackgroundColor);
            backgroundColor.Alpha = 0.0f;
            mDXManager.Device.BeginScene();
            // Depth is cleared to 1.0 (far) and stencil to 0, only within the viewport rectangle.
            mDXManager.Device.Clear(ClearFlags.Target | ClearFlags.ZBuffer | ClearFlags.Stencil, backgroundColor, 1.0f, 0, new Rectangle[] { viewPort });
            return true;
        }

        /// <summary>
        /// The product applies rotation first, then translation, then scale, so the scene turns
        /// about its origin before being pushed away from the camera. With the reset camera, a yaw
        /// of π spins the scene a half turn, and translation (0,0,5) places it 5 units ahead along
        /// the left-handed +Z axis. Scale comes last and so also scales that distance.
        /// </summary>
        public void DoRender(float dt)
        {
            // Set projection matrix
            mDXManager.Device.SetTransform(TransformState.Projection, mProjectionMatrix);

            // Create the view matrix
            Matrix translationMatrix = Matrix.Translation(mCameraTranslation);
            Matrix scaleMatrix = Matrix.Scaling(mCameraScale, mCameraScale, mCameraScale);
            Matrix rotationMatrix = Matrix.RotationYawPitchRoll(mCameraRotation.Y, mCameraRotation.X, mCameraRotation.Z);
            Matrix viewMatrix = rotationMatrix * translationMatrix * scaleMatrix;

            // Render scene
            mDXManager.Scene.Render(viewMatrix);
        }

        /// <summary>
        /// EndScene always matches the BeginScene in BeginRender. Only the swap chain path
        /// presents. An offscreen target is left for the caller to read.
        /// </summary>
        public void EndRender(float dt, Surface renderTarget = null)
        {
            mDXManager.Device.EndScene();

            // Present the content of the surface to screen
            if (renderTarget == null)
            {
                try
                {
                    mSwapChain.Present(Present.None);
                }
                catch (Exception ex)
                {
                    // A failed present marks the device lost, so the next Render releases and
                    // rebuilds this view's resources.
                    mDXManager.DeviceLost = true;
                    Grim3d.Logger.Instance.Warning(ex.Message);
                }
            }
        }

        // Mono's menu bar takes a letter as a mnemonic without Alt, so the view keeps its keys.
        protected override bool IsInputChar(char charCode)
        {
            return true;
        }

        /// <summary>
        /// Unhooks the timer first so no tick renders into a disposed view. The swap chain and
        /// depth stencil are released through the manager that created them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Program.RenderTimerTick -= Program_RenderTimerTick;
                if(mSwapChain != null)
                {
                    mDXManager.DestroySwapChain(mSwapChain, true);
                    mSwapChain = null;
                }
                if(mDepthStencil != null)
                {
                    mDXManager.DestroySurface(mDepthStencil, true);
                    mDepthStencil = null;
                }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DirectXView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DirectXView";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DirectXView_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DirectXView_KeyUp);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.DirectXView_Layout);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DirectXView_MouseDown);
            this.MouseLeave += new System.EventHandler(this.DirectXView_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DirectXView_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DirectXView_MouseUp);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.DirectXView_MouseWheel);
            this.ResumeLayout(false);

        }

        #endregion

        #region Members
        private IContainer components = null;
        private DXManager mDXManager;
        private SwapChain mSwapChain;
        private Surface mDepthStencil;

        private PresentParameters mPresentParameters;

        private float mRenderTimeCounter;

        private Matrix mProjectionMatrix;

        /// <summary>
        /// Rotation holds pitch (X), yaw (Y) and roll (Z) in radians.
        /// </summary>
        private Vector3 mCameraTranslation, mCameraRotation;
        private float mCameraScale;

        protected enum MouseStatus
        {
            MouseUp = 0,
            MouseDownLeftButton = 1,
            MouseDownRightButton = 2
        }
        protected MouseStatus mouseStatus = MouseStatus.MouseUp;
        /// <summary>
        /// The last pointer position, in client pixels, used to compute drag deltas.
        /// </summary>
        protected Vector2 mouseLastPosition;
        #endregion
    }
}
