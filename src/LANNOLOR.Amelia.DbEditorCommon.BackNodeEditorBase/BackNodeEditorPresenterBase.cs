/*
 * Moves one back node's data between the setup data accessor and the view. SetNodeViewIdKey stores
 * the id and reads that node's data into View.SetDataToUI. UpdataBackNode writes the view's data
 * back under the same id. ModuleDataAccessor stays null unless a derived class sets it;
 * InitModuleData runs when the view is ready, and again on each display while the accessor is
 * still null.
 */
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Interface.Services;
using LANNOLOR.Amelia.ProjectLoaderPFS.Interface.Service;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.DbEditorCommon.BackNodeEditorBase
{
    /// <summary>
    /// Presenter of a back node editor: moves the data of the current back node between the node and the view.
    /// </summary>
    public class BackNodeEditorPresenterBase<TView> : Presenter<TView>, IBackNodeEditorPresenter
        where TView : IBackNodeEditor
    {
        protected ISetupDataAccessor ModuleDataAccessor { get; set; }

        /// <summary>
        /// Null until SetNodeViewIdKey is called, and while it is null nothing is read or written.
        /// </summary>
        public string CurrentBackNodeId { get; private set; }

        public override void OnViewReady()
        {
            base.OnViewReady();
            InitModuleData();
        }

        public void SetNodeViewIdKey(string nodeIdKey)
        {
            CurrentBackNodeId = nodeIdKey;
            SetBackNodeDataToUI();
        }

        /// <summary>
        /// Shows the current back node's data in the view.
        /// </summary>
        public void SetBackNodeDataToUI()
        {
            if (ModuleDataAccessor == null)
            {
                // Tried again on each display while the accessor is missing; if it is still null,
                // nothing is shown.
                InitModuleData();
            }
            if (ModuleDataAccessor != null && CurrentBackNodeId != null)
            {
                IProjectData data = ModuleDataAccessor.GetBackNodeData(CurrentBackNodeId);
                if (data != null)
                {
                    // A null result from the accessor leaves the view as it was.
                    View.SetDataToUI(data);
                }
            }
        }

        /// <summary>
        /// Hands the view's data to the current back node.
        /// </summary>
        public void UpdataBackNode()
        {
            if (ModuleDataAccessor != null && CurrentBackNodeId != null)
            {
                ModuleDataAccessor.UpdateBackNode(CurrentBackNodeId, View.GetDataFromUI(), false);
            }
        }

        public virtual void OnContentControlDataChanged(object sender, ProjectDataPropertyChangedEventArgs e)
        {
        }

        protected virtual void InitModuleData()
        {
        }

        protected void SetProjectFileModified(bool modified)
        {
            var projectFileService = WorkItem.Services.Get<IProjectFileOperations>();
            // The modified flag is set only when the work item's services give a project file
            // service.
            if (projectFileService != null)
            {
                projectFileService.IsModified = modified;
            }
        }
    }
}
