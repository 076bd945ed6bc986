using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.SetupCommon
{
    /// <summary>
    /// Map projection of a setup and the digital elevation model it applies to.
    /// </summary>
    public class ProjectCoordinateSystemData : IProjectData
    {
        public string MapProjection { get; set; }

        public string FileLocation { get; set; }

        public bool ApplyToDEM { get; set; }
    }
}
