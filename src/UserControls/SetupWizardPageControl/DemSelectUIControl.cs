/*
 * Lets a setup wizard page edit a DEM file path and an apply-to-DEM flag on the project's
 * ProjectCoordinateSystemData, which the SetupUIBase base holds. SetDataToUI copies the model's
 * values into the text box and check box, and UpdateDataFromUI copies them back. When HasDataSet()
 * returns true, each edit writes through to the model at once and raises a property-changed
 * notification. The browse button only fills the text box, so its result reaches the model through
 * the same TextChanged path.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANNOLOR.Amelia.Navigator.Properties;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

#endregion

namespace LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl
{
    /// <summary>
    /// Digital elevation model file selection control
    /// </summary>
    /// <seealso cref="LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl.SetupUIBase" />
    public class DemSelectUIControl : SetupUIBase
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBoxDEMLocation;
        private CheckBox checkboxApplyToDem;
        private Button buttonFileSelect;
        private TextBox txFileLocation;
        private Label label1;

        /// <summary>
        /// Initializes a new instance of the <see cref="DemSelectUIControl"/> class.
        /// </summary>
        public DemSelectUIControl()
        {
            // Creates the child controls and wires their handlers. This must run before the
            // assignments below, which replace the designer's fixed captions with resource
            // strings.
            InitializeComponent();

            groupBoxDEMLocation.Text = Resources.CoordinateSystemUIControl_Digital_elevation_model;
            checkboxApplyToDem.Text = Resources.CoordinateSystemUIControl_Apply_map_coordinates_to_DEM;

            label1.Text = Resources.CoordinateSystemUIControl_File_location;
        }

        /// <summary>
        /// Updates the model from the UI.
        /// </summary>
        protected override void UpdateDataFromUI()
        {
            // Project data of any other type, including null, is left untouched.
            var pcsData = UIProjectData as ProjectCoordinateSystemData;
            if (pcsData == null)
            {
                return;
            }

            pcsData.FileLocation = txFileLocation.Text;
            pcsData.ApplyToDEM = checkboxApplyToDem.Checked;
        }

        private void SetControlsState(IProjectData uiData)
        {
            var pcsData = uiData as ProjectCoordinateSystemData;
            if (pcsData == null)
            {
                return;
            }

            // Assigning Text raises TextChanged. So when HasDataSet() is already true, this also
            // writes the same path back to the model and raises a FileLocation notification.
            txFileLocation.Text = pcsData.FileLocation;

            // CheckedChanged is raised only if this differs from the box's current state.
            checkboxApplyToDem.Checked = pcsData.ApplyToDEM;
        }

        protected override void SetDataToUI(IProjectData uiData)
        {
            var pcsData = uiData as ProjectCoordinateSystemData;
            if (pcsData == null)
            {
                return;
            }

            // The type check above means only coordinate system data reaches SetControlsState.
            SetControlsState(uiData);
        }

        private void buttonFileSelect_Click(object sender, EventArgs e)
        {
            var fdlg = new OpenFileDialog
            {
                InitialDirectory = @"C://",
                Filter = "DEM files(*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            // Cancelling leaves the path as it was. Accepting sets the text, and the TextChanged
            // handler then stores it in the model.
            if (fdlg.ShowDialog() == DialogResult.OK)
                txFileLocation.Text = fdlg.FileName;
        }

        private void txFileLocation_TextChanged(object sender, EventArgs e)
        {
            if (HasDataSet())
            {
                var pcsData = UIProjectData as ProjectCoordinateSystemData;
                pcsData.FileLocation = txFileLocation.Text;

                // The string names the model property just changed, for listeners of the base
                // class notification.
                OnProjectDataPropChanged("FileLocation");
            }
        }

        private void checkboxApplyToDem_CheckedChanged(object sender, EventArgs e)
        {
            if (HasDataSet())
            {
                var pcsData = UIProjectData as ProjectCoordinateSystemData;
                pcsData.ApplyToDEM = checkboxApplyToDem.Checked;

                OnProjectDataPropChanged("ApplyToDEM");
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose call (disposing is true),
            // never from the finalizer path.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            groupBoxDEMLocation = new GroupBox();
            checkboxApplyToDem = new CheckBox();
            buttonFileSelect = new Button();
            txFileLocation = new TextBox();
            label1 = new Label();
            tableLayoutPanel1.SuspendLayout();
            groupBoxDEMLocation.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(groupBoxDEMLocation, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(8, 8);
            tableLayoutPanel1.Margin = new Padding(2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(573, 524);
            tableLayoutPanel1.TabIndex = 6;
            // 
            // groupBoxDEMLocation
            // 
            groupBoxDEMLocation.Controls.Add(checkboxApplyToDem);
            groupBoxDEMLocation.Controls.Add(buttonFileSelect);
            groupBoxDEMLocation.Controls.Add(txFileLocation);
            groupBoxDEMLocation.Controls.Add(label1);
            groupBoxDEMLocation.Location = new System.Drawing.Point(8, 10);
            groupBoxDEMLocation.Margin = new Padding(8, 10, 2, 2);
            groupBoxDEMLocation.Name = "groupBoxDEMLocation";
            groupBoxDEMLocation.Padding = new Padding(2);
            groupBoxDEMLocation.Size = new System.Drawing.Size(563, 100);
            groupBoxDEMLocation.TabIndex = 2;
            groupBoxDEMLocation.TabStop = false;
            groupBoxDEMLocation.Text = "Digital elevation model";
            // 
            // checkboxApplyToDem
            // 
            checkboxApplyToDem.AutoSize = true;
            checkboxApplyToDem.Location = new System.Drawing.Point(94, 61);
            checkboxApplyToDem.Margin = new Padding(2);
            checkboxApplyToDem.Name = "checkboxApplyToDem";
            checkboxApplyToDem.Size = new System.Drawing.Size(172, 17);
            checkboxApplyToDem.TabIndex = 3;
            checkboxApplyToDem.Text = "Apply map coordinates to DEM";
            checkboxApplyToDem.UseVisualStyleBackColor = true;
            checkboxApplyToDem.CheckedChanged += checkboxApplyToDem_CheckedChanged;
            // 
            // buttonFileSelect
            // 
            buttonFileSelect.Location = new System.Drawing.Point(404, 24);
            buttonFileSelect.Margin = new Padding(2);
            buttonFileSelect.Name = "buttonFileSelect";
            buttonFileSelect.Size = new System.Drawing.Size(26, 24);
            buttonFileSelect.TabIndex = 2;
            buttonFileSelect.Text = "...";
            buttonFileSelect.UseVisualStyleBackColor = true;
            buttonFileSelect.Click += buttonFileSelect_Click;
            // 
            // txFileLocation
            // 
            txFileLocation.Location = new System.Drawing.Point(94, 26);
            txFileLocation.Margin = new Padding(2);
            txFileLocation.Name = "txFileLocation";
            txFileLocation.Size = new System.Drawing.Size(306, 20);
            txFileLocation.TabIndex = 1;
            txFileLocation.TextChanged += txFileLocation_TextChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(17, 28);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(66, 13);
            label1.TabIndex = 0;
            label1.Text = "File location:";
            // 
            // DemSelectUIControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "DemSelectUIControl";
            Padding = new Padding(8);
            Size = new System.Drawing.Size(589, 540);
            tableLayoutPanel1.ResumeLayout(false);
            groupBoxDEMLocation.ResumeLayout(false);
            groupBoxDEMLocation.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
