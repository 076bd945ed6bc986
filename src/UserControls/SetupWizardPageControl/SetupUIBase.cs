/*
 * Base control for setup wizard pages. It lets a page find the project data of other pages by key.
 * Data added with AddPageData is looked up first; for keys not found there, or stored as null, the
 * lookup falls back to the ISetupDataAccessor service and then the ISymbologyDataAccessor service
 * of the injected WorkItem. UpdateData applies the page's UI values only when the inherited
 * Validate succeeds. InjectWorkItem has to be called before the service fallback can work.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANNOLOR.Amelia.DbEditorCommon.BackNodeEditorBase;
using LANNOLOR.Amelia.Navigator.Interface.Services;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.Symbology.Interface.Services;
using Microsoft.Practices.CompositeUI;

namespace LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl
{
    public class SetupUIBase : BackNodeContentControlInView
    {
        #region Fields and Properties

        private Dictionary<string, IProjectData> _allData = new Dictionary<string, IProjectData>();
        /// <summary>
        /// Stays null until InjectWorkItem is called; until then GetRelativeProjectData uses only
        /// the page's own entries.
        /// </summary>
        protected WorkItem WorkItem;
        private IContainer components;

        #endregion

        #region Constructors and Destructors

        public SetupUIBase()
        {
            InitializeComponent();
        }

        #endregion

        #region Public methods

        public void InjectWorkItem(WorkItem workItem)
        {
            WorkItem = workItem;
        }

        /// <summary>
        /// Adds the entry, or overwrites the value already stored under the same key.
        /// </summary>
        public void AddPageData(string key, IProjectData val)
        {
            if (!_allData.ContainsKey(key))
            {
                _allData.Add(key, val);
            }
            else
            {
                _allData[key] = val;
            }
        }

        /// <summary>
        /// Get projectdata of a certain page by its blockname.This method is a must when using speical pagenode
        /// </summary>
        public IProjectData GetRelativeProjectData(string key)
        {
            // A null key throws from ContainsKey. A key stored with a null value is treated like a
            // missing key and goes on to the fallbacks.
            IProjectData data = _allData.ContainsKey(key) ? _allData[key] : null;
            if (data == null && WorkItem != null)
            {
                // Each service is used only if the WorkItem provides it; a missing service is
                // skipped rather than treated as an error.
                var backNodeAccess = WorkItem.Services.Get<ISetupDataAccessor>();
                if (backNodeAccess != null)
                {
                    data = backNodeAccess.GetBackNodeData(key);
                }
                if (data == null)
                {
                    // Symbology data is consulted only when the setup accessor is missing or
                    // returns null for this key.
                    var symbologyAccess = WorkItem.Services.Get<ISymbologyDataAccessor>();
                    if(symbologyAccess != null)
                    {
                        data = symbologyAccess.GetBackNodeData(key);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// update Projectdata in all interrelated pages
        /// </summary>
        public void UpdateData()
        {
            // The validation message is not used here; an invalid page simply leaves the data
            // unchanged.
            string errorMessage;
            if (Validate(out errorMessage))
            {
                UpdateDataFromUI();
            }
        }

        #endregion

        #region Member Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Designer-style layout setup that gives the page its name, font-based scaling and a
        /// default size of 310 by 239.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SetupUIBase";
            this.Size = new System.Drawing.Size(310, 239);
            this.ResumeLayout(false);

        }
    }
}
