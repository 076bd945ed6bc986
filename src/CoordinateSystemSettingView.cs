/*
 * Hosts a coordinate-system editing control in the left panel of a setup back-node view and keeps
 * it filled with the node's data. The presenter arrives through the Presenter setter, which links
 * it back to this view, and OnLoad lets it run its ready step before the base load. InitializeUI
 * builds the content control and hands it the presenter's WorkItem. Whenever the view floats or
 * docks, that control is thrown away, rebuilt and refilled from the presenter. The data is also
 * applied again after a project file loads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl;
using LANNOLOR.Amelia.Navigator.Views;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace LANNOLOR.Amelia.Navigator
{
    [SmartPart]
    public class CoordinateSystemSettingView : SetupBackNodeUISettingBaseView<CoordinateSystemSettingViewPresenter>, ICoordinateSystemSettingView
    {      
        public CoordinateSystemSettingView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The presenter's ready step runs before base.OnLoad, so the base load sees a
            // presenter that is already prepared.
            _presenter.OnViewReady();
            base.OnLoad(e);
        }

        protected override void InitializeUI()
        {
            // The assignment inside the Add call makes ContentControl and the panel's child the
            // same instance; DockStyle.Fill makes it take all of Panel1.
            splitContainerLeftRight.Panel1.Controls.Add(ContentControl = new CoordinateSystemUIControl { Dock = DockStyle.Fill});

            (ContentControl as CoordinateSystemUIControl).InjectWorkItem(_presenter.WorkItem);
            (ContentControl as CoordinateSystemUIControl).EnableMapProjectionSelection(false, false);// set parameter to true to support showing input controls for the map projection.           
        }

        /// <summary>
        /// Disposes the old control before clearing the panel so that no disposed control stays
        /// attached, then rebuilds it and pushes the data back, because a newly built control
        /// starts empty.
        /// </summary>
        private void CreateAndInitView()
        {
            ContentControl.Dispose();
            splitContainerLeftRight.Panel1.Controls.Clear();
            InitializeUI();
            _presenter.SetBackNodeDataToUI();
        }

        /// <summary>
        /// The control is rebuilt before the base floating handler runs.
        /// </summary>
        public override void EndFloating(object sender, DevExpress.XtraTabbedMdi.FloatingEventArgs e)
        {
            CreateAndInitView();
            base.EndFloating(sender, e);
        }

        /// <summary>
        /// Docking follows the same order as floating: rebuild and refill first, then the base
        /// handling.
        /// </summary>
        public override void EndDocking(object sender, DevExpress.XtraTabbedMdi.FloatingEventArgs e)
        {
            CreateAndInitView();
            base.EndDocking(sender, e);                
        }

        public override string SmartInfoTitle
        {
            get
            {
                return "Coordinate system";
            }
        }

        public override string SmartInfoDescription
        {
            get
            {
                return "Coordinate system setting view";
            }
        }

        public override void RestoreViewData(InvokeReason reason)
        {
            // Only a project-file load reapplies the node data here; every other reason goes
            // straight to the base.
            if (reason == InvokeReason.ProjectFileLoaded)
            {
                _presenter.SetBackNodeDataToUI();
            }

            base.RestoreViewData(reason);
        }       

        /// <summary>
        /// The view owns its presenter and disposes it together with its own designer components.
        /// </summary>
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion


        /// <summary>
        /// [CreateNew] asks the builder for a fresh presenter for each view; the setter then sets
        /// the presenter's View so that calls can go both ways.
        /// </summary>
        [CreateNew]
        public CoordinateSystemSettingViewPresenter Presenter
        {
            set
            {
                _presenter = value; ;
                _presenter.View = this;
            }
        }
    }
}
