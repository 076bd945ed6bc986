// Stand-in for the services of the application's other modules that the navigator asks for (project file, status,
// undo/redo, symbology, map view, table editors, flooding), holding the state of the open project.
using System;
using System.Collections.Generic;
using System.Linq;
using LANNOLOR.Amelia.CSEditors.Interface.Services;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Flooding.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.MapView.Interface.Services;
using LANNOLOR.Amelia.Navigator.BackNodes;
using LANNOLOR.Amelia.ProjectLoaderPFS.Interface.Service;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.ProjectCommon;
using LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon;
using LANNOLOR.Amelia.Symbology.Interface.Services;
using LANNOLOR.Amelia.SysCommonModule.Interface.Services;
using LANNOLOR.LayoutIO;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Shell
{
    /// <summary>
    /// The open project file: its root data and its layout. Without a project the root data is a default one,
    /// whose global options the next project takes over.
    /// </summary>
    public class ProjectFileOperations : IProjectFileOperations
    {
        private readonly ProjectRootData _noProjectData = new ProjectRootData { ModuleData = new ProjectModuleSelectionData() };
        private ProjectRootData _projectData;

        public ProjectRootData ProjectRootNodeData
        {
            get { return _projectData ?? _noProjectData; }
        }

        public CommonLayoutManager LayoutManager { get; private set; }

        public bool IsModified { get; set; }

        public void Open(ProjectRootData projectData)
        {
            ProjectGlobalOptions options = ProjectRootNodeData.GlobalOptions;
            projectData.GlobalOptions.SingleEditorStyle = options.SingleEditorStyle;
            projectData.GlobalOptions.ShowWarningOnScenarioChange = options.ShowWarningOnScenarioChange;
            _projectData = projectData;
            LayoutManager = new CommonLayoutManager();
            IsModified = false;
        }

        public void Close()
        {
            ProjectGlobalOptions options = ProjectRootNodeData.GlobalOptions;
            _noProjectData.GlobalOptions.SingleEditorStyle = options.SingleEditorStyle;
            _noProjectData.GlobalOptions.ShowWarningOnScenarioChange = options.ShowWarningOnScenarioChange;
            _projectData = null;
            LayoutManager = null;
            IsModified = false;
        }
    }

    public class ProjectStatusManager : IProjectStatusManager
    {
        public bool MDBImportOngoing { get; set; }
    }

    /// <summary>
    /// Counts the setup edits the navigator reports; nothing is undone.
    /// </summary>
    public class UndoRedoManager : IAmlUndoRedoManager
    {
        public int UndoCount { get; set; }

        public int RedoCount { get; set; }

        public void ClearUndoRedoBuffer()
        {
            UndoCount = 0;
            RedoCount = 0;
        }

        [EventSubscription("topic://EventBrokerNode/SetupBackNodePropertyChanged", ThreadOption.UserInterface)]
        public void OnSetupEdited(object sender, EventArgs e)
        {
            UndoCount++;
        }
    }

    /// <summary>
    /// The map layers' display properties: every layer visible, labels off.
    /// </summary>
    public class SymbologyDataAccessor : ISymbologyDataAccessor
    {
        public Dictionary<string, ProjectBasicLayerProperty> Layers { get; } = new Dictionary<string, ProjectBasicLayerProperty>
        {
            { "NodesLayer", new ProjectBasicPointProperty { ShowSymbol = true } },
            { "LinksLayer", new ProjectBasicPolylineProperty { ShowSymbol = true } },
            { "CatchmentsLayer", new ProjectBasicPolygonProperty { ShowSymbol = true } },
            { "CatchConnsLayer", new ProjectBasicPolygonProperty { ShowSymbol = true } }
        };

        public IProjectData GetBackNodeData(string key)
        {
            ProjectBasicLayerProperty layer;
            return key != null && Layers.TryGetValue(key, out layer) ? layer : null;
        }
    }

    /// <summary>
    /// Keeps the scenario difference shown on the map; the main window's Map page draws it.
    /// </summary>
    public class MapViewAccessor : IMapViewAccessor
    {
        public event EventHandler Changed;

        public IDictionary<string, IList<string>> ChangedFields { get; private set; }

        public IList<string> RowsOnlyInScenario1 { get; private set; }

        public IList<string> RowsOnlyInScenario2 { get; private set; }

        public bool ShowsDifference
        {
            get { return ChangedFields != null; }
        }

        public void ShowScenarioDifference(IDictionary<string, IList<string>> changedFields, IList<string> rowsOnlyInScenario1, IList<string> rowsOnlyInScenario2)
        {
            ChangedFields = changedFields ?? new Dictionary<string, IList<string>>();
            RowsOnlyInScenario1 = rowsOnlyInScenario1 ?? new List<string>();
            RowsOnlyInScenario2 = rowsOnlyInScenario2 ?? new List<string>();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void RemoveScenarioDifference()
        {
            ChangedFields = null;
            RowsOnlyInScenario1 = null;
            RowsOnlyInScenario2 = null;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The difference as lines of text, or a note that none is shown.
        /// </summary>
        public IEnumerable<string> Describe()
        {
            if (!ShowsDifference)
            {
                return new[] { "No scenario difference shown." };
            }
            return new[] { "Scenario difference (active scenario against the compared one):", "" }
                .Concat(ChangedFields.Select(pair => "changed   " + pair.Key + "  (" + string.Join(", ", pair.Value) + ")"))
                .Concat(RowsOnlyInScenario1.Select(row => "only in active     " + row))
                .Concat(RowsOnlyInScenario2.Select(row => "only in compared   " + row));
        }
    }

    /// <summary>
    /// The table editors module: its editor views of a table are the ones the setup nodes of that table open.
    /// </summary>
    public class CsEditorAccessor : ICsEditorAccessor
    {
        private readonly Func<IBackNode> _setupRootNode;

        public CsEditorAccessor(Func<IBackNode> setupRootNode)
        {
            _setupRootNode = setupRootNode;
        }

        public string[] GetViewNameFromTable(string tableName)
        {
            IBackNode root = _setupRootNode();
            if (root == null)
            {
                return new string[0];
            }
            return ProjectRootNode.Walk(root).OfType<SetupDBBackNodeBase>()
                .Where(node => node.RelativeDBTables != null && node.RelativeDBTables.Contains(tableName))
                .Select(node => node.ActivateViewName).Distinct().ToArray();
        }
    }

    /// <summary>
    /// The flooding module's data: the kind of 2D domain of the open project.
    /// </summary>
    public class FloodingService : IFloodingService, IFloodingDataContainer
    {
        public Domain2DType Domain2DType { get; set; }

        public IFloodingDataContainer FloodingDataContainer
        {
            get { return this; }
        }
    }
}
