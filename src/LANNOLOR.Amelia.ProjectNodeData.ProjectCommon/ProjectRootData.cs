using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.ProjectNodeData.ProjectCommon
{
    /// <summary>
    /// Data of a project's root node: the module selection of the setup and the global options.
    /// </summary>
    public class ProjectRootData : IProjectData
    {
        private readonly ProjectGlobalOptions _globalOptions = new ProjectGlobalOptions();

        public IProjectData ModuleData { get; set; }

        public ProjectGlobalOptions GlobalOptions
        {
            get { return _globalOptions; }
        }
    }

    /// <summary>
    /// Options of the application that hold for every project.
    /// </summary>
    public class ProjectGlobalOptions
    {
        public ProjectGlobalOptions()
        {
            ShowWarningOnScenarioChange = true;
        }

        public bool SingleEditorStyle { get; set; }

        public bool ShowWarningOnScenarioChange { get; set; }
    }
}
