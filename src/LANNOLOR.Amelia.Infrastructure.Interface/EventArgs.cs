using System.Collections.Generic;
using System.Windows.Forms;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.ProjectNodeData.Interface;

namespace LANNOLOR.Amelia.Infrastructure.Interface
{
    /// <summary>
    /// Event arguments carrying one value.
    /// </summary>
    public class EventArgs<T> : System.EventArgs
    {
        public EventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; private set; }
    }

    public enum ProjectFileReaderEnum
    {
        Normal,
        MakePfsDocument
    }

    public enum ModuleRootNodeModelType
    {
        SimulationSetup
    }

    /// <summary>
    /// Asks the modules to hook their root nodes to the project root node.
    /// </summary>
    public class HookModuleEventArgs : System.EventArgs
    {
        public HookModuleEventArgs(IProjectRootBackNode rootBackNode)
        {
            RootBackNode = rootBackNode;
        }

        public IProjectRootBackNode RootBackNode { get; private set; }
    }

    /// <summary>
    /// Tells the modules that a project was opened or created.
    /// </summary>
    public class OpenOrNewProjectEventArgs : System.EventArgs
    {
        public OpenOrNewProjectEventArgs(IProjectRootBackNode rootBackNode)
        {
            RootBackNode = rootBackNode;
        }

        public IProjectRootBackNode RootBackNode { get; private set; }
    }

    /// <summary>
    /// Asks for the new setup wizard; it answers the dialog result and the datas of the new setup.
    /// </summary>
    public class NewProjectFormShowingEventArgs : System.EventArgs
    {
        public NewProjectFormShowingEventArgs(IBackNode rootNode)
        {
            RootNode = rootNode;
            DialogResult = DialogResult.None;
        }

        public IBackNode RootNode { get; private set; }

        public DialogResult DialogResult { get; set; }

        public Dictionary<string, IProjectData> ProjectDatas { get; set; }
    }
}
