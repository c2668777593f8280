namespace GrimrockModelToolkit
{
    partial class SettingsForm
    {
        private System.Windows.Forms.Label labelAssetPack;
        private System.Windows.Forms.TextBox textBoxAssetPackPath;
        private System.Windows.Forms.Button buttonAssetPackBrowse;
        private System.Windows.Forms.Label labelDungeon;
        private System.Windows.Forms.TextBox textBoxDungeonPath;
        private System.Windows.Forms.Button buttonDungeonBrowse;
        private System.Windows.Forms.Label labelBackgroundColor;
        private System.Windows.Forms.Panel panelBackgroundColor;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private void InitializeComponent()
        {
            this.labelAssetPack = new System.Windows.Forms.Label();
            this.textBoxAssetPackPath = new System.Windows.Forms.TextBox();
            this.buttonAssetPackBrowse = new System.Windows.Forms.Button();
            this.labelDungeon = new System.Windows.Forms.Label();
            this.textBoxDungeonPath = new System.Windows.Forms.TextBox();
            this.buttonDungeonBrowse = new System.Windows.Forms.Button();
            this.labelBackgroundColor = new System.Windows.Forms.Label();
            this.panelBackgroundColor = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelAssetPack
            // 
            this.labelAssetPack.AutoSize = true;
            this.labelAssetPack.Location = new System.Drawing.Point(12, 15);
            this.labelAssetPack.Name = "labelAssetPack";
            this.labelAssetPack.Text = "Asset pack folder";
            // 
            // textBoxAssetPackPath
            // 
            this.textBoxAssetPackPath.Location = new System.Drawing.Point(130, 12);
            this.textBoxAssetPackPath.Name = "textBoxAssetPackPath";
            this.textBoxAssetPackPath.Size = new System.Drawing.Size(260, 20);
            this.textBoxAssetPackPath.TabIndex = 0;
            // 
            // buttonAssetPackBrowse
            // 
            this.buttonAssetPackBrowse.Location = new System.Drawing.Point(396, 10);
            this.buttonAssetPackBrowse.Name = "buttonAssetPackBrowse";
            this.buttonAssetPackBrowse.Size = new System.Drawing.Size(30, 23);
            this.buttonAssetPackBrowse.TabIndex = 1;
            this.buttonAssetPackBrowse.Text = "...";
            this.buttonAssetPackBrowse.Click += new System.EventHandler(this.buttonAssetPackBrowse_Click);
            // 
            // labelDungeon
            // 
            this.labelDungeon.AutoSize = true;
            this.labelDungeon.Location = new System.Drawing.Point(12, 44);
            this.labelDungeon.Name = "labelDungeon";
            this.labelDungeon.Text = "Dungeon folder";
            // 
            // textBoxDungeonPath
            // 
            this.textBoxDungeonPath.Location = new System.Drawing.Point(130, 41);
            this.textBoxDungeonPath.Name = "textBoxDungeonPath";
            this.textBoxDungeonPath.Size = new System.Drawing.Size(260, 20);
            this.textBoxDungeonPath.TabIndex = 2;
            // 
            // buttonDungeonBrowse
            // 
            this.buttonDungeonBrowse.Location = new System.Drawing.Point(396, 39);
            this.buttonDungeonBrowse.Name = "buttonDungeonBrowse";
            this.buttonDungeonBrowse.Size = new System.Drawing.Size(30, 23);
            this.buttonDungeonBrowse.TabIndex = 3;
            this.buttonDungeonBrowse.Text = "...";
            this.buttonDungeonBrowse.Click += new System.EventHandler(this.buttonDungeonBrowse_Click);
            // 
            // labelBackgroundColor
            // 
            this.labelBackgroundColor.AutoSize = true;
            this.labelBackgroundColor.Location = new System.Drawing.Point(12, 73);
            this.labelBackgroundColor.Name = "labelBackgroundColor";
            this.labelBackgroundColor.Text = "Background colour";
            // 
            // panelBackgroundColor
            // 
            this.panelBackgroundColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBackgroundColor.Location = new System.Drawing.Point(130, 70);
            this.panelBackgroundColor.Name = "panelBackgroundColor";
            this.panelBackgroundColor.Size = new System.Drawing.Size(40, 20);
            this.panelBackgroundColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelBackgroundColor_MouseClick);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(270, 102);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(351, 102);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(438, 137);
            this.Controls.Add(this.labelAssetPack);
            this.Controls.Add(this.textBoxAssetPackPath);
            this.Controls.Add(this.buttonAssetPackBrowse);
            this.Controls.Add(this.labelDungeon);
            this.Controls.Add(this.textBoxDungeonPath);
            this.Controls.Add(this.buttonDungeonBrowse);
            this.Controls.Add(this.labelBackgroundColor);
            this.Controls.Add(this.panelBackgroundColor);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SettingsForm";
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
