/*
 * Drives each job of the toolkit's main window from end to end. Every test sets up its state,
 * often with Ui.OpenQuad or AssetPack. It then works the window's controls by field name inside
 * Ui.Do and checks both the controls and the model held by GMToolkit.Instance. W, T and C reach
 * the window, the toolkit and a named control. Quad and Slot read node 1's mesh data, so they hold
 * only once a model with a mesh on that node is open. Dialog tests hand Ui.Answer a delegate that
 * fills in the dialog and presses its button; Settings.Default is static, so a setting changed
 * here outlives its test unless put back.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Grim3d;
using GMTControls;
using GrimrockModelToolkit.Properties;
using Xunit;

namespace GrimrockModelToolkit.Tests
{
    /// <summary>
    /// One test per job of the window and its dialogs, through Main as the program joins it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// W and T are the window and the toolkit every test works on; the checks read the model,
        /// scene and settings through T rather than through the window's controls.
        /// </summary>
        static Main W { get { return Ui.Window; } }
        static GMToolkit T { get { return GMToolkit.Instance; } }

        /// <summary>
        /// The string names a field of the window, such as "comboBoxModelNodes", and the control
        /// comes back typed as T.
        /// </summary>
        static T C<T>(string field) { return Ui.Get<T>(W, field); }
        static void Click(string field) { Ui.Click(W, field); }
        /// <summary>
        /// Form.OnActivated is protected, so reflection calls it; it raises the form's Activated
        /// event as if the user had come back to the window, which is the point where the
        /// edit-transform dialog takes in changes made on the Nodes tab.
        /// </summary>
        static void Activate(Form form) { typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty }); }
        /// <summary>
        /// Gives a combo box's items as their ToString text, the form in which the tests compare
        /// node, light, material and animation lists.
        /// </summary>
        static string[] Items(string combo) { return C<ComboBox>(combo).Items.Cast<object>().Select(o => o.ToString()).ToArray(); }
        /// <summary>
        /// Node 1 of the opened quad model is the mesh node "quad"; node 0 is the root, so this
        /// throws if no such model is loaded.
        /// </summary>
        static GrimModelMeshData Quad { get { return T.LoadedModel.Nodes[1].MeshEntity.MeshData; } }
        /// <summary>
        /// Gives one vertex of one vertex-array slot as floats; the model-menu test reads slot 1 as
        /// normals, 2 and 3 as tangents and bitangents and 5 as UVs, so Slot(1, 2) is vertex 2's
        /// normal.
        /// </summary>
        static float[] Slot(int slot, int vertex) { return Quad.VertexArrays[slot].getVertexDataAsFloatArray()[vertex]; }

        /// <summary>An asset pack holding the two dungeon room models and a material library.</summary>
        static string AssetPack()
        {
            // Builds the pack in a fresh temp folder: the two room models under models/env and a
            // materials.lua with the single dungeon_floor definition that the Materials tab test
            // expects as the library's only entry.
            string pack = Ui.TempDir();
            Directory.CreateDirectory(Path.Combine(pack, "models", "env"));
            Ui.QuadModel(Path.Combine(pack, "models", "env", "dungeon_floor_01.model"));
            Ui.QuadModel(Path.Combine(pack, "models", "env", "dungeon_wall_01.model"));
            File.WriteAllText(Path.Combine(pack, "materials.lua"), "defineMaterial{\n\tname = \"dungeon_floor\",\n\tdiffuseMap = \"assets/textures/floor.tga\",\n}\n");
            // The room button and the material reload both find the pack through this setting; it
            // isn't put back, so later tests see this pack until one changes the path.
            Settings.Default.AssetPackPath = pack;
            return pack;
        }

        [Fact]
        public void StartOpensTheWindowWithViewTabsMenusAndStatus()
        {
            Ui.Do(delegate
            {
                // With no model open the window already holds the DirectX view as the first
                // control of its container, five tabs and seven top menus, and the position-rotate
                // axis combo lists X, Y and Z.
                Assert.IsType<DirectXView>(C<Panel>("panelDirectXContainer").Controls[0]);
                Assert.Equal(5, C<TabControl>("tabControl").TabPages.Count);
                Assert.Equal(7, C<MenuStrip>("menuStrip1").Items.Count);
                Assert.Equal(new[] { "X", "Y", "Z" }, Items("comboBoxAnimRotatePosAxis"));
                Assert.StartsWith("Asset Pack", C<ToolStripStatusLabel>("toolStripStatusLabelAssetPack").Text);
            });
        }

        [Fact]
        public void OpenListsTheNodesAndNamesTheFile()
        {
            // The path OpenQuad returns becomes LoadedFilePath; the node list names each node as
            // "Node index: name", and the title begins with the file name.
            string path = Ui.OpenQuad();
            Ui.Do(delegate
            {
                Assert.Equal(path, T.LoadedFilePath);
                Assert.Equal(new[] { "Node 0: root", "Node 1: quad" }, Items("comboBoxModelNodes"));
                Assert.StartsWith("quad.model - ", W.Text);
            });
        }

        [Fact]
        public void SaveWritesTheLoadedModel()
        {
            Ui.OpenQuad();
            string path = Path.Combine(Ui.TempDir(), "saved.model");
            // The save dialog gets the new path; reading that file back shows node 1 kept its
            // name, and LoadedFilePath moves to the saved file.
            Ui.Do(() => Ui.Answer(() => Click("saveToolStripMenuItem"), null, path));
            Assert.Equal("quad", GrimModel.ReadFromPath(path).Nodes[1].Name);
            Assert.Equal(path, T.LoadedFilePath);
        }

        [Fact]
        public void ImportObjMakesASingleMeshModel()
        {
            // Importing an OBJ replaces the loaded model with a single node, MainObject. Its mesh
            // is on node 0, which is why these checks use Quad0 rather than Quad. The quad.obj
            // file comes in as 4 vertices and one segment of 2 triangles with material stone.
            string obj = Data.Write("quad.obj", Data.Obj);
            Ui.Do(() => Ui.Answer(() => Click("objModelToolStripMenuItem"), null, obj));
            Assert.Equal(obj, T.LoadedFilePath);
            Assert.Equal("MainObject", T.LoadedModel.Nodes.Single().Name);
            Assert.Equal(4, Quad0().NumVertices);
            Assert.Equal("stone", Quad0().Segments.Single().Material);
            Assert.Equal(2, Quad0().Segments.Single().TriCount);
        }

        /// <summary>
        /// Mesh data of node 0, where OBJ import puts its only mesh.
        /// </summary>
        static GrimModelMeshData Quad0() { return T.LoadedModel.Nodes[0].MeshEntity.MeshData; }

        [Fact]
        public void ExportObjWritesOneFilePerMeshNode()
        {
            // Builds a model with two mesh nodes: the quad model plus a node "second" under node 0
            // that takes the mesh entity of another quad model. The model is written to disk and
            // loaded through the window as a user would open it.
            string model = Path.Combine(Ui.TempDir(), "two.model");
            GrimModel two = Ui.QuadModel(null);
            two.AddNode(new GrimModelNode("second", new GrimMat4x3(), 0, Ui.QuadModel(null).Nodes[1].MeshEntity));
            two.WriteToPath(model);
            Ui.Do(() => W.LoadModel(model));
            // The first mesh goes to out.obj and the next to out_1.obj, numbered by suffix; no
            // out_2.obj means only two files come from the three nodes, and the material reaches
            // the file as a usemtl line.
            string obj = Path.Combine(Ui.TempDir(), "out.obj");
            Ui.Do(() => Ui.Answer(() => Click("objModelToolStripMenuItem1"), null, obj));
            Assert.True(File.Exists(obj));
            Assert.True(File.Exists(obj.Replace(".obj", "_1.obj")));
            Assert.False(File.Exists(obj.Replace(".obj", "_2.obj")));
            Assert.Contains("usemtl stone", File.ReadAllText(obj));
        }

        [Fact]
        public void AssimpImporterLoadsTheFileWithTheChosenOptions()
        {
            string obj = Data.Write("assimp.obj", Data.Obj);
            // The dialog's delegate fills the file box, ticks Flip UVs and presses Import. An
            // Assimp model may carry extra nodes, so the checks pick the one node with a mesh; its
            // 6 indices are the quad's two triangles.
            Ui.Do(() => Ui.Answer(() => Click("assimpImporterToolStripMenuItem"), delegate (Form form)
            {
                Ui.Get<TextBox>(form, "textBoxFile").Text = obj;
                Ui.Get<CheckBox>(form, "checkBoxFlipUVs").Checked = true;
                Ui.Click(form, "buttonImport");
            }));
            Assert.Equal(obj, T.LoadedFilePath);
            GrimModelNode mesh = T.LoadedModel.Nodes.Single(n => n.MeshEntity != null);
            Assert.Equal(4, mesh.MeshEntity.MeshData.NumVertices);
            Assert.Equal(6, mesh.MeshEntity.MeshData.Indices.Length);
            Assert.Equal("stone", mesh.MeshEntity.MeshData.Segments.Single().Material);
            // The window's node list is rebuilt for the imported model, one entry per node,
            // however many nodes Assimp made.
            Ui.Do(() => Assert.Equal(T.LoadedModel.Nodes.Count, Items("comboBoxModelNodes").Length));
        }

        [Fact]
        public void MaterialReplaceRenamesEverySegmentsMaterial()
        {
            Ui.OpenQuad();
            // The dialog takes the first material in its list, stone in the quad model, and
            // replaces it with brick. The close is needed because Replace leaves the dialog open,
            // and the window records one undo step whose caption names both materials.
            Ui.Do(() => Ui.Answer(() => Click("materialToolStripMenuItem"), delegate (Form form)
            {
                Ui.Get<ComboBox>(form, "comboBoxMaterial").SelectedIndex = 0;
                Ui.Get<ComboBox>(form, "comboBoxReplaceWith").Text = "brick";
                Ui.Click(form, "buttonReplace");
                form.Close();
            }));
            Assert.Equal("brick", Quad.Segments[0].Material);
            Ui.Do(() => Assert.Equal("Undo: Replaced Material [stone -> brick]", C<ToolStripMenuItem>("undoToolStripMenuItem").Text));
        }

        [Fact]
        public void EditNodeTransformDialogAppliesAndIsReused()
        {
            Ui.OpenQuad();
            Ui.Do(delegate
            {
                // The menu item shows the dialog kept in the window's editNodeTransformDialog
                // field, so the test can reach it through C.
                Click("editNodeTransformDialogToolStripMenuItem");
                EditNodeTransformMatrixForm dialog = C<EditNodeTransformMatrixForm>("editNodeTransformDialog");
                Assert.True(dialog.Visible);
                Ui.Get<ComboBox>(dialog, "comboBoxNodes").SelectedIndex = 1;
                Ui.Get<GrimMatrixControl>(dialog, "grimMatrixControl").Value.Translation.X = 5;
                // Setting the matrix control's translation X to 5 leaves the node at 1 until Apply
                // copies the matrix in and adds an undo step captioned with the node's name.
                Assert.Equal(1, T.LoadedModel.Nodes[1].LocalToParent.Translation.X);
                Ui.Click(dialog, "buttonApply");
                Assert.Equal(5, T.LoadedModel.Nodes[1].LocalToParent.Translation.X);
                Assert.Equal("Undo: Edited Node Transform [quad]", C<ToolStripMenuItem>("undoToolStripMenuItem").Text);

                // an edit on the Nodes tab while the dialog is open is kept by the next Apply, once
                // the user is back in the dialog (under Xvfb without a window manager no window is
                // ever activated, so the test raises the event Windows raises on return)
                C<ComboBox>("comboBoxModelNodes").SelectedIndex = 1;
                // A Nodes-tab translate of (7, 8, 9) on top of the applied (5, 0, 0) gives (12, 8,
                // 9). After Activate the dialog holds that matrix, so applying only the BaseX.Y
                // change keeps (12, 8, 9) instead of writing back (5, 0, 0).
                C<GrimVector3Control>("grimVec3NodeTranslate").Value = new GrimVec3(7, 8, 9);
                Click("buttonNodeTranslate");
                Activate(dialog);
                Ui.Get<GrimMatrixControl>(dialog, "grimMatrixControl").Value.BaseX.Y = 3;
                Ui.Click(dialog, "buttonApply");
                Assert.Equal("(12, 8, 9)", T.LoadedModel.Nodes[1].LocalToParent.Translation.ToString());
                Assert.Equal(3, T.LoadedModel.Nodes[1].LocalToParent.BaseX.Y);

                // so is the removal of the node the dialog shows
                C<ComboBox>("comboBoxModelNodes").SelectedIndex = 1;
                // Removing node 1 on the Nodes tab leaves only the root, and Apply after Activate
                // doesn't bring the removed node back.
                Click("buttonNodeRemove");
                Activate(dialog);
                Ui.Click(dialog, "buttonApply");
                Assert.Single(T.LoadedModel.Nodes);
                dialog.Close();
                Assert.False(dialog.Visible);
                // Closing hides the dialog rather than disposing it: the menu item then shows the
                // very same instance again, as Assert.Same checks.
                Click("editNodeTransformDialogToolStripMenuItem");
                Assert.Same(dialog, C<EditNodeTransformMatrixForm>("editNodeTransformDialog"));
                Assert.True(dialog.Visible);
                dialog.Close();
            });
        }

        [Fact]
        public void UndoRedoRevertWithCaptions()
        {
            Ui.OpenQuad();
            Ui.Do(delegate
            {
                // Renaming node 1 through Update records a step captioned with the new name. Undo
                // restores quad, moves the caption to Redo and disables Undo, because this was the
                // only step.
                C<ComboBox>("comboBoxModelNodes").SelectedIndex = 1;
                C<TextBox>("textBoxNodeName").Text = "renamed";
                Click("buttonNodeUpdate");
                Assert.Equal("Undo: Updated Node [renamed]", C<ToolStripMenuItem>("undoToolStripMenuItem").Text);
                Click("undoToolStripMenuItem");
                Assert.Equal("quad", T.LoadedModel.Nodes[1].Name);
                Assert.Equal("Redo: Updated Node [renamed]", C<ToolStripMenuItem>("redoToolStripMenuItem").Text);
                Assert.False(C<ToolStripMenuItem>("undoToolStripMenuItem").Enabled);
                // Redo reapplies the rename and also refreshes the node list entry to the new
                // name.
                Click("redoToolStripMenuItem");
                Assert.Equal("renamed", T.LoadedModel.Nodes[1].Name);
                Assert.Equal("Node 1: renamed", Items("comboBoxModelNodes")[1]);
                // Revert goes back to the model as loaded and empties both histories, so the two
                // menu items drop back to their bare captions.
                Ui.Answer(() => Click("revertToolStripMenuItem"));
                Assert.Equal("quad", T.LoadedModel.Nodes[1].Name);
                Assert.Equal("Undo", C<ToolStripMenuItem>("undoToolStripMenuItem").Text);
                Assert.Equal("Redo", C<ToolStripMenuItem>("redoToolStripMenuItem").Text);
            });
        }

        [Fact]
        public void NodesTabEditsTheSelectedNode()
        {
            Ui.OpenQuad();
            Ui.Do(delegate
            {
                // Selecting node 1 fills the name box from the node and highlights that node in
                // the scene by its name.
                ComboBox nodes = C<ComboBox>("comboBoxModelNodes");
                nodes.SelectedIndex = 1;
                Assert.Equal("quad", C<TextBox>("textBoxNodeName").Text);
                Assert.Equal("quad", T.DXManager.Scene.HighlightedNodeName);

                // update: name, parent, matrix, bounds
                C<TextBox>("textBoxNodeName").Text = "moved";
                // One Update click applies name, matrix and bound radius together; the radius text
                // "7" becomes the mesh's BoundRadius.
                C<GrimMatrixControl>("grimMatrixNodeTransform").Value.Translation.Y = 3;
                C<TextBox>("textBoxNodeBoundRadius").Text = "7";
                Click("buttonNodeUpdate");
                Assert.Equal("moved", T.LoadedModel.Nodes[1].Name);
                Assert.Equal(3, T.LoadedModel.Nodes[1].LocalToParent.Translation.Y);
                Assert.Equal(7, Quad.BoundRadius);
                // Generate replaces the typed 7 with a radius worked out for this quad: sqrt(0.5),
                // about 0.7071, checked to 4 decimals.
                Click("buttonNodeBoundGenerate");
                Assert.Equal(Math.Sqrt(0.5), Quad.BoundRadius, 4);

                // segment material
                C<ComboBox>("comboBoxNodeSegments").SelectedIndex = 0;
                // Setting a segment's material also relabels its entry as "Segment 0: marble".
                C<ComboBox>("comboBoxSegmentMaterial").Text = "marble";
                Click("buttonSegmentSetMaterial");
                Assert.Equal("marble", Quad.Segments[0].Material);
                Assert.Equal("Segment 0: marble", Items("comboBoxNodeSegments")[0]);

                // translate, scale (about the node's own origin), rotate (about its own axes)
                C<GrimVector3Control>("grimVec3NodeTranslate").Value = new GrimVec3(1, 0, 0);
                // Node 1 sits at X = 1, so translating by (1, 0, 0) gives 2. Scaling by 2 then
                // doubles BaseX to (2, 0, 0) but leaves the translation at 2.
                Click("buttonNodeTranslate");
                Assert.Equal(2, T.LoadedModel.Nodes[1].LocalToParent.Translation.X);
                C<TextBox>("textBoxNodeScale").Text = "2";
                Click("buttonNodeScale");
                Assert.Equal("(2, 0, 0)", T.LoadedModel.Nodes[1].LocalToParent.BaseX.ToString());
                Assert.Equal(2, T.LoadedModel.Nodes[1].LocalToParent.Translation.X);
                // Axis index 2 turns about Z here: 90 degrees takes BaseX (2, 0, 0) to (0, 2, 0)
                // and BaseY (0, 2, 0) to (-2, 0, 0). The translation stays at X = 2.
                C<ComboBox>("comboBoxNodeRotateAxis").SelectedIndex = 2;
                C<TextBox>("textBoxNodeRotateDegrees").Text = "90";
                Click("buttonNodeRotate");
                GrimMat4x3 m = T.LoadedModel.Nodes[1].LocalToParent;
                Assert.Equal(0, m.BaseX.X, 4);
                Assert.Equal(2, m.BaseX.Y, 4);
                Assert.Equal(-2, m.BaseY.X, 4);
                Assert.Equal(2, m.Translation.X, 4);

                // add a child of the selected node, then remove the selected node: the child
                // moves up to the root
                Click("buttonNodeAdd");
                // Add puts the new node at index 2, named "Node 3", as a child of the selected
                // node 1. Removing node 1 moves that child to parent 0 and index 1, and the
                // caption names the removed node, moved.
                Assert.Equal("Node 2: Node 3", Items("comboBoxModelNodes")[2]);
                Assert.Equal(1, T.LoadedModel.Nodes[2].Parent);
                nodes.SelectedIndex = 1;
                Click("buttonNodeRemove");
                Assert.Equal(new[] { "Node 0: root", "Node 1: Node 3" }, Items("comboBoxModelNodes"));
                Assert.Equal(0, T.LoadedModel.Nodes[1].Parent);
                Assert.Equal("Undo: Removed Node [moved]", C<ToolStripMenuItem>("undoToolStripMenuItem").Text);
            });
        }

        [Fact]
        public void ModelMenuRecalculatesAndFlips()
        {
            Ui.OpenQuad();
            Ui.Do(delegate
            {
                // The click's message text is checked. For vertex 0 the tangent in slot 2 comes
                // out (1, 0, 0) and the bitangent in slot 3 comes out (0, 1, 0).
                Assert.Equal(new[] { "Tangents and Bitangents have been recalculated." }, Ui.Answer(() => Click("recalculateTangentsToolStripMenuItem")));
                Assert.Equal(new float[] { 1, 0, 0 }, Slot(2, 0));
                Assert.Equal(new float[] { 0, 1, 0 }, Slot(3, 0));
                // Flip turns vertex 2's normal to (0, 0, 1). Recalculating takes it back to (0, 0,
                // -1), so recalculation does not keep the flipped value.
                Click("flipVertexNormalsToolStripMenuItem");
                Assert.Equal(new float[] { 0, 0, 1 }, Slot(1, 2));
                Assert.Equal(new[] { "Normals have been recalculated." }, Ui.Answer(() => Click("recalculateNormalsToolStripMenuItem")));
                Assert.Equal(new float[] { 0, 0, -1 }, Slot(1, 2));
                // After the vertical UV flip vertex 2's UV is (1, -1), and the flip is the step
                // the Undo caption now names.
                Click("flipUVMapsVerticallyToolStripMenuItem");
                Assert.Equal(new float[] { 1, -1 }, Slot(5, 2));
                Assert.Equal("Undo: Flipped UVs", C<ToolStripMenuItem>("undoToolStripMenuItem").Text);
            });
        }

        [Fact]
        public void AnimationsLoadCreateEditAndSave()
        {
            Ui.OpenQuad();
            string folder = Ui.TempDir();
            // The folder gets walk.animation, an identity animation made from the quad model;
            // choosing that folder lists it after the No Animation entry.
            GrimAnimation.IdentityAnimationForModel(Ui.QuadModel(null), "walk", 30, 2).WriteToPath(Path.Combine(folder, "walk.animation"));
            string dae = Data.Write("skin.dae", Data.Dae);
            string saved = Path.Combine(Ui.TempDir(), "saved.animation");
            Ui.Do(delegate
            {
                Ui.Answer(() => Click("buttonChangeAnimationDir"), null, folder);
                Assert.Equal(new[] { "No Animation", "walk" }, Items("comboBoxCurrentAnimation"));
                // Loading skin.dae through Assimp leaves two entries, No Animation plus one
                // animation. Create Identity Animation then adds a third entry at index 2.
                Ui.Answer(() => Click("buttonLoadAnimsAssimp"), null, dae);
                Assert.Equal(2, Items("comboBoxCurrentAnimation").Length);
                Click("buttonCreateIdentityAnim");
                Assert.Equal("Identity Animation", Items("comboBoxCurrentAnimation")[2]);

                C<ComboBox>("comboBoxCurrentAnimation").SelectedIndex = 2;
                Assert.Equal("Identity Animation", T.LoadedAnimation.AnimationName);
                // The item list starts with No Item Selected and then has one entry per node, so
                // item 1 ("1: quad") sits at list index 2.
                Assert.Equal(new[] { "No Item Selected", "0: root", "1: quad" }, Items("comboBoxCurrentAnimItems"));
                C<TextBox>("textBoxAnimName").Text = "idle";
                C<TextBox>("textBoxAnimFPS").Text = "12";
                // Update stores the name idle and 12 fps. Renaming item 1 to root relabels its
                // entry, and reading the saved file back confirms all three values.
                Click("buttonUpdateAnimData");
                C<ComboBox>("comboBoxCurrentAnimItems").SelectedIndex = 2;
                C<TextBox>("textBoxAnimItemName").Text = "root";
                Click("buttonAnimItemSaveName");
                Assert.Equal("1: root", Items("comboBoxCurrentAnimItems")[2]);
                Ui.Answer(() => Click("buttonSaveAnim"), null, saved);
            });
            GrimAnimation back = GrimAnimation.ReadFromPath(saved);
            Assert.Equal("idle", back.AnimationName);
            Assert.Equal(12, back.FramesPerSecond);
            Assert.Equal("root", back.Items[1].NodeName);
        }

        [Fact]
        public void AnimationBatchEditsMoveTheSelectedItemsKeys()
        {
            Ui.OpenQuad();
            Ui.Do(delegate
            {
                // Selects the newly created identity animation, the last entry, and its item for
                // node 1 at list index 2; that item's first key starts at (1, 0, 0).
                Click("buttonCreateIdentityAnim");
                ComboBox anims = C<ComboBox>("comboBoxCurrentAnimation");
                anims.SelectedIndex = anims.Items.Count - 1;
                C<ComboBox>("comboBoxCurrentAnimItems").SelectedIndex = 2;
                GrimAnimationKeyFrame key = T.LoadedAnimation.Items[1].KeyFrames[0];
                Assert.Equal("(1, 0, 0)", key.Position.ToString());

                // Translate adds (1, 0, 0), so 1 + 1 = 2. Position scale (0.5, 1, 1) then halves X
                // back to 1. Rescale by 3 multiplies both the position and the key's scale, giving
                // (3, 0, 0) and (3, 3, 3).
                C<GrimVector3Control>("grimVec3AnimPosTranslate").Value = new GrimVec3(1, 0, 0);
                Click("buttonAnimTranslate");
                Assert.Equal("(2, 0, 0)", key.Position.ToString());
                C<GrimVector3Control>("grimVec3AnimPosScale").Value = new GrimVec3(0.5f, 1, 1);
                Click("buttonAnimPosScale");
                // The key is read again after this step and after Rotate Position, so the checks
                // that follow look at the item's current first key.
                key = T.LoadedAnimation.Items[1].KeyFrames[0];
                Assert.Equal("(1, 0, 0)", key.Position.ToString());
                C<TextBox>("textBoxAnimRescale").Text = "3";
                Click("buttonAnimRescale");
                Assert.Equal("(3, 0, 0)", key.Position.ToString());
                Assert.Equal("(3, 3, 3)", key.Scale.ToString());

                // Rotate position reads its own axis and amount, not the Rotate button's.
                C<ComboBox>("comboBoxAnimRotateAxis").SelectedIndex = 0;
                // Rotate's own amount is set to 0, so if Rotate Position used it nothing would
                // move. With its own axis Z (index 2) and 90 degrees, (3, 0, 0) turns to (0, 3,
                // 0).
                C<TextBox>("textBoxAnimRotationAmount").Text = "0";
                C<ComboBox>("comboBoxAnimRotatePosAxis").SelectedIndex = 2;
                C<TextBox>("textBoxAnimRotatePosAmount").Text = "90";
                Click("buttonAnimRotatePosition");
                key = T.LoadedAnimation.Items[1].KeyFrames[0];
                Assert.Equal(0, key.Position.X, 4);
                Assert.Equal(3, key.Position.Y, 4);

                // Rotate by 90 about axis index 0 gives a quaternion with X and W both sqrt(0.5),
                // about 0.7071, which is a quarter turn about X from no rotation.
                C<TextBox>("textBoxAnimRotationAmount").Text = "90";
                Click("buttonAnimRotate");
                Assert.Equal(Math.Sqrt(0.5), key.Rotation.X, 4);
                Assert.Equal(Math.Sqrt(0.5), key.Rotation.W, 4);
            });
        }

        [Fact]
        public void PlaybackSpeedFollowsSliderAndText()
        {
            Ui.Do(delegate
            {
                // The slider counts tenths of the multiplier: 15 gives 1.5, and the text box shows
                // that value with two decimals.
                C<TrackBar>("trackBarAnimationSpeed").Value = 15;
                Assert.Equal(1.5f, T.TimeMultiplier);
                Assert.Equal(1.5f.ToString("0.00"), C<TextBox>("textBoxAnimationSpeed").Text);
                // Typed text sets the slider as well: 0.55 gives a multiplier of 0.5 and a slider
                // value of 5, landing on the tenth below the typed value rather than on 0.6.
                C<TextBox>("textBoxAnimationSpeed").Text = 0.55f.ToString();
                Assert.Equal(0.5f, T.TimeMultiplier);
                Assert.Equal(5, C<TrackBar>("trackBarAnimationSpeed").Value);
                // Puts the slider back to 10, a multiplier of 1.0, so the playback speed isn't
                // left changed for later tests.
                C<TrackBar>("trackBarAnimationSpeed").Value = 10;
            });
        }

        [Fact]
        public void LightsAddRemoveAndEdit()
        {
            Ui.Do(delegate
            {
                // Keeps only the first scene light and rebuilds the light list, so the counts
                // below start from one.
                T.DXManager.Scene.Lights.RemoveRange(1, T.DXManager.Scene.Lights.Count - 1);
                W.PopulateLightComboBox();
                // Add appends a point light, labelled from 1 ("Light 2: Point" at list index 1),
                // and selects it, so the type combo shows index 1 for Point.
                Click("buttonLightAdd");
                Assert.Equal(2, T.DXManager.Scene.Lights.Count);
                Assert.Equal("Light 2: Point", Items("comboBoxSelectedLight")[1]);
                Assert.Equal(1, C<ComboBox>("comboBoxLightType").SelectedIndex);

                // Each edit reaches the selected light as soon as its control changes, with no
                // apply button: range, spot type at index 2, direction, diffuse colour from the
                // panel's BackColor, and theta. Red arrives as diffuse red 1 and green 0.
                C<TextBox>("textBoxLightRange").Text = "9";
                C<ComboBox>("comboBoxLightType").SelectedIndex = 2;
                C<GrimVector3Control>("grimVec3LightDir").Value = new GrimVec3(0, -1, 0);
                C<Panel>("panelLightDiffuseColor").BackColor = System.Drawing.Color.Red;
                C<TextBox>("textBoxLightTheta").Text = "0.5";
                SlimDX.Direct3D9.Light light = T.DXManager.Scene.Lights[1];
                Assert.Equal(9, light.Range);
                Assert.Equal(SlimDX.Direct3D9.LightType.Spot, light.Type);
                Assert.Equal(-1, light.Direction.Y);
                Assert.Equal(0.5f, light.Theta);
                Assert.Equal(1, light.Diffuse.Red);
                Assert.Equal(0, light.Diffuse.Green);

                // Six more adds bring the scene to 8 lights. The next click is refused with a
                // message, and the count stays at 8.
                for (int i = 0; i < 6; i++)
                {
                    Click("buttonLightAdd");
                }
                Assert.Equal(new[] { "The Grimrock Model Toolkit supports a maximum of 8 lights in the scene." }, Ui.Answer(() => Click("buttonLightAdd")));
                Assert.Equal(8, T.DXManager.Scene.Lights.Count);
                // Removing the light at list index 7, the last one, leaves 7 entries in the list.
                C<ComboBox>("comboBoxSelectedLight").SelectedIndex = 7;
                Click("buttonLightRemove");
                Assert.Equal(7, Items("comboBoxSelectedLight").Length);
            });
        }

        [Fact]
        public void SceneBackgroundModelsAndDungeonRoom()
        {
            // AssetPack supplies the room models. Clearing first makes the added pillar entry 0,
            // labelled by its file name.
            AssetPack();
            string model = Path.Combine(Ui.TempDir(), "pillar.model");
            Ui.QuadModel(model);
            Ui.Do(delegate
            {
                Click("buttonBGModelsClear");
                Ui.Answer(() => Click("buttonBGModelAdd"), null, model);
                Assert.Equal(new[] { "0: pillar.model" }, Items("comboBoxBackgroundModels"));
                C<ComboBox>("comboBoxBackgroundModels").SelectedIndex = 0;
                // The position goes straight to the background model. The rotation is typed in
                // degrees and stored in radians, so 90 becomes pi/2.
                C<GrimVector3Control>("grimVec3BGModelPosition").Value = new GrimVec3(4, 0, 2);
                C<GrimVector3Control>("grimVec3BGModelRotation").Value = new GrimVec3(0, 90, 0);
                DXModel bg = T.DXManager.Scene.BackgroundModelAtIndex(0);
                Assert.Equal(4, bg.Position.X);
                Assert.Equal(Math.PI / 2, bg.Rotation.Y, 4);

                // Add Room adds 21 models after the pillar, 22 in all, and the last, at index 21,
                // is the pack's dungeon_wall_01.model. Deleting entry 0 leaves 21, and Clear
                // empties the list.
                Click("buttonBGModelsAddRoom");
                Assert.Equal(22, T.DXManager.Scene.BackgroundModelCount());
                Assert.Equal("21: dungeon_wall_01.model", Items("comboBoxBackgroundModels")[21]);
                C<ComboBox>("comboBoxBackgroundModels").SelectedIndex = 0;
                Click("buttonBGModelDelete");
                Assert.Equal(21, T.DXManager.Scene.BackgroundModelCount());
                Click("buttonBGModelsClear");
                Assert.Empty(Items("comboBoxBackgroundModels"));
            });
        }

        [Fact]
        public void MaterialsTabAndLibrary()
        {
            AssetPack();
            Ui.OpenQuad();
            string texture = Path.Combine(Ui.TempDir(), "t.dds");
            // An empty file is enough, since only its path is checked.
            File.WriteAllText(texture, "");
            Ui.Do(delegate
            {
                // Clearing this tab's list and reloading the library from the pack leaves only
                // dungeon_floor in the segment-material list.
                Click("buttonMtlClear");
                Click("reloadMaterialLibraryToolStripMenuItem");
                Assert.Equal(new[] { "dungeon_floor" }, Items("comboBoxSegmentMaterial"));

                // Add creates an entry named New Material, and the browse dialog's file becomes
                // the diffuse text. Update renames the entry glass and lists it after the
                // library's materials, with the texture path as its DiffuseMap.
                Click("buttonMtlAdd");
                Assert.Equal(new[] { "New Material" }, Items("comboBoxMtlList"));
                C<TextBox>("textBoxMtlName").Text = "glass";
                Ui.Answer(() => Click("buttonMtlDiffuseBrowse"), null, texture);
                Assert.Equal(texture, C<TextBox>("textBoxMtlDiffuse").Text);
                Click("buttonMtlUpdate");
                Assert.Equal(new[] { "dungeon_floor", "glass" }, Items("comboBoxSegmentMaterial"));
                Assert.Equal(texture, T.MaterialList.Single(m => m.Name == "glass").DiffuseMap);

                // Removing the tab's only material, at index 0, takes glass out of the
                // segment-material list again.
                C<ComboBox>("comboBoxMtlList").SelectedIndex = 0;
                Click("buttonMtlRemove");
                Assert.Equal(new[] { "dungeon_floor" }, Items("comboBoxSegmentMaterial"));
            });
        }

        [Fact]
        public void SettingsDialogSavesTheFoldersAndColour()
        {
            string pack = Ui.TempDir();
            // An empty AssetPackPath makes the refreshed status label report the pack as missing.
            Settings.Default.AssetPackPath = "";
            Ui.Do(delegate
            {
                W.RefreshStatusBar();
                Assert.Equal("Asset Pack Not Found (Click Here)", C<ToolStripStatusLabel>("toolStripStatusLabelAssetPack").Text);
                // OK saves both folders and the colour, and the status label turns to Asset Pack
                // OK for the new, existing folder.
                Ui.Answer(() => Click("settingsToolStripMenuItem"), delegate (Form form)
                {
                    Ui.Get<TextBox>(form, "textBoxAssetPackPath").Text = pack;
                    Ui.Get<TextBox>(form, "textBoxDungeonPath").Text = pack;
                    Ui.Get<Panel>(form, "panelBackgroundColor").BackColor = System.Drawing.Color.Navy;
                    Ui.Click(form, "buttonOK");
                });
                Assert.Equal("Asset Pack OK", C<ToolStripStatusLabel>("toolStripStatusLabelAssetPack").Text);
                Assert.Equal(pack, Settings.Default.DungeonPath);
                Assert.Equal(System.Drawing.Color.Navy.ToArgb(), Settings.Default.BackgroundColor.ToArgb());

                // the status bar label opens the same dialog; Cancel keeps the settings
                Ui.Answer(() => Click("toolStripStatusLabelAssetPack"), delegate (Form form)
                {
                    // Closing without OK drops the typed "x", so AssetPackPath keeps the folder
                    // saved above.
                    Ui.Get<TextBox>(form, "textBoxAssetPackPath").Text = "x";
                    form.Close();
                });
                Assert.Equal(pack, Settings.Default.AssetPackPath);
            });
            // DungeonPath goes back to empty after the test; AssetPackPath keeps the temp folder.
            Settings.Default.DungeonPath = "";
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            // The version label is read inside the dialog's delegate and checked after the dialog
            // closes; it must be "Version" followed by a digit.
            string version = null;
            Ui.Do(() => Ui.Answer(() => Click("aboutToolStripMenuItem"), delegate (Form form)
            {
                version = Ui.Get<Label>(form, "labelVersion").Text;
                form.Close();
            }));
            Assert.Matches(@"^Version \d", version);
        }

        [Fact]
        public void AnErrorShowsABoxAndGoesToTheLog()
        {
            // console.log sits beside the executable, and the GUID in the message shows the text
            // found there comes from this run.
            string log = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "console.log");
            string message = "test error " + Guid.NewGuid();
            Ui.Do(delegate
            {
                Assert.NotNull(W);
                // Logger.Instance.Error yields exactly one message with the given text, and the
                // same text reaches the log file read below.
                Assert.Equal(new[] { message }, Ui.Answer(() => Logger.Instance.Error(message)));
            });
            Assert.Contains(message, File.ReadAllText(log));
        }
    }
}
