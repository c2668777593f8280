/*
 * Draws the viewer's 3D scene each frame and answers picks against the loaded model. Render
 * advances a stopwatch-driven playback clock, poses the loaded model from the animation GMToolkit
 * reports as loaded, and sets fixed-function state and lights. It then draws background models,
 * the loaded model and finally one batch of coloured overlay lines, in that order. Meshes with
 * bones are skinned by indexed vertex blending, with one world matrix per bone; the others use a
 * single world matrix. Textures are found from material paths and cached by name, failures
 * included, until ClearTextures. Picking unprojects a view point and slab-tests each mesh's
 * bounding box in that node's own space.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Grim3d;
using SlimDX;
using SlimDX.Direct3D9;
using GrimrockModelToolkit.Properties;

namespace GrimrockModelToolkit
{
    /// <summary>
    /// NodeIndex indexes the loaded model's Nodes, which is also its Meshes index.
    /// </summary>
    public class ModelNodePickedEventArgs : EventArgs
    {
        public int NodeIndex;

        public ModelNodePickedEventArgs(int nodeIndex)
        {
            NodeIndex = nodeIndex;
        }
    }

    /// <summary>
    /// What the 3D view draws: the loaded model (posed by the playing animation), background
    /// models, lights and the helper overlays that the Render menu switches.
    /// </summary>
    public class DXScene
    {
        /// <summary>
        /// Render touches exactly this many light slots each frame. Entries in Lights past the
        /// eighth are ignored, and unused slots are switched off.
        /// </summary>
        public const int MAX_LIGHTS = 8;

        public List<Light> Lights = new List<Light>();
        public DXModel LoadedModel;
        public List<DXModel> BackgroundModels = new List<DXModel>();
        public event EventHandler<ModelNodePickedEventArgs> OnModelNodePicked;

        /// <summary>
        /// Compared by name, so every node sharing the name is highlighted.
        /// </summary>
        public string HighlightedNodeName;
        public bool WireframeMode = false;
        /// <summary>
        /// The default culls nothing, so both faces of every triangle are drawn.
        /// </summary>
        public Cull CullMode = Cull.None;
        public bool ShouldRenderGrid = true;
        public bool ShouldRenderOrigin = true;
        public bool ShouldRenderBones = false;
        public bool ShouldRenderNormals = false;
        public bool ShouldRenderTextures = true;
        public bool ShouldRenderBoundingBoxes = false;
        public bool ShouldRenderBoundingSpheres = false;
        public bool ShouldRenderNodeNodules = false;
        public bool ShouldHighlightNode = true;

        private static readonly int GridColor = Color.Gray.ToArgb();
        private static readonly int BoneColor = Color.Yellow.ToArgb();
        private static readonly int NormalColor = Color.Cyan.ToArgb();
        private static readonly int BoundsColor = Color.White.ToArgb();
        private static readonly int HighlightColor = Color.Orange.ToArgb();

        private DXManager mManager;
        private VertexDeclaration mVertexDeclaration;
        /// <summary>
        /// Keyed by the material's DiffuseMap string exactly as written. A null value records a map
        /// that was not found or failed to load, so the disk is not probed again each frame.
        /// </summary>
        private Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();
        private Material mMaterial = new Material { Diffuse = new Color4(Color.White), Ambient = new Color4(Color.White) };
        /// <summary>
        /// The orange emissive term is added regardless of the lights, so the highlighted node
        /// glows even when unlit.
        /// </summary>
        private Material mHighlightMaterial = new Material { Diffuse = new Color4(Color.White), Ambient = new Color4(Color.White), Emissive = new Color4(Color.Orange) };

        // The playback clock, advanced by real time x TimeMultiplier on each Render.
        private Stopwatch mClock = Stopwatch.StartNew();
        /// <summary>
        /// Compared by reference with the loaded animation each frame to detect a new choice.
        /// </summary>
        private GrimAnimation mPlayingAnimation;
        /// <summary>
        /// Seconds into the playing animation, kept within zero up to its length.
        /// </summary>
        private float mAnimationTime;

        public DXScene(DXManager manager)
        {
            mManager = manager;
            // One declaration serves every model mesh. Overlays replace it with a VertexFormat,
            // and Render sets it again on the next frame.
            mVertexDeclaration = new VertexDeclaration(manager.Device, VertexPositionBlendNormalTextured.VertexElements);

            Light light = new Light();
            light.Type = LightType.Directional;
            light.Direction = Vector3.Normalize(new Vector3(-0.5f, -1.0f, 0.5f));
            // SlimDX's Color4 takes alpha first, so this is a grey ambient of 0.3 per channel at
            // full alpha.
            light.Ambient = new Color4(1.0f, 0.3f, 0.3f, 0.3f);
            light.Diffuse = new Color4(Color.White);
            light.Specular = new Color4(Color.Black);
            light.Range = 100.0f;
            Lights.Add(light);
        }

        /// <summary>
        /// Forgets the loaded textures, so the next frame looks each one up again.
        /// </summary>
        public void ClearTextures()
        {
            // Null entries from failed lookups are skipped; real textures are disposed before the
            // cache is emptied.
            foreach (Texture texture in mTextures.Values)
            {
                if (texture != null)
                {
                    texture.Dispose();
                }
            }
            // Failed lookups are forgotten too, so the next draw searches the disk again, for
            // instance after the folder settings change.
            mTextures.Clear();
        }

        public DXModel BackgroundModelAtIndex(int index)
        {
            // An out-of-range index gives null instead of throwing.
            return (index >= 0 && index < BackgroundModels.Count) ? BackgroundModels[index] : null;
        }

        public int BackgroundModelCount()
        {
            return BackgroundModels.Count;
        }

        public void Render(Matrix view)
        {
            Device device = mManager.Device;
            // Playback advances on every Render call. When several views render this scene, each
            // call consumes only the time since the previous call from any view.
            AdvancePlayback();

            device.SetTransform(TransformState.View, view);
            device.SetRenderState(RenderState.FillMode, WireframeMode ? FillMode.Wireframe : FillMode.Solid);
            device.SetRenderState(RenderState.CullMode, CullMode);
            device.SetRenderState(RenderState.ZEnable, true);
            device.SetRenderState(RenderState.Lighting, true);
            // All eight slots are set each frame, so a light removed from Lights is switched off
            // rather than left on.
            for (int i = 0; i < MAX_LIGHTS; i++)
            {
                if (i < Lights.Count)
                {
                    device.SetLight(i, Lights[i]);
                }
                device.EnableLight(i, i < Lights.Count);
            }

            // Background models are drawn before the loaded model, and overlays come last.
            device.VertexDeclaration = mVertexDeclaration;
            foreach (DXModel model in BackgroundModels)
            {
                DrawModel(device, model, false);
            }
            if (LoadedModel != null)
            {
                DrawModel(device, LoadedModel, true);
            }
            DrawOverlays(device);
        }

        private void AdvancePlayback()
        {
            // The stopwatch restarts on every call, so time keeps being measured from the previous
            // frame even while nothing plays.
            float elapsed = (float)mClock.Elapsed.TotalSeconds;
            mClock.Restart();
            GrimAnimation animation = GMToolkit.Instance.LoadedAnimation;
            // A changed animation is detected by reference; this frame's elapsed time is then
            // dropped, so playback starts at zero.
            if (animation != mPlayingAnimation)
            {
                // A newly chosen animation starts at its first frame.
                mPlayingAnimation = animation;
                mAnimationTime = 0.0f;
                elapsed = 0.0f;
            }

            float frame = 0.0f;
            // With no animation, or a non-positive frame rate, the frame stays 0 and the clock
            // does not advance.
            if (animation != null && animation.FramesPerSecond > 0.0f)
            {
                // Length in seconds, at least one frame long. Thirty frames at 30 fps give 1 s;
                // zero frames at 30 fps give 1/30 s.
                float length = Math.Max(1, animation.NumFrames) / animation.FramesPerSecond;
                // The % wraps forward overflow. A negative result, such as from a negative
                // multiplier, is folded back next: 0.2 - 0.5 gives -0.3, then 0.7 of a 1 s clip.
                mAnimationTime = (mAnimationTime + elapsed * GMToolkit.Instance.TimeMultiplier) % length;
                if (mAnimationTime < 0.0f)
                {
                    mAnimationTime += length;
                }
                // A fractional frame: 0.75 s at 30 fps is frame 22.5, which Pose turns into keys
                // 22 and 23 blended at 0.5.
                frame = mAnimationTime * animation.FramesPerSecond;
            }
            if (LoadedModel != null)
            {
                // With a null animation, Pose returns the model to its rest transforms.
                LoadedModel.Pose(animation, frame);
            }
        }

        private void DrawModel(Device device, DXModel model, bool isLoadedModel)
        {
            Matrix world = model.WorldMatrix;
            for (int i = 0; i < model.Meshes.Length; i++)
            {
                DXModelMesh mesh = model.Meshes[i];
                if (mesh == null)
                {
                    continue;
                }
                GrimModelNode node = model.Model.Nodes[i];
                // MeshEntity is non-null here because DXModel creates a mesh only for nodes that
                // have one.
                GrimModelBone[] bones = node.MeshEntity.Bones;
                if (bones.Length > 0)
                {
                    // Indexed vertex blending: world matrix b moves the vertices bound to bone b.
                    device.SetRenderState(RenderState.VertexBlend, VertexBlend.Weights3);
                    device.SetRenderState(RenderState.IndexedVertexBlendEnable, true);
                    for (int b = 0; b < bones.Length; b++)
                    {
                        int boneNode = bones[b].BoneNodeIndex;
                        Matrix pose = (boneNode >= 0 && boneNode < model.NodeMatrices.Length) ? model.NodeMatrices[boneNode] : Matrix.Identity;
                        // Bone b's matrix is the inverse rest matrix, then the bone node's current
                        // model-space pose, then the model's world matrix. This takes a vertex out
                        // of rest space and back in at the bone's animated place. The mesh node's
                        // own matrix is not applied in this path.
                        device.SetTransform(b, DXUtils.GrimMatToMatrix(bones[b].InvRestMatrix) * pose * world);
                    }
                }
                else
                {
                    device.SetRenderState(RenderState.VertexBlend, VertexBlend.Disable);
                    device.SetRenderState(RenderState.IndexedVertexBlendEnable, false);
                    // An unskinned mesh follows its node's model-space matrix, placed in the world
                    // by the model's matrix.
                    device.SetTransform(TransformState.World, model.NodeMatrices[i] * world);
                }

                // Only the loaded model can be highlighted; background models always use the plain
                // material.
                device.Material = (isLoadedModel && IsHighlighted(node)) ? mHighlightMaterial : mMaterial;
                device.SetStreamSource(0, mesh.VertexBuffer, 0, VertexPositionBlendNormalTextured.Size);
                device.Indices = mesh.IndexBuffer;
                foreach (DXModelMeshSegment segment in mesh.Segments)
                {
                    device.SetTexture(0, ShouldRenderTextures ? TextureFor(device, segment.GrimMaterial) : null);
                    // The whole vertex buffer is exposed to every segment. FirstIndex is the
                    // segment's start in the index buffer, and Count is its triangle count.
                    device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, mesh.Vertices.Length, segment.FirstIndex, segment.Count);
                }
            }
            // Blending is switched off after each model, so the next model or the overlays are not
            // blended by leftover bone matrices.
            device.SetRenderState(RenderState.VertexBlend, VertexBlend.Disable);
            device.SetRenderState(RenderState.IndexedVertexBlendEnable, false);
        }

        private bool IsHighlighted(GrimModelNode node)
        {
            // Needs the highlight switch on and a name set. A null HighlightedNodeName highlights
            // nothing, even for unnamed nodes.
            return ShouldHighlightNode && HighlightedNodeName != null && node.Name == HighlightedNodeName;
        }

        /// <summary>
        /// The material's diffuse texture, found as given or under the asset pack or dungeon
        /// folder (as .dds where the named file is missing); loaded once, null when not found.
        /// </summary>
        private Texture TextureFor(Device device, GrimMaterial material)
        {
            if (material == null || string.IsNullOrWhiteSpace(material.DiffuseMap))
            {
                return null;
            }
            Texture texture;
            if (!mTextures.TryGetValue(material.DiffuseMap, out texture))
            {
                // Both slash kinds become the platform separator, so paths read from material data
                // work with the Path and File calls below.
                string relative = material.DiffuseMap.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar);
                // Candidates are tried in order: the path as given, then under the asset pack
                // folder, then under the dungeon folder. After those come the same three paths
                // with a .dds extension. Blank folder settings are skipped, so there are two to
                // six candidates.
                List<string> candidates = new List<string> { relative };
                foreach (string folder in new[] { Settings.Default.AssetPackPath, Settings.Default.DungeonPath })
                {
                    if (!string.IsNullOrWhiteSpace(folder))
                    {
                        candidates.Add(Path.Combine(folder, relative));
                    }
                }
                // ToArray takes a snapshot, because the loop adds to candidates; enumerating the
                // list while adding to it would throw.
                foreach (string candidate in candidates.ToArray())
                {
                    candidates.Add(Path.ChangeExtension(candidate, ".dds"));
                }
                // The first existing file wins. The bare relative candidate is checked against the
                // current working directory.
                string found = candidates.Find(File.Exists);
                try
                {
                    // A load failure goes to the catch with texture still null, since TryGetValue
                    // left it at its default.
                    texture = found != null ? Texture.FromFile(device, found) : null;
                }
                catch (Exception ex)
                {
                    Logger.Instance.Warning("Could not load texture " + found + ": " + ex.Message);
                }
                // Nulls are cached too, so a missing or broken map is searched for and warned
                // about once, not on every frame.
                mTextures[material.DiffuseMap] = texture;
            }
            return texture;
        }

        #region Overlays

        private void DrawOverlays(Device device)
        {
            // Each consecutive pair of entries is one line; the whole list goes to the device in a
            // single draw call.
            List<DirectXView.PositionColored> lines = new List<DirectXView.PositionColored>();
            if (ShouldRenderGrid)
            {
                // Eleven lines each way, one unit apart, cover -5 to 5 on the XZ plane at y = 0.
                for (int i = -5; i <= 5; i++)
                {
                    AddLine(lines, new Vector3(i, 0, -5), new Vector3(i, 0, 5), GridColor);
                    AddLine(lines, new Vector3(-5, 0, i), new Vector3(5, 0, i), GridColor);
                }
            }
            if (ShouldRenderOrigin)
            {
                // Unit axes coloured X red, Y green and Z blue.
                AddLine(lines, new Vector3(), Vector3.UnitX, Color.Red.ToArgb());
                AddLine(lines, new Vector3(), Vector3.UnitY, Color.Lime.ToArgb());
                AddLine(lines, new Vector3(), Vector3.UnitZ, Color.Blue.ToArgb());
            }
            if (LoadedModel != null)
            {
                AddModelOverlays(lines, LoadedModel);
            }
            // Returns before drawing when there is nothing to draw, which avoids a draw call with
            // zero primitives.
            if (lines.Count == 0)
            {
                return;
            }

            // Lighting is switched off so the vertex colours show unchanged, and it is switched
            // back on by the next Render. The world matrix is identity because every overlay point
            // is already in world space.
            device.SetRenderState(RenderState.Lighting, false);
            device.SetTransform(TransformState.World, Matrix.Identity);
            device.SetTexture(0, null);
            device.VertexFormat = DirectXView.PositionColored.Format;
            // One primitive per two vertices.
            device.DrawUserPrimitives(PrimitiveType.LineList, lines.Count / 2, lines.ToArray());
        }

        private void AddModelOverlays(List<DirectXView.PositionColored> lines, DXModel model)
        {
            Matrix world = model.WorldMatrix;
            for (int i = 0; i < model.Model.Nodes.Count; i++)
            {
                GrimModelNode node = model.Model.Nodes[i];
                // Carries the node's space into world space; the node's origin and its overlays
                // all go through this matrix.
                Matrix m = model.NodeMatrices[i] * world;
                Vector3 origin = Vector3.TransformCoordinate(new Vector3(), m);
                bool highlighted = IsHighlighted(node);

                // A bone is drawn as a line from the node's origin to its parent's origin, so root
                // nodes draw none.
                if (ShouldRenderBones && node.Parent >= 0 && node.Parent < model.NodeMatrices.Length)
                {
                    AddLine(lines, origin, Vector3.TransformCoordinate(new Vector3(), model.NodeMatrices[node.Parent] * world), highlighted ? HighlightColor : BoneColor);
                }
                if (ShouldRenderNodeNodules)
                {
                    // A cube 0.04 units across in the node's own space, so it turns and scales
                    // with the node.
                    AddBox(lines, new Vector3(-0.02f, -0.02f, -0.02f), new Vector3(0.02f, 0.02f, 0.02f), m, highlighted ? HighlightColor : BoneColor);
                }

                DXModelMesh mesh = model.Meshes[i];
                if (mesh == null)
                {
                    continue;
                }
                GrimModelMeshData data = node.MeshEntity.MeshData;
                int color = highlighted ? HighlightColor : BoundsColor;
                if (ShouldRenderNormals)
                {
                    // Each normal becomes a 0.1-unit line from its vertex. TransformNormal ignores
                    // translation but not scale, so a scaled node stretches the line.
                    foreach (VertexPositionBlendNormalTextured v in mesh.Vertices)
                    {
                        Vector3 p = Vector3.TransformCoordinate(v.Position, m);
                        AddLine(lines, p, p + Vector3.TransformNormal(v.Normal, m) * 0.1f, NormalColor);
                    }
                }
                if (ShouldRenderBoundingBoxes)
                {
                    // The box is given in node space, so after m it appears as an oriented box.
                    AddBox(lines, DXUtils.GrimVec3ToVector3(data.BoundMin), DXUtils.GrimVec3ToVector3(data.BoundMax), m, color);
                }
                if (ShouldRenderBoundingSpheres)
                {
                    Vector3 center = DXUtils.GrimVec3ToVector3(data.BoundCenter);
                    Vector3[] axes = { Vector3.UnitX, Vector3.UnitY, Vector3.UnitZ };
                    // The sphere is drawn as three great circles, in the XY, YZ and ZX planes,
                    // from axis c and the next axis.
                    for (int c = 0; c < 3; c++)
                    {
                        Vector3 u = axes[c] * data.BoundRadius, w = axes[(c + 1) % 3] * data.BoundRadius;
                        // Twenty-four steps of pi/12, which is 15 degrees, close a full circle.
                        for (int s = 0; s < 24; s++)
                        {
                            double a0 = s * Math.PI / 12, a1 = (s + 1) * Math.PI / 12;
                            AddLine(lines, Vector3.TransformCoordinate(center + u * (float)Math.Cos(a0) + w * (float)Math.Sin(a0), m),
                                Vector3.TransformCoordinate(center + u * (float)Math.Cos(a1) + w * (float)Math.Sin(a1), m), color);
                        }
                    }
                }
            }
        }

        private static void AddLine(List<DirectXView.PositionColored> lines, Vector3 a, Vector3 b, int color)
        {
            lines.Add(new DirectXView.PositionColored(a.X, a.Y, a.Z, color));
            lines.Add(new DirectXView.PositionColored(b.X, b.Y, b.Z, color));
        }

        /// <summary>
        /// The twelve edges of the box from min to max, carried by m.
        /// </summary>
        private static void AddBox(List<DirectXView.PositionColored> lines, Vector3 min, Vector3 max, Matrix m, int color)
        {
            // Corner index bits pick the coordinates: bit 0 picks X, bit 1 Y and bit 2 Z. Corner
            // 5, binary 101, is (max.X, min.Y, max.Z).
            Vector3[] c = new Vector3[8];
            for (int i = 0; i < 8; i++)
            {
                c[i] = Vector3.TransformCoordinate(new Vector3((i & 1) == 0 ? min.X : max.X, (i & 2) == 0 ? min.Y : max.Y, (i & 4) == 0 ? min.Z : max.Z), m);
            }
            for (int i = 0; i < 8; i++)
            {
                // Each edge is drawn once, from the corner where that axis bit is clear to the
                // corner where it is set: 8 corners times 3 bits, halved, gives 12. Corner 0 links
                // to corners 1, 2 and 4.
                for (int bit = 1; bit < 8; bit <<= 1)
                {
                    if ((i & bit) == 0)
                    {
                        AddLine(lines, c[i], c[i | bit], color);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Casts a ray through the view point and raises OnModelNodePicked for the nearest mesh
        /// node of the loaded model whose bounding box it hits; a miss raises nothing.
        /// </summary>
        public void PickNodeFromViewCoordinates(Vector2 point)
        {
            // Without a loaded model, no event is raised.
            if (LoadedModel == null)
            {
                return;
            }
            Device device = mManager.Device;
            Viewport vp = device.Viewport;
            // Uses the View and Projection currently set on the device, so the point must be in
            // the pixel space of the viewport that was last rendered.
            Matrix viewProjection = device.GetTransform(TransformState.View) * device.GetTransform(TransformState.Projection);
            // Unprojecting at depth 0 and depth 1 gives points on the near and far planes; the
            // segment between them is the pick ray.
            Vector3 near = Vector3.Unproject(new Vector3(point.X, point.Y, 0.0f), vp.X, vp.Y, vp.Width, vp.Height, vp.MinZ, vp.MaxZ, viewProjection);
            Vector3 far = Vector3.Unproject(new Vector3(point.X, point.Y, 1.0f), vp.X, vp.Y, vp.Width, vp.Height, vp.MinZ, vp.MaxZ, viewProjection);

            int picked = -1;
            float nearest = float.MaxValue;
            for (int i = 0; i < LoadedModel.Meshes.Length; i++)
            {
                if (LoadedModel.Meshes[i] == null)
                {
                    continue;
                }
                // In the node's own space the box is axis aligned; the ray parameter is the same
                // in both spaces, so hits compare across nodes.
                Matrix inverse = Matrix.Invert(LoadedModel.NodeMatrices[i] * LoadedModel.WorldMatrix);
                Vector3 origin = Vector3.TransformCoordinate(near, inverse);
                // The direction is not normalized, so t counts in lengths of the near-to-far
                // segment: 0 at the near plane and 1 at the far plane.
                Vector3 direction = Vector3.TransformNormal(far - near, inverse);
                GrimModelMeshData data = LoadedModel.Model.Nodes[i].MeshEntity.MeshData;
                float t;
                // The strict comparison means the lower node index wins a tie.
                if (RayHitsBox(origin, direction, DXUtils.GrimVec3ToVector3(data.BoundMin), DXUtils.GrimVec3ToVector3(data.BoundMax), out t) && t < nearest)
                {
                    nearest = t;
                    picked = i;
                }
            }

            // The handler is copied to a local before the null check and the call.
            EventHandler<ModelNodePickedEventArgs> handler = OnModelNodePicked;
            if (picked >= 0 && handler != null)
            {
                handler(this, new ModelNodePickedEventArgs(picked));
            }
        }

        /// <summary>
        /// Slab test: the smallest t >= 0 at which origin + t * direction is inside the box.
        /// </summary>
        private static bool RayHitsBox(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max, out float t)
        {
            // Enter starts at zero, so hits behind the ray's origin do not count, and an origin
            // inside the box reports t = 0.
            float enter = 0.0f, leave = float.MaxValue;
            float[] o = { origin.X, origin.Y, origin.Z }, d = { direction.X, direction.Y, direction.Z };
            float[] lo = { min.X, min.Y, min.Z }, hi = { max.X, max.Y, max.Z };
            for (int axis = 0; axis < 3; axis++)
            {
                // A ray parallel to this axis misses if its origin lies outside the slab;
                // otherwise the axis sets no limit.
                if (Math.Abs(d[axis]) < 1e-12f)
                {
                    if (o[axis] < lo[axis] || o[axis] > hi[axis])
                    {
                        t = 0.0f;
                        return false;
                    }
                    continue;
                }
                // Entry and exit distances for this slab, in either order. With o = 0, d = 2, lo =
                // 1 and hi = 3, this gives t1 = 0.5 and t2 = 1.5, and the min and max below sort a
                // negative direction the same way.
                float t1 = (lo[axis] - o[axis]) / d[axis], t2 = (hi[axis] - o[axis]) / d[axis];
                enter = Math.Max(enter, Math.Min(t1, t2));
                leave = Math.Min(leave, Math.Max(t1, t2));
            }
            t = enter;
            // A hit needs the intervals of all three slabs to overlap. For example, enter 0.5 and
            // leave 1.5 is a hit at t = 0.5.
            return enter <= leave;
        }
    }
}
