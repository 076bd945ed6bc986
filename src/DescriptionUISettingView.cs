/*
 * Shows a description editing control in the left panel of a setup back-node view. The presenter
 * is injected through the Presenter setter and linked back to the view, and OnLoad runs its ready
 * step before the base load.
 */
using System;
using System.ComponentModel;
using LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl;
using LANNOLOR.Amelia.Navigator.Views;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace LANNOLOR.Amelia.Navigator
{
    [SmartPart]
    public class DescriptionUISettingView : SetupBackNodeUISettingBaseView<DescriptionUISettingViewPresenter>, IDescriptionUISettingView
    {      
        public DescriptionUISettingView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The presenter gets ready before base.OnLoad runs.
            _presenter.OnViewReady();
            base.OnLoad(e);
        }

        protected override void InitializeUI()
        {
            // ContentControl is set within the Add call, so it refers to the same control the
            // panel shows, filled to the panel's size.
            splitContainerLeftRight.Panel1.Controls.Add(ContentControl = new SetupDescriptionUIControl() { Dock = System.Windows.Forms.DockStyle.Fill});
            (ContentControl as SetupDescriptionUIControl).InjectWorkItem(_presenter.WorkItem);
        }

        public override string SmartInfoTitle
        {
            get
            {
                return "Description";
            }
        }

        public override string SmartInfoDescription
        {
            get
            {
                return "Description setting";
            }
        }

        /// <summary>
        /// Disposing the view also disposes the presenter, so the view decides how long the
        /// presenter lives.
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
        private IContainer components = null;
       
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DescriptionUISettingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DescriptionUISettingView";
            this.Size = new System.Drawing.Size(569, 397);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// A fresh presenter is created for each view; setting its View lets the presenter call
        /// back into this control.
        /// </summary>
        [CreateNew]
        public DescriptionUISettingViewPresenter Presenter
        {
            set
            {
                _presenter = value; ;
                _presenter.View = this;
            }
        }
    }
}
