/*
 * Drives the main window's 3D view from xUnit tests and reads back what reaches the scene and the
 * Direct3D device after each render. Each test opens a quad model, runs its steps on the UI thread
 * through Ui.Do, toggles options by clicking menu items by name, calls Render and inspects node
 * matrices, render states, bound textures or the camera field. Tests that flip options flip them
 * back at the end, because the window is shared by later tests. The static properties fetch the
 * window, toolkit, view and device anew on every use.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Grim3d;
using SlimDX;
using SlimDX.Direct3D9;
using Xunit;

namespace GrimrockModelToolkit.Tests
{
    /// <summary>
    /// The 3D view's side of playback, picking, the render flags and the screenshot, read back
    /// from the Direct3D stand-in's state.
    /// </summary>
    public class ViewTests
    {
        static Main W { get { return Ui.Window; } }
        static GMToolkit T { get { return GMToolkit.Instance; } }
        /// <summary>
        /// The view is a private field of the window, so it is read by name.
        /// </summary>
        static DirectXView View { get { return Ui.Get<DirectXView>(W, "mDirectXView"); } }
        static Device Device { get { return T.DXManager.Device; } }

        [Fact]
        public void PlaybackPosesTheNodeByRealTimeTimesSpeed()
        {
            Ui.OpenQuad();
            GrimAnimationKeyFrame[] keys = {
                new GrimAnimationKeyFrame(new GrimVec3(1, 0, 0), new GrimQuaternion(0, 0, 0, 1), new GrimVec3(1, 1, 1)),
                new GrimAnimationKeyFrame(new GrimVec3(3, 0, 0), new GrimQuaternion(0, 0, 0, 1), new GrimVec3(1, 1, 1)) };
            // M41 is the X translation of node matrix 1, the one the animation item moves.
            Func<float> x = () => T.DXManager.Scene.LoadedModel.NodeMatrices[1].M41;
            Ui.Do(delegate
            {
                T.LoadedAnimation = new GrimAnimation("move", 1, 2, new[] { new GrimAnimationItem("quad", keys) });
                View.Render(0);
                // Render is always passed 0, so any movement between calls must come from elapsed
                // real time.
                float first = x();
                Thread.Sleep(200);
                View.Render(0);
                // Keys run from X 1 to 3, and after about 200 ms at speed 1 the node must have
                // moved between 0.3 and 1.0 units; the wide range absorbs sleep jitter.
                Assert.InRange(x() - first, 0.3f, 1.0f);

                // Speed 0 freezes playback, so a render 100 ms later must leave X exactly
                // unchanged.
                T.TimeMultiplier = 0;
                first = x();
                Thread.Sleep(100);
                View.Render(0);
                Assert.Equal(first, x());
                // Speed is restored so later tests play normally.
                T.TimeMultiplier = 1;

                T.LoadedAnimation = null;
                // With no animation loaded, the node falls back to its rest pose at X = 1.
                View.Render(0);
                Assert.Equal(1, x());
            });
        }

        static void MiddleClick(int x, int y)
        {
            // OnMouseDown is protected on Control, so reflection delivers a middle click at client
            // coordinates without moving the real pointer.
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(View, new object[] { new MouseEventArgs(MouseButtons.Middle, 1, x, y, 0) });
        }

        /// <summary>
        /// Focuses the view and types the keys with xdotool over it while the window runs its own
        /// message loop, so they pass its key and character processing as a user's do.
        /// </summary>
        static void Type(string keys)
        {
            View.Focus();
            Point at = View.PointToScreen(new Point(View.Width / 2, View.Height / 2));
            // The pointer is moved to the view's centre first, and --delay spaces the key presses
            // 100 ms apart.
            Process typing = Process.Start(new ProcessStartInfo("xdotool", "mousemove " + at.X + " " + at.Y + " key --delay 100 " + keys) { UseShellExecute = false });
            ApplicationContext loop = new ApplicationContext();
            bool exited = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // The flag set on the previous tick keeps the loop alive for one more 300 ms tick
                // after the process exits, so key messages still queued are handled before
                // Application.Run returns.
                if (exited)
                {
                    timer.Dispose();
                    loop.ExitThread();
                }
                exited = typing.HasExited;
            };
            timer.Start();
            Application.Run(loop);
        }

        [Fact]
        public void MiddleClickPicksTheNodeAndKeysMoveTheCamera()
        {
            Ui.OpenQuad();
            Ui.Do(delegate
            {
                ComboBox nodes = Ui.Get<ComboBox>(W, "comboBoxModelNodes");
                Ui.Click(W, "resetCameraToolStripMenuItem");
                View.Render(0);
                // the quad's centre, (0.5, 0.5, 0) in its node one unit along X
                Vector3 ndc = Vector3.TransformCoordinate(new Vector3(1.5f, 0.5f, 0), Device.GetTransform(TransformState.View) * Device.GetTransform(TransformState.Projection));
                Viewport vp = Device.Viewport;
                // The corner at (5, 5) misses the quad, so no node is selected.
                MiddleClick(5, 5);
                Assert.Equal(-1, nodes.SelectedIndex);
                // NDC are turned into pixels with Y flipped, because NDC Y points up; for example
                // NDC (0, 0) on an 800×600 viewport gives (400, 300).
                MiddleClick((int)((ndc.X + 1) / 2 * vp.Width), (int)((1 - ndc.Y) / 2 * vp.Height));
                Assert.Equal(1, nodes.SelectedIndex);

                // S and E move the camera; no menu takes them as its mnemonic
                Vector3 camera = Ui.Get<Vector3>(View, "mCameraTranslation");
                Type("s e");
                Vector3 moved = Ui.Get<Vector3>(View, "mCameraTranslation");
                // S must lower the camera's Y and E raise its Z.
                Assert.True(moved.Y < camera.Y && moved.Z > camera.Z, moved.ToString());
                // Closed drop-downs show that the keys were not taken as menu mnemonics.
                Assert.False(Ui.Get<ToolStripMenuItem>(W, "sceneToolStripMenuItem").DropDown.Visible);
                Assert.False(Ui.Get<ToolStripMenuItem>(W, "editToolStripMenuItem").DropDown.Visible);
            });
        }

        [Fact]
        public void RenderMenuFlagsReachTheDevice()
        {
            string texture = Path.Combine(Ui.TempDir(), "wall.dds");
            Ui.OpenQuad("textured");
            Ui.Do(delegate
            {
                T.TempMaterials.Clear();
                // The diffuse map points at a file that does not exist yet.
                T.TempMaterials.Add(new GrimMaterial("textured") { DiffuseMap = texture });
                Ui.Click(W, "reloadMaterialLibraryToolStripMenuItem");
                // the overlays are drawn last, untextured: with grid and gizmo off there are none
                Ui.Click(W, "enableGridToolStripMenuItem");
                Ui.Click(W, "enableOriginGizmoToolStripMenuItem");
                View.Render(0);
                // No texture can load and both overlays are off, so stage 0 stays unbound.
                Assert.Null(Device.GetTexture(0));

                // a texture that turns up is found after Render > Reload material library
                File.WriteAllText(texture, "");
                Ui.Click(W, "reloadMaterialLibraryToolStripMenuItem");
                View.Render(0);
                // Defaults are solid fill, no culling, texturing on and light 0 enabled.
                Assert.Equal(FillMode.Solid, Device.GetRenderState<FillMode>(RenderState.FillMode));
                Assert.Equal(Cull.None, Device.GetRenderState<Cull>(RenderState.CullMode));
                Assert.Equal(texture, ((Texture)Device.GetTexture(0)).FileName);
                Assert.True(Device.IsLightEnabled(0));

                Ui.Click(W, "wireframeModeToolStripMenuItem");
                Ui.Click(W, "backfaceCullingToolStripMenuItem");
                Ui.Click(W, "renderTexturesToolStripMenuItem");
                View.Render(0);
                Assert.Equal(FillMode.Wireframe, Device.GetRenderState<FillMode>(RenderState.FillMode));
                // Turning backface culling on sets counterclockwise culling.
                Assert.Equal(Cull.Counterclockwise, Device.GetRenderState<Cull>(RenderState.CullMode));
                Assert.Null(Device.GetTexture(0));

                // Clicking all five items again restores their default states.
                Ui.Click(W, "wireframeModeToolStripMenuItem");
                Ui.Click(W, "backfaceCullingToolStripMenuItem");
                Ui.Click(W, "renderTexturesToolStripMenuItem");
                Ui.Click(W, "enableGridToolStripMenuItem");
                Ui.Click(W, "enableOriginGizmoToolStripMenuItem");
                T.TempMaterials.Clear();
            });
        }

        [Fact]
        public void ScreenshotWritesAPngOfTheViewsSize()
        {
            string path = Path.Combine(Ui.TempDir(), "shot.png");
            Size size = Size.Empty;
            Ui.Do(delegate
            {
                size = View.ClientSize;
                Ui.Answer(() => Ui.Click(W, "takeScreenshotToolStripMenuItem"), null, path);
            });
            using (Image image = Image.FromFile(path))
            {
                Assert.Equal(size, image.Size);
            }
            // Bytes 1 to 3 of a PNG signature spell "PNG", following the leading 0x89 byte.
            Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(path), 1, 3));
        }
    }
}
