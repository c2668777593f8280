/*
 * Lets the user rename a material across the loaded model: the first list holds each material name
 * its mesh segments use, and the second offers the toolkit's material list but also accepts typed
 * text. Setting Model fills the first list. Replacing rewrites every matching segment in all
 * nodes, records an undo snapshot, rebuilds the displayed model and refreshes the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grim3d;

namespace GrimrockModelToolkit
{
    /// <summary>
    /// Replaces one material name with another in every segment of the model.
    /// </summary>
    public partial class MaterialReplaceForm : Form
    {
        private GrimModel mModel;
        public GrimModel Model
        {
            get { return mModel; }
            set
            {
                mModel = value;
                // The source list is rebuilt on every assignment, so the model must be set before
                // the user can pick anything.
                RefreshUsedMaterials();
            }
        }

        public MaterialReplaceForm()
        {
            InitializeComponent();
            foreach (GrimMaterial material in GMToolkit.Instance.MaterialList)
            {
                comboBoxReplaceWith.Items.Add(material.Name);
            }
        }

        /// <summary>
        /// Lists each material name the model's segments use, once.
        /// </summary>
        private void RefreshUsedMaterials()
        {
            comboBoxMaterial.Items.Clear();
            if (mModel == null)
            {
                return;
            }
            foreach (GrimModelNode node in mModel.Nodes)
            {
                // Nodes without a mesh entity or mesh data are skipped.
                if (node.MeshEntity != null && node.MeshEntity.MeshData != null)
                {
                    foreach (GrimModelMeshSegment segment in node.MeshEntity.MeshData.Segments)
                    {
                        // Deduplicates names: segments using "wall", "wall", "floor" yield two
                        // entries.
                        if (!comboBoxMaterial.Items.Contains(segment.Material))
                        {
                            comboBoxMaterial.Items.Add(segment.Material);
                        }
                    }
                }
            }
        }

        private void buttonReplace_Click(object sender, EventArgs e)
        {
            string oldName = comboBoxMaterial.SelectedItem as string;
            // Text is read instead of SelectedItem, so a typed name missing from the material list
            // is accepted.
            string newName = comboBoxReplaceWith.Text;
            if (mModel == null || oldName == null || string.IsNullOrWhiteSpace(newName))
            {
                MessageBox.Show("Select a material to replace and enter its new name.");
                return;
            }

            foreach (GrimModelNode node in mModel.Nodes)
            {
                if (node.MeshEntity != null && node.MeshEntity.MeshData != null)
                {
                    foreach (GrimModelMeshSegment segment in node.MeshEntity.MeshData.Segments)
                    {
                        // Exact, case-sensitive comparison.
                        if (segment.Material == oldName)
                        {
                            segment.Material = newName;
                        }
                    }
                }
            }

            // Runs after the segments change, followed by a rebuild from the edited data and a
            // list refresh that drops the replaced name.
            GMToolkit.Instance.AddUndoSnapShot("Replaced Material [" + oldName + " -> " + newName + "]");
            GMToolkit.Instance.RebuildDXModelFromLoadedModel();
            RefreshUsedMaterials();
        }
    }
}
