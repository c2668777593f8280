namespace GMTControls
{
    partial class GrimMatrixControl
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxCD = new System.Windows.Forms.TextBox();
            this.textBoxCC = new System.Windows.Forms.TextBox();
            this.textBoxCB = new System.Windows.Forms.TextBox();
            this.textBoxCA = new System.Windows.Forms.TextBox();
            this.textBoxBD = new System.Windows.Forms.TextBox();
            this.textBoxBC = new System.Windows.Forms.TextBox();
            this.textBoxBB = new System.Windows.Forms.TextBox();
            this.textBoxBA = new System.Windows.Forms.TextBox();
            this.textBoxAD = new System.Windows.Forms.TextBox();
            this.textBoxAC = new System.Windows.Forms.TextBox();
            this.textBoxAB = new System.Windows.Forms.TextBox();
            this.textBoxAA = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.textBoxCD, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxCC, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxCB, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxCA, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBoxBD, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxBC, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxBB, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxBA, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxAD, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxAC, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxAB, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxAA, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(160, 89);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // textBoxCD
            // 
            this.textBoxCD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCD.Location = new System.Drawing.Point(123, 60);
            this.textBoxCD.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxCD.Name = "textBoxCD";
            this.textBoxCD.Size = new System.Drawing.Size(34, 22);
            this.textBoxCD.TabIndex = 11;
            this.textBoxCD.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBoxCC
            // 
            this.textBoxCC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCC.Location = new System.Drawing.Point(83, 60);
            this.textBoxCC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxCC.Name = "textBoxCC";
            this.textBoxCC.Size = new System.Drawing.Size(34, 22);
            this.textBoxCC.TabIndex = 10;
            this.textBoxCC.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBoxCB
            // 
            this.textBoxCB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCB.Location = new System.Drawing.Point(43, 60);
            this.textBoxCB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxCB.Name = "textBoxCB";
            this.textBoxCB.Size = new System.Drawing.Size(34, 22);
            this.textBoxCB.TabIndex = 9;
            this.textBoxCB.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBoxCA
            // 
            this.textBoxCA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCA.Location = new System.Drawing.Point(3, 60);
            this.textBoxCA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxCA.Name = "textBoxCA";
            this.textBoxCA.Size = new System.Drawing.Size(34, 22);
            this.textBoxCA.TabIndex = 8;
            this.textBoxCA.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBoxBD
            // 
            this.textBoxBD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxBD.Location = new System.Drawing.Point(123, 31);
            this.textBoxBD.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxBD.Name = "textBoxBD";
            this.textBoxBD.Size = new System.Drawing.Size(34, 22);
            this.textBoxBD.TabIndex = 7;
            this.textBoxBD.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBoxBC
            // 
            this.textBoxBC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxBC.Location = new System.Drawing.Point(83, 31);
            this.textBoxBC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxBC.Name = "textBoxBC";
            this.textBoxBC.Size = new System.Drawing.Size(34, 22);
            this.textBoxBC.TabIndex = 6;
            this.textBoxBC.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBoxBB
            // 
            this.textBoxBB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxBB.Location = new System.Drawing.Point(43, 31);
            this.textBoxBB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxBB.Name = "textBoxBB";
            this.textBoxBB.Size = new System.Drawing.Size(34, 22);
            this.textBoxBB.TabIndex = 5;
            this.textBoxBB.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBoxBA
            // 
            this.textBoxBA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxBA.Location = new System.Drawing.Point(3, 31);
            this.textBoxBA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxBA.Name = "textBoxBA";
            this.textBoxBA.Size = new System.Drawing.Size(34, 22);
            this.textBoxBA.TabIndex = 4;
            this.textBoxBA.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBoxAD
            // 
            this.textBoxAD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxAD.Location = new System.Drawing.Point(123, 2);
            this.textBoxAD.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxAD.Name = "textBoxAD";
            this.textBoxAD.Size = new System.Drawing.Size(34, 22);
            this.textBoxAD.TabIndex = 3;
            this.textBoxAD.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBoxAC
            // 
            this.textBoxAC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxAC.Location = new System.Drawing.Point(83, 2);
            this.textBoxAC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxAC.Name = "textBoxAC";
            this.textBoxAC.Size = new System.Drawing.Size(34, 22);
            this.textBoxAC.TabIndex = 2;
            this.textBoxAC.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBoxAB
            // 
            this.textBoxAB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxAB.Location = new System.Drawing.Point(43, 2);
            this.textBoxAB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxAB.Name = "textBoxAB";
            this.textBoxAB.Size = new System.Drawing.Size(34, 22);
            this.textBoxAB.TabIndex = 1;
            this.textBoxAB.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBoxAA
            // 
            this.textBoxAA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxAA.Location = new System.Drawing.Point(3, 2);
            this.textBoxAA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxAA.Name = "textBoxAA";
            this.textBoxAA.Size = new System.Drawing.Size(34, 22);
            this.textBoxAA.TabIndex = 0;
            this.textBoxAA.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // GrimMatrixControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(160, 89);
            this.Name = "GrimMatrixControl";
            this.Size = new System.Drawing.Size(160, 89);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBoxCD;
        private System.Windows.Forms.TextBox textBoxCC;
        private System.Windows.Forms.TextBox textBoxCB;
        private System.Windows.Forms.TextBox textBoxCA;
        private System.Windows.Forms.TextBox textBoxBD;
        private System.Windows.Forms.TextBox textBoxBC;
        private System.Windows.Forms.TextBox textBoxBB;
        private System.Windows.Forms.TextBox textBoxBA;
        private System.Windows.Forms.TextBox textBoxAD;
        private System.Windows.Forms.TextBox textBoxAC;
        private System.Windows.Forms.TextBox textBoxAB;
        private System.Windows.Forms.TextBox textBoxAA;
    }
}
