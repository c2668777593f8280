/*
 * Drives the main form's node editing, segment material assignment and animation tools for the
 * loaded model, plus the help menu and the material list. The node combo lists the model's nodes
 * in model order, so its selected index is also the node index. Each node handler reads that index
 * and edits GMToolkit.Instance.LoadedModel. It then records a labelled undo snapshot and rebuilds
 * the rendered DirectX model from the edited data. Animation handlers work on
 * GMToolkit.Instance.AnimationCache and the toolkit's LoadedAnimation. Both animation combos keep
 * a placeholder at entry 0, so entry i maps to element i-1. The animation batch actions change
 * keyframes of the selected item in place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Grim3d;
using GrimrockModelToolkit.FileFormats;
using GrimrockModelToolkit.Properties;
using SlimDX;
using Point = System.Drawing.Point;

namespace GrimrockModelToolkit
{
    /// <summary>
    /// This is the main GUI form for the Grimrock 3D Model Editor Application
    /// </summary>
    public partial class Main : Form
    {
        #region help menu

        private void userManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string exeFolder = Path.GetDirectoryName(Application.ExecutablePath);
            string helpfilePath = "file://" + Path.Combine(exeFolder, "Assets", "GMT.chm");
            Help.ShowHelp(this, helpfilePath);
        }
        #endregion

        #region Material Manager and Material List

        /// <summary>
        /// Refills the segment material combo with every material name. The shared list is sorted
        /// by name in place, so the toolkit's list itself ends up in name order, not just the
        /// combo; "Wall", "Floor", "Door" are shown as Door, Floor, Wall.
        /// </summary>
        private void ReloadModelDataMaterialList()
        {
            comboBoxSegmentMaterial.Items.Clear();
            List<GrimMaterial> matList = GMToolkit.Instance.MaterialList;
            matList.Sort(delegate(GrimMaterial a, GrimMaterial b) { return a.Name.CompareTo(b.Name); });
            foreach (GrimMaterial mat in matList)
            {
                comboBoxSegmentMaterial.Items.Add(mat.Name);
            }
        }

        #endregion

        #region Node Edit

        /// <summary>
        /// Rebuilds the node list from the loaded model and leaves no node selected. Entries read
        /// "Node i: name" in model order, which lets every handler treat the combo index as the
        /// node index. With no model loaded, the node combo stays empty. The repopulate calls at
        /// the end see SelectedIndex -1, so they disable the node fields and leave the segment list
        /// empty.
        /// </summary>
        public void ResetModelDataPanel()
        {
            // The selection is cleared before the items so the control holds no index into the old
            // list.
            this.comboBoxNodeSegments.SelectedIndex = -1;
            this.comboBoxNodeSegments.Items.Clear();

            this.comboBoxModelNodes.SelectedIndex = -1;
            this.comboBoxModelNodes.Items.Clear();

            if (GMToolkit.Instance.LoadedModel != null)
            {
                for (int i = 0; i < GMToolkit.Instance.LoadedModel.Nodes.Count; ++i)
                {
                    GrimModelNode node = GMToolkit.Instance.LoadedModel.Nodes[i];
                    comboBoxModelNodes.Items.Add("Node " + i + ": " + node.Name);
                }
            }

            RepopulateNodeForm();
            RepopulateNodeSegmentsComboBox();
        }

        /// <summary>
        /// Keeps the node detail fields and the segment list in step with the chosen node.
        /// </summary>
        private void comboBoxModelNodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RepopulateNodeForm();
            this.RepopulateNodeSegmentsComboBox();

        }

        /// <summary>
        /// Adds a child of the selected node with an identity transform and no mesh; a parent must
        /// be selected first.
        /// </summary>
        private void buttonNodeAdd_Click(object sender, EventArgs e)
        {
            if (comboBoxModelNodes.SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show("No node has been selected, please select the parent node before adding a new node.", "No Node Selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            int parentIndex = comboBoxModelNodes.SelectedIndex < 0 ? 0 : comboBoxModelNodes.SelectedIndex;

            // The default name counts one past the current node total, so a model with 3 nodes
            // gets "Node 4"; names are not checked for duplicates.
            string nodeName = string.Format("Node {0}", GMToolkit.Instance.LoadedModel.Nodes.Count + 1);
            GrimModelNode addedNode = new GrimModelNode(nodeName, GrimMat4x3.IdentityMatrix(), parentIndex, null);
            GMToolkit.Instance.LoadedModel.AddNode(addedNode);
            // The snapshot is taken after the node is added and is labelled with its name. Then
            // the list is rebuilt, which clears the selection, and the rendered model is rebuilt
            // from the edited data.
            GMToolkit.Instance.AddUndoSnapShot("Added Node [" + nodeName + "]");

            this.ResetModelDataPanel();
            GMToolkit.Instance.RebuildDXModelFromLoadedModel();
        }

        /// <summary>
        /// Removes the selected node, records an undo step and rebuilds both the node list and the
        /// rendered model.
        /// </summary>
        private void buttonNodeRemove_Click(object sender, EventArgs e)
        {
            if (comboBoxModelNodes.SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show("No node has been selected, please select the a node before using the remove node button.", "No Node Selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            // The name is captured before removal so the undo label can still name the removed
            // node.
            string nodeName = GMToolkit.Instance.LoadedModel.Nodes[comboBoxModelNodes.SelectedIndex].Name;
            GMToolkit.Instance.LoadedModel.RemoveNodeAtIndex(comboBoxModelNodes.SelectedIndex, false);

            GMToolkit.Instance.AddUndoSnapShot("Removed Node [" + nodeName + "]");

            this.ResetModelDataPanel();
            GMToolkit.Instance.RebuildDXModelFromLoadedModel();
        }

        /// <summary>
        /// Loads the selected node into the edit controls and highlights it in the viewport by
        /// name. With no selection, the name, transform and parent controls are blanked and
        /// disabled, and no node is highlighted.
        /// </summary>
        private void RepopulateNodeForm()
        {
            // The highlight is cleared up front so it disappears when nothing is selected; a
            // selected node sets it again below.
            GMToolkit.Instance.DXManager.Scene.HighlightedNodeName = null;
            comboBoxNodeParent.Items.Clear();

            if (comboBoxModelNodes.SelectedIndex < 0)
            {
                toolTip.SetToolTip(this.linkLabelNodeInfo, "No Node Selected");
                this.textBoxNodeName.Enabled = false;
                this.grimMatrixNodeTransform.Enabled = false;
                this.comboBoxNodeParent.Enabled = false;

                textBoxNodeName.Text = "";
                // A freshly constructed GrimMat4x3 is what the transform editor shows when no node
                // is selected.
                this.grimMatrixNodeTransform.Value = new GrimMat4x3();

                return;
            }

            GrimModelNode node = GMToolkit.Instance.LoadedModel.Nodes[comboBoxModelNodes.SelectedIndex];
            GMToolkit.Instance.DXManager.Scene.HighlightedNodeName = node.Name;

            toolTip.SetToolTip(this.linkLabelNodeInfo, node.GetFriendlyDescription());
            textBoxNodeName.Text = node.Name;
            this.grimMatrixNodeTransform.Value = node.LocalToParent;

            this.textBoxNodeName.Enabled = true;
            this.grimMatrixNodeTransform.Enabled = true;

            // Only a node with a parent index of 0 or more gets the parent list; for a node whose
            // Parent is negative, the list stays empty.
            if (node.Parent >= 0)
            {
                comboBoxNodeParent.Enabled = true;
                for (int i = 0; i < GMToolkit.Instance.LoadedModel.Nodes.Count; ++i)
                {
                    GrimModelNode p = GMToolkit.Instance.LoadedModel.Nodes[i];
                    comboBoxNodeParent.Items.Add("Node " + i + ": " + p.Name);
                }

                // The parent list holds every node in model order, so the parent's node index is
                // also its entry index; Parent 2 selects "Node 2: ...". The node itself is in the
                // list too.
                comboBoxNodeParent.SelectedIndex = node.Parent;
            }

            // Bounding fields are editable only for a node with mesh data; otherwise they are
            // disabled but keep the values last shown.
            if (node.MeshEntity != null && node.MeshEntity.MeshData != null)
            {
                this.grimVec3NodeBoundCenter.Enabled = true;
                this.grimVec3NodeBoundMin.Enabled = true;
                this.grimVec3NodeBoundMax.Enabled = true;
                this.textBoxNodeBoundRadius.Enabled = true;

                this.grimVec3NodeBoundCenter.Value = node.MeshEntity.MeshData.BoundCenter;
                this.grimVec3NodeBoundMin.Value = node.MeshEntity.MeshData.BoundMin;
                this.grimVec3NodeBoundMax.Value = node.MeshEntity.MeshData.BoundMax;
                this.textBoxNodeBoundRadius.Text = node.MeshEntity.MeshData.BoundRadius.ToString();
            }
            else
            {
                this.grimVec3NodeBoundCenter.Enabled = false;
                this.grimVec3NodeBoundMin.Enabled = false;
                this.grimVec3NodeBoundMax.Enabled = false;
                this.textBoxNodeBoundRadius.Enabled = false;
            }
        }

        /// <summary>
        /// Writes the edit fields back into the selected node: its name, its parent, its bounds
        /// when it has mesh data, and its local transform. Then it records an undo step and
        /// rebuilds the rendered model.
        /// </summary>
        private void buttonNodeUpdate_Click(object sender, EventArgs e)
        {
            if (comboBoxModelNodes.SelectedIndex < 0)
            {
                return;
            }

            GrimModelNode node = GMToolkit.Instance.LoadedModel.Nodes[comboBoxModelNodes.SelectedIndex];
            string oldName = node.Name;

            node.Name = textBoxNodeName.Text;
            // A parent is changed only for a node that already has one, and never to the node
            // itself; picking the node's own entry keeps the old parent.
            if (node.Parent >= 0 && comboBoxNodeParent.SelectedIndex != comboBoxModelNodes.SelectedIndex)
            {
                node.Parent = comboBoxNodeParent.SelectedIndex;
            }

            if (node.MeshEntity != null && node.MeshEntity.MeshData != null)
            {
                node.MeshEntity.MeshData.BoundCenter = this.grimVec3NodeBoundCenter.Value;
                node.MeshEntity.MeshData.BoundMin = this.grimVec3NodeBoundMin.Value;
                node.MeshEntity.MeshData.BoundMax = this.grimVec3NodeBoundMax.Value;
                // The radius text goes through GMUtils.ParseFloat with 0.0f as the fallback
                // argument. The stored value is written back so the box shows what the node now
                // holds.
                node.MeshEntity.MeshData.BoundRadius = GMUtils.ParseFloat(this.textBoxNodeBoundRadius.Text, 0.0f);
                textBoxNodeBoundRadius.Text = node.MeshEntity.MeshData.BoundRadius.ToString();
            }

            node.LocalToParent = this.grimMatrixNodeTransform.Value;            

            GMToolkit.Instance.AddUndoSnapShot("Updated Node [" + node.Name + "]");
            GMToolkit.Instance.RebuildDXModelFromLoadedModel();

            // The entry is blanked and then rewritten with its index and the new name, so the list
            // label follows a rename.
            comboBoxModelNodes.Items[comboBoxModelNodes.SelectedIndex] = "";
            comboBoxModelNodes.Items[comboBoxModelNodes.SelectedIndex] = "Node " + comboBoxModelNodes.SelectedIndex + ": " + node.Name;
        }

        /// <summary>
        /// Recomputes the bounds of the selected node's mesh data and shows them. The undo step is
        /// recorded even when the node has no mesh data.
        /// </summary>
        private void buttonNodeBoundGenerate_Click(object sender, EventArgs e)
        {
            if (comboBoxModelNodes.SelectedIndex < 0)
            {
                return;
            }

            GrimModelNode node = GMToolkit.Instance.LoadedModel.Nodes[comboBoxModelNodes.SelectedIndex];
            if (node.MeshEntity != null && node.MeshEntity.MeshData != null)
            {
                node.MeshEntity.MeshData.CalculateBoundingData();
            }

            GMToolkit.Instance.AddUndoSnapShot("Generated Bounding Data [" + node.Name + "]");

            // Reloads the form so the bound fields show the recomputed values.
            this.RepopulateNodeForm();
            GMToolkit.Instance.RebuildDXModelFromLoadedModel();
        }

        #endregion

        #region Node Segments

        /// <summary>
        /// Lists the selected node's mesh segments as "Segment i: material", so the entry index is
        /// the segment index. A node without mesh data gives an empty list.
        /// </summary>
        private void RepopulateNodeSegmentsComboBox()
        {
            this.comboBoxNodeSegments.SelectedIndex = -1;
            this.comboBoxNodeSegments.Items.Clear();

            if (comboBoxModelNodes.SelectedIndex < 0)
            {
                return;
            }

            GrimModelNode node = GMToolkit.Instance.LoadedModel.Nodes[comboBoxModelNodes.SelectedIndex];

            if (node.MeshEntity != null && node.MeshEntity.MeshData != null)
            {
                for (int i = 0; i < node.MeshEntity.MeshData.Segments.Length; ++i)
                {
                    GrimModelMeshSegment seg = node.MeshEntity.MeshData.Segments[i];
                    comboBoxNodeSegments.Items.Add("Segment " + i + ": " + seg.Material);
                }
            }
        }

        /// <summary>
        /// Shows the chosen segment's material for editing, or blanks and disables the material box
        /// when no segment is chosen.
        /// </summary>
        private void comboBoxNodeSegments_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxNodeSegments.SelectedIndex < 0)
            {
                this.comboBoxSegmentMaterial.Text = "";
                this.comboBoxSegmentMaterial.Enabled = false;
                toolTip.SetToolTip(this.linkLabelNodeSegmentInfo, "No Segment Selected");
                return;
            }

            // Segment entries exist only for a selected node with mesh data, so a segment index of
            // 0 or more means both lookups here have a target.
            GrimModelMeshSegment segment = GMToolkit.Instance.LoadedModel.Nodes[comboBoxModelNodes.SelectedIndex].MeshEntity.MeshData.Segments[comboBoxNodeSegments.SelectedIndex];
            comboBoxSegmentMaterial.Text = segment.Material;
            comboBoxSegmentMaterial.Enabled = true;
            toolTip.SetToolTip(this.linkLabelNodeSegmentInfo, segment.GetFriendlyDescription());
        }

        /// <summary>
        /// Assigns the material combo's text to the selected segment. Because Text is read, a typed
        /// name is accepted as well as a listed one.
        /// </summary>
        private void buttonSegmentSetMaterial_Click(object sender, EventArgs e)
        {
            if (this.comboBoxModelNodes.SelectedIndex < 0 ||
                this.comboBoxNodeSegments.SelectedIndex < 0)
            {
                return;
            }

            int nodeIndex = comboBoxModelNodes.SelectedIndex;
            int segIndex = comboBoxNodeSegments.SelectedIndex;

            GrimModelNode node = GMToolkit.Instance.LoadedModel.Nodes[nodeIndex];
            GrimModelMeshSegment segment = node.MeshEntity.MeshData.Segments[segIndex];
            if (segment == null)
            {
                return;
            }

            segment.Material = comboBoxSegmentMaterial.Text;

            GMToolkit.Instance.AddUndoSnapShot("Updated Node Material [" + node.Name + "]");

            // Rebuilding the segment list clears its selection, so the saved segment index is
            // selected again afterwards. That reruns the segment handler, which refreshes the
            // material box and tooltip.
            this.RepopulateNodeSegmentsComboBox();
            GMToolkit.Instance.RebuildDXModelFromLoadedModel();

            comboBoxNodeSegments.SelectedIndex = segIndex;
        }

        #endregion

        #region Batch Node Actions
        /// <summary>
        /// Adds the translate vector to the translation of the selected node's local-to-parent
        /// transform, moving the node in its parent's space; (1,0,0) plus (0,2,0) gives (1,2,0).
        /// The transform editor is refreshed to show the new matrix.
        /// </summary>
        private void buttonNodeTranslate_Click(object sender, EventArgs e)
        {
            if (this.comboBoxModelNodes.SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show("No model node selected", "An Error Occured", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            GrimModelNode node = GMToolkit.Instance.LoadedModel.Nodes[comboBoxModelNodes.SelectedIndex];

            if (this.grimVec3NodeTranslate.Value == null)
            {
                return;
            }

            GrimVec3 translate = this.grimVec3NodeTranslate.Value;

            node.LocalToParent.Translation += translate;
            grimMatrixNodeTransform.Value = node.LocalToParent;

            GMToolkit.Instance.AddUndoSnapShot("Translated Node [" + node.Name + "]");
            GMToolkit.Instance.RebuildDXModelFromLoadedModel();

            comboBoxModelNodes.Items[comboBoxModelNodes.SelectedIndex] = "Node " + comboBoxModelNodes.SelectedIndex + ": " + node.Name;
        }

        /// <summary>
        /// Uniformly scales the selected node about its own origin by the factor typed in the scale
        /// box.
        /// </summary>
        private void buttonNodeScale_Click(object sender, EventArgs e)
        {
            if (this.comboBoxModelNodes.SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show("No model node selected", "An Error Occured", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            GrimModelNode node = GMToolkit.Instance.LoadedModel.Nodes[comboBoxModelNodes.SelectedIndex];

            try
            {
                // float.Parse throws on text that is not a number; the catch below writes the
                // message to the console and leaves the node unchanged.
                float scale = float.Parse(textBoxNodeScale.Text);
                // A zero or negative scale goes ahead only if the user presses OK; Cancel leaves
                // the node as it was.
                if (scale <= 0.0f)
                {
                    string warning = "You have entered a scale of zero or less, this will either hide the node (scale zero) or flip polygons (your model will be inside out - remember that polygons don't render from behind either).";
                    if (System.Windows.Forms.MessageBox.Show(warning, "Warning: Are you sure?", System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                Matrix combo = DXUtils.GrimMatToMatrix(node.LocalToParent);
                // The scaling matrix goes on the left, and SlimDX uses row vectors, so points are
                // scaled before the existing transform. The translation row of the product equals
                // the old one, so a scale of 2 doubles the node's axes but keeps its position.
                combo = Matrix.Scaling(scale, scale, scale) * combo;

                node.LocalToParent = DXUtils.MatrixToGrimMat(combo);
                grimMatrixNodeTransform.Value = node.LocalToParent;

                GMToolkit.Instance.AddUndoSnapShot("Scaled Node [" + node.Name + "]");

                GMToolkit.Instance.RebuildDXModelFromLoadedModel();

                comboBoxModelNodes.Items[comboBoxModelNodes.SelectedIndex] = "Node " + comboBoxModelNodes.SelectedIndex + ": " + node.Name;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Rotates the selected node about its own X, Y or Z axis by a number of degrees. Combo
        /// index 0, 1 and 2 select X, Y and Z; any other index does nothing.
        /// </summary>
        private void buttonNodeRotate_Click(object sender, EventArgs e)
        {
            if (this.comboBoxModelNodes.SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show("No model node selected", "An Error Occured", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            GrimModelNode node = GMToolkit.Instance.LoadedModel.Nodes[comboBoxModelNodes.SelectedIndex];
            int axisIndex = comboBoxNodeRotateAxis.SelectedIndex;
            
            if(axisIndex < 0 || axisIndex > 2)
            {
                return;
            }

            try
            {
                float rotation = float.Parse(textBoxNodeRotateDegrees.Text);

                // Negative angles are moved into the positive range: -90 becomes -90 % 360 + 360 =
                // 270, and -450 also becomes 270.
                if (rotation < 0)
                {
                    rotation = rotation % 360 + 360;
                }

                // Converts degrees to radians; 90 gives 90 / 360 * 2π = π/2.
                float rotationInRadians = (float)(rotation / 360.0f * 2.0f * Math.PI);

                Matrix combo = DXUtils.GrimMatToMatrix(node.LocalToParent);
                // As with scaling, the rotation is multiplied on the left. It therefore acts in
                // the node's local frame and leaves the translation row unchanged.
                if (axisIndex == 0)
                {
                    combo = Matrix.RotationX(rotationInRadians) * combo;
                }
                else if (axisIndex == 1)
                {
                    combo = Matrix.RotationY(rotationInRadians) * combo;
                }
                else if (axisIndex == 2)
                {
                    combo = Matrix.RotationZ(rotationInRadians) * combo;
                }

                node.LocalToParent = DXUtils.MatrixToGrimMat(combo);
                grimMatrixNodeTransform.Value = node.LocalToParent;

                GMToolkit.Instance.AddUndoSnapShot("Rotated Node [" + node.Name + "]");

                GMToolkit.Instance.RebuildDXModelFromLoadedModel();

                comboBoxModelNodes.Items[comboBoxModelNodes.SelectedIndex] = "Node " + comboBoxModelNodes.SelectedIndex + ": " + node.Name;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #endregion

        #region Animations

        /// <summary>
        /// Lets the user pick a folder and replaces every cached animation with those loaded from
        /// it. The dialog starts at the last animation folder, or else at the dungeon path.
        /// </summary>
        private void buttonChangeAnimationDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            if (!string.IsNullOrEmpty(Settings.Default.LastAnimationPath))
            {
                folderDialog.SelectedPath = Settings.Default.LastAnimationPath;
            }
            else if (!string.IsNullOrEmpty(Settings.Default.DungeonPath))
            {
                folderDialog.SelectedPath = Settings.Default.DungeonPath;
            }

            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen folder is saved before loading so the next dialog opens there.
                Settings.Default.LastAnimationPath = folderDialog.SelectedPath;
                Settings.Default.Save();

                GMToolkit.Instance.AnimationCache.UnloadAllAnimations();
                GMToolkit.Instance.AnimationCache.LoadAnimationsFromDirectory(folderDialog.SelectedPath);
                this.RefreshAnimationList();
            }
        }

        /// <summary>
        /// Imports animations from a single file through the Assimp bridge, replacing the cache.
        /// The dialog starts in the folder of the last imported file, or else at the dungeon path.
        /// </summary>
        private void buttonLoadAnimsAssimp_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            if (!string.IsNullOrEmpty(Settings.Default.LastAssimpAnimPath))
            {
                fileDialog.InitialDirectory = Path.GetDirectoryName(Settings.Default.LastAssimpAnimPath);
            }
            else if (!string.IsNullOrEmpty(Settings.Default.DungeonPath))
            {
                fileDialog.InitialDirectory = Settings.Default.DungeonPath;
            }

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.LastAssimpAnimPath = fileDialog.FileName;
                Settings.Default.Save();

                // The cache is emptied before the import, so a failing import leaves no
                // animations. The error is logged, and the list is refreshed either way.
                GMToolkit.Instance.AnimationCache.UnloadAllAnimations();
                try
                {
                    List<GrimAnimation> assimpActs = FileFormats.Assimp.GMTAssimpBridge.GrimAnimationsFromAssimpPath(fileDialog.FileName);
                    if (assimpActs != null)
                    {
                        foreach (GrimAnimation act in assimpActs)
                        {
                            GMToolkit.Instance.AnimationCache.AddAnimation(act);
                        }
                    }
                }
                catch(Exception ex)
                {
                    Logger.Instance.Error(ex.Message);
                }
                this.RefreshAnimationList();
            }
        }

        /// <summary>
        /// Builds an identity animation named "Identity Animation" from the loaded model. It is
        /// added to the cache alongside any animations already there.
        /// </summary>
        private void buttonCreateIdentityAnim_Click(object sender, EventArgs e)
        {
            if (GMToolkit.Instance.LoadedModel == null)
            {
                MessageBox.Show("You must load a model before you can create an identity animation for that model.", "No Model Loaded", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            GrimAnimation act = GrimAnimation.IdentityAnimationForModel(GMToolkit.Instance.LoadedModel, "Identity Animation", 30.0f, 30);
            GMToolkit.Instance.AnimationCache.AddAnimation(act);
            this.RefreshAnimationList();
        }

        /// <summary>
        /// Rebuilds the animation combo with "No Animation" at entry 0, followed by the cache in
        /// order, so entry i is LoadedAnimations[i-1]. An unnamed animation is shown by its file
        /// name without extension.
        /// </summary>
        private void RefreshAnimationList()
        {
            this.comboBoxCurrentAnimation.Items.Clear();
            this.comboBoxCurrentAnimation.Items.Add("No Animation");
            // Selecting entry 0 after the clear raises the selection handler. That clears the
            // current animation and its item list before the animations are listed.
            this.comboBoxCurrentAnimation.SelectedIndex = 0;

            foreach (GrimAnimation anim in GMToolkit.Instance.AnimationCache.LoadedAnimations)
            {
                if (string.IsNullOrWhiteSpace(anim.AnimationName))
                {
                    this.comboBoxCurrentAnimation.Items.Add(System.IO.Path.GetFileNameWithoutExtension(anim.OriginalFilePath));
                }
                else
                {
                    this.comboBoxCurrentAnimation.Items.Add(anim.AnimationName);
                }
            }
        }

        /// <summary>
        /// Makes the chosen entry the toolkit's current animation and shows its name and frame
        /// rate. Entry 0 or an index past the cache clears the current animation.
        /// </summary>
        private void comboBoxCurrentAnimation_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.textBoxAnimName.Text = "";
            this.textBoxAnimFPS.Text = "";

            // Valid entries run from 1 to Count inclusive; with 3 animations, entries 1 to 3 map
            // to cache slots 0 to 2.
            if (this.comboBoxCurrentAnimation.SelectedIndex > 0 && this.comboBoxCurrentAnimation.SelectedIndex <= GMToolkit.Instance.AnimationCache.LoadedAnimations.Count)
            {
                GMToolkit.Instance.LoadedAnimation = GMToolkit.Instance.AnimationCache.LoadedAnimations[this.comboBoxCurrentAnimation.SelectedIndex - 1];

                if (GMToolkit.Instance.LoadedAnimation != null)
                {
                    this.textBoxAnimName.Text = GMToolkit.Instance.LoadedAnimation.AnimationName;
                    this.textBoxAnimFPS.Text = GMToolkit.Instance.LoadedAnimation.FramesPerSecond.ToString();
                }
            }
            else
            {
                GMToolkit.Instance.LoadedAnimation = null;
            }

            this.PopulateAnimationItemsComboBox();
        }

        /// <summary>
        /// Lists the current animation's items as "i: node name" after a "No Item Selected" entry
        /// at index 0. That is why the batch actions subtract one to get the item index.
        /// </summary>
        private void PopulateAnimationItemsComboBox()
        {
            comboBoxCurrentAnimItems.Items.Clear();
            comboBoxCurrentAnimItems.Items.Add("No Item Selected");
            comboBoxCurrentAnimItems.SelectedIndex = 0;

            if (GMToolkit.Instance.LoadedAnimation != null)
            {
                for (int i = 0; i < GMToolkit.Instance.LoadedAnimation.Items.Length; ++i)
                {
                    GrimAnimationItem item = GMToolkit.Instance.LoadedAnimation.Items[i];
                    comboBoxCurrentAnimItems.Items.Add(string.Format("{0}: {1}", i, item.NodeName));
                }

            }
        }

        /// <summary>
        /// The track bar holds tenths, so position 15 gives a multiplier of 1.5, shown as "1.50".
        /// </summary>
        private void trackBarAnimationSpeed_ValueChanged(object sender, EventArgs e)
        {
            GMToolkit.Instance.TimeMultiplier = trackBarAnimationSpeed.Value / 10.0f;

            this.textBoxAnimationSpeed.Text = string.Format("{0:0.00}", GMToolkit.Instance.TimeMultiplier);
        }

        /// <summary>
        /// A typed multiplier is applied as entered, and the track bar follows in tenths, truncated
        /// and clamped. 2.37 puts the knob at 23; a value beyond the bar's maximum puts the knob at
        /// the maximum. Text that does not parse changes nothing.
        /// </summary>
        private void textBoxAnimationSpeed_TextChanged(object sender, EventArgs e)
        {
            float time = 0.0f;
            if (float.TryParse(this.textBoxAnimationSpeed.Text, out time))
            {
                GMToolkit.Instance.TimeMultiplier = time;
                int trackBarTime = (int)(GMToolkit.Instance.TimeMultiplier * 10.0f);
                if (trackBarTime > this.trackBarAnimationSpeed.Maximum)
                {
                    trackBarTime = this.trackBarAnimationSpeed.Maximum;
                }
                if (trackBarTime < this.trackBarAnimationSpeed.Minimum)
                {
                    trackBarTime = this.trackBarAnimationSpeed.Minimum;
                }

                this.trackBarAnimationSpeed.Value = trackBarTime;
            }
        }

        #endregion

        #region Batch Animation Actions

        /// <summary>
        /// Copies the name and frame-rate fields into the current animation. Blank fields keep the
        /// existing values, and frame-rate text that is not a number is ignored.
        /// </summary>
        private void buttonUpdateAnimData_Click(object sender, EventArgs e)
        {
            if (GMToolkit.Instance.LoadedAnimation == null)
            {
                System.Windows.Forms.MessageBox.Show("No animation is currently loaded.");
                return;
            }

            if (!string.IsNullOrWhiteSpace(this.textBoxAnimName.Text))
            {
                GMToolkit.Instance.LoadedAnimation.AnimationName = this.textBoxAnimName.Text;
            }

            if (!string.IsNullOrWhiteSpace(this.textBoxAnimFPS.Text))
            {
                float val = 0.0f;
                if (float.TryParse(this.textBoxAnimFPS.Text, out val))
                {
                    GMToolkit.Instance.LoadedAnimation.FramesPerSecond = val;
                }
            }
        }

        /// <summary>
        /// Adds the translate vector to every keyframe position of the selected animation item;
        /// (1,0,0) plus (0,2,0) gives (1,2,0). The loaded animation is changed directly.
        /// </summary>
        private void buttonAnimTranslate_Click(object sender, EventArgs e)
        {
            if (GMToolkit.Instance.LoadedAnimation == null)
            {
                System.Windows.Forms.MessageBox.Show("You do not have an animation currently selected.");
                return;
            }

            if (comboBoxCurrentAnimItems.SelectedIndex <= 0)
            {
                System.Windows.Forms.MessageBox.Show("You do not have an animation item selected.");
                return;
            }

            GrimVec3 translate = this.grimVec3AnimPosTranslate.Value;

            GrimAnimation anim = GMToolkit.Instance.LoadedAnimation;
            if (translate == null) return;

            // Entry 0 of the item combo is the placeholder, so entry 1 is item 0.
            int itemIndex = this.comboBoxCurrentAnimItems.SelectedIndex - 1;
            if (anim.Items != null && anim.Items.Length > 0)
            {
                for (int i = 0; i < anim.Items[itemIndex].KeyFrames.Length; ++i)
                {
                    anim.Items[itemIndex].KeyFrames[i].Position += translate;
                }
            }
        }

        /// <summary>
        /// Multiplies each keyframe position of the selected item axis by axis; position (2,3,4)
        /// with scale (0.5,1,2) becomes (1,3,8). Keyframe scale and rotation are left as they are.
        /// </summary>
        private void buttonAnimPosScale_Click(object sender, EventArgs e)
        {
            if (GMToolkit.Instance.LoadedAnimation == null)
            {
                System.Windows.Forms.MessageBox.Show("You do not have an animation currently selected.");
                return;
            }

            if (comboBoxCurrentAnimItems.SelectedIndex <= 0)
            {
                System.Windows.Forms.MessageBox.Show("You do not have an animation item selected.");
                return;
            }

            GrimVec3 scale = this.grimVec3AnimPosScale.Value;

            GrimAnimation anim = GMToolkit.Instance.LoadedAnimation;
            if (scale == null) return;

            int itemIndex = this.comboBoxCurrentAnimItems.SelectedIndex - 1;
            if (anim.Items != null && anim.Items.Length > 0)
            {
                for (int i = 0; i < anim.Items[itemIndex].KeyFrames.Length; ++i)
                {
                    GrimVec3 newScale = anim.Items[itemIndex].KeyFrames[i].Position;
                    GrimVec3 combinedScale = new GrimVec3(newScale.X * scale.X, newScale.Y * scale.Y, newScale.Z * scale.Z);
                    anim.Items[itemIndex].KeyFrames[i].Position = combinedScale;
                }
            }
        }

        /// <summary>
        /// Uniformly rescales the selected item by multiplying every keyframe's position and scale
        /// by the factor; a factor of 2 turns position (1,2,3) into (2,4,6). Zero, negative or
        /// unparsable factors do nothing.
        /// </summary>
        private void buttonAnimRescale_Click(object sender, EventArgs e)
        {
            if (GMToolkit.Instance.LoadedAnimation == null)
            {
                System.Windows.Forms.MessageBox.Show("You do not have an animation currently selected.");
                return;
            }


            if (comboBoxCurrentAnimItems.SelectedIndex <= 0)
            {
                System.Windows.Forms.MessageBox.Show("You do not have an animation item selected.");
                return;
            }

            float val = 0.0f;
            if (float.TryParse(this.textBoxAnimRescale.Text, out val))
            {
                if (val <= 0.0f)
                {
                    return;
                }

                GrimAnimation anim = GMToolkit.Instance.LoadedAnimation;

                int itemIndex = this.comboBoxCurrentAnimItems.SelectedIndex - 1;
                if (anim.Items != null && anim.Items.Length > 0)
                {
                    for (int i = 0; i < anim.Items[itemIndex].KeyFrames.Length; ++i)
                    {
                        anim.Items[itemIndex].KeyFrames[i].Position *= val;
                        anim.Items[itemIndex].KeyFrames[i].Scale *= val;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a rotation about X, Y or Z (index 0, 1, 2) to every keyframe rotation of the
        /// selected item, leaving positions alone. The angle is normalized and converted as for
        /// node rotation, so -90 becomes 270 degrees, or 3π/2 radians.
        /// </summary>
        private void buttonAnimRotate_Click(object sender, EventArgs e)
        {
            if (GMToolkit.Instance.LoadedAnimation == null)
            {
                System.Windows.Forms.MessageBox.Show("You do not have an animation currently selected.");
                return;
            }

            if (comboBoxCurrentAnimItems.SelectedIndex <= 0)
            {
                System.Windows.Forms.MessageBox.Show("You do not have an animation item selected.");
                return;
            }

            int axis = comboBoxAnimRotateAxis.SelectedIndex;
            float rotation = 0.0f;
            if (axis < 0 || axis > 2)
            {
                return;
            }

            if (!float.TryParse(textBoxAnimRotationAmount.Text, out rotation))
            {
                return;
            }

            if (rotation < 0)
            {
                rotation = rotation % 360 + 360;
            }

            SlimDX.Vector3 axisVec = SlimDX.Vector3.UnitX;
            if (axis == 0)
            {
                axisVec = SlimDX.Vector3.UnitX;
            }
            else if (axis == 1)
            {
                axisVec = SlimDX.Vector3.UnitY;
            }
            else if (axis == 2)
            {
                axisVec = SlimDX.Vector3.UnitZ;
            }
            float radians = (float)(rotation / 360.0f * 2.0f * Math.PI);

            // One quaternion is built for the axis and angle. It is combined with each keyframe's
            // rotation, and the result is written back as a new GrimQuaternion.
            SlimDX.Quaternion combinedQ = SlimDX.Quaternion.RotationAxis(axisVec, radians);

            GrimAnimation anim = GMToolkit.Instance.LoadedAnimation;

            int itemIndex = this.comboBoxCurrentAnimItems.SelectedIndex - 1;
            if (anim.Items != null && anim.Items.Length > 0)
            {
                for (int i = 0; i < anim.Items[itemIndex].KeyFrames.Length; ++i)
                {
                    SlimDX.Quaternion current = DXUtils.GrimQuaternionToQuaternion(anim.Items[itemIndex].KeyFrames[i].Rotation);
                    SlimDX.Quaternion combo = combinedQ * current;
                    anim.Items[itemIndex].KeyFrames[i].Rotation = new GrimQuaternion(combo.X, combo.Y, combo.Z, combo.W);
                }
            }
        }

        /// <summary>
        /// Rotates the keyframe positions of the selected item about the origin of the parent
        /// space, leaving keyframe rotations alone. A 90-degree turn about Z moves (1,0,0) to about
        /// (0,1,0).
        /// </summary>
        private void buttonAnimRotatePosition_Click(object sender, EventArgs e)
        {
            if (GMToolkit.Instance.LoadedAnimation == null)
            {
                System.Windows.Forms.MessageBox.Show("You do not have an animation currently selected.");
                return;
            }

            if (comboBoxCurrentAnimItems.SelectedIndex <= 0)
            {
                System.Windows.Forms.MessageBox.Show("You do not have an animation item selected.");
                return;
            }

            int axis = comboBoxAnimRotatePosAxis.SelectedIndex;
            float rotation = 0.0f;
            if (axis < 0 || axis > 2)
            {
                return;
            }

            if (!float.TryParse(textBoxAnimRotatePosAmount.Text, out rotation))
            {
                return;
            }

            // A negative angle here goes straight into the matrix; -90 turns the same way as 270.
            float radians = rotation / 360.0f * 2.0f * (float)Math.PI;

            // Starts as identity, but the axis check above guarantees one of the branches below
            // replaces it.
            SlimDX.Matrix m = Matrix.Identity;

            if (axis == 0)
            {
                m = Matrix.RotationX(radians);
            }
            if (axis == 1)
            {
                m = Matrix.RotationY(radians);
            }
            if (axis == 2)
            {
                m = Matrix.RotationZ(radians);
            }

            GrimAnimation anim = GMToolkit.Instance.LoadedAnimation;

            int itemIndex = this.comboBoxCurrentAnimItems.SelectedIndex - 1;
            if (anim.Items != null && anim.Items.Length > 0)
            {
                for (int i = 0; i < anim.Items[itemIndex].KeyFrames.Length; ++i)
                {
                    SlimDX.Vector3 pos = DXUtils.GrimVec3ToVector3(anim.Items[itemIndex].KeyFrames[i].Position);

                    // TransformCoordinate divides by the resulting w, which is 1 for a pure
                    // rotation, so only the rotation takes effect.
                    pos = SlimDX.Vector3.TransformCoordinate(pos, m);

                    anim.Items[itemIndex].KeyFrames[i].Position = new GrimVec3(pos.X, pos.Y, pos.Z);
                }
            }
        }

        /// <summary>
        /// Shows the node name of the selected animation item. The field is blanked and disabled
        /// when there is no animation or the placeholder is chosen.
        /// </summary>
        private void comboBoxCurrentAnimItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GMToolkit.Instance.LoadedAnimation == null || this.comboBoxCurrentAnimItems.SelectedIndex <= 0)
            {
                this.textBoxAnimItemName.Text = "";
                this.textBoxAnimItemName.Enabled = false;
                return;
            }

            int itemIndex = this.comboBoxCurrentAnimItems.SelectedIndex - 1;
            GrimAnimationItem item = GMToolkit.Instance.LoadedAnimation.Items[itemIndex];

            this.textBoxAnimItemName.Enabled = true;
            this.textBoxAnimItemName.Text = item.NodeName;

        }

        #endregion
    }
}
