/*
 * Main window of the toolkit, connecting menus and startup to the shared GMToolkit.Instance, which
 * holds the loaded model, its file path, the undo manager and the DirectX manager and scene. The
 * constructor sets things up in a fixed order: designer controls, DirectX, the node-pick and undo
 * subscriptions, logging, the embedded DirectXView, default control values, then any model named
 * at launch. Menu handlers follow a few patterns. Render toggles copy a menu item's Checked state
 * into a Scene flag. Model operations call a GMToolkit method and refresh the GUI only when it
 * returns true. File dialogs remember their last folders in Properties.Settings.Default.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SlimDX;
using Grim3d;
using GrimrockModelToolkit.FileFormats.Obj;
using GrimrockModelToolkit.FileFormats.Assimp;
using GMTControls;

namespace GrimrockModelToolkit
{
    public partial class Main : Form
    {
        /// <summary>
        /// Render control created in the constructor and stretched over panelDirectXContainer.
        /// Reset Camera and Take Screenshot use it, and it is disposed when the form closes.
        /// </summary>
        protected DirectXView mDirectXView;
        /// <summary>
        /// One dialog instance lives as long as the form, so each Edit Node Transform click reuses
        /// and reshows the same window instead of creating a new one.
        /// </summary>
        protected EditNodeTransformMatrixForm editNodeTransformDialog = new EditNodeTransformMatrixForm();

        protected bool glControlLoaded = false;
        protected double cameraRotationX = 0.0;
        protected double cameraRotationY = 0.0;
        protected double cameraRotationZ = 0.0;
        protected Vector3 cameraTranslation = new Vector3();
        protected System.Windows.Forms.Timer renderTimer;
        protected Stopwatch stopWatch = new Stopwatch();

        private IContainer components;
        /// <summary>
        /// Designer-created controls stay null until InitializeComponent runs, which is why the
        /// constructor calls it before anything else touches them.
        /// </summary>
        private StatusStrip statusStrip1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem materialToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripMenuItem objModelToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem objModelToolStripMenuItem1;
        private ToolStripMenuItem sceneToolStripMenuItem;
        private ToolStripMenuItem resetCameraToolStripMenuItem;
        private ToolStripMenuItem editNodeTransformDialogToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem findLogFileToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem reloadMaterialLibraryToolStripMenuItem;
        private ToolStripMenuItem renderToolStripMenuItem;
        private ToolStripMenuItem wireframeModeToolStripMenuItem;
        private ToolStripMenuItem backfaceCullingToolStripMenuItem;
        private ToolStripMenuItem enableGridToolStripMenuItem;
        private ToolStripMenuItem modelToolStripMenuItem;
        private ToolStripMenuItem recalculateNormalsToolStripMenuItem;
        private ToolStripMenuItem recalculateTangentsToolStripMenuItem;
        private ToolStripMenuItem renderBoneNodesToolStripMenuItem;
        private SplitContainer splitContainer;
        private Panel panelDirectXContainer;
        private TabControl tabControl;
        private TabPage tabPageNodes;
        private Label label3;
        private Label labelModelNodes;
        private TabPage tabPageLights;
        private TabPage tabPageAnimation;
        private ComboBox comboBoxModelNodes;
        private ComboBox comboBoxNodeSegments;
        private Button buttonChangeAnimationDir;
        private ComboBox comboBoxCurrentAnimation;
        private Label label5;
        private Label label6;
        private TrackBar trackBarAnimationSpeed;
        private TextBox textBoxAnimationSpeed;
        private ComboBox comboBoxSelectedLight;
        private Label label7;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Panel panelLightSpecularColor;
        private Panel panelLightDiffuseColor;
        private Panel panelLightAmbientColor;
        private TextBox textBoxLightTheta;
        private TextBox textBoxLightPhi;
        private TextBox textBoxLightFalloff;
        private TextBox textBoxLightAttenuation2;
        private TextBox textBoxLightAttenuation1;
        private TextBox textBoxLightAttenuation0;
        private ComboBox comboBoxLightType;
        private TextBox textBoxLightRange;
        private ToolStripMenuItem assimpImporterToolStripMenuItem;
        private Button buttonLoadAnimsAssimp;
        private TextBox textBoxAnimRescale;
        private Button buttonAnimRescale;
        private Button buttonSaveAnim;
        private ToolStripMenuItem renderVertexNormalsToolStripMenuItem;
        private ComboBox comboBoxCurrentAnimItems;
        private Label label21;
        private TextBox textBoxAnimFPS;
        private Button buttonUpdateAnimData;
        private Label label24;
        private TextBox textBoxAnimName;
        private Label label23;
        private Button buttonAnimPosScale;
        private Button buttonAnimTranslate;
        private GrimVector3Control grimVec3AnimPosScale;
        private GrimVector3Control grimVec3AnimPosTranslate;
        private ComboBox comboBoxAnimRotateAxis;
        private Button buttonAnimRotate;
        private TextBox textBoxAnimRotationAmount;
        private Button buttonAnimRotatePosition;
        private TextBox textBoxAnimRotatePosAmount;
        private ComboBox comboBoxAnimRotatePosAxis;
        private LinkLabel linkLabelNodeSegmentInfo;
        private LinkLabel linkLabelNodeInfo;
        private ToolTip toolTip;
        private Label label4;
        private TextBox textBoxNodeName;
        private Label label2;
        private Button buttonSegmentSetMaterial;
        private Label label1;
        private GrimMatrixControl grimMatrixNodeTransform;
        private Button buttonNodeUpdate;
        private Button buttonNodeRotate;
        private TextBox textBoxNodeRotateDegrees;
        private ComboBox comboBoxNodeRotateAxis;
        private Button buttonNodeTranslate;
        private TextBox textBoxNodeScale;
        private Button buttonNodeScale;
        private GrimVector3Control grimVec3NodeTranslate;
        private TabPage tabPageScene;
        private GrimVector3Control grimVec3BGModelPosition;
        private GrimVector3Control grimVec3BGModelRotation;
        private Label label26;
        private Button buttonBGModelsAddRoom;
        private ToolStripStatusLabel toolStripStatusLabelAssetPack;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripMenuItem enableOriginGizmoToolStripMenuItem;
        private ToolStripMenuItem flipVertexNormalsToolStripMenuItem;
        private ToolStripMenuItem renderTexturesToolStripMenuItem;
        private Label label29;
        private GrimVector3Control grimVec3NodeBoundMax;
        private Label label28;
        private GrimVector3Control grimVec3NodeBoundMin;
        private Label label27;
        private GrimVector3Control grimVec3NodeBoundCenter;
        private TableLayoutPanel tableLayoutPanel2;
        private Button buttonNodeRemove;
        private Button buttonNodeAdd;
        private ComboBox comboBoxNodeParent;
        private ToolStripMenuItem renderBoundingBoxesToolStripMenuItem;
        private ToolStripMenuItem renderBoundingSpheresToolStripMenuItem;
        private TextBox textBoxNodeBoundRadius;
        private Label label30;
        private Button buttonNodeBoundGenerate;
        private ToolStripMenuItem renderNodeBoxesToolStripMenuItem;
        private ToolStripMenuItem highlightSelectedNodeToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanel3;
        private Button buttonLightRemove;
        private Button buttonLightAdd;
        private ToolStripMenuItem takeScreenshotToolStripMenuItem;
        private ToolStripMenuItem userManualToolStripMenuItem;
        private TabPage tabPageMaterials;
        private Label label25;
        private TableLayoutPanel tableLayoutPanel1;
        private Button buttonBGModelsClear;
        private Button buttonBGModelDelete;
        private Button buttonBGModelAdd;
        private ComboBox comboBoxBackgroundModels;
        private Label label22;
        private Button buttonMtlDiffuseBrowse;
        private TextBox textBoxMtlDiffuse;
        private Label label31;
        private TableLayoutPanel tableLayoutPanel4;
        private Button buttonMtlClear;
        private Button buttonMtlRemove;
        private Button buttonMtlAdd;
        private ComboBox comboBoxMtlList;
        private Label label32;
        private Button buttonMtlUpdate;
        private TextBox textBoxMtlName;
        private Label label33;
        private GrimVector3Control grimVec3LightDir;
        private GrimVector3Control grimVec3LightPos;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripMenuItem revertToolStripMenuItem;
        private ComboBox comboBoxSegmentMaterial;
        private ToolStripSeparator toolStripMenuItem3;
        private Button buttonCreateIdentityAnim;
        private Button buttonAnimItemSaveName;
        private TextBox textBoxAnimItemName;
        private ToolStripMenuItem flipUVMapsVerticallyToolStripMenuItem;

        /// <summary>
        /// The order matters. DirectX must be running before the DirectXView is built from
        /// GMToolkit.Instance.DXManager. Every control must exist before defaults are set. A model
        /// given at launch is loaded last, into a fully prepared GUI. Each of the two DirectX
        /// failures ends the process with exit code 1.
        /// </summary>
        public Main()
        {
            InitializeComponent();

            try
            {
                // Reading this.Handle forces Windows Forms to create the native window if it has
                // not been created yet, so DirectX gets a valid window handle during construction.
                GMToolkit.Instance.StartDirectX(this.Handle);
                // Clicking a node in the 3D scene selects the matching entry in the nodes combo
                // box through Scene_OnModelNodePicked.
                GMToolkit.Instance.DXManager.Scene.OnModelNodePicked += Scene_OnModelNodePicked;
            }
            catch (Exception e1)
            {
                // Application.Exit would only queue the exit while the constructor goes on, so the
                // process ends here.
                MessageBox.Show("Could not start DirectX. Exiting application.", "An Error Occured");
                Environment.Exit(1);
            }

            // Materials load before logging to console.log starts, so anything logged during this
            // step comes before the file logger is opened below.
            ReloadMaterials();
            // Keeps the Undo and Redo menu text and enabled state in step with the undo stack
            // whenever it changes.
            GMToolkit.Instance.UndoManager.StateChangedEvent += new GMUndoManagerEventHandler<GrimModel>(UndoManager_StateChangedEvent);
            // No state-change event has fired yet, so the menu items are synced once by hand to
            // start from the manager's current counts.
            UpdateUndoMenuItems(GMToolkit.Instance.UndoManager);

            // start logging
            Logger.Instance.StartLoggingToFile(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "console.log"));
            // The file stream and the console each get their own logging level.
            Logger.Instance.StreamLoggingLevel = Logger.LoggingLevel.Debug;
            Logger.Instance.ConsoleLoggingLevel = Logger.LoggingLevel.Debug_Extra;
            Logger.Instance.Info("Grimrock Model Toolkit " + Application.ProductVersion + " Started.");
            // Handlers are attached only from here on, so errors logged before this line raise no
            // message box. Errors logged after it reach Instance_ErrorLogEvent.
            Logger.Instance.ErrorLogEvent += new LogEventHandler(Instance_ErrorLogEvent);

            // create DirectX view
            try
            {
                mDirectXView = new DirectXView(GMToolkit.Instance.DXManager);
                // The view starts at the panel's current size. The four-sided anchor then keeps it
                // stretched to the panel as the split container or window resizes.
                mDirectXView.Width = panelDirectXContainer.Width;
                mDirectXView.Height = panelDirectXContainer.Height;
                mDirectXView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                panelDirectXContainer.Controls.Add(mDirectXView);
            }
            catch (Exception e)
            {
                // As with the DirectX start above, the process ends here.
                MessageBox.Show("Could not create DirectX view. Exiting application.", "An Error Occured");
                Environment.Exit(1);
            }

            //
            // Setup the GUI
            //
            PopulateLightComboBox();
            // Scale defaults to 1,1,1 and translation to 0,0,0, so applying either without editing
            // leaves positions unchanged.
            grimVec3AnimPosScale.Value = new GrimVec3(1,1,1);
            grimVec3AnimPosTranslate.Value = new GrimVec3(0, 0, 0);
            // Setting the first axis keeps each axis combo from starting at SelectedIndex -1,
            // which would leave no axis chosen.
            comboBoxAnimRotateAxis.SelectedIndex = 0;
            comboBoxAnimRotatePosAxis.SelectedIndex = 0;
            // Both rotation amounts default to 90, a quarter turn when read as degrees.
            textBoxAnimRotationAmount.Text = "90";
            textBoxAnimRotatePosAmount.Text = "90";
            comboBoxNodeRotateAxis.SelectedIndex = 0;
            //
            // Update the form's title
            //
            RefreshWindowTitle();
            // The status bar is refreshed again in Main_Shown after the form appears.
            RefreshStatusBar();

            // parse any activation arguments
            ParseActivationArguments();
        }

        /// <summary>
        /// Passes the raising manager on, so the menu reflects whichever manager changed.
        /// </summary>
        private void UndoManager_StateChangedEvent(GMUndoManager<GrimModel> sender, EventArgs e)
        {
            UpdateUndoMenuItems(sender);
        }

        /// <summary>
        /// Each menu item is enabled only when its stack has steps and names its next step. For
        /// example, with one undo step described as "Scale node" and no redo steps, the items read
        /// "Undo: Scale node" (enabled) and "Redo" (disabled).
        /// </summary>
        protected void UpdateUndoMenuItems(GMUndoManager<GrimModel> undoManager)
        {
            undoToolStripMenuItem.Enabled = ( undoManager.GetUndoStepCount() > 0);
            redoToolStripMenuItem.Enabled = (undoManager.GetRedoStepCount() > 0);

            if (undoManager.GetUndoStepCount() > 0)
            {
                undoToolStripMenuItem.Text = "Undo: " + undoManager.GetLastUndoStepDescription();
            }
            else
            {
                undoToolStripMenuItem.Text = "Undo";
            }

            if (undoManager.GetRedoStepCount() > 0)
            {
                redoToolStripMenuItem.Text = "Redo: " + undoManager.GetNextRedoStepDescription();
            }
            else
            {
                redoToolStripMenuItem.Text = "Redo";
            }
        }

        private void Scene_OnModelNodePicked(object sender, ModelNodePickedEventArgs e)
        {
            // NodeIndex is used directly as the combo position, so the combo's items must follow
            // the scene's node order. Setting SelectedIndex also raises the combo's
            // SelectedIndexChanged as if the user had picked the node. A value outside -1 to
            // Count-1 throws ArgumentOutOfRangeException.
            comboBoxModelNodes.SelectedIndex = e.NodeIndex;
        }

        /// <summary>
        /// Shows a message box on error log event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Instance_ErrorLogEvent(object sender, Grim3d.LogEventArgs e)
        {
            // The box is modal, so the call that logged the error waits until the user presses OK.
            MessageBox.Show(e.LogMessage, "An Error Occured", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Parses the programs activation arguments, either from ClickOnce application activation, or simple command line args.
        /// </summary>
        private void ParseActivationArguments()
        {
            // args stays null unless ClickOnce activation data was present. The command-line
            // fallback below runs only in that null case.
            string[] args = null;

            try
            {
                // see if clickonce activation was used to load a model
                if (AppDomain.CurrentDomain.SetupInformation.ActivationArguments != null &&
                    AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData != null &&
                    AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData.Length > 0)
                {
                    args = AppDomain.CurrentDomain.SetupInformation.ActivationArguments.ActivationData;

                    if (args != null && args.Length > 0)
                    {
                        // A ClickOnce launch passes the model path as the first element of the
                        // activation data.
                        LoadModel(args[0], false);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Warning(e.Message);
                // Any exception in the ClickOnce branch, including one thrown while loading the
                // model, ends parsing here, so the command-line fallback is not tried.
                return;
            }

            // check if regular command line was used to load
            if (args == null)
            {
                try
                {
                    // GetCommandLineArgs puts the program path at index 0, so the model path is
                    // index 1. For example, "GrimrockModelToolkit.exe door.model" gives two
                    // elements and loads door.model. Extra arguments are ignored.
                    args = Environment.GetCommandLineArgs();

                    if (args != null && args.Length > 1)
                    {
                        LoadModel(args[1], false);
                    }
                }
                catch (Exception e)
                {
                    Logger.Instance.Warning(e.Message);
                }
            }
        }
#region Main Form Events
        /// <summary>
        /// Event called when our main form is closed. Closes logger also.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
           // File logging stops before the DirectX view is disposed.
           Logger.Instance.StopLoggingToAllFiles();
           mDirectXView.Dispose();
        }

        /// <summary>
        /// called after the form is shown, we use this for refreshing the status bar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_Shown(object sender, EventArgs e)
        {
            RefreshStatusBar();
        }
#endregion

#region File Menu
        // Load button
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // show dialog
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Select Grimrock Model File";
            dialog.Filter = "Grimrock Model|*.model";

            // The initial folder is chosen in this order: the last opened file's folder, then the
            // asset pack folder, then the dungeon folder.
            if (!String.IsNullOrWhiteSpace(Properties.Settings.Default.LastOpenFilePath) && Directory.Exists(Path.GetDirectoryName(Properties.Settings.Default.LastOpenFilePath)))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(Properties.Settings.Default.LastOpenFilePath);
            }
            else if (!String.IsNullOrWhiteSpace( Properties.Settings.Default.AssetPackPath) && Directory.Exists( Properties.Settings.Default.AssetPackPath ) )
            {
                dialog.InitialDirectory = Properties.Settings.Default.AssetPackPath;
            }
            else if (!String.IsNullOrWhiteSpace(Properties.Settings.Default.DungeonPath) && Directory.Exists(Properties.Settings.Default.DungeonPath))
            {
                dialog.InitialDirectory = Properties.Settings.Default.DungeonPath;
            }

            // return if they cancelled
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // save last file path
            Properties.Settings.Default.LastOpenFilePath = dialog.FileName;
            Properties.Settings.Default.Save();

            // load model
            LoadModel(dialog.FileName, false);
        }

        // Save button
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // return if there is no loaded model
            if (GMToolkit.Instance.LoadedModel == null)
            {
                MessageBox.Show("No model currently loaded.");
                return;
            }

            // show dialog
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Saving Grimrock Model File";
            dialog.Filter = "Grimrock Model|*.model";
            dialog.OverwritePrompt = true;

            // Save prefers the last save folder, then the dungeon folder, then the asset pack
            // folder. That is a different order from Open.
            if (!String.IsNullOrWhiteSpace(Properties.Settings.Default.LastSaveFilePath))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(Properties.Settings.Default.LastSaveFilePath);
            }
            else if (!String.IsNullOrWhiteSpace(Properties.Settings.Default.DungeonPath))
            {
                dialog.InitialDirectory = Properties.Settings.Default.DungeonPath;
            }
            else if (!String.IsNullOrWhiteSpace(Properties.Settings.Default.AssetPackPath))
            {
                dialog.InitialDirectory = Properties.Settings.Default.AssetPackPath;
            }

            if (GMToolkit.Instance.LoadedFilePath != null)
            {
                // After an OBJ import, LoadedFilePath holds the .obj path, so the suggested name
                // comes from that file.
                dialog.FileName = Path.GetFileName(GMToolkit.Instance.LoadedFilePath);
            }

            // return if they cancelled
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            
            // save last file path
            Properties.Settings.Default.LastSaveFilePath = dialog.FileName;
            Properties.Settings.Default.Save();

            // save model
            GMToolkit.Instance.LoadedModel.WriteToPath(dialog.FileName);
            GMToolkit.Instance.LoadedFilePath = dialog.FileName;

            RefreshWindowTitle();
            RefreshStatusBar();
        }
#endregion // File Menu
#region Tools Menu
        // material menu item
        private void materialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // exit if no model loaded
            if( GMToolkit.Instance.LoadedModel == null )
            {
                MessageBox.Show("No model currently loaded.");
                return;
            }

            // show dialog
            MaterialReplaceForm dialog = new MaterialReplaceForm();
            // The dialog gets the loaded model itself and runs modally against it.
            dialog.Model = GMToolkit.Instance.LoadedModel;
            dialog.ShowDialog();
        }

        // Import OBJ model menu item
        private void objModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // show dialog
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Importing Model";
            dialog.Filter = "Wavefront OBJ|*.obj";

            // Restore the last previously used import directory
            if (!String.IsNullOrWhiteSpace(Properties.Settings.Default.LastImportFilePath))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(Properties.Settings.Default.LastImportFilePath);
            }

            // return if they cancelled
            if( dialog.ShowDialog() != DialogResult.OK )
            {
                return;
            }

            // The whole import sits inside one try block, so a parse or conversion failure is
            // reported through Logger.Instance.Error and the current model stays loaded. The
            // import folder is saved first, so it is kept even when the import fails.
            try
            {
                // save last import directory path
                Properties.Settings.Default.LastImportFilePath = dialog.FileName;
                Properties.Settings.Default.Save();

                // load OBJ model from selected path
                GMTObjModel objModel = GMTObjModel.LoadFromPath(dialog.FileName);

                // Create and use a Grim model
                GrimModel grimModel = GMTGrimObjBridge.GrimModelFromObjModel(objModel);

                // The new model is handed to the undo manager before it becomes the loaded model.
                // The path is then set, so later saves and exports start from the .obj file name.
                GMToolkit.Instance.UndoManager.LoadItem(grimModel);
                GMToolkit.Instance.SetLoadedModel(grimModel);
                GMToolkit.Instance.LoadedFilePath = dialog.FileName;

                // Reload GUI model nodes.
                RefreshLoadedModel(true);
                RefreshStatusBar();
            }
            catch (Exception exc)
            {
                Logger.Instance.Error("Failed to import OBJ file with error: " + exc.Message);
            }
        }
        
        // Import Animation w/ Assimp
        private void assimpImporterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The import form does the work itself. The GUI is refreshed only when the form closes
            // with OK.
            ImportAssimpAnimForm importForm = new ImportAssimpAnimForm();

            if (importForm.ShowDialog() == DialogResult.OK)
            {
                RefreshLoadedModel(true);
                RefreshStatusBar();
            }
        }

        // Export to OBJ model menu item
        private void objModelToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // exit if no model loaded
            if (GMToolkit.Instance.LoadedModel == null)
            {
                MessageBox.Show("No model currently loaded.");
                return;
            }            

            // show dialog
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Exporting Model";
            dialog.Filter = "Wavefront OBJ|*.obj";
            dialog.OverwritePrompt = true;

            // Restore the last previously used export directory
            if (!String.IsNullOrWhiteSpace(Properties.Settings.Default.LastExportFilePath))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(Properties.Settings.Default.LastExportFilePath);
            }

            // Restore the last previously used file-name if it is currently loaded
            if (!String.IsNullOrEmpty(GMToolkit.Instance.LoadedFilePath))
            {
                // The suggested name drops the extension. For example, a loaded door.model
                // suggests "door", and the dialog's .obj filter applies.
                dialog.FileName = System.IO.Path.GetFileNameWithoutExtension(GMToolkit.Instance.LoadedFilePath);
            }

            // Counts only files actually written, so nodes that are skipped do not use up a suffix
            // number.
            int meshesWritten = 0;
            // return if they cancelled
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            else
            {
                // save last export directory path
                Properties.Settings.Default.LastExportFilePath = dialog.FileName;
                Properties.Settings.Default.Save();

                // write each vertex mesh to the path
                foreach (GrimModelNode node in GMToolkit.Instance.LoadedModel.Nodes)
                {
                    // Nodes without a mesh entity or mesh data produce no file. Neither does a
                    // node the bridge returns null for.
                    if ( (null != node.MeshEntity) && (node.MeshEntity.MeshData != null))
                    {
                            GMTObjModel objModel = GMTGrimObjBridge.ObjModelFromGrimModelNode(node);
                            if (objModel != null)
                            {
                                string strWriteFilename = dialog.FileName;
                                // The first mesh gets the chosen name, and later meshes get "_N"
                                // before the extension. For example, choosing door.obj for three
                                // mesh nodes writes door.obj, door_1.obj and door_2.obj in the
                                // same folder.
                                if (meshesWritten > 0)
                                {
                                    // Attempt to make sure we have a unique file-name by appending "_{number}" in between the file-name and its extension
                                    strWriteFilename = Path.Combine(Path.GetDirectoryName(dialog.FileName), Path.GetFileNameWithoutExtension(dialog.FileName) + "_" + meshesWritten + Path.GetExtension(dialog.FileName));
                                }
                                objModel.WriteToPath(strWriteFilename);

                                meshesWritten++;
                            }
                    }
                }
            }
        }

        // Reset camera menu item
        private void resetCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mDirectXView.ResetCamera();
        }

        // Take a screenshot menu item
        private void takeScreenshotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // show dialog
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Save Screenshot";
            dialog.Filter = "Portable Network Graphic|*.png";
            dialog.OverwritePrompt = true;

            // return if they cancelled
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // take screenshot
            mDirectXView.ScreenCapture(dialog.FileName);
        }

        // Edit Node Transform dialog
        private void editNodeTransformDialogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The model reference is set again on every click, so the reused dialog picks up
            // whichever model is loaded now. ReloadModel runs before Show so the dialog opens with
            // that model's data.
            editNodeTransformDialog.MainForm = this;
            editNodeTransformDialog.LoadedGrimModel = GMToolkit.Instance.LoadedModel;
            editNodeTransformDialog.ReloadModel();
            // Show is modeless, so the main window stays usable while the dialog is open.
            editNodeTransformDialog.Show();
        }
#endregion // Tools Menu
#region Help Menu
        // on about menu selected
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm form = new AboutForm();
            form.ShowDialog();
        }

        // on find log file menu selected
        private void findLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Explorer's /select switch opens the parent folder with the given item highlighted.
            // Here that item is the executable's folder, which holds console.log.
            String openFileArgs = "/select, " + Path.GetDirectoryName(Application.ExecutablePath);
            Process.Start("explorer.exe", openFileArgs);
        }
#endregion // Help Menu
#region Settings Menu
        // settings menu item handler
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SettingsForm form = new SettingsForm();
            // The status bar is refreshed after the dialog closes, whatever the user chose, so any
            // changed setting shows at once.
            form.ShowDialog();
            RefreshStatusBar();
        }
#endregion // Settings Menu
#region Render Menu

        // reload material library menu item
        private void reloadMaterialLibraryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReloadMaterials();
        }

        // wireframe checkbox
        private void wireframeModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Render toggles read the item's Checked state at click time and push it into the
            // matching Scene flag, so the menu check mark and the scene setting stay paired.
            GMToolkit.Instance.DXManager.Scene.WireframeMode = wireframeModeToolStripMenuItem.Checked;
        }

        // backface culling menu item
        private void backfaceCullingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When checked, Direct3D 9 culls faces whose vertices wind counterclockwise on screen.
            // When unchecked, Cull.None draws both sides of every face.
            GMToolkit.Instance.DXManager.Scene.CullMode = (backfaceCullingToolStripMenuItem.Checked ? SlimDX.Direct3D9.Cull.Counterclockwise : SlimDX.Direct3D9.Cull.None);
        }

        // enable grid menu item
        private void enableGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GMToolkit.Instance.DXManager.Scene.ShouldRenderGrid = enableGridToolStripMenuItem.Checked;
        }

        // enable gizmo menu item
        private void enableOriginGizmoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GMToolkit.Instance.DXManager.Scene.ShouldRenderOrigin = enableOriginGizmoToolStripMenuItem.Checked;
        }
#endregion // Render Menu
#region Model Menu
        // recalculate normals
        private void recalculateNormalsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each Model menu operation returns whether it changed the model. The GUI is
            // refreshed, and the confirmation shown, only on true.
            if (GMToolkit.Instance.RecalculateNormals())
            {
                RefreshLoadedModel(false);
                MessageBox.Show("Normals have been recalculated.");
            }
        }

        // flip normals
        private void flipVertexNormalsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the recalculate items, the flip operations show no confirmation and only
            // refresh the GUI.
            if (GMToolkit.Instance.FlipVertexNormals())
            {
                RefreshLoadedModel(false);
            }
        }

        // flip UVs
        private void flipUVMapsVerticallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if( GMToolkit.Instance.FlipTextureUVs())
            {
                RefreshLoadedModel(false);
            }
        }

        // recalculate tangents
        private void recalculateTangentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Recalculates tangents and bitangents together, then refreshes the GUI and confirms
            // with a message on success.
            if (GMToolkit.Instance.RecalculateTangents() == true)
            {
                RefreshLoadedModel(false);
                MessageBox.Show("Tangents and Bitangents have been recalculated.");
            }
        }
#endregion // Model Menu

        // rendering bone nodes menu item
        private void renderBoneNodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Bone and normal display are scene flags like the Render menu toggles, set from the
            // item's checked state.
            GMToolkit.Instance.DXManager.Scene.ShouldRenderBones = renderBoneNodesToolStripMenuItem.Checked;
        }

        // render vertex normals menu item
        private void renderVertexNormalsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GMToolkit.Instance.DXManager.Scene.ShouldRenderNormals = renderVertexNormalsToolStripMenuItem.Checked;
        }

        // render textures menu item
        private void renderTexturesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GMToolkit.Instance.DXManager.Scene.ShouldRenderTextures = renderTexturesToolStripMenuItem.Checked;
        }

        // render bounding boxes menu item
        private void renderBoundingBoxesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GMToolkit.Instance.DXManager.Scene.ShouldRenderBoundingBoxes = renderBoundingBoxesToolStripMenuItem.Checked;
        }

        // render bounding spheres menu item
        private void renderBoundingSpheresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GMToolkit.Instance.DXManager.Scene.ShouldRenderBoundingSpheres = renderBoundingSpheresToolStripMenuItem.Checked;
        }

        // render node boxes
        private void renderNodeBoxesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Render Node Boxes item drives the scene flag ShouldRenderNodeNodules.
            GMToolkit.Instance.DXManager.Scene.ShouldRenderNodeNodules = renderNodeBoxesToolStripMenuItem.Checked;
        }

        // highlight selected node boxes
        private void highlightSelectedNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Highlighting applies to the node selected in the nodes combo box, which a pick in
            // the scene can also change through Scene_OnModelNodePicked.
            GMToolkit.Instance.DXManager.Scene.ShouldHighlightNode = highlightSelectedNodeToolStripMenuItem.Checked;
        }
    }
}
