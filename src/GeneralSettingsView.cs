/*
 * Lets the user pick a module type from a combo box and shows that module's settings control in
 * the left panel, keeping both in step with a ProjectSimulationModule. A change of selection swaps
 * the panel content and registers the new control as a smart part in the presenter's WorkItem. A
 * data change raised by that control makes the presenter update the back node. SetDataToUIControl
 * and GetDataFromUIControl move the module type between the combo box and the data object and hand
 * the data to the content control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANNOLOR.Amelia.DbEditorCommon.BackNodeEditorBase;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Views;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace LANNOLOR.Amelia.Navigator
{
    [SmartPart]
    public class GeneralSettingsView : BackNodeEditorBase<GeneralSettingsViewPresenter>, IGeneralSettingsView
    {
        /// <summary>
        /// Holds the module data last given to the view; it stays null until SetDataToUIControl
        /// receives a ProjectSimulationModule.
        /// </summary>
        private ProjectSimulationModule _backNodeData;

        public GeneralSettingsView()
        {
            InitializeComponent();
            groupBox1.Text = "Module type";
        }

        protected override void OnLoad(EventArgs e)
        {
            _presenter.OnViewReady();
            base.OnLoad(e);
            // Setting index 0 from the initial -1 raises SelectedIndexChanged, which builds the
            // first content control. If the index is already 0, no event is raised.
            comboBoxModules.SelectedIndex = 0;              
        }
   
        private void comboBoxModules_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each control now in Panel1 is taken out of the WorkItem's items before a new view is
            // built for the selected index.
            foreach (Control ctrl in splitContainerLeftRight.Panel1.Controls)
            {
                _presenter.WorkItem.Items.Remove(ctrl);
            }

            // _GetModuleView returns null for any index other than 0. In that case nothing is
            // registered or added.
            ContentControl = _GetModuleView(comboBoxModules.SelectedIndex);

            if (ContentControl != null)
            {
                _presenter.WorkItem.SmartParts.Add(ContentControl);
                splitContainerLeftRight.Panel1.Controls.Add(ContentControl);
            }            
        }

        /// <summary>
        /// Index 0, the only entry in the combo box, maps to the module settings control.
        /// </summary>
        private Control _GetModuleView(int index)
        {
            Control view = null;
            if (index == 0)
            {
                view = new MIKE1DSettings();
            }
            
            // Only controls that implement IBackNodeContentControl get the change subscription; a
            // null view fails the test and is returned unchanged.
            if(view is IBackNodeContentControl)           
                (view as IBackNodeContentControl).SubControlDataPropertyChanged += GeneralSettingsView_SubControlDataPropertyChanged;

            return view;
        }

        /// <summary>
        /// Every data change in the content control makes the presenter update the back node.
        /// </summary>
        void GeneralSettingsView_SubControlDataPropertyChanged(object sender, ProjectDataPropertyChangedEventArgs e)
        {
            _presenter.UpdataBackNode();
        }
        
        protected override void InitializeUI()
        {
           
        }

        protected override void SetDataToUIControl(IProjectData uiData)
        {
            // The "as" cast gives null for any other data type, and then the method does nothing.
            _backNodeData = uiData as ProjectSimulationModule;
            if (_backNodeData != null)
            {
                // ModuleType is used directly as the list index. With one item only 0 is valid,
                // and any other value makes the SelectedIndex setter throw. A change of index
                // swaps ContentControl first, so the data then goes to the new module's control.
                comboBoxModules.SelectedIndex = _backNodeData.ModuleType;

                (ContentControl as IBackNodeContentControl).UIProjectData = uiData;
            }
        }

        protected override IProjectData GetDataFromUIControl()
        {
            
            if (_backNodeData != null)
            {
                // Writes the selected index back to the same object it returns; the method returns
                // null when no module data has been set.
                _backNodeData.ModuleType = comboBoxModules.SelectedIndex;
                var data = (ContentControl as IBackNodeContentControl).UIProjectData;
            }

            return _backNodeData;
        }
     
        public override string SmartInfoTitle
        {
            get
            {
                return "Modules";
            }
        }

        public override string SmartInfoDescription
        {
            get
            {
                return "General setting modules";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_presenter != null)
                {
                    _presenter.Dispose();
                }
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private GroupBox groupBox1;
        private ComboBox comboBoxModules;
        private Panel panelContainer;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxModules = new System.Windows.Forms.ComboBox();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxModules);
            this.groupBox1.Location = new System.Drawing.Point(18, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(639, 52);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Module type";
            // 
            // comboBoxModules
            // 
            this.comboBoxModules.FormattingEnabled = true;
            this.comboBoxModules.Items.AddRange(new object[] {
            "Collection System"});
            this.comboBoxModules.Location = new System.Drawing.Point(27, 19);
            this.comboBoxModules.Name = "comboBoxModules";
            this.comboBoxModules.Size = new System.Drawing.Size(397, 21);
            this.comboBoxModules.TabIndex = 0;
            this.comboBoxModules.SelectedIndexChanged += new System.EventHandler(this.comboBoxModules_SelectedIndexChanged);
            // 
            // panelContainer
            // 
            this.panelContainer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelContainer.Location = new System.Drawing.Point(12, 71);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(714, 317);
            this.panelContainer.TabIndex = 1;
            // 
            // GeneralSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.groupBox1);
            this.Name = "GeneralSettingsView";
            this.Size = new System.Drawing.Size(743, 401);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        [CreateNew]
        public GeneralSettingsViewPresenter Presenter
        {
            set
            {
                _presenter = value; ;
                _presenter.View = this;
            }
        }
    }
}
