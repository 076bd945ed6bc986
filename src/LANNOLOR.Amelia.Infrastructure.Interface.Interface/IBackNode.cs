using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.Infrastructure.Interface.Interface
{
    /// <summary>
    /// A node of a project tree, holding the data of one project section.
    /// </summary>
    public interface IBackNode
    {
        IBackNode ParentNode { get; }

        string TreeNodeTitle { get; set; }

        IProjectData BackNodeProjectData { get; }

        int GetSubNodeCount();

        IBackNode GetSubNode(int index);

        void AddSubNode(IBackNode subNode);

        void RemoveSubNode(IBackNode subNode);
    }

    /// <summary>
    /// The root node of a project, to which every module attaches its own root node.
    /// </summary>
    public interface IProjectRootBackNode : IBackNode
    {
        void AttachModuleRootNode(ProjectFileReaderEnum reader, ModuleRootNodeModelType modelType, IBackNode moduleRootNode);

        object GetModuleActiveRootBackNode(ProjectFileReaderEnum reader);
    }
}
