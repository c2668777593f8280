namespace GrimrockModelToolkit
{
    partial class Main
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.materialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.objModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.objModelToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sceneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetCameraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editNodeTransformDialogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadMaterialLibraryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wireframeModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backfaceCullingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recalculateNormalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recalculateTangentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renderBoneNodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.panelDirectXContainer = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageNodes = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.labelModelNodes = new System.Windows.Forms.Label();
            this.tabPageLights = new System.Windows.Forms.TabPage();
            this.tabPageAnimation = new System.Windows.Forms.TabPage();
            this.comboBoxModelNodes = new System.Windows.Forms.ComboBox();
            this.comboBoxNodeSegments = new System.Windows.Forms.ComboBox();
            this.buttonChangeAnimationDir = new System.Windows.Forms.Button();
            this.comboBoxCurrentAnimation = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.trackBarAnimationSpeed = new System.Windows.Forms.TrackBar();
            this.textBoxAnimationSpeed = new System.Windows.Forms.TextBox();
            this.comboBoxSelectedLight = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panelLightSpecularColor = new System.Windows.Forms.Panel();
            this.panelLightDiffuseColor = new System.Windows.Forms.Panel();
            this.panelLightAmbientColor = new System.Windows.Forms.Panel();
            this.textBoxLightTheta = new System.Windows.Forms.TextBox();
            this.textBoxLightPhi = new System.Windows.Forms.TextBox();
            this.textBoxLightFalloff = new System.Windows.Forms.TextBox();
            this.textBoxLightAttenuation2 = new System.Windows.Forms.TextBox();
            this.textBoxLightAttenuation1 = new System.Windows.Forms.TextBox();
            this.textBoxLightAttenuation0 = new System.Windows.Forms.TextBox();
            this.comboBoxLightType = new System.Windows.Forms.ComboBox();
            this.textBoxLightRange = new System.Windows.Forms.TextBox();
            this.assimpImporterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonLoadAnimsAssimp = new System.Windows.Forms.Button();
            this.textBoxAnimRescale = new System.Windows.Forms.TextBox();
            this.buttonAnimRescale = new System.Windows.Forms.Button();
            this.buttonSaveAnim = new System.Windows.Forms.Button();
            this.renderVertexNormalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comboBoxCurrentAnimItems = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxAnimFPS = new System.Windows.Forms.TextBox();
            this.buttonUpdateAnimData = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxAnimName = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.buttonAnimPosScale = new System.Windows.Forms.Button();
            this.buttonAnimTranslate = new System.Windows.Forms.Button();
            this.grimVec3AnimPosScale = new GMTControls.GrimVector3Control();
            this.grimVec3AnimPosTranslate = new GMTControls.GrimVector3Control();
            this.comboBoxAnimRotateAxis = new System.Windows.Forms.ComboBox();
            this.buttonAnimRotate = new System.Windows.Forms.Button();
            this.textBoxAnimRotationAmount = new System.Windows.Forms.TextBox();
            this.buttonAnimRotatePosition = new System.Windows.Forms.Button();
            this.textBoxAnimRotatePosAmount = new System.Windows.Forms.TextBox();
            this.comboBoxAnimRotatePosAxis = new System.Windows.Forms.ComboBox();
            this.linkLabelNodeSegmentInfo = new System.Windows.Forms.LinkLabel();
            this.linkLabelNodeInfo = new System.Windows.Forms.LinkLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxNodeName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSegmentSetMaterial = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.grimMatrixNodeTransform = new GMTControls.GrimMatrixControl();
            this.buttonNodeUpdate = new System.Windows.Forms.Button();
            this.buttonNodeRotate = new System.Windows.Forms.Button();
            this.textBoxNodeRotateDegrees = new System.Windows.Forms.TextBox();
            this.comboBoxNodeRotateAxis = new System.Windows.Forms.ComboBox();
            this.buttonNodeTranslate = new System.Windows.Forms.Button();
            this.textBoxNodeScale = new System.Windows.Forms.TextBox();
            this.buttonNodeScale = new System.Windows.Forms.Button();
            this.grimVec3NodeTranslate = new GMTControls.GrimVector3Control();
            this.tabPageScene = new System.Windows.Forms.TabPage();
            this.grimVec3BGModelPosition = new GMTControls.GrimVector3Control();
            this.grimVec3BGModelRotation = new GMTControls.GrimVector3Control();
            this.label26 = new System.Windows.Forms.Label();
            this.buttonBGModelsAddRoom = new System.Windows.Forms.Button();
            this.toolStripStatusLabelAssetPack = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.enableOriginGizmoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flipVertexNormalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renderTexturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label29 = new System.Windows.Forms.Label();
            this.grimVec3NodeBoundMax = new GMTControls.GrimVector3Control();
            this.label28 = new System.Windows.Forms.Label();
            this.grimVec3NodeBoundMin = new GMTControls.GrimVector3Control();
            this.label27 = new System.Windows.Forms.Label();
            this.grimVec3NodeBoundCenter = new GMTControls.GrimVector3Control();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonNodeRemove = new System.Windows.Forms.Button();
            this.buttonNodeAdd = new System.Windows.Forms.Button();
            this.comboBoxNodeParent = new System.Windows.Forms.ComboBox();
            this.renderBoundingBoxesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renderBoundingSpheresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBoxNodeBoundRadius = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.buttonNodeBoundGenerate = new System.Windows.Forms.Button();
            this.renderNodeBoxesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highlightSelectedNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonLightRemove = new System.Windows.Forms.Button();
            this.buttonLightAdd = new System.Windows.Forms.Button();
            this.takeScreenshotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageMaterials = new System.Windows.Forms.TabPage();
            this.label25 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonBGModelsClear = new System.Windows.Forms.Button();
            this.buttonBGModelDelete = new System.Windows.Forms.Button();
            this.buttonBGModelAdd = new System.Windows.Forms.Button();
            this.comboBoxBackgroundModels = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.buttonMtlDiffuseBrowse = new System.Windows.Forms.Button();
            this.textBoxMtlDiffuse = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonMtlClear = new System.Windows.Forms.Button();
            this.buttonMtlRemove = new System.Windows.Forms.Button();
            this.buttonMtlAdd = new System.Windows.Forms.Button();
            this.comboBoxMtlList = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.buttonMtlUpdate = new System.Windows.Forms.Button();
            this.textBoxMtlName = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.grimVec3LightDir = new GMTControls.GrimVector3Control();
            this.grimVec3LightPos = new GMTControls.GrimVector3Control();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.revertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comboBoxSegmentMaterial = new System.Windows.Forms.ComboBox();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonCreateIdentityAnim = new System.Windows.Forms.Button();
            this.buttonAnimItemSaveName = new System.Windows.Forms.Button();
            this.textBoxAnimItemName = new System.Windows.Forms.TextBox();
            this.flipUVMapsVerticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageNodes.SuspendLayout();
            this.tabPageAnimation.SuspendLayout();
            this.tabPageLights.SuspendLayout();
            this.tabPageScene.SuspendLayout();
            this.tabPageMaterials.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAnimationSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.modelToolStripMenuItem,
            this.renderToolStripMenuItem,
            this.sceneToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(980, 24);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripMenuItem1,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "&Save...";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.objModelToolStripMenuItem,
            this.assimpImporterToolStripMenuItem});
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Text = "&Import";
            // 
            // objModelToolStripMenuItem
            // 
            this.objModelToolStripMenuItem.Name = "objModelToolStripMenuItem";
            this.objModelToolStripMenuItem.Text = "OBJ Model...";
            this.objModelToolStripMenuItem.Click += new System.EventHandler(this.objModelToolStripMenuItem_Click);
            // 
            // assimpImporterToolStripMenuItem
            // 
            this.assimpImporterToolStripMenuItem.Name = "assimpImporterToolStripMenuItem";
            this.assimpImporterToolStripMenuItem.Text = "Assimp Importer...";
            this.assimpImporterToolStripMenuItem.Click += new System.EventHandler(this.assimpImporterToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.objModelToolStripMenuItem1});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Text = "&Export";
            // 
            // objModelToolStripMenuItem1
            // 
            this.objModelToolStripMenuItem1.Name = "objModelToolStripMenuItem1";
            this.objModelToolStripMenuItem1.Text = "OBJ Model...";
            this.objModelToolStripMenuItem1.Click += new System.EventHandler(this.objModelToolStripMenuItem1_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripMenuItem3,
            this.revertToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.Text = "Redo";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // revertToolStripMenuItem
            // 
            this.revertToolStripMenuItem.Name = "revertToolStripMenuItem";
            this.revertToolStripMenuItem.Text = "Revert";
            this.revertToolStripMenuItem.Click += new System.EventHandler(this.revertToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.materialToolStripMenuItem,
            this.editNodeTransformDialogToolStripMenuItem,
            this.toolStripMenuItem2,
            this.settingsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // materialToolStripMenuItem
            // 
            this.materialToolStripMenuItem.Name = "materialToolStripMenuItem";
            this.materialToolStripMenuItem.Text = "Replace Material...";
            this.materialToolStripMenuItem.Click += new System.EventHandler(this.materialToolStripMenuItem_Click);
            // 
            // editNodeTransformDialogToolStripMenuItem
            // 
            this.editNodeTransformDialogToolStripMenuItem.Name = "editNodeTransformDialogToolStripMenuItem";
            this.editNodeTransformDialogToolStripMenuItem.Text = "Edit Node Transform...";
            this.editNodeTransformDialogToolStripMenuItem.Click += new System.EventHandler(this.editNodeTransformDialogToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Text = "Settings...";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // modelToolStripMenuItem
            // 
            this.modelToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recalculateNormalsToolStripMenuItem,
            this.flipVertexNormalsToolStripMenuItem,
            this.flipUVMapsVerticallyToolStripMenuItem,
            this.recalculateTangentsToolStripMenuItem});
            this.modelToolStripMenuItem.Name = "modelToolStripMenuItem";
            this.modelToolStripMenuItem.Text = "&Model";
            // 
            // recalculateNormalsToolStripMenuItem
            // 
            this.recalculateNormalsToolStripMenuItem.Name = "recalculateNormalsToolStripMenuItem";
            this.recalculateNormalsToolStripMenuItem.Text = "Recalculate Normals";
            this.recalculateNormalsToolStripMenuItem.Click += new System.EventHandler(this.recalculateNormalsToolStripMenuItem_Click);
            // 
            // flipVertexNormalsToolStripMenuItem
            // 
            this.flipVertexNormalsToolStripMenuItem.Name = "flipVertexNormalsToolStripMenuItem";
            this.flipVertexNormalsToolStripMenuItem.Text = "Flip Vertex Normals";
            this.flipVertexNormalsToolStripMenuItem.Click += new System.EventHandler(this.flipVertexNormalsToolStripMenuItem_Click);
            // 
            // flipUVMapsVerticallyToolStripMenuItem
            // 
            this.flipUVMapsVerticallyToolStripMenuItem.Name = "flipUVMapsVerticallyToolStripMenuItem";
            this.flipUVMapsVerticallyToolStripMenuItem.Text = "Flip UV Maps Vertically";
            this.flipUVMapsVerticallyToolStripMenuItem.Click += new System.EventHandler(this.flipUVMapsVerticallyToolStripMenuItem_Click);
            // 
            // recalculateTangentsToolStripMenuItem
            // 
            this.recalculateTangentsToolStripMenuItem.Name = "recalculateTangentsToolStripMenuItem";
            this.recalculateTangentsToolStripMenuItem.Text = "Recalculate Tangents";
            this.recalculateTangentsToolStripMenuItem.Click += new System.EventHandler(this.recalculateTangentsToolStripMenuItem_Click);
            // 
            // renderToolStripMenuItem
            // 
            this.renderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reloadMaterialLibraryToolStripMenuItem,
            this.wireframeModeToolStripMenuItem,
            this.backfaceCullingToolStripMenuItem,
            this.enableGridToolStripMenuItem,
            this.enableOriginGizmoToolStripMenuItem,
            this.renderBoneNodesToolStripMenuItem,
            this.renderVertexNormalsToolStripMenuItem,
            this.renderTexturesToolStripMenuItem,
            this.renderBoundingBoxesToolStripMenuItem,
            this.renderBoundingSpheresToolStripMenuItem,
            this.renderNodeBoxesToolStripMenuItem,
            this.highlightSelectedNodeToolStripMenuItem});
            this.renderToolStripMenuItem.Name = "renderToolStripMenuItem";
            this.renderToolStripMenuItem.Text = "&Render";
            // 
            // reloadMaterialLibraryToolStripMenuItem
            // 
            this.reloadMaterialLibraryToolStripMenuItem.Name = "reloadMaterialLibraryToolStripMenuItem";
            this.reloadMaterialLibraryToolStripMenuItem.Text = "Reload Material Library";
            this.reloadMaterialLibraryToolStripMenuItem.Click += new System.EventHandler(this.reloadMaterialLibraryToolStripMenuItem_Click);
            // 
            // wireframeModeToolStripMenuItem
            // 
            this.wireframeModeToolStripMenuItem.Name = "wireframeModeToolStripMenuItem";
            this.wireframeModeToolStripMenuItem.CheckOnClick = true;
            this.wireframeModeToolStripMenuItem.Text = "Wireframe Mode";
            this.wireframeModeToolStripMenuItem.Click += new System.EventHandler(this.wireframeModeToolStripMenuItem_Click);
            // 
            // backfaceCullingToolStripMenuItem
            // 
            this.backfaceCullingToolStripMenuItem.Name = "backfaceCullingToolStripMenuItem";
            this.backfaceCullingToolStripMenuItem.CheckOnClick = true;
            this.backfaceCullingToolStripMenuItem.Text = "Backface Culling";
            this.backfaceCullingToolStripMenuItem.Click += new System.EventHandler(this.backfaceCullingToolStripMenuItem_Click);
            // 
            // enableGridToolStripMenuItem
            // 
            this.enableGridToolStripMenuItem.Name = "enableGridToolStripMenuItem";
            this.enableGridToolStripMenuItem.CheckOnClick = true;
            this.enableGridToolStripMenuItem.Checked = true;
            this.enableGridToolStripMenuItem.Text = "Grid";
            this.enableGridToolStripMenuItem.Click += new System.EventHandler(this.enableGridToolStripMenuItem_Click);
            // 
            // enableOriginGizmoToolStripMenuItem
            // 
            this.enableOriginGizmoToolStripMenuItem.Name = "enableOriginGizmoToolStripMenuItem";
            this.enableOriginGizmoToolStripMenuItem.CheckOnClick = true;
            this.enableOriginGizmoToolStripMenuItem.Checked = true;
            this.enableOriginGizmoToolStripMenuItem.Text = "Origin Gizmo";
            this.enableOriginGizmoToolStripMenuItem.Click += new System.EventHandler(this.enableOriginGizmoToolStripMenuItem_Click);
            // 
            // renderBoneNodesToolStripMenuItem
            // 
            this.renderBoneNodesToolStripMenuItem.Name = "renderBoneNodesToolStripMenuItem";
            this.renderBoneNodesToolStripMenuItem.CheckOnClick = true;
            this.renderBoneNodesToolStripMenuItem.Text = "Bones";
            this.renderBoneNodesToolStripMenuItem.Click += new System.EventHandler(this.renderBoneNodesToolStripMenuItem_Click);
            // 
            // renderVertexNormalsToolStripMenuItem
            // 
            this.renderVertexNormalsToolStripMenuItem.Name = "renderVertexNormalsToolStripMenuItem";
            this.renderVertexNormalsToolStripMenuItem.CheckOnClick = true;
            this.renderVertexNormalsToolStripMenuItem.Text = "Vertex Normals";
            this.renderVertexNormalsToolStripMenuItem.Click += new System.EventHandler(this.renderVertexNormalsToolStripMenuItem_Click);
            // 
            // renderTexturesToolStripMenuItem
            // 
            this.renderTexturesToolStripMenuItem.Name = "renderTexturesToolStripMenuItem";
            this.renderTexturesToolStripMenuItem.CheckOnClick = true;
            this.renderTexturesToolStripMenuItem.Checked = true;
            this.renderTexturesToolStripMenuItem.Text = "Textures";
            this.renderTexturesToolStripMenuItem.Click += new System.EventHandler(this.renderTexturesToolStripMenuItem_Click);
            // 
            // renderBoundingBoxesToolStripMenuItem
            // 
            this.renderBoundingBoxesToolStripMenuItem.Name = "renderBoundingBoxesToolStripMenuItem";
            this.renderBoundingBoxesToolStripMenuItem.CheckOnClick = true;
            this.renderBoundingBoxesToolStripMenuItem.Text = "Bounding Boxes";
            this.renderBoundingBoxesToolStripMenuItem.Click += new System.EventHandler(this.renderBoundingBoxesToolStripMenuItem_Click);
            // 
            // renderBoundingSpheresToolStripMenuItem
            // 
            this.renderBoundingSpheresToolStripMenuItem.Name = "renderBoundingSpheresToolStripMenuItem";
            this.renderBoundingSpheresToolStripMenuItem.CheckOnClick = true;
            this.renderBoundingSpheresToolStripMenuItem.Text = "Bounding Spheres";
            this.renderBoundingSpheresToolStripMenuItem.Click += new System.EventHandler(this.renderBoundingSpheresToolStripMenuItem_Click);
            // 
            // renderNodeBoxesToolStripMenuItem
            // 
            this.renderNodeBoxesToolStripMenuItem.Name = "renderNodeBoxesToolStripMenuItem";
            this.renderNodeBoxesToolStripMenuItem.CheckOnClick = true;
            this.renderNodeBoxesToolStripMenuItem.Text = "Node Boxes";
            this.renderNodeBoxesToolStripMenuItem.Click += new System.EventHandler(this.renderNodeBoxesToolStripMenuItem_Click);
            // 
            // highlightSelectedNodeToolStripMenuItem
            // 
            this.highlightSelectedNodeToolStripMenuItem.Name = "highlightSelectedNodeToolStripMenuItem";
            this.highlightSelectedNodeToolStripMenuItem.CheckOnClick = true;
            this.highlightSelectedNodeToolStripMenuItem.Checked = true;
            this.highlightSelectedNodeToolStripMenuItem.Text = "Highlight Selected Node";
            this.highlightSelectedNodeToolStripMenuItem.Click += new System.EventHandler(this.highlightSelectedNodeToolStripMenuItem_Click);
            // 
            // sceneToolStripMenuItem
            // 
            this.sceneToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetCameraToolStripMenuItem,
            this.takeScreenshotToolStripMenuItem});
            this.sceneToolStripMenuItem.Name = "sceneToolStripMenuItem";
            this.sceneToolStripMenuItem.Text = "&Scene";
            // 
            // resetCameraToolStripMenuItem
            // 
            this.resetCameraToolStripMenuItem.Name = "resetCameraToolStripMenuItem";
            this.resetCameraToolStripMenuItem.Text = "Reset Camera";
            this.resetCameraToolStripMenuItem.Click += new System.EventHandler(this.resetCameraToolStripMenuItem_Click);
            // 
            // takeScreenshotToolStripMenuItem
            // 
            this.takeScreenshotToolStripMenuItem.Name = "takeScreenshotToolStripMenuItem";
            this.takeScreenshotToolStripMenuItem.Text = "Take Screenshot...";
            this.takeScreenshotToolStripMenuItem.Click += new System.EventHandler(this.takeScreenshotToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userManualToolStripMenuItem,
            this.findLogFileToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // userManualToolStripMenuItem
            // 
            this.userManualToolStripMenuItem.Name = "userManualToolStripMenuItem";
            this.userManualToolStripMenuItem.Text = "User Manual";
            this.userManualToolStripMenuItem.Click += new System.EventHandler(this.userManualToolStripMenuItem_Click);
            // 
            // findLogFileToolStripMenuItem
            // 
            this.findLogFileToolStripMenuItem.Name = "findLogFileToolStripMenuItem";
            this.findLogFileToolStripMenuItem.Text = "Find Log File";
            this.findLogFileToolStripMenuItem.Click += new System.EventHandler(this.findLogFileToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabelAssetPack});
            this.statusStrip1.Location = new System.Drawing.Point(0, 658);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(980, 22);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "Ready";
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Text = "";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Text = "|";
            // 
            // toolStripStatusLabelAssetPack
            // 
            this.toolStripStatusLabelAssetPack.Name = "toolStripStatusLabelAssetPack";
            this.toolStripStatusLabelAssetPack.Text = "Asset Pack Not Found (Click Here)";
            this.toolStripStatusLabelAssetPack.Click += new System.EventHandler(this.toolStripStatusLabelAssetPack_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Location = new System.Drawing.Point(0, 24);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Size = new System.Drawing.Size(980, 634);
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Panel1.Controls.Add(this.panelDirectXContainer);
            this.splitContainer.Panel2.Controls.Add(this.tabControl);
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.SplitterDistance = 620;
            // 
            // panelDirectXContainer
            // 
            this.panelDirectXContainer.Location = new System.Drawing.Point(0, 0);
            this.panelDirectXContainer.Name = "panelDirectXContainer";
            this.panelDirectXContainer.Size = new System.Drawing.Size(620, 634);
            this.panelDirectXContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageNodes);
            this.tabControl.Controls.Add(this.tabPageAnimation);
            this.tabControl.Controls.Add(this.tabPageLights);
            this.tabControl.Controls.Add(this.tabPageScene);
            this.tabControl.Controls.Add(this.tabPageMaterials);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(356, 634);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.SelectedIndex = 0;
            // 
            // labelModelNodes
            // 
            this.labelModelNodes.AutoSize = true;
            this.labelModelNodes.Location = new System.Drawing.Point(6, 12);
            this.labelModelNodes.Name = "labelModelNodes";
            this.labelModelNodes.Text = "Model Nodes";
            // 
            // linkLabelNodeInfo
            // 
            this.linkLabelNodeInfo.AutoSize = true;
            this.linkLabelNodeInfo.Location = new System.Drawing.Point(300, 12);
            this.linkLabelNodeInfo.Name = "linkLabelNodeInfo";
            this.linkLabelNodeInfo.Text = "Info";
            // 
            // comboBoxModelNodes
            // 
            this.comboBoxModelNodes.Location = new System.Drawing.Point(6, 28);
            this.comboBoxModelNodes.Name = "comboBoxModelNodes";
            this.comboBoxModelNodes.Size = new System.Drawing.Size(336, 21);
            this.comboBoxModelNodes.TabIndex = 1;
            this.comboBoxModelNodes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModelNodes.SelectedIndexChanged += new System.EventHandler(this.comboBoxModelNodes_SelectedIndexChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 54);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Size = new System.Drawing.Size(336, 29);
            this.tableLayoutPanel2.TabIndex = 2;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.buttonNodeAdd, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonNodeRemove, 1, 0);
            this.tableLayoutPanel2.RowCount = 1;
            // 
            // buttonNodeAdd
            // 
            this.buttonNodeAdd.Name = "buttonNodeAdd";
            this.buttonNodeAdd.Text = "Add Node";
            this.buttonNodeAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonNodeAdd.TabIndex = 0;
            this.buttonNodeAdd.Click += new System.EventHandler(this.buttonNodeAdd_Click);
            // 
            // buttonNodeRemove
            // 
            this.buttonNodeRemove.Name = "buttonNodeRemove";
            this.buttonNodeRemove.Text = "Remove Node";
            this.buttonNodeRemove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonNodeRemove.TabIndex = 1;
            this.buttonNodeRemove.Click += new System.EventHandler(this.buttonNodeRemove_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 94);
            this.label4.Name = "label4";
            this.label4.Text = "Name";
            // 
            // textBoxNodeName
            // 
            this.textBoxNodeName.Location = new System.Drawing.Point(90, 90);
            this.textBoxNodeName.Name = "textBoxNodeName";
            this.textBoxNodeName.Size = new System.Drawing.Size(252, 20);
            this.textBoxNodeName.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 120);
            this.label2.Name = "label2";
            this.label2.Text = "Parent";
            // 
            // comboBoxNodeParent
            // 
            this.comboBoxNodeParent.Location = new System.Drawing.Point(90, 116);
            this.comboBoxNodeParent.Name = "comboBoxNodeParent";
            this.comboBoxNodeParent.Size = new System.Drawing.Size(252, 21);
            this.comboBoxNodeParent.TabIndex = 4;
            this.comboBoxNodeParent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 148);
            this.label1.Name = "label1";
            this.label1.Text = "Transform";
            // 
            // grimMatrixNodeTransform
            // 
            this.grimMatrixNodeTransform.Location = new System.Drawing.Point(90, 144);
            this.grimMatrixNodeTransform.Name = "grimMatrixNodeTransform";
            this.grimMatrixNodeTransform.Size = new System.Drawing.Size(252, 89);
            this.grimMatrixNodeTransform.TabIndex = 5;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 244);
            this.label27.Name = "label27";
            this.label27.Text = "Bound Center";
            // 
            // grimVec3NodeBoundCenter
            // 
            this.grimVec3NodeBoundCenter.Location = new System.Drawing.Point(90, 238);
            this.grimVec3NodeBoundCenter.Name = "grimVec3NodeBoundCenter";
            this.grimVec3NodeBoundCenter.Size = new System.Drawing.Size(252, 26);
            this.grimVec3NodeBoundCenter.TabIndex = 6;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(6, 272);
            this.label28.Name = "label28";
            this.label28.Text = "Bound Min";
            // 
            // grimVec3NodeBoundMin
            // 
            this.grimVec3NodeBoundMin.Location = new System.Drawing.Point(90, 266);
            this.grimVec3NodeBoundMin.Name = "grimVec3NodeBoundMin";
            this.grimVec3NodeBoundMin.Size = new System.Drawing.Size(252, 26);
            this.grimVec3NodeBoundMin.TabIndex = 7;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 300);
            this.label29.Name = "label29";
            this.label29.Text = "Bound Max";
            // 
            // grimVec3NodeBoundMax
            // 
            this.grimVec3NodeBoundMax.Location = new System.Drawing.Point(90, 294);
            this.grimVec3NodeBoundMax.Name = "grimVec3NodeBoundMax";
            this.grimVec3NodeBoundMax.Size = new System.Drawing.Size(252, 26);
            this.grimVec3NodeBoundMax.TabIndex = 8;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 328);
            this.label30.Name = "label30";
            this.label30.Text = "Bound Radius";
            // 
            // textBoxNodeBoundRadius
            // 
            this.textBoxNodeBoundRadius.Location = new System.Drawing.Point(90, 324);
            this.textBoxNodeBoundRadius.Name = "textBoxNodeBoundRadius";
            this.textBoxNodeBoundRadius.Size = new System.Drawing.Size(120, 20);
            this.textBoxNodeBoundRadius.TabIndex = 9;
            // 
            // buttonNodeBoundGenerate
            // 
            this.buttonNodeBoundGenerate.Location = new System.Drawing.Point(216, 322);
            this.buttonNodeBoundGenerate.Name = "buttonNodeBoundGenerate";
            this.buttonNodeBoundGenerate.Size = new System.Drawing.Size(126, 23);
            this.buttonNodeBoundGenerate.Text = "Generate Bounds";
            this.buttonNodeBoundGenerate.TabIndex = 10;
            this.buttonNodeBoundGenerate.Click += new System.EventHandler(this.buttonNodeBoundGenerate_Click);
            // 
            // buttonNodeUpdate
            // 
            this.buttonNodeUpdate.Location = new System.Drawing.Point(216, 350);
            this.buttonNodeUpdate.Name = "buttonNodeUpdate";
            this.buttonNodeUpdate.Size = new System.Drawing.Size(126, 23);
            this.buttonNodeUpdate.Text = "Update Node";
            this.buttonNodeUpdate.TabIndex = 11;
            this.buttonNodeUpdate.Click += new System.EventHandler(this.buttonNodeUpdate_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 390);
            this.label3.Name = "label3";
            this.label3.Text = "Segments";
            // 
            // linkLabelNodeSegmentInfo
            // 
            this.linkLabelNodeSegmentInfo.AutoSize = true;
            this.linkLabelNodeSegmentInfo.Location = new System.Drawing.Point(300, 390);
            this.linkLabelNodeSegmentInfo.Name = "linkLabelNodeSegmentInfo";
            this.linkLabelNodeSegmentInfo.Text = "Info";
            // 
            // comboBoxNodeSegments
            // 
            this.comboBoxNodeSegments.Location = new System.Drawing.Point(6, 406);
            this.comboBoxNodeSegments.Name = "comboBoxNodeSegments";
            this.comboBoxNodeSegments.Size = new System.Drawing.Size(336, 21);
            this.comboBoxNodeSegments.TabIndex = 12;
            this.comboBoxNodeSegments.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNodeSegments.SelectedIndexChanged += new System.EventHandler(this.comboBoxNodeSegments_SelectedIndexChanged);
            // 
            // comboBoxSegmentMaterial
            // 
            this.comboBoxSegmentMaterial.Location = new System.Drawing.Point(6, 434);
            this.comboBoxSegmentMaterial.Name = "comboBoxSegmentMaterial";
            this.comboBoxSegmentMaterial.Size = new System.Drawing.Size(252, 21);
            this.comboBoxSegmentMaterial.Text = "";
            this.comboBoxSegmentMaterial.TabIndex = 13;
            // 
            // buttonSegmentSetMaterial
            // 
            this.buttonSegmentSetMaterial.Location = new System.Drawing.Point(264, 433);
            this.buttonSegmentSetMaterial.Name = "buttonSegmentSetMaterial";
            this.buttonSegmentSetMaterial.Size = new System.Drawing.Size(78, 23);
            this.buttonSegmentSetMaterial.Text = "Set Material";
            this.buttonSegmentSetMaterial.TabIndex = 14;
            this.buttonSegmentSetMaterial.Click += new System.EventHandler(this.buttonSegmentSetMaterial_Click);
            // 
            // grimVec3NodeTranslate
            // 
            this.grimVec3NodeTranslate.Location = new System.Drawing.Point(6, 474);
            this.grimVec3NodeTranslate.Name = "grimVec3NodeTranslate";
            this.grimVec3NodeTranslate.Size = new System.Drawing.Size(252, 26);
            this.grimVec3NodeTranslate.TabIndex = 15;
            // 
            // buttonNodeTranslate
            // 
            this.buttonNodeTranslate.Location = new System.Drawing.Point(264, 475);
            this.buttonNodeTranslate.Name = "buttonNodeTranslate";
            this.buttonNodeTranslate.Size = new System.Drawing.Size(78, 23);
            this.buttonNodeTranslate.Text = "Translate";
            this.buttonNodeTranslate.TabIndex = 16;
            this.buttonNodeTranslate.Click += new System.EventHandler(this.buttonNodeTranslate_Click);
            // 
            // textBoxNodeScale
            // 
            this.textBoxNodeScale.Location = new System.Drawing.Point(6, 506);
            this.textBoxNodeScale.Name = "textBoxNodeScale";
            this.textBoxNodeScale.Size = new System.Drawing.Size(252, 20);
            this.textBoxNodeScale.TabIndex = 17;
            this.textBoxNodeScale.Text = "1";
            // 
            // buttonNodeScale
            // 
            this.buttonNodeScale.Location = new System.Drawing.Point(264, 504);
            this.buttonNodeScale.Name = "buttonNodeScale";
            this.buttonNodeScale.Size = new System.Drawing.Size(78, 23);
            this.buttonNodeScale.Text = "Scale";
            this.buttonNodeScale.TabIndex = 18;
            this.buttonNodeScale.Click += new System.EventHandler(this.buttonNodeScale_Click);
            // 
            // comboBoxNodeRotateAxis
            // 
            this.comboBoxNodeRotateAxis.Location = new System.Drawing.Point(6, 536);
            this.comboBoxNodeRotateAxis.Name = "comboBoxNodeRotateAxis";
            this.comboBoxNodeRotateAxis.Size = new System.Drawing.Size(120, 21);
            this.comboBoxNodeRotateAxis.TabIndex = 19;
            this.comboBoxNodeRotateAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNodeRotateAxis.Items.AddRange(new object[] {
            "X",
            "Y",
            "Z"});
            // 
            // textBoxNodeRotateDegrees
            // 
            this.textBoxNodeRotateDegrees.Location = new System.Drawing.Point(132, 536);
            this.textBoxNodeRotateDegrees.Name = "textBoxNodeRotateDegrees";
            this.textBoxNodeRotateDegrees.Size = new System.Drawing.Size(126, 20);
            this.textBoxNodeRotateDegrees.TabIndex = 20;
            this.textBoxNodeRotateDegrees.Text = "90";
            // 
            // buttonNodeRotate
            // 
            this.buttonNodeRotate.Location = new System.Drawing.Point(264, 535);
            this.buttonNodeRotate.Name = "buttonNodeRotate";
            this.buttonNodeRotate.Size = new System.Drawing.Size(78, 23);
            this.buttonNodeRotate.Text = "Rotate";
            this.buttonNodeRotate.TabIndex = 21;
            this.buttonNodeRotate.Click += new System.EventHandler(this.buttonNodeRotate_Click);
            // 
            // buttonChangeAnimationDir
            // 
            this.buttonChangeAnimationDir.Location = new System.Drawing.Point(6, 8);
            this.buttonChangeAnimationDir.Name = "buttonChangeAnimationDir";
            this.buttonChangeAnimationDir.Size = new System.Drawing.Size(165, 23);
            this.buttonChangeAnimationDir.Text = "Load Animation Folder...";
            this.buttonChangeAnimationDir.TabIndex = 1;
            this.buttonChangeAnimationDir.Click += new System.EventHandler(this.buttonChangeAnimationDir_Click);
            // 
            // buttonLoadAnimsAssimp
            // 
            this.buttonLoadAnimsAssimp.Location = new System.Drawing.Point(177, 8);
            this.buttonLoadAnimsAssimp.Name = "buttonLoadAnimsAssimp";
            this.buttonLoadAnimsAssimp.Size = new System.Drawing.Size(165, 23);
            this.buttonLoadAnimsAssimp.Text = "Load via Assimp...";
            this.buttonLoadAnimsAssimp.TabIndex = 2;
            this.buttonLoadAnimsAssimp.Click += new System.EventHandler(this.buttonLoadAnimsAssimp_Click);
            // 
            // buttonCreateIdentityAnim
            // 
            this.buttonCreateIdentityAnim.Location = new System.Drawing.Point(6, 36);
            this.buttonCreateIdentityAnim.Name = "buttonCreateIdentityAnim";
            this.buttonCreateIdentityAnim.Size = new System.Drawing.Size(336, 23);
            this.buttonCreateIdentityAnim.Text = "Create Identity Animation";
            this.buttonCreateIdentityAnim.TabIndex = 3;
            this.buttonCreateIdentityAnim.Click += new System.EventHandler(this.buttonCreateIdentityAnim_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 74);
            this.label5.Name = "label5";
            this.label5.Text = "Animation";
            // 
            // comboBoxCurrentAnimation
            // 
            this.comboBoxCurrentAnimation.Location = new System.Drawing.Point(90, 70);
            this.comboBoxCurrentAnimation.Name = "comboBoxCurrentAnimation";
            this.comboBoxCurrentAnimation.Size = new System.Drawing.Size(252, 21);
            this.comboBoxCurrentAnimation.TabIndex = 4;
            this.comboBoxCurrentAnimation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCurrentAnimation.SelectedIndexChanged += new System.EventHandler(this.comboBoxCurrentAnimation_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 102);
            this.label23.Name = "label23";
            this.label23.Text = "Name";
            // 
            // textBoxAnimName
            // 
            this.textBoxAnimName.Location = new System.Drawing.Point(90, 98);
            this.textBoxAnimName.Name = "textBoxAnimName";
            this.textBoxAnimName.Size = new System.Drawing.Size(252, 20);
            this.textBoxAnimName.TabIndex = 5;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 128);
            this.label24.Name = "label24";
            this.label24.Text = "FPS";
            // 
            // textBoxAnimFPS
            // 
            this.textBoxAnimFPS.Location = new System.Drawing.Point(90, 124);
            this.textBoxAnimFPS.Name = "textBoxAnimFPS";
            this.textBoxAnimFPS.Size = new System.Drawing.Size(120, 20);
            this.textBoxAnimFPS.TabIndex = 6;
            // 
            // buttonUpdateAnimData
            // 
            this.buttonUpdateAnimData.Location = new System.Drawing.Point(216, 122);
            this.buttonUpdateAnimData.Name = "buttonUpdateAnimData";
            this.buttonUpdateAnimData.Size = new System.Drawing.Size(126, 23);
            this.buttonUpdateAnimData.Text = "Update";
            this.buttonUpdateAnimData.TabIndex = 7;
            this.buttonUpdateAnimData.Click += new System.EventHandler(this.buttonUpdateAnimData_Click);
            // 
            // buttonSaveAnim
            // 
            this.buttonSaveAnim.Location = new System.Drawing.Point(216, 150);
            this.buttonSaveAnim.Name = "buttonSaveAnim";
            this.buttonSaveAnim.Size = new System.Drawing.Size(126, 23);
            this.buttonSaveAnim.Text = "Save Animation...";
            this.buttonSaveAnim.TabIndex = 8;
            this.buttonSaveAnim.Click += new System.EventHandler(this.buttonSaveAnim_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 190);
            this.label6.Name = "label6";
            this.label6.Text = "Speed";
            // 
            // trackBarAnimationSpeed
            // 
            this.trackBarAnimationSpeed.Location = new System.Drawing.Point(90, 182);
            this.trackBarAnimationSpeed.Name = "trackBarAnimationSpeed";
            this.trackBarAnimationSpeed.Size = new System.Drawing.Size(190, 45);
            this.trackBarAnimationSpeed.TabIndex = 9;
            this.trackBarAnimationSpeed.Maximum = 40;
            this.trackBarAnimationSpeed.Value = 10;
            this.trackBarAnimationSpeed.ValueChanged += new System.EventHandler(this.trackBarAnimationSpeed_ValueChanged);
            // 
            // textBoxAnimationSpeed
            // 
            this.textBoxAnimationSpeed.Location = new System.Drawing.Point(286, 186);
            this.textBoxAnimationSpeed.Name = "textBoxAnimationSpeed";
            this.textBoxAnimationSpeed.Size = new System.Drawing.Size(56, 20);
            this.textBoxAnimationSpeed.TabIndex = 10;
            this.textBoxAnimationSpeed.Text = "1.00";
            this.textBoxAnimationSpeed.TextChanged += new System.EventHandler(this.textBoxAnimationSpeed_TextChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 240);
            this.label21.Name = "label21";
            this.label21.Text = "Items";
            // 
            // comboBoxCurrentAnimItems
            // 
            this.comboBoxCurrentAnimItems.Location = new System.Drawing.Point(90, 236);
            this.comboBoxCurrentAnimItems.Name = "comboBoxCurrentAnimItems";
            this.comboBoxCurrentAnimItems.Size = new System.Drawing.Size(252, 21);
            this.comboBoxCurrentAnimItems.TabIndex = 11;
            this.comboBoxCurrentAnimItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCurrentAnimItems.SelectedIndexChanged += new System.EventHandler(this.comboBoxCurrentAnimItems_SelectedIndexChanged);
            // 
            // textBoxAnimItemName
            // 
            this.textBoxAnimItemName.Location = new System.Drawing.Point(90, 264);
            this.textBoxAnimItemName.Name = "textBoxAnimItemName";
            this.textBoxAnimItemName.Size = new System.Drawing.Size(166, 20);
            this.textBoxAnimItemName.TabIndex = 12;
            // 
            // buttonAnimItemSaveName
            // 
            this.buttonAnimItemSaveName.Location = new System.Drawing.Point(262, 262);
            this.buttonAnimItemSaveName.Name = "buttonAnimItemSaveName";
            this.buttonAnimItemSaveName.Size = new System.Drawing.Size(80, 23);
            this.buttonAnimItemSaveName.Text = "Rename";
            this.buttonAnimItemSaveName.TabIndex = 13;
            this.buttonAnimItemSaveName.Click += new System.EventHandler(this.buttonAnimItemSaveName_Click);
            // 
            // grimVec3AnimPosTranslate
            // 
            this.grimVec3AnimPosTranslate.Location = new System.Drawing.Point(6, 300);
            this.grimVec3AnimPosTranslate.Name = "grimVec3AnimPosTranslate";
            this.grimVec3AnimPosTranslate.Size = new System.Drawing.Size(252, 26);
            this.grimVec3AnimPosTranslate.TabIndex = 14;
            // 
            // buttonAnimTranslate
            // 
            this.buttonAnimTranslate.Location = new System.Drawing.Point(264, 301);
            this.buttonAnimTranslate.Name = "buttonAnimTranslate";
            this.buttonAnimTranslate.Size = new System.Drawing.Size(78, 23);
            this.buttonAnimTranslate.Text = "Translate";
            this.buttonAnimTranslate.TabIndex = 15;
            this.buttonAnimTranslate.Click += new System.EventHandler(this.buttonAnimTranslate_Click);
            // 
            // grimVec3AnimPosScale
            // 
            this.grimVec3AnimPosScale.Location = new System.Drawing.Point(6, 332);
            this.grimVec3AnimPosScale.Name = "grimVec3AnimPosScale";
            this.grimVec3AnimPosScale.Size = new System.Drawing.Size(252, 26);
            this.grimVec3AnimPosScale.TabIndex = 16;
            // 
            // buttonAnimPosScale
            // 
            this.buttonAnimPosScale.Location = new System.Drawing.Point(264, 333);
            this.buttonAnimPosScale.Name = "buttonAnimPosScale";
            this.buttonAnimPosScale.Size = new System.Drawing.Size(78, 23);
            this.buttonAnimPosScale.Text = "Scale Pos.";
            this.buttonAnimPosScale.TabIndex = 17;
            this.buttonAnimPosScale.Click += new System.EventHandler(this.buttonAnimPosScale_Click);
            // 
            // textBoxAnimRescale
            // 
            this.textBoxAnimRescale.Location = new System.Drawing.Point(6, 366);
            this.textBoxAnimRescale.Name = "textBoxAnimRescale";
            this.textBoxAnimRescale.Size = new System.Drawing.Size(252, 20);
            this.textBoxAnimRescale.TabIndex = 18;
            this.textBoxAnimRescale.Text = "1";
            // 
            // buttonAnimRescale
            // 
            this.buttonAnimRescale.Location = new System.Drawing.Point(264, 364);
            this.buttonAnimRescale.Name = "buttonAnimRescale";
            this.buttonAnimRescale.Size = new System.Drawing.Size(78, 23);
            this.buttonAnimRescale.Text = "Rescale";
            this.buttonAnimRescale.TabIndex = 19;
            this.buttonAnimRescale.Click += new System.EventHandler(this.buttonAnimRescale_Click);
            // 
            // comboBoxAnimRotateAxis
            // 
            this.comboBoxAnimRotateAxis.Location = new System.Drawing.Point(6, 396);
            this.comboBoxAnimRotateAxis.Name = "comboBoxAnimRotateAxis";
            this.comboBoxAnimRotateAxis.Size = new System.Drawing.Size(120, 21);
            this.comboBoxAnimRotateAxis.TabIndex = 20;
            this.comboBoxAnimRotateAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAnimRotateAxis.Items.AddRange(new object[] {
            "X",
            "Y",
            "Z"});
            // 
            // textBoxAnimRotationAmount
            // 
            this.textBoxAnimRotationAmount.Location = new System.Drawing.Point(132, 396);
            this.textBoxAnimRotationAmount.Name = "textBoxAnimRotationAmount";
            this.textBoxAnimRotationAmount.Size = new System.Drawing.Size(126, 20);
            this.textBoxAnimRotationAmount.TabIndex = 21;
            // 
            // buttonAnimRotate
            // 
            this.buttonAnimRotate.Location = new System.Drawing.Point(264, 395);
            this.buttonAnimRotate.Name = "buttonAnimRotate";
            this.buttonAnimRotate.Size = new System.Drawing.Size(78, 23);
            this.buttonAnimRotate.Text = "Rotate";
            this.buttonAnimRotate.TabIndex = 22;
            this.buttonAnimRotate.Click += new System.EventHandler(this.buttonAnimRotate_Click);
            // 
            // comboBoxAnimRotatePosAxis
            // 
            this.comboBoxAnimRotatePosAxis.Location = new System.Drawing.Point(6, 426);
            this.comboBoxAnimRotatePosAxis.Name = "comboBoxAnimRotatePosAxis";
            this.comboBoxAnimRotatePosAxis.Size = new System.Drawing.Size(120, 21);
            this.comboBoxAnimRotatePosAxis.TabIndex = 23;
            this.comboBoxAnimRotatePosAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAnimRotatePosAxis.Items.AddRange(new object[] {
            "X",
            "Y",
            "Z"});
            // 
            // textBoxAnimRotatePosAmount
            // 
            this.textBoxAnimRotatePosAmount.Location = new System.Drawing.Point(132, 426);
            this.textBoxAnimRotatePosAmount.Name = "textBoxAnimRotatePosAmount";
            this.textBoxAnimRotatePosAmount.Size = new System.Drawing.Size(126, 20);
            this.textBoxAnimRotatePosAmount.TabIndex = 24;
            // 
            // buttonAnimRotatePosition
            // 
            this.buttonAnimRotatePosition.Location = new System.Drawing.Point(264, 425);
            this.buttonAnimRotatePosition.Name = "buttonAnimRotatePosition";
            this.buttonAnimRotatePosition.Size = new System.Drawing.Size(78, 23);
            this.buttonAnimRotatePosition.Text = "Rotate Pos.";
            this.buttonAnimRotatePosition.TabIndex = 25;
            this.buttonAnimRotatePosition.Click += new System.EventHandler(this.buttonAnimRotatePosition_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 12);
            this.label7.Name = "label7";
            this.label7.Text = "Light";
            // 
            // comboBoxSelectedLight
            // 
            this.comboBoxSelectedLight.Location = new System.Drawing.Point(90, 8);
            this.comboBoxSelectedLight.Name = "comboBoxSelectedLight";
            this.comboBoxSelectedLight.Size = new System.Drawing.Size(252, 21);
            this.comboBoxSelectedLight.TabIndex = 1;
            this.comboBoxSelectedLight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectedLight.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectedLight_SelectedIndexChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Location = new System.Drawing.Point(6, 34);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Size = new System.Drawing.Size(336, 29);
            this.tableLayoutPanel3.TabIndex = 2;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.buttonLightAdd, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonLightRemove, 1, 0);
            this.tableLayoutPanel3.RowCount = 1;
            // 
            // buttonLightAdd
            // 
            this.buttonLightAdd.Name = "buttonLightAdd";
            this.buttonLightAdd.Text = "Add Light";
            this.buttonLightAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonLightAdd.TabIndex = 0;
            this.buttonLightAdd.Click += new System.EventHandler(this.buttonLightAdd_Click);
            // 
            // buttonLightRemove
            // 
            this.buttonLightRemove.Name = "buttonLightRemove";
            this.buttonLightRemove.Text = "Remove Light";
            this.buttonLightRemove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonLightRemove.TabIndex = 1;
            this.buttonLightRemove.Click += new System.EventHandler(this.buttonLightRemove_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 74);
            this.label8.Name = "label8";
            this.label8.Text = "Type";
            // 
            // comboBoxLightType
            // 
            this.comboBoxLightType.Location = new System.Drawing.Point(90, 70);
            this.comboBoxLightType.Name = "comboBoxLightType";
            this.comboBoxLightType.Size = new System.Drawing.Size(252, 21);
            this.comboBoxLightType.TabIndex = 3;
            this.comboBoxLightType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLightType.SelectedIndexChanged += new System.EventHandler(this.comboBoxLightType_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 102);
            this.label9.Name = "label9";
            this.label9.Text = "Position";
            // 
            // grimVec3LightPos
            // 
            this.grimVec3LightPos.Location = new System.Drawing.Point(90, 96);
            this.grimVec3LightPos.Name = "grimVec3LightPos";
            this.grimVec3LightPos.Size = new System.Drawing.Size(252, 26);
            this.grimVec3LightPos.TabIndex = 4;
            this.grimVec3LightPos.ValueChangedEvent += new System.EventHandler(this.lightForm_ComponentTextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 130);
            this.label10.Name = "label10";
            this.label10.Text = "Direction";
            // 
            // grimVec3LightDir
            // 
            this.grimVec3LightDir.Location = new System.Drawing.Point(90, 124);
            this.grimVec3LightDir.Name = "grimVec3LightDir";
            this.grimVec3LightDir.Size = new System.Drawing.Size(252, 26);
            this.grimVec3LightDir.TabIndex = 5;
            this.grimVec3LightDir.ValueChangedEvent += new System.EventHandler(this.lightForm_ComponentTextChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 158);
            this.label11.Name = "label11";
            this.label11.Text = "Attenuation 0";
            // 
            // textBoxLightAttenuation0
            // 
            this.textBoxLightAttenuation0.Location = new System.Drawing.Point(90, 154);
            this.textBoxLightAttenuation0.Name = "textBoxLightAttenuation0";
            this.textBoxLightAttenuation0.Size = new System.Drawing.Size(120, 20);
            this.textBoxLightAttenuation0.TabIndex = 6;
            this.textBoxLightAttenuation0.TextChanged += new System.EventHandler(this.lightForm_ComponentTextChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 184);
            this.label12.Name = "label12";
            this.label12.Text = "Attenuation 1";
            // 
            // textBoxLightAttenuation1
            // 
            this.textBoxLightAttenuation1.Location = new System.Drawing.Point(90, 180);
            this.textBoxLightAttenuation1.Name = "textBoxLightAttenuation1";
            this.textBoxLightAttenuation1.Size = new System.Drawing.Size(120, 20);
            this.textBoxLightAttenuation1.TabIndex = 7;
            this.textBoxLightAttenuation1.TextChanged += new System.EventHandler(this.lightForm_ComponentTextChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 210);
            this.label13.Name = "label13";
            this.label13.Text = "Attenuation 2";
            // 
            // textBoxLightAttenuation2
            // 
            this.textBoxLightAttenuation2.Location = new System.Drawing.Point(90, 206);
            this.textBoxLightAttenuation2.Name = "textBoxLightAttenuation2";
            this.textBoxLightAttenuation2.Size = new System.Drawing.Size(120, 20);
            this.textBoxLightAttenuation2.TabIndex = 8;
            this.textBoxLightAttenuation2.TextChanged += new System.EventHandler(this.lightForm_ComponentTextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 236);
            this.label14.Name = "label14";
            this.label14.Text = "Range";
            // 
            // textBoxLightRange
            // 
            this.textBoxLightRange.Location = new System.Drawing.Point(90, 232);
            this.textBoxLightRange.Name = "textBoxLightRange";
            this.textBoxLightRange.Size = new System.Drawing.Size(120, 20);
            this.textBoxLightRange.TabIndex = 9;
            this.textBoxLightRange.TextChanged += new System.EventHandler(this.lightForm_ComponentTextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 262);
            this.label15.Name = "label15";
            this.label15.Text = "Falloff";
            // 
            // textBoxLightFalloff
            // 
            this.textBoxLightFalloff.Location = new System.Drawing.Point(90, 258);
            this.textBoxLightFalloff.Name = "textBoxLightFalloff";
            this.textBoxLightFalloff.Size = new System.Drawing.Size(120, 20);
            this.textBoxLightFalloff.TabIndex = 10;
            this.textBoxLightFalloff.TextChanged += new System.EventHandler(this.lightForm_ComponentTextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 288);
            this.label16.Name = "label16";
            this.label16.Text = "Phi";
            // 
            // textBoxLightPhi
            // 
            this.textBoxLightPhi.Location = new System.Drawing.Point(90, 284);
            this.textBoxLightPhi.Name = "textBoxLightPhi";
            this.textBoxLightPhi.Size = new System.Drawing.Size(120, 20);
            this.textBoxLightPhi.TabIndex = 11;
            this.textBoxLightPhi.TextChanged += new System.EventHandler(this.lightForm_ComponentTextChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 314);
            this.label17.Name = "label17";
            this.label17.Text = "Theta";
            // 
            // textBoxLightTheta
            // 
            this.textBoxLightTheta.Location = new System.Drawing.Point(90, 310);
            this.textBoxLightTheta.Name = "textBoxLightTheta";
            this.textBoxLightTheta.Size = new System.Drawing.Size(120, 20);
            this.textBoxLightTheta.TabIndex = 12;
            this.textBoxLightTheta.TextChanged += new System.EventHandler(this.lightForm_ComponentTextChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 344);
            this.label18.Name = "label18";
            this.label18.Text = "Ambient";
            // 
            // panelLightAmbientColor
            // 
            this.panelLightAmbientColor.Location = new System.Drawing.Point(90, 340);
            this.panelLightAmbientColor.Name = "panelLightAmbientColor";
            this.panelLightAmbientColor.Size = new System.Drawing.Size(40, 20);
            this.panelLightAmbientColor.TabIndex = 13;
            this.panelLightAmbientColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLightAmbientColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lightForm_ColorPanelClicked);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 370);
            this.label19.Name = "label19";
            this.label19.Text = "Diffuse";
            // 
            // panelLightDiffuseColor
            // 
            this.panelLightDiffuseColor.Location = new System.Drawing.Point(90, 366);
            this.panelLightDiffuseColor.Name = "panelLightDiffuseColor";
            this.panelLightDiffuseColor.Size = new System.Drawing.Size(40, 20);
            this.panelLightDiffuseColor.TabIndex = 14;
            this.panelLightDiffuseColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLightDiffuseColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lightForm_ColorPanelClicked);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 396);
            this.label20.Name = "label20";
            this.label20.Text = "Specular";
            // 
            // panelLightSpecularColor
            // 
            this.panelLightSpecularColor.Location = new System.Drawing.Point(90, 392);
            this.panelLightSpecularColor.Name = "panelLightSpecularColor";
            this.panelLightSpecularColor.Size = new System.Drawing.Size(40, 20);
            this.panelLightSpecularColor.TabIndex = 15;
            this.panelLightSpecularColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelLightSpecularColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lightForm_ColorPanelClicked);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 12);
            this.label25.Name = "label25";
            this.label25.Text = "Background Models";
            // 
            // comboBoxBackgroundModels
            // 
            this.comboBoxBackgroundModels.Location = new System.Drawing.Point(6, 28);
            this.comboBoxBackgroundModels.Name = "comboBoxBackgroundModels";
            this.comboBoxBackgroundModels.Size = new System.Drawing.Size(336, 21);
            this.comboBoxBackgroundModels.TabIndex = 1;
            this.comboBoxBackgroundModels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBackgroundModels.SelectedIndexChanged += new System.EventHandler(this.comboBoxBackgroundModels_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 54);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(336, 29);
            this.tableLayoutPanel1.TabIndex = 2;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.333F));
            this.tableLayoutPanel1.Controls.Add(this.buttonBGModelAdd, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonBGModelDelete, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonBGModelsClear, 2, 0);
            this.tableLayoutPanel1.RowCount = 1;
            // 
            // buttonBGModelAdd
            // 
            this.buttonBGModelAdd.Name = "buttonBGModelAdd";
            this.buttonBGModelAdd.Text = "Add";
            this.buttonBGModelAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonBGModelAdd.TabIndex = 0;
            this.buttonBGModelAdd.Click += new System.EventHandler(this.buttonBGModelAdd_Click);
            // 
            // buttonBGModelDelete
            // 
            this.buttonBGModelDelete.Name = "buttonBGModelDelete";
            this.buttonBGModelDelete.Text = "Delete";
            this.buttonBGModelDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonBGModelDelete.TabIndex = 1;
            this.buttonBGModelDelete.Click += new System.EventHandler(this.buttonBGModelDelete_Click);
            // 
            // buttonBGModelsClear
            // 
            this.buttonBGModelsClear.Name = "buttonBGModelsClear";
            this.buttonBGModelsClear.Text = "Clear";
            this.buttonBGModelsClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonBGModelsClear.TabIndex = 2;
            this.buttonBGModelsClear.Click += new System.EventHandler(this.buttonBGModelsClear_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 96);
            this.label22.Name = "label22";
            this.label22.Text = "Position";
            // 
            // grimVec3BGModelPosition
            // 
            this.grimVec3BGModelPosition.Location = new System.Drawing.Point(90, 90);
            this.grimVec3BGModelPosition.Name = "grimVec3BGModelPosition";
            this.grimVec3BGModelPosition.Size = new System.Drawing.Size(252, 26);
            this.grimVec3BGModelPosition.TabIndex = 3;
            this.grimVec3BGModelPosition.Enabled = false;
            this.grimVec3BGModelPosition.ValueChangedEvent += new System.EventHandler(this.grimVec3BGModelPosition_ValueChangedEvent);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 124);
            this.label26.Name = "label26";
            this.label26.Text = "Rotation";
            // 
            // grimVec3BGModelRotation
            // 
            this.grimVec3BGModelRotation.Location = new System.Drawing.Point(90, 118);
            this.grimVec3BGModelRotation.Name = "grimVec3BGModelRotation";
            this.grimVec3BGModelRotation.Size = new System.Drawing.Size(252, 26);
            this.grimVec3BGModelRotation.TabIndex = 4;
            this.grimVec3BGModelRotation.Enabled = false;
            this.grimVec3BGModelRotation.ValueChangedEvent += new System.EventHandler(this.grimVec3BGModelRotation_ValueChangedEvent);
            // 
            // buttonBGModelsAddRoom
            // 
            this.buttonBGModelsAddRoom.Location = new System.Drawing.Point(6, 156);
            this.buttonBGModelsAddRoom.Name = "buttonBGModelsAddRoom";
            this.buttonBGModelsAddRoom.Size = new System.Drawing.Size(336, 23);
            this.buttonBGModelsAddRoom.Text = "Add Dungeon Room (3x3)";
            this.buttonBGModelsAddRoom.TabIndex = 5;
            this.buttonBGModelsAddRoom.Click += new System.EventHandler(this.buttonBGModelsAddRoom_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(6, 12);
            this.label31.Name = "label31";
            this.label31.Text = "Temporary Materials";
            // 
            // comboBoxMtlList
            // 
            this.comboBoxMtlList.Location = new System.Drawing.Point(6, 28);
            this.comboBoxMtlList.Name = "comboBoxMtlList";
            this.comboBoxMtlList.Size = new System.Drawing.Size(336, 21);
            this.comboBoxMtlList.TabIndex = 1;
            this.comboBoxMtlList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMtlList.SelectedIndexChanged += new System.EventHandler(this.comboBoxMtlList_SelectedIndexChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Location = new System.Drawing.Point(6, 54);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Size = new System.Drawing.Size(336, 29);
            this.tableLayoutPanel4.TabIndex = 2;
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.333F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.333F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.333F));
            this.tableLayoutPanel4.Controls.Add(this.buttonMtlAdd, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.buttonMtlRemove, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.buttonMtlClear, 2, 0);
            this.tableLayoutPanel4.RowCount = 1;
            // 
            // buttonMtlAdd
            // 
            this.buttonMtlAdd.Name = "buttonMtlAdd";
            this.buttonMtlAdd.Text = "Add";
            this.buttonMtlAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMtlAdd.TabIndex = 0;
            this.buttonMtlAdd.Click += new System.EventHandler(this.buttonMtlAdd_Click);
            // 
            // buttonMtlRemove
            // 
            this.buttonMtlRemove.Name = "buttonMtlRemove";
            this.buttonMtlRemove.Text = "Remove";
            this.buttonMtlRemove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMtlRemove.TabIndex = 1;
            this.buttonMtlRemove.Click += new System.EventHandler(this.buttonMtlRemove_Click);
            // 
            // buttonMtlClear
            // 
            this.buttonMtlClear.Name = "buttonMtlClear";
            this.buttonMtlClear.Text = "Clear";
            this.buttonMtlClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMtlClear.TabIndex = 2;
            this.buttonMtlClear.Click += new System.EventHandler(this.buttonMtlClear_Click);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(6, 96);
            this.label32.Name = "label32";
            this.label32.Text = "Name";
            // 
            // textBoxMtlName
            // 
            this.textBoxMtlName.Location = new System.Drawing.Point(90, 92);
            this.textBoxMtlName.Name = "textBoxMtlName";
            this.textBoxMtlName.Size = new System.Drawing.Size(252, 20);
            this.textBoxMtlName.TabIndex = 3;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(6, 124);
            this.label33.Name = "label33";
            this.label33.Text = "Diffuse Map";
            // 
            // textBoxMtlDiffuse
            // 
            this.textBoxMtlDiffuse.Location = new System.Drawing.Point(90, 120);
            this.textBoxMtlDiffuse.Name = "textBoxMtlDiffuse";
            this.textBoxMtlDiffuse.Size = new System.Drawing.Size(216, 20);
            this.textBoxMtlDiffuse.TabIndex = 4;
            // 
            // buttonMtlDiffuseBrowse
            // 
            this.buttonMtlDiffuseBrowse.Location = new System.Drawing.Point(312, 118);
            this.buttonMtlDiffuseBrowse.Name = "buttonMtlDiffuseBrowse";
            this.buttonMtlDiffuseBrowse.Size = new System.Drawing.Size(30, 23);
            this.buttonMtlDiffuseBrowse.Text = "...";
            this.buttonMtlDiffuseBrowse.TabIndex = 5;
            this.buttonMtlDiffuseBrowse.Click += new System.EventHandler(this.buttonMtlDiffuseBrowse_Click);
            // 
            // buttonMtlUpdate
            // 
            this.buttonMtlUpdate.Location = new System.Drawing.Point(216, 148);
            this.buttonMtlUpdate.Name = "buttonMtlUpdate";
            this.buttonMtlUpdate.Size = new System.Drawing.Size(126, 23);
            this.buttonMtlUpdate.Text = "Update";
            this.buttonMtlUpdate.TabIndex = 6;
            this.buttonMtlUpdate.Click += new System.EventHandler(this.buttonMtlUpdate_Click);
            // 
            // tabPageNodes
            // 
            this.tabPageNodes.Controls.Add(this.labelModelNodes);
            this.tabPageNodes.Controls.Add(this.linkLabelNodeInfo);
            this.tabPageNodes.Controls.Add(this.comboBoxModelNodes);
            this.tabPageNodes.Controls.Add(this.tableLayoutPanel2);
            this.tabPageNodes.Controls.Add(this.label4);
            this.tabPageNodes.Controls.Add(this.textBoxNodeName);
            this.tabPageNodes.Controls.Add(this.label2);
            this.tabPageNodes.Controls.Add(this.comboBoxNodeParent);
            this.tabPageNodes.Controls.Add(this.label1);
            this.tabPageNodes.Controls.Add(this.grimMatrixNodeTransform);
            this.tabPageNodes.Controls.Add(this.label27);
            this.tabPageNodes.Controls.Add(this.grimVec3NodeBoundCenter);
            this.tabPageNodes.Controls.Add(this.label28);
            this.tabPageNodes.Controls.Add(this.grimVec3NodeBoundMin);
            this.tabPageNodes.Controls.Add(this.label29);
            this.tabPageNodes.Controls.Add(this.grimVec3NodeBoundMax);
            this.tabPageNodes.Controls.Add(this.label30);
            this.tabPageNodes.Controls.Add(this.textBoxNodeBoundRadius);
            this.tabPageNodes.Controls.Add(this.buttonNodeBoundGenerate);
            this.tabPageNodes.Controls.Add(this.buttonNodeUpdate);
            this.tabPageNodes.Controls.Add(this.label3);
            this.tabPageNodes.Controls.Add(this.linkLabelNodeSegmentInfo);
            this.tabPageNodes.Controls.Add(this.comboBoxNodeSegments);
            this.tabPageNodes.Controls.Add(this.comboBoxSegmentMaterial);
            this.tabPageNodes.Controls.Add(this.buttonSegmentSetMaterial);
            this.tabPageNodes.Controls.Add(this.grimVec3NodeTranslate);
            this.tabPageNodes.Controls.Add(this.buttonNodeTranslate);
            this.tabPageNodes.Controls.Add(this.textBoxNodeScale);
            this.tabPageNodes.Controls.Add(this.buttonNodeScale);
            this.tabPageNodes.Controls.Add(this.comboBoxNodeRotateAxis);
            this.tabPageNodes.Controls.Add(this.textBoxNodeRotateDegrees);
            this.tabPageNodes.Controls.Add(this.buttonNodeRotate);
            this.tabPageNodes.Location = new System.Drawing.Point(4, 22);
            this.tabPageNodes.Name = "tabPageNodes";
            this.tabPageNodes.Size = new System.Drawing.Size(348, 608);
            this.tabPageNodes.Text = "Nodes";
            this.tabPageNodes.UseVisualStyleBackColor = true;
            this.tabPageNodes.AutoScroll = true;
            // 
            // tabPageAnimation
            // 
            this.tabPageAnimation.Controls.Add(this.buttonChangeAnimationDir);
            this.tabPageAnimation.Controls.Add(this.buttonLoadAnimsAssimp);
            this.tabPageAnimation.Controls.Add(this.buttonCreateIdentityAnim);
            this.tabPageAnimation.Controls.Add(this.label5);
            this.tabPageAnimation.Controls.Add(this.comboBoxCurrentAnimation);
            this.tabPageAnimation.Controls.Add(this.label23);
            this.tabPageAnimation.Controls.Add(this.textBoxAnimName);
            this.tabPageAnimation.Controls.Add(this.label24);
            this.tabPageAnimation.Controls.Add(this.textBoxAnimFPS);
            this.tabPageAnimation.Controls.Add(this.buttonUpdateAnimData);
            this.tabPageAnimation.Controls.Add(this.buttonSaveAnim);
            this.tabPageAnimation.Controls.Add(this.label6);
            this.tabPageAnimation.Controls.Add(this.trackBarAnimationSpeed);
            this.tabPageAnimation.Controls.Add(this.textBoxAnimationSpeed);
            this.tabPageAnimation.Controls.Add(this.label21);
            this.tabPageAnimation.Controls.Add(this.comboBoxCurrentAnimItems);
            this.tabPageAnimation.Controls.Add(this.textBoxAnimItemName);
            this.tabPageAnimation.Controls.Add(this.buttonAnimItemSaveName);
            this.tabPageAnimation.Controls.Add(this.grimVec3AnimPosTranslate);
            this.tabPageAnimation.Controls.Add(this.buttonAnimTranslate);
            this.tabPageAnimation.Controls.Add(this.grimVec3AnimPosScale);
            this.tabPageAnimation.Controls.Add(this.buttonAnimPosScale);
            this.tabPageAnimation.Controls.Add(this.textBoxAnimRescale);
            this.tabPageAnimation.Controls.Add(this.buttonAnimRescale);
            this.tabPageAnimation.Controls.Add(this.comboBoxAnimRotateAxis);
            this.tabPageAnimation.Controls.Add(this.textBoxAnimRotationAmount);
            this.tabPageAnimation.Controls.Add(this.buttonAnimRotate);
            this.tabPageAnimation.Controls.Add(this.comboBoxAnimRotatePosAxis);
            this.tabPageAnimation.Controls.Add(this.textBoxAnimRotatePosAmount);
            this.tabPageAnimation.Controls.Add(this.buttonAnimRotatePosition);
            this.tabPageAnimation.Location = new System.Drawing.Point(4, 22);
            this.tabPageAnimation.Name = "tabPageAnimation";
            this.tabPageAnimation.Size = new System.Drawing.Size(348, 608);
            this.tabPageAnimation.Text = "Animation";
            this.tabPageAnimation.UseVisualStyleBackColor = true;
            this.tabPageAnimation.AutoScroll = true;
            // 
            // tabPageLights
            // 
            this.tabPageLights.Controls.Add(this.label7);
            this.tabPageLights.Controls.Add(this.comboBoxSelectedLight);
            this.tabPageLights.Controls.Add(this.tableLayoutPanel3);
            this.tabPageLights.Controls.Add(this.label8);
            this.tabPageLights.Controls.Add(this.comboBoxLightType);
            this.tabPageLights.Controls.Add(this.label9);
            this.tabPageLights.Controls.Add(this.grimVec3LightPos);
            this.tabPageLights.Controls.Add(this.label10);
            this.tabPageLights.Controls.Add(this.grimVec3LightDir);
            this.tabPageLights.Controls.Add(this.label11);
            this.tabPageLights.Controls.Add(this.textBoxLightAttenuation0);
            this.tabPageLights.Controls.Add(this.label12);
            this.tabPageLights.Controls.Add(this.textBoxLightAttenuation1);
            this.tabPageLights.Controls.Add(this.label13);
            this.tabPageLights.Controls.Add(this.textBoxLightAttenuation2);
            this.tabPageLights.Controls.Add(this.label14);
            this.tabPageLights.Controls.Add(this.textBoxLightRange);
            this.tabPageLights.Controls.Add(this.label15);
            this.tabPageLights.Controls.Add(this.textBoxLightFalloff);
            this.tabPageLights.Controls.Add(this.label16);
            this.tabPageLights.Controls.Add(this.textBoxLightPhi);
            this.tabPageLights.Controls.Add(this.label17);
            this.tabPageLights.Controls.Add(this.textBoxLightTheta);
            this.tabPageLights.Controls.Add(this.label18);
            this.tabPageLights.Controls.Add(this.panelLightAmbientColor);
            this.tabPageLights.Controls.Add(this.label19);
            this.tabPageLights.Controls.Add(this.panelLightDiffuseColor);
            this.tabPageLights.Controls.Add(this.label20);
            this.tabPageLights.Controls.Add(this.panelLightSpecularColor);
            this.tabPageLights.Location = new System.Drawing.Point(4, 22);
            this.tabPageLights.Name = "tabPageLights";
            this.tabPageLights.Size = new System.Drawing.Size(348, 608);
            this.tabPageLights.Text = "Lights";
            this.tabPageLights.UseVisualStyleBackColor = true;
            this.tabPageLights.AutoScroll = true;
            // 
            // tabPageScene
            // 
            this.tabPageScene.Controls.Add(this.label25);
            this.tabPageScene.Controls.Add(this.comboBoxBackgroundModels);
            this.tabPageScene.Controls.Add(this.tableLayoutPanel1);
            this.tabPageScene.Controls.Add(this.label22);
            this.tabPageScene.Controls.Add(this.grimVec3BGModelPosition);
            this.tabPageScene.Controls.Add(this.label26);
            this.tabPageScene.Controls.Add(this.grimVec3BGModelRotation);
            this.tabPageScene.Controls.Add(this.buttonBGModelsAddRoom);
            this.tabPageScene.Location = new System.Drawing.Point(4, 22);
            this.tabPageScene.Name = "tabPageScene";
            this.tabPageScene.Size = new System.Drawing.Size(348, 608);
            this.tabPageScene.Text = "Scene";
            this.tabPageScene.UseVisualStyleBackColor = true;
            this.tabPageScene.AutoScroll = true;
            // 
            // tabPageMaterials
            // 
            this.tabPageMaterials.Controls.Add(this.label31);
            this.tabPageMaterials.Controls.Add(this.comboBoxMtlList);
            this.tabPageMaterials.Controls.Add(this.tableLayoutPanel4);
            this.tabPageMaterials.Controls.Add(this.label32);
            this.tabPageMaterials.Controls.Add(this.textBoxMtlName);
            this.tabPageMaterials.Controls.Add(this.label33);
            this.tabPageMaterials.Controls.Add(this.textBoxMtlDiffuse);
            this.tabPageMaterials.Controls.Add(this.buttonMtlDiffuseBrowse);
            this.tabPageMaterials.Controls.Add(this.buttonMtlUpdate);
            this.tabPageMaterials.Location = new System.Drawing.Point(4, 22);
            this.tabPageMaterials.Name = "tabPageMaterials";
            this.tabPageMaterials.Size = new System.Drawing.Size(348, 608);
            this.tabPageMaterials.Text = "Materials";
            this.tabPageMaterials.UseVisualStyleBackColor = true;
            this.tabPageMaterials.AutoScroll = true;
            // 
            // toolTip
            // 
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(980, 680);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Main";
            this.Text = "Grimrock Model Toolkit";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
            this.Shown += new System.EventHandler(this.Main_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAnimationSpeed)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabPageMaterials.ResumeLayout(false);
            this.tabPageMaterials.PerformLayout();
            this.tabPageScene.ResumeLayout(false);
            this.tabPageScene.PerformLayout();
            this.tabPageLights.ResumeLayout(false);
            this.tabPageLights.PerformLayout();
            this.tabPageAnimation.ResumeLayout(false);
            this.tabPageAnimation.PerformLayout();
            this.tabPageNodes.ResumeLayout(false);
            this.tabPageNodes.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
