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
            GrimMat4x3 m = LoadedGrimModel.Nodes[comboBoxNodes.SelectedIndex].LocalToParent;
            grimMatrixControl.Value = new GrimMat4x3(m.BaseX * 1.0f, m.BaseY * 1.0f, m.BaseZ * 1.0f, m.Translation * 1.0f);
            buttonApply.Enabled = true;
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
            GrimMat4x3 m = grimMatrixControl.Value;
            node.LocalToParent = new GrimMat4x3(m.BaseX * 1.0f, m.BaseY * 1.0f, m.BaseZ * 1.0f, m.Translation * 1.0f);

            GMToolkit.Instance.AddUndoSnapShot("Edited Node Transform [" + node.Name + "]");
            GMToolkit.Instance.RebuildDXModelFromLoadedModel();
            if (MainForm != null)
            {
                MainForm.RefreshLoadedModel(false);
            }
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
