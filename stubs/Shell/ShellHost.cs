// Stand-in for the application's shell: makes the root work item, its workspaces and the other modules' services,
// loads the navigator module, and opens, creates and closes projects the way the real shell does. No window of its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LANNOLOR.Amelia.CSEditors.Interface.Services;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Flooding.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.MapView.Interface.Services;
using LANNOLOR.Amelia.Navigator.BackNodes;
using LANNOLOR.Amelia.ProjectLoaderPFS.Interface.Service;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.ProjectCommon;
using LANNOLOR.Amelia.SharedComponents.BackNode;
using LANNOLOR.Amelia.Symbology.Interface.Services;
using LANNOLOR.Amelia.SysCommonModule.Interface.Services;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Shell
{
    public class ShellHost : IDisposable
    {
        public ShellHost()
            : this(SampleProject.DefaultPath)
        {
        }

        public ShellHost(string sampleProjectPath)
        {
            SampleProjectPath = sampleProjectPath;
            RootWorkItem = new WorkItem();

            LeftTabWorkspace = new TabWorkspace(true) { Name = "LeftTabWorkspace" };
            ShellMdiContentWorkspace = new TabWorkspace(false) { Name = "ShellMdiContentWorkspace" };
            SingleEditorsWorkspace = new SingleEditorWorkspace();
            RootWorkItem.Workspaces.Add(LeftTabWorkspace, "LeftTabWorkspace");
            RootWorkItem.Workspaces.Add(ShellMdiContentWorkspace, "ShellMdiContentWorkspace");
            RootWorkItem.Workspaces.Add(SingleEditorsWorkspace, "SingleEditorsWorkspace");

            DataTableContainer = new DataTableContainer(RootWorkItem);
            ProjectFileOperations = new ProjectFileOperations();
            ProjectStatusManager = new ProjectStatusManager();
            UndoRedoManager = new UndoRedoManager();
            SymbologyDataAccessor = new SymbologyDataAccessor();
            MapViewAccessor = new MapViewAccessor();
            CsEditorAccessor = new CsEditorAccessor(() => SetupRootNode);
            FloodingService = new FloodingService();
            DatabaseService = new DatabaseService();
            RootWorkItem.Services.Add<IDataTableContainer>(DataTableContainer);
            RootWorkItem.Services.Add<IProjectFileOperations>(ProjectFileOperations);
            RootWorkItem.Services.Add<IProjectStatusManager>(ProjectStatusManager);
            RootWorkItem.Services.Add<IAmlUndoRedoManager>(UndoRedoManager);
            RootWorkItem.Services.Add<ISymbologyDataAccessor>(SymbologyDataAccessor);
            RootWorkItem.Services.Add<IMapViewAccessor>(MapViewAccessor);
            RootWorkItem.Services.Add<ICsEditorAccessor>(CsEditorAccessor);
            RootWorkItem.Services.Add<IFloodingService>(FloodingService);
            RootWorkItem.Services.Add<IDataSourcePostGIS>(DatabaseService);

            SimulationModule = new SimulationModule(DataTableContainer);
            RootWorkItem.Items.Add(SimulationModule);
            RootWorkItem.Items.Add(new TopicListener(Heard));

            var module = RootWorkItem.Items.AddNew<LANNOLOR.Amelia.Navigator.Module>();
            module.Load();
        }

        /// <summary>
        /// A topic the navigator fired toward another module, with its event data.
        /// </summary>
        public event Action<string, object> OutgoingTopic;

        public string SampleProjectPath { get; private set; }

        public WorkItem RootWorkItem { get; private set; }

        public TabWorkspace LeftTabWorkspace { get; private set; }

        public TabWorkspace ShellMdiContentWorkspace { get; private set; }

        public SingleEditorWorkspace SingleEditorsWorkspace { get; private set; }

        public DataTableContainer DataTableContainer { get; private set; }

        public ProjectFileOperations ProjectFileOperations { get; private set; }

        public ProjectStatusManager ProjectStatusManager { get; private set; }

        public UndoRedoManager UndoRedoManager { get; private set; }

        public SymbologyDataAccessor SymbologyDataAccessor { get; private set; }

        public MapViewAccessor MapViewAccessor { get; private set; }

        public CsEditorAccessor CsEditorAccessor { get; private set; }

        public FloodingService FloodingService { get; private set; }

        public DatabaseService DatabaseService { get; private set; }

        public SimulationModule SimulationModule { get; private set; }

        public List<KeyValuePair<string, object>> OutgoingTopics { get; } = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// The open project's root node, or null.
        /// </summary>
        public ProjectRootNode ProjectRootNode { get; private set; }

        /// <summary>
        /// The module's setup root node of the open project, or null.
        /// </summary>
        public SetupRootNode SetupRootNode
        {
            get { return ProjectRootNode == null ? null : ProjectRootNode.GetModuleActiveRootBackNode(ProjectFileReaderEnum.Normal) as SetupRootNode; }
        }

        /// <summary>
        /// Opens the sample project with its rows and scenarios (the open project is closed first).
        /// </summary>
        public void OpenSampleProject()
        {
            SampleProject project = SampleProject.Load(SampleProjectPath);
            CloseProject();
            ProjectRootNode root = NewRootNode(project.Database);
            DataTableContainer.Load(project, true);
            FloodingService.Domain2DType = project.Domain2D;
            Hook(root);
            SetSectionData("Description", project.Description);
            SetSectionData("CoorSys", project.CoordinateSystem);
            SetSectionData("Modules", project.Modules);
            Open(root, InvokeReason.Load);
        }

        /// <summary>
        /// Asks the navigator for its new-setup wizard; on OK opens a new setup made from the wizard's datas,
        /// with the sample project's tables all empty and the base scenario only.
        /// </summary>
        public DialogResult NewSetup()
        {
            var newRoot = new ProjectRootNode(RootWorkItem);
            var args = new NewProjectFormShowingEventArgs(newRoot);
            Fire("topic://Navigator/NewSetupFormShowing", args);
            if (args.DialogResult != DialogResult.OK || args.ProjectDatas == null)
            {
                return args.DialogResult;
            }

            SampleProject project = SampleProject.Load(SampleProjectPath);
            CloseProject();
            IProjectData moduleSelection;
            args.ProjectDatas.TryGetValue("ModuleSelection", out moduleSelection);
            newRoot.RootData.ModuleData = moduleSelection ?? newRoot.RootData.ModuleData;
            ProjectFileOperations.Open(newRoot.RootData);
            ProjectRootNode = newRoot;
            DataTableContainer.Load(project, false);
            FloodingService.Domain2DType = Domain2DType.Overland;
            Hook(newRoot);
            foreach (string section in new[] { "Description", "CoorSys" })
            {
                IProjectData data;
                if (args.ProjectDatas.TryGetValue(section, out data) && data != null)
                {
                    SetSectionData(section, data);
                }
            }
            Open(newRoot, InvokeReason.New);
            ProjectFileOperations.IsModified = true;
            return args.DialogResult;
        }

        /// <summary>
        /// Tells the modules the project closes, closes the editors and forgets the project.
        /// </summary>
        public void CloseProject()
        {
            if (ProjectRootNode == null)
            {
                return;
            }
            Fire("topic://Shell/ProjectClosing", EventArgs.Empty);
            foreach (object smartPart in ShellMdiContentWorkspace.SmartParts)
            {
                ShellMdiContentWorkspace.Close(smartPart);
            }
            foreach (object smartPart in SingleEditorsWorkspace.SmartParts)
            {
                SingleEditorsWorkspace.Close(smartPart);
            }
            MapViewAccessor.RemoveScenarioDifference();
            UndoRedoManager.ClearUndoRedoBuffer();
            ProjectRootNode.Detach();
            ProjectRootNode = null;
            DataTableContainer.Clear();
            ProjectFileOperations.Close();
        }

        /// <summary>
        /// Asks the modules to save their layout into the open project's layout manager.
        /// </summary>
        public void SaveLayout()
        {
            Fire("topic://Shell/ProjectItemsLayoutRestoreOrSave", new EventArgs<bool>(false));
        }

        /// <summary>
        /// Asks the modules to restore their layout from the open project's layout manager.
        /// </summary>
        public void RestoreLayout()
        {
            Fire("topic://Shell/ProjectItemsLayoutRestoreOrSave", new EventArgs<bool>(true));
        }

        /// <summary>
        /// Validates the open project's tables (the data module's validation) and tells the modules.
        /// </summary>
        public void RunTableValidation()
        {
            DataTableContainer.RunTableValidation();
        }

        /// <summary>
        /// Closes the open project and disposes the workspaces.
        /// </summary>
        public void Dispose()
        {
            CloseProject();
            LeftTabWorkspace.Dispose();
            ShellMdiContentWorkspace.Dispose();
            SingleEditorsWorkspace.Dispose();
        }

        /// <summary>
        /// Fires a topic from the shell to every subscriber.
        /// </summary>
        public void Fire(string topic, EventArgs args)
        {
            RootWorkItem.EventTopics[topic].Fire(this, args, RootWorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// A topic and its event data as one line of text, e.g. "topic://MouseModule/CsEditorViewsActive: NodesEditorView, Nodes".
        /// </summary>
        public static string Describe(string topic, object args)
        {
            string data = null;
            if (args != null)
            {
                var property = new[] { "Data", "Text", "PropertyName", "ChangedProperty" }
                    .Select(name => args.GetType().GetProperty(name)).FirstOrDefault(p => p != null);
                object value = property == null ? null : property.GetValue(args, null);
                data = value is IEnumerable && !(value is string)
                    ? string.Join(", ", ((IEnumerable)value).Cast<object>())
                    : Convert.ToString(value);
            }
            return string.IsNullOrEmpty(data) ? topic : topic + ": " + data;
        }

        private ProjectRootNode NewRootNode(ProjectModuleSelectionData database)
        {
            var root = new ProjectRootNode(RootWorkItem);
            root.RootData.ModuleData = database;
            ProjectFileOperations.Open(root.RootData);
            ProjectRootNode = root;
            return root;
        }

        private void Hook(ProjectRootNode root)
        {
            Fire("HookModuleToProjectRoot", new HookModuleEventArgs(root));
        }

        private void Open(ProjectRootNode root, InvokeReason reason)
        {
            Fire("topic://Shell/PreProjcetUpdated", new OpenOrNewProjectEventArgs(root));
            Fire("DataBaseChanged", new DbChangeEventArgs(reason));
            RunTableValidation();
        }

        private void SetSectionData(string sectionName, IProjectData data)
        {
            BackNodeBase node = ProjectRootNode.FindNode(sectionName);
            if (node == null)
            {
                throw new InvalidOperationException("The setup tree has no node '" + sectionName + "'.");
            }
            node.BackNodeProjectData = data;
        }

        private void Heard(string topic, object args)
        {
            OutgoingTopics.Add(new KeyValuePair<string, object>(topic, args));
            OutgoingTopic?.Invoke(topic, args);
        }
    }
}
