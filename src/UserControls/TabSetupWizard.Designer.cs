namespace LANNOLOR.Amelia.Navigator.UserControls
{
    partial class TabSetupWizard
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabSetupControl = new System.Windows.Forms.TabControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPageModuleSelect = new System.Windows.Forms.TabPage();
            this.moduleSelectControl = new LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl.ModuleSelectControl();
            this.tabPageDescription = new System.Windows.Forms.TabPage();
            this.setupDescriptionUIControl = new LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl.SetupDescriptionUIControl();
            this.tabPageBackgroundMap = new System.Windows.Forms.TabPage();
            this.backgroundMap = new LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl.BackgroundMap();
            this.tabPageCoordinateSystem = new System.Windows.Forms.TabPage();
            this.coordinateSystemUIControl = new LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl.CoordinateSystemUIControl();
            this.tabPageProjectFile = new System.Windows.Forms.TabPage();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.tabSetupControl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageModuleSelect.SuspendLayout();
            this.tabPageDescription.SuspendLayout();
            this.tabPageBackgroundMap.SuspendLayout();
            this.tabPageCoordinateSystem.SuspendLayout();
            this.tabPageProjectFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSetupControl
            // 
            this.tabSetupControl.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tabSetupControl.Controls.Add(this.tabPageModuleSelect);
            this.tabSetupControl.Controls.Add(this.tabPageCoordinateSystem);
            this.tabSetupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabSetupControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabSetupControl.ItemSize = new System.Drawing.Size(50, 100);
            this.tabSetupControl.Location = new System.Drawing.Point(0, 0);
            this.tabSetupControl.Multiline = true;
            this.tabSetupControl.Name = "tabSetupControl";
            this.tabSetupControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabSetupControl.SelectedIndex = 0;
            this.tabSetupControl.Size = new System.Drawing.Size(964, 517);
            this.tabSetupControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabSetupControl.TabIndex = 0;
            this.tabSetupControl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabSetupControl_DrawItem);
            this.tabSetupControl.SelectedIndexChanged += new System.EventHandler(this.tabSetupControl_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 850F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(850, 503);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(844, 50);
            this.label1.TabIndex = 0;
            this.label1.Text = "AMELIA Setup Wizard";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 53);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(844, 447);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "AMELIA New Setup";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(422, 51);
            this.label2.TabIndex = 0;
            this.label2.Text = "This wizard helps you create a new AMELIA setup. \r\n\r\nYou may at any time press Cancel to revert to default parameters.";
            // 
            // tabPageModuleSelect
            // 
            this.tabPageModuleSelect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageModuleSelect.Controls.Add(this.moduleSelectControl);
            this.tabPageModuleSelect.Location = new System.Drawing.Point(104, 4);
            this.tabPageModuleSelect.Name = "tabPageModuleSelect";
            this.tabPageModuleSelect.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageModuleSelect.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabPageModuleSelect.Size = new System.Drawing.Size(856, 509);
            this.tabPageModuleSelect.TabIndex = 0;
            this.tabPageModuleSelect.Text = "Module selection";
            // 
            // moduleSelectControl
            // 
            this.moduleSelectControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleSelectControl.Location = new System.Drawing.Point(3, 3);
            this.moduleSelectControl.Name = "moduleSelectControl";
            this.moduleSelectControl.Size = new System.Drawing.Size(846, 499);
            this.moduleSelectControl.TabIndex = 0;
            // 
            // tabPageDescription
            // 
            this.tabPageDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageDescription.Controls.Add(this.setupDescriptionUIControl);
            this.tabPageDescription.Location = new System.Drawing.Point(104, 4);
            this.tabPageDescription.Name = "tabPageDescription";
            this.tabPageDescription.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDescription.Size = new System.Drawing.Size(856, 509);
            this.tabPageDescription.TabIndex = 1;
            this.tabPageDescription.Text = "Description";
            // 
            // setupDescriptionUIControl
            // 
            this.setupDescriptionUIControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.setupDescriptionUIControl.Location = new System.Drawing.Point(3, 3);
            this.setupDescriptionUIControl.Name = "setupDescriptionUIControl";
            this.setupDescriptionUIControl.Size = new System.Drawing.Size(846, 499);
            this.setupDescriptionUIControl.TabIndex = 0;
            // 
            // tabPageBackgroundMap
            // 
            this.tabPageBackgroundMap.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageBackgroundMap.Controls.Add(this.backgroundMap);
            this.tabPageBackgroundMap.Location = new System.Drawing.Point(104, 4);
            this.tabPageBackgroundMap.Name = "tabPageBackgroundMap";
            this.tabPageBackgroundMap.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBackgroundMap.Size = new System.Drawing.Size(856, 509);
            this.tabPageBackgroundMap.TabIndex = 2;
            this.tabPageBackgroundMap.Text = "Background map";
            // 
            // backgroundMap
            // 
            this.backgroundMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundMap.Location = new System.Drawing.Point(3, 3);
            this.backgroundMap.Name = "backgroundMap";
            this.backgroundMap.Size = new System.Drawing.Size(846, 499);
            this.backgroundMap.TabIndex = 0;
            // 
            // tabPageCoordinateSystem
            // 
            this.tabPageCoordinateSystem.Controls.Add(this.coordinateSystemUIControl);
            this.tabPageCoordinateSystem.Location = new System.Drawing.Point(104, 4);
            this.tabPageCoordinateSystem.Name = "tabPageCoordinateSystem";
            this.tabPageCoordinateSystem.Size = new System.Drawing.Size(856, 509);
            this.tabPageCoordinateSystem.TabIndex = 4;
            this.tabPageCoordinateSystem.Text = "Coordinate system";
            this.tabPageCoordinateSystem.UseVisualStyleBackColor = true;
            // 
            // coordinateSystemUIControl
            // 
            this.coordinateSystemUIControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.coordinateSystemUIControl.Location = new System.Drawing.Point(0, 0);
            this.coordinateSystemUIControl.Name = "coordinateSystemUIControl";
            this.coordinateSystemUIControl.Size = new System.Drawing.Size(856, 509);
            this.coordinateSystemUIControl.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(770, 527);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(86, 27);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(866, 527);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(86, 27);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(676, 527);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(86, 27);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Visible = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // TabSetupWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 562);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tabSetupControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TabSetupWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New simulation setup";
            this.tabSetupControl.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageModuleSelect.ResumeLayout(false);
            this.tabPageDescription.ResumeLayout(false);
            this.tabPageBackgroundMap.ResumeLayout(false);
            this.tabPageCoordinateSystem.ResumeLayout(false);
            this.tabPageProjectFile.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabSetupControl;
        private System.Windows.Forms.TabPage tabPageModuleSelect;
        private System.Windows.Forms.TabPage tabPageDescription;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TabPage tabPageBackgroundMap;
        private LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl.ModuleSelectControl moduleSelectControl;
        private LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl.SetupDescriptionUIControl setupDescriptionUIControl;
        private LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl.BackgroundMap backgroundMap;
        private System.Windows.Forms.TabPage tabPageCoordinateSystem;
        private LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl.CoordinateSystemUIControl coordinateSystemUIControl;
        private System.Windows.Forms.TabPage tabPageProjectFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonSave;
    }
}
