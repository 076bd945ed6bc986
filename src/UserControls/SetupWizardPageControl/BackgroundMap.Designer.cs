namespace LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl
{
    partial class BackgroundMap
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
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkboxMaplegend = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkboxColorRamp = new System.Windows.Forms.CheckBox();
            this.cbGoogleMapTypes = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.rbShapeFile = new System.Windows.Forms.RadioButton();
            this.rbGoogleMap = new System.Windows.Forms.RadioButton();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.checkboxVisible = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox4, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkboxVisible, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 8);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 179F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(537, 435);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkboxMaplegend);
            this.groupBox4.Location = new System.Drawing.Point(6, 213);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox4.Size = new System.Drawing.Size(480, 186);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Map properties";
            this.groupBox4.Visible = false;
            // 
            // checkboxMaplegend
            // 
            this.checkboxMaplegend.AutoSize = true;
            this.checkboxMaplegend.Location = new System.Drawing.Point(19, 27);
            this.checkboxMaplegend.Margin = new System.Windows.Forms.Padding(2);
            this.checkboxMaplegend.Name = "checkboxMaplegend";
            this.checkboxMaplegend.Size = new System.Drawing.Size(82, 17);
            this.checkboxMaplegend.TabIndex = 0;
            this.checkboxMaplegend.Text = "Map legend";
            this.checkboxMaplegend.UseVisualStyleBackColor = true;
            this.checkboxMaplegend.CheckedChanged += new System.EventHandler(this.checkboxMaplegend_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkboxColorRamp);
            this.groupBox3.Controls.Add(this.cbGoogleMapTypes);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.rbShapeFile);
            this.groupBox3.Controls.Add(this.rbGoogleMap);
            this.groupBox3.Controls.Add(this.rbNone);
            this.groupBox3.Location = new System.Drawing.Point(6, 34);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox3.Size = new System.Drawing.Size(480, 175);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Background map overlay";
            // 
            // checkboxColorRamp
            // 
            this.checkboxColorRamp.AutoSize = true;
            this.checkboxColorRamp.Location = new System.Drawing.Point(33, 145);
            this.checkboxColorRamp.Margin = new System.Windows.Forms.Padding(2);
            this.checkboxColorRamp.Name = "checkboxColorRamp";
            this.checkboxColorRamp.Size = new System.Drawing.Size(76, 17);
            this.checkboxColorRamp.TabIndex = 5;
            this.checkboxColorRamp.Text = "Color ramp";
            this.checkboxColorRamp.UseVisualStyleBackColor = true;
            this.checkboxColorRamp.CheckedChanged += new System.EventHandler(this.checkboxColorRamp_CheckedChanged);
            // 
            // cbGoogleMapTypes
            // 
            this.cbGoogleMapTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGoogleMapTypes.FormattingEnabled = true;
            this.cbGoogleMapTypes.Location = new System.Drawing.Point(162, 83);
            this.cbGoogleMapTypes.Margin = new System.Windows.Forms.Padding(2);
            this.cbGoogleMapTypes.Name = "cbGoogleMapTypes";
            this.cbGoogleMapTypes.Size = new System.Drawing.Size(161, 21);
            this.cbGoogleMapTypes.TabIndex = 4;
            this.cbGoogleMapTypes.SelectedIndexChanged += new System.EventHandler(this.cbGoogleMapTypes_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(58, 85);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(90, 13);
            this.label10.TabIndex = 3;
            this.label10.Text = "Google map type:";
            // 
            // rbShapeFile
            // 
            this.rbShapeFile.AutoSize = true;
            this.rbShapeFile.Enabled = false;
            this.rbShapeFile.Location = new System.Drawing.Point(19, 119);
            this.rbShapeFile.Margin = new System.Windows.Forms.Padding(2);
            this.rbShapeFile.Name = "rbShapeFile";
            this.rbShapeFile.Size = new System.Drawing.Size(324, 17);
            this.rbShapeFile.TabIndex = 2;
            this.rbShapeFile.TabStop = true;
            this.rbShapeFile.Text = "Countries/Coastline shape file(network connection not required)";
            this.rbShapeFile.UseVisualStyleBackColor = true;
            this.rbShapeFile.CheckedChanged += new System.EventHandler(this.rbShapeFile_CheckedChanged);
            // 
            // rbGoogleMap
            // 
            this.rbGoogleMap.AutoSize = true;
            this.rbGoogleMap.Enabled = false;
            this.rbGoogleMap.Location = new System.Drawing.Point(19, 61);
            this.rbGoogleMap.Margin = new System.Windows.Forms.Padding(2);
            this.rbGoogleMap.Name = "rbGoogleMap";
            this.rbGoogleMap.Size = new System.Drawing.Size(82, 17);
            this.rbGoogleMap.TabIndex = 1;
            this.rbGoogleMap.TabStop = true;
            this.rbGoogleMap.Text = "Google map";
            this.rbGoogleMap.UseVisualStyleBackColor = true;
            this.rbGoogleMap.CheckedChanged += new System.EventHandler(this.rbGoogleMap_CheckedChanged);
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            this.rbNone.Location = new System.Drawing.Point(19, 24);
            this.rbNone.Margin = new System.Windows.Forms.Padding(2);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(51, 17);
            this.rbNone.TabIndex = 0;
            this.rbNone.TabStop = true;
            this.rbNone.Text = "None";
            this.rbNone.UseVisualStyleBackColor = true;
            this.rbNone.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);
            // 
            // checkboxVisible
            // 
            this.checkboxVisible.AutoSize = true;
            this.checkboxVisible.Location = new System.Drawing.Point(12, 8);
            this.checkboxVisible.Margin = new System.Windows.Forms.Padding(8);
            this.checkboxVisible.Name = "checkboxVisible";
            this.checkboxVisible.Size = new System.Drawing.Size(56, 16);
            this.checkboxVisible.TabIndex = 3;
            this.checkboxVisible.Text = "Visible";
            this.checkboxVisible.UseVisualStyleBackColor = true;
            this.checkboxVisible.CheckedChanged += new System.EventHandler(this.checkboxVisible_CheckedChanged);
            // 
            // BackgroundMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "BackgroundMap";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(553, 451);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox checkboxMaplegend;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkboxColorRamp;
        private System.Windows.Forms.ComboBox cbGoogleMapTypes;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton rbShapeFile;
        private System.Windows.Forms.RadioButton rbGoogleMap;
        private System.Windows.Forms.RadioButton rbNone;
        private System.Windows.Forms.CheckBox checkboxVisible;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
