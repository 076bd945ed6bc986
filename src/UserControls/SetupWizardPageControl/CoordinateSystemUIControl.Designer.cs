namespace LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl
{
    partial class CoordinateSystemUIControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBoxCoordinateSystem;
        private System.Windows.Forms.Panel panelMapProj;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;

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
            this.groupBoxCoordinateSystem = new System.Windows.Forms.GroupBox();
            this.panelMapProj = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxCoordinateSystem.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCoordinateSystem
            // 
            this.groupBoxCoordinateSystem.Controls.Add(this.panelMapProj);            
            this.groupBoxCoordinateSystem.Controls.Add(this.label1);
            this.groupBoxCoordinateSystem.Location = new System.Drawing.Point(8, 8);
            this.groupBoxCoordinateSystem.Margin = new System.Windows.Forms.Padding(8);
            this.groupBoxCoordinateSystem.Name = "groupBoxCoordinateSystem";
            this.groupBoxCoordinateSystem.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxCoordinateSystem.Size = new System.Drawing.Size(558, 76);
            this.groupBoxCoordinateSystem.TabIndex = 0;
            this.groupBoxCoordinateSystem.TabStop = false;
            this.groupBoxCoordinateSystem.Text = "Coordinate system";
            // 
            // panelMapProj
            // 
            this.panelMapProj.Location = new System.Drawing.Point(82, 24);
            this.panelMapProj.Margin = new System.Windows.Forms.Padding(2);
            this.panelMapProj.Name = "panelMapProj";
            this.panelMapProj.Size = new System.Drawing.Size(439, 28);
            this.panelMapProj.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Projection:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxCoordinateSystem, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 8);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;

            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));

            this.tableLayoutPanel1.Size = new System.Drawing.Size(574, 345);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // CoordinateSystemUIControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CoordinateSystemUIControl";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(590, 361);
            this.groupBoxCoordinateSystem.ResumeLayout(false);
            this.groupBoxCoordinateSystem.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
