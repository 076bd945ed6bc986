/*
 * Shared presenter for setup back-node views. It reads module data through the ISetupDataAccessor
 * service in its WorkItem. When a content control's data changes, it marks the project file as
 * modified and publishes that change globally.
 */
using LANNOLOR.Amelia.DbEditorCommon.BackNodeEditorBase;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Interface.Services;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace LANNOLOR.Amelia.Navigator.Views
{
    public class SetupBackNodeSettingUIBasePresenter<TView> : BackNodeEditorPresenterBase<TView> where TView : IBackNodeEditor
    {
        protected override void InitModuleData()
        {
            ModuleDataAccessor = WorkItem.Services.Get<ISetupDataAccessor>();
        }

        public override void OnContentControlDataChanged(object sender, ProjectDataPropertyChangedEventArgs e)
        {
            SetProjectFileModified(true);
            // Sends the current back-node id and the original change arguments. The global scope
            // also delivers the event to subscribers outside this WorkItem.
            WorkItem.EventTopics["topic://EventBrokerNode/SetupBackNodePropertyChanged"].Fire(CurrentBackNodeId, e, WorkItem, PublicationScope.Global);
        }

    }
}
