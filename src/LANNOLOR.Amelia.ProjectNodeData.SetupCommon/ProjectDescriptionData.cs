using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.SetupCommon
{
    /// <summary>
    /// Title and description of a setup.
    /// </summary>
    public class ProjectDescriptionData : IProjectData
    {
        public string Title { get; set; }

        public string Description { get; set; }
    }
}
