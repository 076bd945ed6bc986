using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.SetupCommon
{
    /// <summary>
    /// Data of the topography (natural channel) node.
    /// </summary>
    public class ProjectNaturalChannelData : IProjectData
    {
    }
}
