using System;
using System.Windows.Forms;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.DbEditorCommon.BackNodeEditorBase
{
    /// <summary>
    /// Base of the controls that show and edit a project data inside an editor view or a wizard page.
    /// </summary>
    public class BackNodeContentControlInView : UserControl, IBackNodeContentControl
    {
        private IProjectData _uiProjectData;
        private bool _prepared;
        private bool _settingData;

        public event EventHandler<ProjectDataPropertyChangedEventArgs> SubControlDataPropertyChanged;

        /// <summary>
        /// The data shown; setting it prepares the control once and shows the data.
        /// </summary>
        public IProjectData UIProjectData
        {
            get { return _uiProjectData; }
            set
            {
                _uiProjectData = value;
                if (!_prepared)
                {
                    _prepared = true;
                    PrepareUIData();
                }
                if (value != null)
                {
                    _settingData = true;
                    try
                    {
                        SetDataToUI(value);
                    }
                    finally
                    {
                        _settingData = false;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the data entered; the message tells the first problem.
        /// </summary>
        public virtual bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }

        protected virtual void PrepareUIData()
        {
        }

        protected virtual void SetDataToUI(IProjectData uiData)
        {
        }

        protected virtual void UpdateDataFromUI()
        {
        }

        /// <summary>
        /// True when the control has data and the user, not the data being shown, changed a value.
        /// </summary>
        protected bool HasDataSet()
        {
            return _uiProjectData != null && !_settingData;
        }

        protected void OnProjectDataPropChanged(string propertyName)
        {
            if (SubControlDataPropertyChanged != null)
            {
                SubControlDataPropertyChanged(this, new ProjectDataPropertyChangedEventArgs(propertyName));
            }
        }
    }
}
