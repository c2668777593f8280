/*
 * Collects a file path and eight post-processing flags and passes them to the Assimp bridge as one
 * options object. On success the returned model becomes the toolkit's main model by the same three
 * steps LoadModel takes for a main model: undo baseline, loaded model and file path. The dialog
 * then closes with OK. If the bridge returns nothing, the dialog stays open with its inputs as
 * they were, so the user can change them and try again.
 */
using System;
using System.Windows.Forms;
using Grim3d;
using GrimrockModelToolkit.FileFormats.Assimp;

namespace GrimrockModelToolkit
{
    /// <summary>
    /// Imports a model file through Assimp with the chosen post-processing options; on success
    /// the model becomes the loaded model and the dialog closes with OK.
    /// </summary>
    public partial class ImportAssimpAnimForm : Form
    {
        public ImportAssimpAnimForm()
        {
            InitializeComponent();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Only fills the text box. The path can also be typed, and the filter accepts any
            // file.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Select Model File";
            dialog.Filter = "All Files|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBoxFile.Text = dialog.FileName;
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            // Each check box maps to one option of the same meaning.
            GMTAssimpBridgeImportOptions options = new GMTAssimpBridgeImportOptions();
            options.FixInFacingNormals = checkBoxFixInFacingNormals.Checked;
            options.FlipWindingOrder = checkBoxFlipWindingOrder.Checked;
            options.FlipUVs = checkBoxFlipUVs.Checked;
            options.CalculateTangentSpace = checkBoxCalculateTangentSpace.Checked;
            options.GenerateNormals = checkBoxGenerateNormals.Checked;
            options.GenerateSmoothNormals = checkBoxGenerateSmoothNormals.Checked;
            options.OptimizeMeshes = checkBoxOptimizeMeshes.Checked;
            options.OptimizeGraph = checkBoxOptimizeGraph.Checked;

            // The bridge logs its own errors and returns null.
            GrimModel model = GMTAssimpBridge.GrimModelFromAssimpPath(textBoxFile.Text, options);
            // The dialog stays open, and DialogResult is not set.
            if (model == null)
            {
                return;
            }

            GMToolkit.Instance.UndoManager.LoadItem(model);
            GMToolkit.Instance.SetLoadedModel(model);
            GMToolkit.Instance.LoadedFilePath = textBoxFile.Text;
            // Lets the caller's ShowDialog return OK once Close ends the dialog.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
