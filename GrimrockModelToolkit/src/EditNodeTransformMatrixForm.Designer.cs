namespace GrimrockModelToolkit
{
    partial class EditNodeTransformMatrixForm
    {
        private System.Windows.Forms.ComboBox comboBoxNodes;
        private GMTControls.GrimMatrixControl grimMatrixControl;
        private System.Windows.Forms.Button buttonApply;

        private void InitializeComponent()
        {
            this.comboBoxNodes = new System.Windows.Forms.ComboBox();
            this.grimMatrixControl = new GMTControls.GrimMatrixControl();
            this.buttonApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxNodes
            // 
            this.comboBoxNodes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNodes.Location = new System.Drawing.Point(12, 12);
            this.comboBoxNodes.Name = "comboBoxNodes";
            this.comboBoxNodes.Size = new System.Drawing.Size(300, 21);
            this.comboBoxNodes.TabIndex = 0;
            this.comboBoxNodes.SelectedIndexChanged += new System.EventHandler(this.comboBoxNodes_SelectedIndexChanged);
            // 
            // grimMatrixControl
            // 
            this.grimMatrixControl.Location = new System.Drawing.Point(12, 42);
            this.grimMatrixControl.Name = "grimMatrixControl";
            this.grimMatrixControl.Size = new System.Drawing.Size(300, 90);
            this.grimMatrixControl.TabIndex = 1;
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(237, 140);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 2;
            this.buttonApply.Text = "Apply";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // EditNodeTransformMatrixForm
            // 
            this.ClientSize = new System.Drawing.Size(324, 175);
            this.Controls.Add(this.comboBoxNodes);
            this.Controls.Add(this.grimMatrixControl);
            this.Controls.Add(this.buttonApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EditNodeTransformMatrixForm";
            this.Text = "Edit Node Transform";
            this.Activated += new System.EventHandler(this.EditNodeTransformMatrixForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditNodeTransformMatrixForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
