using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.SetupCommon
{
    /// <summary>
    /// Data of the digital elevation model node.
    /// </summary>
    public class ProjectDEMData : IProjectData
    {
    }
}
