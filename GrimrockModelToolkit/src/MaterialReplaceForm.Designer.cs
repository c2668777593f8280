namespace GrimrockModelToolkit
{
    partial class MaterialReplaceForm
    {
        private System.Windows.Forms.Label labelMaterial;
        private System.Windows.Forms.ComboBox comboBoxMaterial;
        private System.Windows.Forms.Label labelReplaceWith;
        private System.Windows.Forms.ComboBox comboBoxReplaceWith;
        private System.Windows.Forms.Button buttonReplace;
        private System.Windows.Forms.Button buttonClose;

        private void InitializeComponent()
        {
            this.labelMaterial = new System.Windows.Forms.Label();
            this.comboBoxMaterial = new System.Windows.Forms.ComboBox();
            this.labelReplaceWith = new System.Windows.Forms.Label();
            this.comboBoxReplaceWith = new System.Windows.Forms.ComboBox();
            this.buttonReplace = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMaterial
            // 
            this.labelMaterial.AutoSize = true;
            this.labelMaterial.Location = new System.Drawing.Point(12, 15);
            this.labelMaterial.Name = "labelMaterial";
            this.labelMaterial.Text = "Material";
            // 
            // comboBoxMaterial
            // 
            this.comboBoxMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaterial.Location = new System.Drawing.Point(100, 12);
            this.comboBoxMaterial.Name = "comboBoxMaterial";
            this.comboBoxMaterial.Size = new System.Drawing.Size(220, 21);
            this.comboBoxMaterial.TabIndex = 0;
            // 
            // labelReplaceWith
            // 
            this.labelReplaceWith.AutoSize = true;
            this.labelReplaceWith.Location = new System.Drawing.Point(12, 42);
            this.labelReplaceWith.Name = "labelReplaceWith";
            this.labelReplaceWith.Text = "Replace with";
            // 
            // comboBoxReplaceWith
            // 
            this.comboBoxReplaceWith.Location = new System.Drawing.Point(100, 39);
            this.comboBoxReplaceWith.Name = "comboBoxReplaceWith";
            this.comboBoxReplaceWith.Size = new System.Drawing.Size(220, 21);
            this.comboBoxReplaceWith.TabIndex = 1;
            // 
            // buttonReplace
            // 
            this.buttonReplace.Location = new System.Drawing.Point(164, 70);
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.Size = new System.Drawing.Size(75, 23);
            this.buttonReplace.TabIndex = 2;
            this.buttonReplace.Text = "Replace";
            this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(245, 70);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            // 
            // MaterialReplaceForm
            // 
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(332, 105);
            this.Controls.Add(this.labelMaterial);
            this.Controls.Add(this.comboBoxMaterial);
            this.Controls.Add(this.labelReplaceWith);
            this.Controls.Add(this.comboBoxReplaceWith);
            this.Controls.Add(this.buttonReplace);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MaterialReplaceForm";
            this.Text = "Replace Material";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
