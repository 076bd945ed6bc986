/*
 * Presenter for the module settings view; all its behavior, including the back-node update the
 * view calls on sub-control changes, comes from its base presenters.
 */
using LANNOLOR.Amelia.DbEditorCommon.BackNodeEditorBase;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Interface.Services;
using LANNOLOR.Amelia.Navigator.Views;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace LANNOLOR.Amelia.Navigator
{
    public class GeneralSettingsViewPresenter : SetupBackNodeSettingUIBasePresenter<IGeneralSettingsView>
    {
    }
}
