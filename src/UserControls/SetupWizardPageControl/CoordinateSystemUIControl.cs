/*
 * Edits the MapProjection of a ProjectCoordinateSystemData object through a
 * MzMapProjectionComboBoxEx that the constructor creates in code and places inside panelMapProj.
 * SetDataToUI shows the stored projection in the combo box, or fills an empty one from the combo's
 * first entry. The combo's SelectedIndexChanged handler writes each later selection back into
 * UIProjectData and raises OnProjectDataPropChanged. EnableMapProjectionSelection lets the owner
 * lock the choice and optionally return it to the first entry.
 */
using System;
using System.Windows.Forms;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData;
using LANNOLOR.Generic.MikeZero.MzFC;
using LANNOLOR.Amelia.Navigator.Properties;

namespace LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl
{
    public partial class CoordinateSystemUIControl : SetupUIBase
    {
        /// <summary>
        /// Created in the constructor rather than by the designer; every projection read and write
        /// in this class goes through its MapProjection property.
        /// </summary>
        private MzMapProjectionComboBoxEx strMapViewProj;
        public CoordinateSystemUIControl()
        {
            InitializeComponent();

            strMapViewProj = new MzMapProjectionComboBoxEx();
            panelMapProj.Controls.Add(strMapViewProj);            
            strMapViewProj.FormattingEnabled = true;
            strMapViewProj.Location = new System.Drawing.Point(11, 5);
            strMapViewProj.Name = "strMapViewProj";
            strMapViewProj.Size = new System.Drawing.Size(383, 24);
            strMapViewProj.TabIndex = 8;
            // The handler is attached before any data is bound, so selections made later by
            // SetControlsState or EnableMapProjectionSelection also run it.
            strMapViewProj.SelectedIndexChanged += new EventHandler(this.strMapViewProj_SelectedIndexChanged);
            strMapViewProj.Geographical = false;
            strMapViewProj.GoogleMapPredefined = false;

            // Resource text
            groupBoxCoordinateSystem.Text = Resources.CoordinateSystemUIControl_Coordinate_system;
        }

        /// <summary>
        /// Set controls state from data object
        /// </summary>
        /// <param name="uiData"></param>
        private void SetControlsState(IProjectData uiData)
        {
            ProjectCoordinateSystemData projectCoordinateSystemData = uiData as ProjectCoordinateSystemData;
            if (projectCoordinateSystemData == null)
            {
                return;
            }

            // An empty stored projection is replaced by the projection of the combo's first entry,
            // so the data object leaves this branch holding a projection.
            if (string.IsNullOrEmpty(projectCoordinateSystemData.MapProjection))
            {
                // Title
                strMapViewProj.SelectedIndex = 0;
                projectCoordinateSystemData.MapProjection = strMapViewProj.MapProjection;
            }
            else
            {
                // Otherwise the combo is moved to the stored projection.
                strMapViewProj.MapProjection = projectCoordinateSystemData.MapProjection;
            }
        }

        /// <summary>
        /// Set data object to UI
        /// </summary>
        /// <param name="uiData">this param should not be null</param>
        protected override void SetDataToUI(IProjectData uiData)
        {
            ProjectCoordinateSystemData projectCoordinateSystemData = uiData as ProjectCoordinateSystemData;
            if (projectCoordinateSystemData == null)
            {
                return;
            }

            // SetControlsState repeats the type check because it takes the untyped argument.
            SetControlsState(uiData);
        }

        private void strMapViewProj_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Check if we have a valid dataset
            if (this.HasDataSet())
            {
                ProjectCoordinateSystemData projectCoordinateSystemData = this.UIProjectData as ProjectCoordinateSystemData;
                if (projectCoordinateSystemData == null)
                {
                    return;
                }
                projectCoordinateSystemData.MapProjection = this.strMapViewProj.MapProjection;
                this.OnProjectDataPropChanged("MapProjection");
            }
        }

        public void EnableMapProjectionSelection(bool bEnable, bool resetProjection = false)
        {
            strMapViewProj.Enabled = bEnable;
            // Disabling with resetProjection returns the combo to index 0; if that changes the
            // index, SelectedIndexChanged writes that projection into the data and reports
            // MapProjection. Enabling leaves the selection unchanged.
            if (!bEnable)
            {
                if (resetProjection)
                {
                    strMapViewProj.SelectedIndex = 0;
                }
            }
        }
    }
}
