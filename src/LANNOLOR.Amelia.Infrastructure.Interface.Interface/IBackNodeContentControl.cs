using System;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.Infrastructure.Interface.Interface
{
    /// <summary>
    /// A control inside an editor view that shows and edits a project data.
    /// </summary>
    public interface IBackNodeContentControl
    {
        IProjectData UIProjectData { get; set; }

        event EventHandler<ProjectDataPropertyChangedEventArgs> SubControlDataPropertyChanged;
    }
}
