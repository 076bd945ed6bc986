/*
 * Edits the title and description of a ProjectDescriptionData through two text boxes. SetDataToUI
 * fills the boxes from the data; each box's TextChanged handler writes its text straight back into
 * the current UIProjectData and raises a property-changed notice named after the edited property.
 * UpdateDataFromUI copies both boxes at once. Data of any other type is ignored throughout.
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
    /// Title and description of a setup
    /// </summary>
    /// <seealso cref="LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl.SetupUIBase" />
    public class SetupDescriptionUIControl : SetupUIBase
    {
        private IContainer components;
        private GroupBox groupBoxDescription;
        private Label labelTitle;
        private TextBox txTitle;
        private Label labelDescription;
        private TextBox txDescription;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetupDescriptionUIControl"/> class.
        /// </summary>
        public SetupDescriptionUIControl()
        {
            InitializeComponent();

            // These assignments replace the fixed designer captions with resource strings; they
            // must follow InitializeComponent, which creates the controls.
            groupBoxDescription.Text = Resources.SetupDescriptionUIControl_Title;
            labelTitle.Text = Resources.SetupDescriptionUIControl_Description;
            labelDescription.Text = Resources.SetupDescriptionUIControl_Description2;
        }

        /// <summary>
        /// Updates the model from the UI.
        /// </summary>
        protected override void UpdateDataFromUI()
        {
            // A null or differently typed UIProjectData fails this cast, so the method returns
            // without touching any data.
            var descriptionData = UIProjectData as ProjectDescriptionData;
            if (descriptionData == null)
            {
                return;
            }

            descriptionData.Title = txTitle.Text;
            descriptionData.Description = txDescription.Text;
        }

        protected override void SetDataToUI(IProjectData uiData)
        {
            // The argument, not UIProjectData, supplies the values, so a caller can show data
            // before it becomes the current model.
            var descriptionData = uiData as ProjectDescriptionData;
            if (descriptionData == null)
            {
                return;
            }

            // Null properties show as empty boxes, since the text box would not keep null as its
            // text.
            txTitle.Text = descriptionData.Title ?? string.Empty;
            txDescription.Text = descriptionData.Description ?? string.Empty;
        }

        private void txTitle_TextChanged(object sender, EventArgs e)
        {
            var descriptionData = UIProjectData as ProjectDescriptionData;
            // Both HasDataSet and a matching data type are required, so a text change while no
            // data is set updates nothing and raises no notice.
            if (HasDataSet() && descriptionData != null)
            {
                descriptionData.Title = txTitle.Text;

                // nameof yields the plain property name, here "Title", as the name of the changed
                // property.
                OnProjectDataPropChanged(nameof(ProjectDescriptionData.Title));
            }
        }

        private void txDescription_TextChanged(object sender, EventArgs e)
        {
            var descriptionData = UIProjectData as ProjectDescriptionData;
            if (HasDataSet() && descriptionData != null)
            {
                descriptionData.Description = txDescription.Text;

                // Same pattern as the title handler, reporting "Description" as the changed
                // property.
                OnProjectDataPropChanged(nameof(ProjectDescriptionData.Description));
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBoxDescription = new GroupBox();
            labelTitle = new Label();
            txTitle = new TextBox();
            labelDescription = new Label();
            txDescription = new TextBox();
            groupBoxDescription.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxDescription
            // 
            groupBoxDescription.Controls.Add(labelTitle);
            groupBoxDescription.Controls.Add(txTitle);
            groupBoxDescription.Controls.Add(labelDescription);
            groupBoxDescription.Controls.Add(txDescription);
            groupBoxDescription.Dock = DockStyle.Fill;
            groupBoxDescription.Location = new System.Drawing.Point(8, 8);
            groupBoxDescription.Margin = new Padding(2);
            groupBoxDescription.Name = "groupBoxDescription";
            groupBoxDescription.Padding = new Padding(2);
            groupBoxDescription.Size = new System.Drawing.Size(573, 524);
            groupBoxDescription.TabIndex = 0;
            groupBoxDescription.TabStop = false;
            groupBoxDescription.Text = "Description";
            // 
            // labelTitle
            // 
            labelTitle.AutoSize = true;
            labelTitle.Location = new System.Drawing.Point(17, 28);
            labelTitle.Margin = new Padding(2, 0, 2, 0);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new System.Drawing.Size(72, 13);
            labelTitle.TabIndex = 0;
            labelTitle.Text = "Description of ...";
            // 
            // txTitle
            // 
            txTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txTitle.Location = new System.Drawing.Point(20, 46);
            txTitle.Margin = new Padding(2);
            txTitle.Name = "txTitle";
            txTitle.Size = new System.Drawing.Size(533, 20);
            txTitle.TabIndex = 1;
            txTitle.TextChanged += txTitle_TextChanged;
            // 
            // labelDescription
            // 
            labelDescription.AutoSize = true;
            labelDescription.Location = new System.Drawing.Point(17, 80);
            labelDescription.Margin = new Padding(2, 0, 2, 0);
            labelDescription.Name = "labelDescription";
            labelDescription.Size = new System.Drawing.Size(60, 13);
            labelDescription.TabIndex = 2;
            labelDescription.Text = "Description";
            // 
            // txDescription
            // 
            txDescription.AcceptsReturn = true;
            txDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txDescription.Location = new System.Drawing.Point(20, 98);
            txDescription.Margin = new Padding(2);
            txDescription.Multiline = true;
            txDescription.Name = "txDescription";
            txDescription.ScrollBars = ScrollBars.Vertical;
            txDescription.Size = new System.Drawing.Size(533, 406);
            txDescription.TabIndex = 3;
            txDescription.TextChanged += txDescription_TextChanged;
            // 
            // SetupDescriptionUIControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBoxDescription);
            Name = "SetupDescriptionUIControl";
            Padding = new Padding(8);
            Size = new System.Drawing.Size(589, 540);
            groupBoxDescription.ResumeLayout(false);
            groupBoxDescription.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
