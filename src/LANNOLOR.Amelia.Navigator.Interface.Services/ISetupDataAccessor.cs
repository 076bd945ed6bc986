using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.Navigator.Interface.Services
{
    /// <summary>
    /// Gives other modules the data of the setup nodes by their section names.
    /// </summary>
    public interface ISetupDataAccessor
    {
        void InitializeService(IBackNode rootNode);

        IProjectData GetBackNodeData(string backNodeId);

        void UpdateBackNode(string backNodeId, IProjectData uiData, bool updateAll);

        void UpdataListBackNode(string backNodeId, int index, ListNodeChangedAction action, object[] extInfo);
    }

    /// <summary>
    /// Gives other modules the navigator's views by their names.
    /// </summary>
    public interface ISetupViewAccessor
    {
    }
}
