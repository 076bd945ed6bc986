/*
 * Edits a ProjectBackgroundMapData object through a radio group for the overlay type (none, Google
 * map, shape file), a Google map style list, and checkboxes for visibility, color ramp and legend.
 * PrepareUIData fills the style list, SetDataToUI copies the data object into the controls, and
 * UpdateDataFromUI copies the controls back into it. Between those calls, each control's change
 * handler writes its own property straight into UIProjectData when HasDataSet is true and raises
 * OnProjectDataPropChanged with that property's name. UpdateBackgroundTypeRadioButton lets the
 * owner limit the overlay choices to what the current map projection allows.
 */
using System;
using System.Windows.Forms;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon;
using LANNOLOR.Amelia.Navigator.Properties;
using LANNOLOR.Projections;

namespace LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl
{
    /// <summary>
    /// UI control for constructing project background map data object
    /// </summary>
    public partial class BackgroundMap : SetupUIBase
    {
        #region Construction

        public BackgroundMap()
        {
            // The designer texts are built first and then replaced by resource strings, so the
            // layout stays as designed while the labels come from Resources.
            InitializeComponent();
            // Resource Text
            groupBox4.Text = Resources.BackgroundMap_Map_properties;
            checkboxMaplegend.Text = Resources.BackgroundMap_Map_legend;
            groupBox3.Text = Resources.BackgroundMap_Background_map_overlay;
            checkboxColorRamp.Text = Resources.BackgroundMap_Color_ramp;
            label10.Text = Resources.BackgroundMap_Google_map_type;
            rbShapeFile.Text = Resources.BackgroundMap_Countries_Coastline;
            rbGoogleMap.Text = Resources.BackgroundMap_Google_map;
            rbNone.Text = Resources.BackgroundMap_None;
            checkboxVisible.Text = Resources.BackgroundMap_Visible;
        }

        #endregion

        #region public method prinvate method

        /// <summary>
        /// Only used to update the enabled state of the radio buttons from outside
        /// </summary>
        /// <param name="mapProjection">projection of map</param>
        public void UpdateBackgroundTypeRadioButton(string mapProjection)
        {
            // An empty projection, or one that MapProjection.IsLocal accepts, leaves only None
            // usable: None is checked first, which runs the radio handlers, and then the other two
            // options and their dependent controls are disabled explicitly.
            if (string.IsNullOrEmpty(mapProjection) || MapProjection.IsLocal(mapProjection))
            {
                rbNone.Checked = true;
                rbGoogleMap.Enabled = cbGoogleMapTypes.Enabled = false;
                rbShapeFile.Enabled = checkboxColorRamp.Enabled = false;
            }
            else
            {
                // For any other projection both options become selectable again, and
                // _UpdateUIControlState enables only the dependent control of whichever option is
                // checked.
                rbGoogleMap.Enabled = true;
                rbShapeFile.Enabled = true;
                _UpdateUIControlState();
            }
        }

        protected override void PrepareUIData()
        {
            // Enum.GetNames lists names ordered by underlying value, and this class casts between
            // list index and GoogleMapStyle directly, which holds only while the enum values run
            // 0, 1, 2 without gaps. The list must be filled before SetDataToUI sets SelectedIndex,
            // because an index past the end of an empty list throws.
            cbGoogleMapTypes.DataSource = Enum.GetNames(typeof(GoogleMapStyle));
        }

        /// <summary>
        /// Ties each dependent control to its option: the style list is usable only while Google
        /// map is checked, the color ramp only while shape file is checked.
        /// </summary>
        private void _UpdateUIControlState()
        {
            cbGoogleMapTypes.Enabled = rbGoogleMap.Checked;
            checkboxColorRamp.Enabled = rbShapeFile.Checked;
        }

        protected override void SetDataToUI(IProjectData uiData)
        {
            // Input of any other type is ignored and the controls keep their current state.
            ProjectBackgroundMapData projectBackgroundMapData = uiData as ProjectBackgroundMapData;
            if (projectBackgroundMapData != null)
            {
                // Checking a radio button runs its CheckedChanged handler, so the dependent
                // controls are refreshed as a side effect; a MapType outside these three cases
                // leaves the radio selection as it was.
                switch (projectBackgroundMapData.MapType)
                {
                    case BackgroundMapType.None:
                        rbNone.Checked = true;
                        break;

                    case BackgroundMapType.GoogleMap:
                        rbGoogleMap.Checked = true;
                        break;
                    case BackgroundMapType.ShapeFile:
                        rbShapeFile.Checked = true;
                        break;
                }
                checkboxVisible.Checked = projectBackgroundMapData.MapVisible;
                // The enum value is used directly as the list index; for example a stored style
                // with value 2 selects the third name in the list.
                cbGoogleMapTypes.SelectedIndex = (int)projectBackgroundMapData.GoogleMapStyle;
                checkboxColorRamp.Checked = projectBackgroundMapData.ShapeFileColorRamp;
                checkboxMaplegend.Checked = projectBackgroundMapData.MapLegendVisible;
            }
        }


        protected override void UpdateDataFromUI()
        {
            ProjectBackgroundMapData backgroundMapData = UIProjectData as ProjectBackgroundMapData;
            if (backgroundMapData != null)
            {
                // If no option is checked, MapType keeps its previous value while the other four
                // properties are still copied.
                if (rbNone.Checked)
                {
                    backgroundMapData.MapType = BackgroundMapType.None;
                }
                else if (rbGoogleMap.Checked)
                {
                    backgroundMapData.MapType = BackgroundMapType.GoogleMap;
                }
                else if (rbShapeFile.Checked)
                {
                    backgroundMapData.MapType = BackgroundMapType.ShapeFile;
                }
                backgroundMapData.MapVisible = checkboxVisible.Checked;
                backgroundMapData.GoogleMapStyle = (GoogleMapStyle)cbGoogleMapTypes.SelectedIndex;
                backgroundMapData.ShapeFileColorRamp = checkboxColorRamp.Checked;
                backgroundMapData.MapLegendVisible = checkboxMaplegend.Checked;
            }
        }

        /// <summary>
        /// Update the project map properties.
        /// </summary>
        private void _UpdateProjectMapProp()
        {
            // Check if we have a valid dataset
            if (HasDataSet())
            {
                ProjectBackgroundMapData projectMapProp = UIProjectData as ProjectBackgroundMapData;

                // Update map type
                BackgroundMapType currentMapType = projectMapProp.MapType;
                BackgroundMapType newMapType = currentMapType;
                // With no button checked, newMapType stays equal to the stored type and nothing is
                // written or reported.
                if (rbNone.Checked)
                {
                    newMapType = BackgroundMapType.None;
                }
                else if (rbGoogleMap.Checked)
                {
                    newMapType = BackgroundMapType.GoogleMap;
                }
                else if (rbShapeFile.Checked)
                {
                    newMapType = BackgroundMapType.ShapeFile;
                }
                // A switch between radio buttons raises CheckedChanged on both the button being
                // cleared and the one being set; whichever run first sees the new selection writes
                // MapType, and the later run finds the types equal, so one switch is reported
                // once.
                if (newMapType != currentMapType)
                {
                    projectMapProp.MapType = newMapType;
                    OnProjectDataPropChanged("MapType");
                }
            }
        }
        #endregion

        #region control event handler
        /// <summary>
        /// All three radio handlers do the same two steps: refresh the dependent controls, then
        /// push the selected type into the data.
        /// </summary>
        private void rbGoogleMap_CheckedChanged(object sender, EventArgs e)
        {
            _UpdateUIControlState();
            _UpdateProjectMapProp();
        }

        private void rbNone_CheckedChanged(object sender, EventArgs e)
        {
            _UpdateUIControlState();
            _UpdateProjectMapProp();
        }

        private void rbShapeFile_CheckedChanged(object sender, EventArgs e)
        {
            _UpdateUIControlState();
            _UpdateProjectMapProp();
        }

        /// <summary>
        /// Unlike the map type, visibility is written and reported on every change without
        /// comparing against the stored value; the other checkbox and list handlers below work the
        /// same way.
        /// </summary>
        private void checkboxVisible_CheckedChanged(object sender, EventArgs e)
        {
            // Check if we have a valid dataset
            if (HasDataSet())
            {
                ProjectBackgroundMapData projectMapProp = UIProjectData as ProjectBackgroundMapData;
                // Update map visibility
                projectMapProp.MapVisible = checkboxVisible.Checked;
                OnProjectDataPropChanged("MapVisible");
            }
        }

        private void cbGoogleMapTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Check if we have a valid dataset
            if (HasDataSet())
            {
                var projectMapProp = UIProjectData as ProjectBackgroundMapData;
                // The list index is cast straight to GoogleMapStyle, so index 2 becomes the style
                // whose value is 2.
                projectMapProp.GoogleMapStyle = (GoogleMapStyle)cbGoogleMapTypes.SelectedIndex;
                OnProjectDataPropChanged("GoogleMapStyle");
            }
        }

        private void checkboxColorRamp_CheckedChanged(object sender, EventArgs e)
        {
            if (HasDataSet())
            {
                var projectMapProp = UIProjectData as ProjectBackgroundMapData;
                projectMapProp.ShapeFileColorRamp = checkboxColorRamp.Checked;
                OnProjectDataPropChanged("ShapeFileColorRamp");
            }
        }

        private void checkboxMaplegend_CheckedChanged(object sender, EventArgs e)
        {
            if (HasDataSet())
            {
                var projectMapProp = UIProjectData as ProjectBackgroundMapData;
                projectMapProp.MapLegendVisible = checkboxMaplegend.Checked;
                OnProjectDataPropChanged("MapLegendVisible");
            }
        }
        #endregion
    }
}
