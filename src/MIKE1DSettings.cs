/*
 * Shows a setup's simulation module flags as a column of check boxes and writes the user's changes
 * back to the data. The constructor builds one ModuleOption per flag, each carrying a resource
 * text, the flag's property name and a getter and setter, and adds a check box for it. When the
 * base class receives non-null data, SetDataToUI copies every flag into its box; a user click then
 * goes through checkBoxModule_CheckedChanged, which sets that one flag and reports its property
 * name. Data of any other type leaves the boxes untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LANNOLOR.Amelia.DbEditorCommon.BackNodeEditorBase;
using LANNOLOR.Amelia.Navigator.Properties;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;

namespace LANNOLOR.Amelia.Navigator
{
    /// <summary>
    /// The simulation modules of a collection system setup, one check box per module.
    /// </summary>
    public class MIKE1DSettings : BackNodeContentControlInView
    {
        #region Fields

        /// <summary>
        /// Ten entries; their order is the top-to-bottom order of the check boxes in the panel.
        /// </summary>
        private readonly List<ModuleOption> _moduleOptions;

        #endregion

        #region Constructors

        public MIKE1DSettings()
        {
            // Must run before the loop below, which adds the boxes to flowLayoutPanelModules that
            // this call creates.
            InitializeComponent();

            // Using nameof keeps each reported property name in step with the property; a new
            // module needs only one more entry here.
            _moduleOptions = new List<ModuleOption>
            {
                new ModuleOption(Resources.MIKE1DSettings_Collection_system, nameof(ProjectSimulationModule.EnableCollectionSystem),
                    d => d.EnableCollectionSystem, (d, v) => d.EnableCollectionSystem = v),
                new ModuleOption(Resources.MIKE1DSettings_Hydrodynamic__HD_, nameof(ProjectSimulationModule.EnableHydrodynamic),
                    d => d.EnableHydrodynamic, (d, v) => d.EnableHydrodynamic = v),
                new ModuleOption(Resources.MIKE1DSettings_Rainfall_runoff__RR_, nameof(ProjectSimulationModule.EnableRainFall),
                    d => d.EnableRainFall, (d, v) => d.EnableRainFall = v),
                new ModuleOption(Resources.MIKE1DSettings_Real_time_control__RTC_, nameof(ProjectSimulationModule.EnableRealTimeControl),
                    d => d.EnableRealTimeControl, (d, v) => d.EnableRealTimeControl = v),
                new ModuleOption(Resources.MIKE1DSettings_Long_term_statistics__LTS_, nameof(ProjectSimulationModule.EnableLongTimeStat),
                    d => d.EnableLongTimeStat, (d, v) => d.EnableLongTimeStat = v),
                new ModuleOption(Resources.MIKE1DSettings_Water_quality__AD_, nameof(ProjectSimulationModule.EnableWaterQuality),
                    d => d.EnableWaterQuality, (d, v) => d.EnableWaterQuality = v),
                new ModuleOption(Resources.MIKE1DSettings_Sediment_transport__ST_, nameof(ProjectSimulationModule.EnableSedimentTransport),
                    d => d.EnableSedimentTransport, (d, v) => d.EnableSedimentTransport = v),
                new ModuleOption(Resources.MIKE1DSettings_Surface_runoff_water_quality__SRQ_, nameof(ProjectSimulationModule.EnableSurfaceRunoff),
                    d => d.EnableSurfaceRunoff, (d, v) => d.EnableSurfaceRunoff = v),
                new ModuleOption(Resources.MIKE1DSettings_Process_descriptions__ECO_Lab_, nameof(ProjectSimulationModule.EnableEcoLab),
                    d => d.EnableEcoLab, (d, v) => d.EnableEcoLab = v),
                new ModuleOption(Resources.MIKE1DSettings__2D_overland_flow_coupling, nameof(ProjectSimulationModule.Enable2DOverland),
                    d => d.Enable2DOverland, (d, v) => d.Enable2DOverland = v)
            };

            // Layout is held until all ten boxes are added, then done in one pass by
            // PerformLayout.
            flowLayoutPanelModules.SuspendLayout();
            foreach (var option in _moduleOptions)
            {
                // Tag lets the shared handler find the option of the clicked box; Name becomes,
                // for example, "checkBoxEnableHydrodynamic".
                option.CheckBox = new CheckBox
                {
                    AutoSize = true,
                    Name = "checkBox" + option.PropertyName,
                    Tag = option,
                    Text = option.Text,
                    UseVisualStyleBackColor = true
                };
                // Setting Checked from SetDataToUI also raises this event, but the base class
                // marks that as data being shown, so the handler ignores it.
                option.CheckBox.CheckedChanged += checkBoxModule_CheckedChanged;
                flowLayoutPanelModules.Controls.Add(option.CheckBox);
            }
            flowLayoutPanelModules.ResumeLayout(false);
            flowLayoutPanelModules.PerformLayout();
        }

        #endregion

        #region Member Methods

        protected override void SetDataToUI(IProjectData uiData)
        {
            var moduleData = uiData as ProjectSimulationModule;
            // Leaves every box in its previous state instead of clearing it.
            if (moduleData == null)
            {
                return;
            }

            foreach (var option in _moduleOptions)
            {
                option.CheckBox.Checked = option.Getter(moduleData);
            }
        }

        protected override void UpdateDataFromUI()
        {
            // Copies all ten box states into the data at once, unlike the handler, which writes
            // one flag per click.
            var moduleData = UIProjectData as ProjectSimulationModule;
            if (moduleData == null)
            {
                return;
            }

            foreach (var option in _moduleOptions)
            {
                option.Setter(moduleData, option.CheckBox.Checked);
            }
        }

        private void checkBoxModule_CheckedChanged(object sender, EventArgs e)
        {
            var moduleData = UIProjectData as ProjectSimulationModule;
            // HasDataSet is false while the data is being shown, so only user clicks write back
            // and raise the change.
            if (HasDataSet() && moduleData != null)
            {
                var checkBox = (CheckBox)sender;
                var option = (ModuleOption)checkBox.Tag;
                // For example, unticking the rainfall runoff box sets EnableRainFall to false and
                // reports "EnableRainFall".
                option.Setter(moduleData, checkBox.Checked);

                OnProjectDataPropChanged(option.PropertyName);
            }
        }

        #endregion

        #region Nested types

        /// <summary>
        /// A module: its text, the flag it sets and the check box showing it.
        /// </summary>
        private class ModuleOption
        {
            public ModuleOption(string text, string propertyName, Func<ProjectSimulationModule, bool> getter, Action<ProjectSimulationModule, bool> setter)
            {
                Text = text;
                PropertyName = propertyName;
                Getter = getter;
                Setter = setter;
            }

            public string Text { get; private set; }

            public string PropertyName { get; private set; }

            public Func<ProjectSimulationModule, bool> Getter { get; private set; }

            public Action<ProjectSimulationModule, bool> Setter { get; private set; }

            /// <summary>
            /// Null until the constructor's loop assigns it, so Getter and Setter use it only after
            /// construction.
            /// </summary>
            public CheckBox CheckBox { get; set; }
        }

        #endregion

        #region Component Designer generated code

        private IContainer components = null;
        private FlowLayoutPanel flowLayoutPanelModules;

        protected override void Dispose(bool disposing)
        {
            // The check boxes are child controls of the panel and are disposed with it, not
            // through components.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanelModules = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanelModules
            // 
            this.flowLayoutPanelModules.AutoScroll = true;
            this.flowLayoutPanelModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelModules.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelModules.Location = new System.Drawing.Point(8, 8);
            this.flowLayoutPanelModules.Name = "flowLayoutPanelModules";
            this.flowLayoutPanelModules.Size = new System.Drawing.Size(384, 284);
            this.flowLayoutPanelModules.TabIndex = 0;
            this.flowLayoutPanelModules.WrapContents = false;
            // 
            // MIKE1DSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanelModules);
            this.Name = "MIKE1DSettings";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
