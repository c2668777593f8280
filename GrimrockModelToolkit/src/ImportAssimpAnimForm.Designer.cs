namespace GrimrockModelToolkit
{
    partial class ImportAssimpAnimForm
    {
        private System.Windows.Forms.TextBox textBoxFile;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.CheckBox checkBoxFixInFacingNormals;
        private System.Windows.Forms.CheckBox checkBoxFlipWindingOrder;
        private System.Windows.Forms.CheckBox checkBoxFlipUVs;
        private System.Windows.Forms.CheckBox checkBoxCalculateTangentSpace;
        private System.Windows.Forms.CheckBox checkBoxGenerateNormals;
        private System.Windows.Forms.CheckBox checkBoxGenerateSmoothNormals;
        private System.Windows.Forms.CheckBox checkBoxOptimizeMeshes;
        private System.Windows.Forms.CheckBox checkBoxOptimizeGraph;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonCancel;

        private void InitializeComponent()
        {
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.checkBoxFixInFacingNormals = new System.Windows.Forms.CheckBox();
            this.checkBoxFlipWindingOrder = new System.Windows.Forms.CheckBox();
            this.checkBoxFlipUVs = new System.Windows.Forms.CheckBox();
            this.checkBoxCalculateTangentSpace = new System.Windows.Forms.CheckBox();
            this.checkBoxGenerateNormals = new System.Windows.Forms.CheckBox();
            this.checkBoxGenerateSmoothNormals = new System.Windows.Forms.CheckBox();
            this.checkBoxOptimizeMeshes = new System.Windows.Forms.CheckBox();
            this.checkBoxOptimizeGraph = new System.Windows.Forms.CheckBox();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxFile
            // 
            this.textBoxFile.Location = new System.Drawing.Point(12, 12);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(300, 20);
            this.textBoxFile.TabIndex = 0;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(318, 10);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(30, 23);
            this.buttonBrowse.TabIndex = 1;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // checkBoxFixInFacingNormals
            // 
            this.checkBoxFixInFacingNormals.AutoSize = true;
            this.checkBoxFixInFacingNormals.Location = new System.Drawing.Point(12, 42);
            this.checkBoxFixInFacingNormals.Name = "checkBoxFixInFacingNormals";
            this.checkBoxFixInFacingNormals.TabIndex = 2;
            this.checkBoxFixInFacingNormals.Text = "Fix in-facing normals";
            // 
            // checkBoxFlipWindingOrder
            // 
            this.checkBoxFlipWindingOrder.AutoSize = true;
            this.checkBoxFlipWindingOrder.Location = new System.Drawing.Point(182, 42);
            this.checkBoxFlipWindingOrder.Name = "checkBoxFlipWindingOrder";
            this.checkBoxFlipWindingOrder.TabIndex = 3;
            this.checkBoxFlipWindingOrder.Text = "Flip winding order";
            // 
            // checkBoxFlipUVs
            // 
            this.checkBoxFlipUVs.AutoSize = true;
            this.checkBoxFlipUVs.Location = new System.Drawing.Point(12, 66);
            this.checkBoxFlipUVs.Name = "checkBoxFlipUVs";
            this.checkBoxFlipUVs.TabIndex = 4;
            this.checkBoxFlipUVs.Text = "Flip UVs";
            // 
            // checkBoxCalculateTangentSpace
            // 
            this.checkBoxCalculateTangentSpace.AutoSize = true;
            this.checkBoxCalculateTangentSpace.Location = new System.Drawing.Point(182, 66);
            this.checkBoxCalculateTangentSpace.Name = "checkBoxCalculateTangentSpace";
            this.checkBoxCalculateTangentSpace.TabIndex = 5;
            this.checkBoxCalculateTangentSpace.Text = "Calculate tangent space";
            // 
            // checkBoxGenerateNormals
            // 
            this.checkBoxGenerateNormals.AutoSize = true;
            this.checkBoxGenerateNormals.Location = new System.Drawing.Point(12, 90);
            this.checkBoxGenerateNormals.Name = "checkBoxGenerateNormals";
            this.checkBoxGenerateNormals.TabIndex = 6;
            this.checkBoxGenerateNormals.Text = "Generate normals";
            // 
            // checkBoxGenerateSmoothNormals
            // 
            this.checkBoxGenerateSmoothNormals.AutoSize = true;
            this.checkBoxGenerateSmoothNormals.Location = new System.Drawing.Point(182, 90);
            this.checkBoxGenerateSmoothNormals.Name = "checkBoxGenerateSmoothNormals";
            this.checkBoxGenerateSmoothNormals.TabIndex = 7;
            this.checkBoxGenerateSmoothNormals.Text = "Generate smooth normals";
            // 
            // checkBoxOptimizeMeshes
            // 
            this.checkBoxOptimizeMeshes.AutoSize = true;
            this.checkBoxOptimizeMeshes.Location = new System.Drawing.Point(12, 114);
            this.checkBoxOptimizeMeshes.Name = "checkBoxOptimizeMeshes";
            this.checkBoxOptimizeMeshes.TabIndex = 8;
            this.checkBoxOptimizeMeshes.Text = "Optimize meshes";
            // 
            // checkBoxOptimizeGraph
            // 
            this.checkBoxOptimizeGraph.AutoSize = true;
            this.checkBoxOptimizeGraph.Location = new System.Drawing.Point(182, 114);
            this.checkBoxOptimizeGraph.Name = "checkBoxOptimizeGraph";
            this.checkBoxOptimizeGraph.TabIndex = 9;
            this.checkBoxOptimizeGraph.Text = "Optimize graph";
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(192, 142);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(75, 23);
            this.buttonImport.TabIndex = 10;
            this.buttonImport.Text = "Import";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(273, 142);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            // 
            // ImportAssimpAnimForm
            // 
            this.AcceptButton = this.buttonImport;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(360, 177);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.checkBoxFixInFacingNormals);
            this.Controls.Add(this.checkBoxFlipWindingOrder);
            this.Controls.Add(this.checkBoxFlipUVs);
            this.Controls.Add(this.checkBoxCalculateTangentSpace);
            this.Controls.Add(this.checkBoxGenerateNormals);
            this.Controls.Add(this.checkBoxGenerateSmoothNormals);
            this.Controls.Add(this.checkBoxOptimizeMeshes);
            this.Controls.Add(this.checkBoxOptimizeGraph);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ImportAssimpAnimForm";
            this.Text = "Assimp Importer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
