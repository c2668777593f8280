using System;
using System.Windows.Forms;
using Grim3d;

namespace GrimrockModelToolkit
{
    /// <summary>
    /// Modeless editor of a node's LocalToParent. Closing only hides it, so the main window can
    /// show the same instance again.
    /// </summary>
    public partial class EditNodeTransformMatrixForm : Form
    {
        public Main MainForm;
        public GrimModel LoadedGrimModel;

        public EditNodeTransformMatrixForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the model's nodes again, keeping the selected index while it still exists.
        /// </summary>
        public void ReloadModel()
        {
            int selected = comboBoxNodes.SelectedIndex;
            comboBoxNodes.Items.Clear();
            if (LoadedGrimModel != null)
            {
                for (int i = 0; i < LoadedGrimModel.Nodes.Count; ++i)
                {
                    comboBoxNodes.Items.Add("Node " + i + ": " + LoadedGrimModel.Nodes[i].Name);
                }
            }
            comboBoxNodes.SelectedIndex = selected < comboBoxNodes.Items.Count ? selected : -1;
            ShowSelectedNode();
        }

        private void ShowSelectedNode()
        {
            if (LoadedGrimModel == null || comboBoxNodes.SelectedIndex < 0)
            {
                grimMatrixControl.Value = null;
                buttonApply.Enabled = false;
                return;
            }
            // The control edits its value in place, so it gets a copy: the node changes on Apply.
            grimMatrixControl.Value = Copy(LoadedGrimModel.Nodes[comboBoxNodes.SelectedIndex].LocalToParent);
            buttonApply.Enabled = true;
        }

        private static GrimMat4x3 Copy(GrimMat4x3 m)
        {
            return new GrimMat4x3(new GrimVec3(m.BaseX.X, m.BaseX.Y, m.BaseX.Z), new GrimVec3(m.BaseY.X, m.BaseY.Y, m.BaseY.Z),
                new GrimVec3(m.BaseZ.X, m.BaseZ.Y, m.BaseZ.Z), new GrimVec3(m.Translation.X, m.Translation.Y, m.Translation.Z));
        }

        private void comboBoxNodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowSelectedNode();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (LoadedGrimModel == null || comboBoxNodes.SelectedIndex < 0)
            {
                return;
            }
            GrimModelNode node = LoadedGrimModel.Nodes[comboBoxNodes.SelectedIndex];
            node.LocalToParent = Copy(grimMatrixControl.Value);

            GMToolkit.Instance.AddUndoSnapShot("Edited Node Transform [" + node.Name + "]");
            GMToolkit.Instance.RebuildDXModelFromLoadedModel();
            if (MainForm != null)
            {
                MainForm.RefreshLoadedModel(false);
            }
        }

        // The Nodes tab changes the model without telling the dialog, so coming back to it shows
        // the current nodes and matrix.
        private void EditNodeTransformMatrixForm_Activated(object sender, EventArgs e)
        {
            ReloadModel();
        }

        private void EditNodeTransformMatrixForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
