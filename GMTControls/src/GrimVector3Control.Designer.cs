namespace GMTControls
{
    partial class GrimVector3Control
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutVector = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxZ = new System.Windows.Forms.TextBox();
            this.textBoxY = new System.Windows.Forms.TextBox();
            this.textBoxX = new System.Windows.Forms.TextBox();
            this.tableLayoutVector.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutVector
            // 
            this.tableLayoutVector.ColumnCount = 3;
            this.tableLayoutVector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutVector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutVector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutVector.Controls.Add(this.textBoxZ, 2, 0);
            this.tableLayoutVector.Controls.Add(this.textBoxY, 1, 0);
            this.tableLayoutVector.Controls.Add(this.textBoxX, 0, 0);
            this.tableLayoutVector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutVector.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutVector.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutVector.Name = "tableLayoutVector";
            this.tableLayoutVector.RowCount = 1;
            this.tableLayoutVector.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutVector.Size = new System.Drawing.Size(201, 26);
            this.tableLayoutVector.TabIndex = 0;
            // 
            // textBoxZ
            // 
            this.textBoxZ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxZ.Location = new System.Drawing.Point(137, 3);
            this.textBoxZ.Name = "textBoxZ";
            this.textBoxZ.Size = new System.Drawing.Size(61, 20);
            this.textBoxZ.TabIndex = 2;
            this.textBoxZ.Leave += new System.EventHandler(this.textBoxZ_Leave);
            // 
            // textBoxY
            // 
            this.textBoxY.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxY.Location = new System.Drawing.Point(70, 3);
            this.textBoxY.Name = "textBoxY";
            this.textBoxY.Size = new System.Drawing.Size(61, 20);
            this.textBoxY.TabIndex = 1;
            this.textBoxY.Leave += new System.EventHandler(this.textBoxY_Leave);
            // 
            // textBoxX
            // 
            this.textBoxX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxX.Location = new System.Drawing.Point(3, 3);
            this.textBoxX.Name = "textBoxX";
            this.textBoxX.Size = new System.Drawing.Size(61, 20);
            this.textBoxX.TabIndex = 0;
            this.textBoxX.Leave += new System.EventHandler(this.textBoxX_Leave);
            // 
            // GrimVector3Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutVector);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "GrimVector3Control";
            this.Size = new System.Drawing.Size(201, 26);
            this.tableLayoutVector.ResumeLayout(false);
            this.tableLayoutVector.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutVector;
        private System.Windows.Forms.TextBox textBoxZ;
        private System.Windows.Forms.TextBox textBoxY;
        private System.Windows.Forms.TextBox textBoxX;


    }
}
