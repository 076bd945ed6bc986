/*
 * Moves an editor's IProjectData to and from its ContentControl, but only when that control
 * implements IBackNodeContentControl; otherwise setting does nothing and getting returns null.
 */
using System.Windows.Forms;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

using LANNOLOR.Amelia.DbEditorCommon.BackNodeEditorBase;

namespace LANNOLOR.Amelia.Navigator.Views
{
    public abstract partial class SetupBackNodeUISettingBaseView<TPresenter> : BackNodeEditorBase<TPresenter> where TPresenter : class, IBackNodeEditorPresenter
    {
        public  SetupBackNodeUISettingBaseView()
        {
            InitializeComponent();
        }

        protected override void SetDataToUIControl(IProjectData uiData)
        {
            if (ContentControl != null && ContentControl is IBackNodeContentControl)
            {
                (ContentControl as IBackNodeContentControl).UIProjectData = uiData;
            }
        }

        /// <summary>
        /// Returns the content control's current object, not a copy made here.
        /// </summary>
        protected override IProjectData GetDataFromUIControl()
        {
            IProjectData uiData = null;
            if (ContentControl != null && ContentControl is IBackNodeContentControl)
            {
                uiData = (ContentControl as IBackNodeContentControl).UIProjectData;
            }
            return uiData;
        }
    }
}
