/*
 * Runs a modal tabbed dialog for a new simulation setup. The constructor localizes texts and
 * builds the page list, SetProjectData gives each page control its data object and links the pages
 * to each other's data, and GetProjectDatas returns those objects under fixed keys. The
 * coordinate-system and background-map pages are added or removed at run time, driven by
 * module-select and map-projection events. Tabs are owner-drawn and colored by each page's
 * validation result. OK validates the visible pages, runs the module page's action, then has every
 * page write its UI values into its data before closing with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.ProjectCommon;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;
using LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon;
using LANNOLOR.Projections;
using Microsoft.Practices.CompositeUI;
using Drawing = System.Drawing;

namespace LANNOLOR.Amelia.Navigator.UserControls
{
    public partial class TabSetupWizard : Form
    {
        #region Fields

        private readonly WorkItem _workItem;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, so both stay null until
        /// the constructor reaches the DEM page block.
        /// </summary>
        private DemSelectUIControl demSelectUIControl;
        private TabPage tabPageDemSelect;

        #endregion

        public TabSetupWizard(WorkItem workItem)
        {
            InitializeComponent();

            moduleSelectControl.SubControlDataPropertyChanged += moduleSelectControl_ProjectDataPropertyChanged;
            moduleSelectControl.NewSetupDBModeChanged += moduleSelectControl_NewSetupDBModeChanged;

            _workItem = workItem;

            label1.Text = Properties.Resources.TabSetupWizard_AMELIA_Setup_Wizard;
            groupBox1.Text = Properties.Resources.TabSetupWizard_AMELIA_New_Setup;
            label2.Text = Properties.Resources.TabSetupWizard_Info;
            tabPageModuleSelect.Text = Properties.Resources.TabSetupWizard_Module_selection;
            tabPageDescription.Text = Properties.Resources.TabSetupWizard_Description;
            tabPageBackgroundMap.Text = Properties.Resources.TabSetupWizard_Background_map;
            tabPageCoordinateSystem.Text = Properties.Resources.TabSetupWizard_Coordinate_system;
            tabPageProjectFile.Text = Properties.Resources.TabSetupWizard_Project_file;
            buttonOK.Text = Properties.Resources.TabSetupWizard_OK;
            buttonCancel.Text = Properties.Resources.TabSetupWizard_Cancel;
            buttonSave.Text = Properties.Resources.TabSetupWizard_Save;
            Text = Properties.Resources.TabSetupWizard_New_simulation_setup;

            coordinateSystemUIControl.SubControlDataPropertyChanged += coordinateSystemUIControl_SubControlDataPropertyChanged;

            //demselect page
            this.tabPageDemSelect = new System.Windows.Forms.TabPage();
            // Resulting page order: the designer adds module selection and coordinate system, this
            // adds DEM select third, and the description page is appended last, giving
            // [ModuleSelect, CoordinateSystem, DemSelect, Description]; the background-map page is
            // not in the tab control yet.
            this.tabSetupControl.Controls.Add(this.tabPageDemSelect);
            this.demSelectUIControl = new LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl.DemSelectUIControl();
            this.demSelectUIControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageDemSelect.Controls.Add(this.demSelectUIControl);
            this.tabPageDemSelect.Location = new System.Drawing.Point(104, 4);
            this.tabPageDemSelect.Name = "tabPageDemSelect";
            this.tabPageDemSelect.Size = new System.Drawing.Size(856, 509);
            this.tabPageDemSelect.TabIndex = 5;
            this.tabPageDemSelect.Text = Properties.Resources.TabSetupWizard_Demselect;
            this.tabPageDemSelect.UseVisualStyleBackColor = true;

            // Copies the designer-built pages' back color and border style so the code-built page
            // looks the same.
            this.demSelectUIControl.BackColor = this.coordinateSystemUIControl.BackColor = moduleSelectControl.BackColor;
            this.tabPageDemSelect.BorderStyle = this.tabPageCoordinateSystem.BorderStyle = this.tabPageModuleSelect.BorderStyle;
            // Added after the DEM page so that it ends up last in the tab order.
            tabSetupControl.Controls.Add(tabPageDescription);
        }

        /// <summary>
        /// When e.Data is false, both the coordinate-system and background-map pages are removed,
        /// so they are neither shown nor checked by _ValidateTabPage.
        /// </summary>
        void moduleSelectControl_NewSetupDBModeChanged(object sender, LANNOLOR.Amelia.Infrastructure.Interface.EventArgs<bool> e)
        {
            coordinateSystemUIControl.EnableMapProjectionSelection(e.Data, true);
            if (!e.Data) //if default setup
            {
                tabSetupControl.TabPages.Remove(tabPageCoordinateSystem);
                tabSetupControl.TabPages.Remove(tabPageBackgroundMap);
            }
            else
            {
                // Index 1 places it right after module selection; _ShowBackgroundMapPage then
                // decides on the background-map page from the current projection.
                tabSetupControl.TabPages.Insert(1, tabPageCoordinateSystem);
                _ShowBackgroundMapPage();
                tabSetupControl.Refresh();
            }
        }

        /// <summary>
        /// Does nothing unless the coordinate page holds ProjectCoordinateSystemData. An empty or
        /// local projection removes the background-map page; any other inserts it at index 2 if
        /// absent, e.g. [ModuleSelect, CoordinateSystem, DemSelect, Description] becomes
        /// [ModuleSelect, CoordinateSystem, BackgroundMap, DemSelect, Description].
        /// </summary>
        void _ShowBackgroundMapPage()
        {
            //UpdateRadioButton is in privous page (coordinateSystemUIControl), need to call it when currentPage changed.
            var projectCoordinateSystemData = coordinateSystemUIControl.UIProjectData as ProjectCoordinateSystemData;
            if (projectCoordinateSystemData != null)
            {
                var mapProjection = projectCoordinateSystemData.MapProjection;
                backgroundMap.UpdateBackgroundTypeRadioButton(mapProjection);
                // Local Cs -> Hide the background map page
                var isLocal = string.IsNullOrEmpty(mapProjection) || MapProjection.IsLocal(mapProjection);
                if (isLocal)
                {
                    // Remove the page if exit;
                    if (tabSetupControl.TabPages.Contains(tabPageBackgroundMap))
                    {
                        tabSetupControl.TabPages.Remove(tabPageBackgroundMap);
                    }
                }
                else
                {
                    //add the page if no exit;
                    if (!tabSetupControl.TabPages.Contains(tabPageBackgroundMap))
                    {
                        tabSetupControl.TabPages.Insert(2, tabPageBackgroundMap);
                    }
                }
                // Repaints the owner-drawn tabs so labels and validation colors match the new page
                // set.
                tabSetupControl.Refresh();
            }
        }

        void coordinateSystemUIControl_SubControlDataPropertyChanged(object sender, ProjectDataPropertyChangedEventArgs e)
        {
            // Only a MapProjection change can alter whether the background-map page is shown;
            // other properties are ignored here.
            if (e.PropertyName == nameof(ProjectCoordinateSystemData.MapProjection))
            {
                _ShowBackgroundMapPage();
            }
        }

        void moduleSelectControl_ProjectDataPropertyChanged(object sender, ProjectDataPropertyChangedEventArgs e) {
            var coordinateSystemData = coordinateSystemUIControl.UIProjectData;
        }

        /// <summary>
        /// Call after construction and before showing the dialog; a null root leaves every page's
        /// data as it was. The module page gets the root's ModuleData, while description,
        /// background map and coordinate system get new objects (background defaults: visible,
        /// OpenStreet, satellite style).
        /// </summary>
        public void SetProjectData(IBackNode projectRootNode)
        {
            if (projectRootNode != null)
            {
                var rootData = projectRootNode.BackNodeProjectData as LANNOLOR.Amelia.ProjectNodeData.ProjectCommon.ProjectRootData;
                moduleSelectControl.UIProjectData = rootData.ModuleData;

                moduleSelectControl.InjectWorkItem(_workItem);
                setupDescriptionUIControl.UIProjectData = new ProjectDescriptionData();
                var backGround = new ProjectBackgroundMapData { MapVisible = true, MapType = BackgroundMapType.OpenStreet, GoogleMapStyle = GoogleMapStyle.GoogleSatellite };
                backgroundMap.UIProjectData = backGround;
                coordinateSystemUIControl.UIProjectData = new ProjectCoordinateSystemData();

                // Cross-links pages by key: the background page sees the coordinate data, the
                // coordinate page sees module and background data, and the module page sees
                // coordinate data. These must follow the assignments above so they pass the new
                // objects.
                backgroundMap.AddPageData("CoorSys", coordinateSystemUIControl.UIProjectData);
                coordinateSystemUIControl.AddPageData("ModuleSelection", moduleSelectControl.UIProjectData);
                coordinateSystemUIControl.AddPageData("BackLayer", backgroundMap.UIProjectData);
                moduleSelectControl.AddPageData("CoorSys", coordinateSystemUIControl.UIProjectData);
                // The DEM page shares the coordinate page's instance, so edits on either page land
                // in the same object.
                demSelectUIControl.UIProjectData = coordinateSystemUIControl.UIProjectData;
            }
        }

        /// <summary>
        /// Pages removed from the tab control are still included; after SetProjectData, "CoorSys"
        /// and "DEMSection" refer to the same object.
        /// </summary>
        public Dictionary<string, IProjectData> GetProjectDatas()
        {
            var datas = new Dictionary<string, IProjectData>();
            datas.Add("ModuleSelection", moduleSelectControl.UIProjectData);
            datas.Add("Description", setupDescriptionUIControl.UIProjectData);
            datas.Add("BackLayer", backgroundMap.UIProjectData);
            datas.Add("CoorSys", coordinateSystemUIControl.UIProjectData);
            datas.Add("DEMSection", demSelectUIControl.UIProjectData);
            return datas;
        }

        /// <summary>
        /// Checks only the pages currently in the tab control, in order, stopping at the first
        /// failure and returning its message; with no pages msg stays null and the result is true.
        /// </summary>
        private bool _ValidateTabPage(out string msg) 
        {
            msg = null;
            bool ret = true;
            for (int i = 0; i < tabSetupControl.TabPages.Count; i++)
            {
                if (!_Validate(i, out msg))
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Searches only direct children and returns the first SetupUIBase, or null; a page control
        /// nested deeper is not found.
        /// </summary>
        private SetupUIBase _FindControl(Control parentControl)
        {
            SetupUIBase ret = null;
            foreach (Control control in parentControl.Controls)
            {
                if (control is SetupUIBase)
                {
                    ret = control as SetupUIBase;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// A page without a SetupUIBase child counts as valid with an empty message.
        /// </summary>
        private bool _Validate(int index ,out string msg)
        {
            bool ret = true;
            msg = string.Empty;
            var page = tabSetupControl.TabPages[index];
            if (page != null)
            {
                var control = _FindControl(page);
                if (control != null)
                {
                    ret = control.Validate(out msg);
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the trimmed text after the first '=' of the first entry whose trimmed key
        /// matches keyString case-insensitively, e.g. key "mode" in ["Mode = Fast"] gives "Fast",
        /// and "a=b=c" yields "b". Null or empty props, or no match, give defaultValue.
        /// </summary>
        string FindPropertyByKey(StringCollection props, string keyString, string defaultValue)
        {
            string rValue = defaultValue;
            if (props != null && props.Count > 0)
            {
                foreach (var prop in props)
                {
                    if (!string.IsNullOrEmpty(prop))
                    {
                        string[] strTemp = prop.Split('=');
                        if (strTemp.Length > 1 && strTemp[0].Trim().ToLower() == keyString.ToLower())
                        {
                            rValue = strTemp[1].Trim();
                            break;
                        }
                    }

                }
            }
            return rValue;
        }


        /// <summary>
        /// The selected tab gets a gray fill and white text; every other tab gets red or green text
        /// from its page's validation, so validation runs on each repaint of a non-selected tab.
        /// </summary>
        private void tabSetupControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            var gfx = e.Graphics;
            Drawing.Brush textBrush;
            var page = this.tabSetupControl.TabPages[e.Index];
            page.Enabled = true;

            var tabBounds = this.tabSetupControl.GetTabRect(e.Index);
            string msg;
            if (e.State == DrawItemState.Selected)
            {
                textBrush = new Drawing.SolidBrush(Drawing.Color.White);
                gfx.FillRectangle(Drawing.Brushes.Gray, e.Bounds);
            }
            else
            {
                textBrush = !_Validate(e.Index, out msg) 
                    ? new Drawing.SolidBrush(Drawing.Color.Red) 
                    : new Drawing.SolidBrush(Drawing.Color.Green);
            }

            // The new brush, font and format are disposed here; Brushes.Gray is a shared system
            // brush and is not.
            using (textBrush)
            using (var tabFont = new Drawing.Font("Arial", 12f, Drawing.FontStyle.Bold, Drawing.GraphicsUnit.Pixel))
            using (var stringFormat = new Drawing.StringFormat())
            {
                stringFormat.Alignment = Drawing.StringAlignment.Center;
                stringFormat.LineAlignment = Drawing.StringAlignment.Center;

                gfx.DrawString(page.Text, tabFont, textBrush, tabBounds, stringFormat);
            }
        }
        
        /// <summary>
        /// A validation failure with an empty message does not stop here and falls through to the
        /// module action. Pages write their UI values into their data only after TryDoAction
        /// succeeds, and DialogResult is set to OK last, which closes a modal dialog.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                string msg = string.Empty;
                bool ret = _ValidateTabPage(out msg);
                if (!ret && !string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg, "MIKE URBAN", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                Cursor = Cursors.WaitCursor;
                var message = string.Empty;
                var result = moduleSelectControl.TryDoAction(out message);
                if (!result)
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        MessageBox.Show(message, "MIKE URBAN", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
                //try to update data on the page.
                moduleSelectControl.UpdateData();
                setupDescriptionUIControl.UpdateData();
                backgroundMap.UpdateData();
                coordinateSystemUIControl.UpdateData();
                demSelectUIControl.UpdateData();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "MIKE URBAN", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                // Runs on every exit, including the early returns, so the wait cursor is always
                // cleared.
                Cursor = Cursors.Arrow;
            }
            
            DialogResult = DialogResult.OK;
        }
        
        /// <summary>
        /// Closes a modal dialog with Cancel; no page data is updated or reset here.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;     
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
        }

        private void tabSetupControl_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
