using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.Infrastructure.Interface.Interface
{
    /// <summary>
    /// An editor view of the data of one back node.
    /// </summary>
    public interface IBackNodeEditor
    {
        string NodeIdKey { get; }

        void SetPresenterNodeViewIdKey(string nodeIdKey);

        void SetDataToUI(IProjectData data);

        IProjectData GetDataFromUI();
    }
}
