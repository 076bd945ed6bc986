/*
 * Keeps the setup tree view in step with the project, its validation state and its scenarios,
 * driven by event-broker subscriptions and by calls from the view. PreProjectUpdated installs the
 * module's setup root, computes initial visibility and passes the root to the setup data accessor;
 * OnProjectClosing resets both to null. Table validation events walk the tree recursively to set
 * IsValid on DB-backed nodes, and engine validation writes an item count onto the validation node.
 * Scenario nodes mirror the scenario manager's tree, keyed by scenario id in NodeSectionName: they
 * are rebuilt on database New or Load, re-bolded on Open, and patched on create, rename and
 * delete. Scenario changes and diffs first clear the undo/redo buffer after an optional warning.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.MapView.Interface.Services;
using LANNOLOR.Amelia.Navigator.BackNodes;
using LANNOLOR.Amelia.Navigator.Interface;
using LANNOLOR.Amelia.Navigator.Interface.Services;
using LANNOLOR.Amelia.ProjectLoaderPFS.Interface.Service;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.SharedComponents.Forms;
using LANNOLOR.Amelia.SimulationModule.Interface;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.CompositeUI.WinForms;

namespace LANNOLOR.Amelia.Navigator
{
    public class SetupTreeViewPresenter : Presenter<ISetupTreeView>
    {
        #region fileds

        /// <summary>
        /// Fetched in OnViewReady and fetched again in PreProjectUpdated; OnProjectClosing calls it
        /// directly, so one of those must have run first.
        /// </summary>
        private ISetupDataAccessor _setupDataAccessor;
        /// <summary>
        /// Set in PreProjectUpdated; the validation handlers skip work while it is null, and the
        /// other handlers cast it to SetupRootNodeBase.
        /// </summary>
        private ISetupBackNode _rootBackNode;
        /// <summary>
        /// The scenario node currently shown bold; it is set while the scenario nodes are built and
        /// replaced when a database is opened.
        /// </summary>
        private ScenarioNode _activeScenarioNode;

        #endregion

        #region Presenter implementation

        public override void OnViewReady()
        {
            base.OnViewReady();

            // WorkItem can still be null here, in which case the accessor stays unset until
            // PreProjectUpdated fetches it.
            if (WorkItem != null)
            {
                // get the setup data accessor service
                _setupDataAccessor = WorkItem.Services.Get<ISetupDataAccessor>();
            }
        }

        public override void OnCloseView()
        {
            CloseView();
        }

        #endregion

        #region navigator and setup tree view

        internal ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            // Activator.CreateInstance needs a parameterless constructor; if the created object is
            // not a TabSmartPartInfo, the cast yields null and null is returned unchanged.
            TabSmartPartInfo tspi = Activator.CreateInstance(smartPartInfoType) as TabSmartPartInfo;
            if (tspi != null)
            {
                tspi.Title = "Setup";
                tspi.ActivateTab = true;
                tspi.Position = TabPosition.Beginning;
            }
            return tspi;
        }

        [EventSubscription("topic://SystemCommonModule/TreeNodeUpdateEvent", ThreadOption.UserInterface)]
        public void OnTreeNodeUpdateChanged(object sender, DataEventArgs<IBackNode> e)
        {
            // A node that is not an ISetupBackNode reaches the view as null.
            View.UpdateTreeNode(e.Data as ISetupBackNode);
        }

        [EventSubscription("topic://SystemCommonModule/TreeNodeVisibleEvent", ThreadOption.UserInterface)]
        public void OnTreeNodeVisibilityChanged(object sender, DataEventArgs<IBackNode> e)
        {
            View.UpdateTreeNodeVisibility(e.Data as ISetupBackNode);
        }

        [EventSubscription("topic://SystemCommonModule/TreeNodeSubNodeChangedEvent", ThreadOption.UserInterface)]
        public void OnListTreeNodeSubNodeChanged(object sender, SubNodeChangedEventArgs e)
        {
            // Each changed sub node is forwarded separately, all with the same action from the
            // event.
            foreach (var changedSubNode in e.ChangedSubNodes)
                View.UpdateListTreeNode(changedSubNode as ISetupBackNode, e.Action);
        }

        [EventSubscription("topic://Shell/PreProjcetUpdated", ThreadOption.UserInterface)]
        public void PreProjectUpdated(object sender, OpenOrNewProjectEventArgs e)
        {
            //displayed or deactivate setup node from tree
            var setuproot = e.RootBackNode.GetModuleActiveRootBackNode(ProjectFileReaderEnum.Normal) as IBackNode;
            // The view gets the module's active setup root before visibility is computed and
            // before the accessor is reinitialised.
            View.SetSetupRootNode(setuproot);

            // If the root is not an ISetupBackNode this stores null, and the validation handlers
            // then do nothing.
            _rootBackNode = setuproot as ISetupBackNode;
            // Runs the visibility check over every setup node below the new root.
            InitialBackNodeVisibility(setuproot);

            //update setupdatahelper SetupBackNode
            _setupDataAccessor = WorkItem.Services.Get<ISetupDataAccessor>();
            // Re-fetches the accessor and points it at the new root; OnProjectClosing later resets
            // it with null.
            _setupDataAccessor.InitializeService(setuproot as ISetupBackNode);
        }

        /// <summary>
        /// Setup scenario manage nodes, base scenario and child scenario nodes.
        /// </summary>
        /// <param name="setupRootNode"></param>
        private void SetupScenarioManagerNodes(IBackNode setupRootNode)
        {
            // The base scenario is represented by ScenarioNodeBase itself, so its children become
            // the first level of ScenarioNode objects.
            var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
            //setup base scenario node and its children
            var baseScenario = dataTableContainer.DataSource.ScenarioManager.BaseScenario;
            CreateChildScenarioNodes(baseScenario, ((SetupRootNodeBase)setupRootNode).ScenarioNodeBase);
        }

        /// <summary>
        /// Add newly created child scenario node
        /// </summary>
        /// <param name="scenario">Newly cretated scenario</param>
        /// <param name="parentNode">The tree node of the scenario's parent scenario</param>
        private void AddNewChildScenarioNode(IScenario scenario, ScenarioNode parentNode)
        {
            // Unlike CreateChildScenarioNodes, this adds one node only, without recursing or
            // checking IsActive; the scenario id becomes the key FindScenarioNode searches on.
            var child = new ScenarioNode(parentNode) { NodeSectionName = scenario.Id, TreeNodeTitle = scenario.Name };
            parentNode.AddSubNode(child);
        }

        /// <summary>
        /// Create scenario node from the scenario, scenario manage node is the root node, base node is the first child node and then...
        /// </summary>
        /// <param name="scenario"></param>
        /// <param name="parentNode"></param>
        private void CreateChildScenarioNodes(IScenario scenario, ScenarioNode parentNode)
        {
            // Depth-first build: for a base scenario with children A (child A1) and B,
            // ScenarioNodeBase gets A and B, and A gets A1. Nodes already present are not removed,
            // so callers clear the children first.
            if (scenario.IsActive)
            {
                parentNode.Bold = true; //mark bane active scenario
                // If several scenarios report IsActive, each is bolded, and the last one visited
                // is kept here.
                _activeScenarioNode = parentNode;
            }
            foreach (IScenario child in scenario.Children)
            {
                var childNode = new ScenarioNode(parentNode) { NodeSectionName = child.Id, TreeNodeTitle = child.Name };
                parentNode.AddSubNode(childNode);
                CreateChildScenarioNodes(child, childNode);
            }
        }

        [EventSubscription("topic://Shell/ProjectClosing", ThreadOption.UserInterface)]
        public void OnProjectClosing(object sender, EventArgs e)
        {
            // The view loses its root and the accessor is reset before the tree is rebuilt, so the
            // rebuilt tree is empty.
            View.SetSetupRootNode(null);
            _setupDataAccessor.InitializeService(null);
            View.BuildSetupTreeview();
        }

        #region Set tree node's IsVisiable property

        /// <summary>
        /// Pre-order walk: each setup node checks its own visibility before its children. A child
        /// that is not an ISetupBackNode is skipped together with its whole subtree.
        /// </summary>
        private void InitialBackNodeVisibility(IBackNode setupBackNode)
        {
            for (int i = 0; i < setupBackNode.GetSubNodeCount(); i++)
            {
                var n = setupBackNode.GetSubNode(i) as ISetupBackNode;
                if (n != null)
                {
                    n.CheckNodeVisibility();
                    InitialBackNodeVisibility(n);
                }
            }
        }

        /// <summary>
        /// Only SetupDBBackNodeBase nodes whose RelativeDBTables include the table name change;
        /// other nodes keep their flag. The walk continues past a match, so every node tied to the
        /// table is updated. A table with 3 validation entries sets each such node's IsValid to
        /// false, and one with 0 entries sets it to true.
        /// </summary>
        private void UpdateTreeNodeValidationFlag(ISetupBackNode setupBackNode, IMUTable changedTable)
        {
            if (setupBackNode == null)
                return;
            
            for (int i = 0; i < setupBackNode.GetSubNodeCount(); i++)
            {
                var n = setupBackNode.GetSubNode(i) as ISetupBackNode;
                if (n != null)
                {
                    if (n is SetupDBBackNodeBase)
                    {
                        var db = n as SetupDBBackNodeBase;
                        var tableList = db.RelativeDBTables;
                        if (tableList.Contains(changedTable.TableName)) // contains module or submodule DB tables
                        {
                            n.IsValid = changedTable.ValidationInfo.Count == 0;
                        }
                    }

                    // Recurses into every setup node, DB-backed or not, because matching nodes can
                    // sit at any depth.
                    UpdateTreeNodeValidationFlag(n, changedTable);
                }
            }
        }

        #endregion

        [EventSubscription("topic://SimulationModule/ShowEngineValidation", ThreadOption.UserInterface)]
        public void OnShowValidation(object sender, LANNOLOR.Amelia.Infrastructure.Interface.EventArgs<List<IValidationItem>> args)
        {
            ((SetupRootNodeBase)_rootBackNode).ValidationNode.TitleExtension = string.Format("({0})", args.Data.Count);
            View.UpdateTreeNode(((SetupRootNodeBase)_rootBackNode).ValidationNode);
        }
        [EventSubscription("DataTablesValidationUpdated", ThreadOption.UserInterface)]
        public void OnDBTableValidationChanged(object sender, LANNOLOR.Amelia.Infrastructure.Interface.EventArgs<List<LANNOLOR.Amelia.DataModule.Interface.EventArgs.TableValidationInfo>> e)
        {
            if (_rootBackNode != null)
            {
                // Each changed table triggers a full tree walk.
                foreach (var change in e.Data)
                {
                    UpdateTreeNodeValidationFlag(_rootBackNode, change.Table);
                }
            }
        }

        [EventSubscription("DataTablesValidationCompleted", ThreadOption.UserInterface)]
        public void OnDBTableValidationCompleted(object sender, LANNOLOR.Amelia.Infrastructure.Interface.EventArgs<IEnumerable<IMUTable>> e)
        {
            if (_rootBackNode != null)
            {
                // Same walk as for a single change, once for each table in the completed set.
                foreach (var table in e.Data)
                {
                    UpdateTreeNodeValidationFlag(_rootBackNode, table);
                }
            }
        }

        [EventSubscription("DataBaseChanging", ThreadOption.UserInterface)]
        public void OnDataBaseChanging(object sender, DbChangeEventArgs e)
        {
            // Validation flags are cleared in the view before the database switches.
            View.ClearNodesValidationFlag();
        }

        [EventSubscription("DataBaseChanged", ThreadOption.UserInterface)]
        public void OnDataBaseChanged(object sender, DbChangeEventArgs e)
        {
            // New and Load rebuild the scenario subtree from the scenario manager, Open only moves
            // the bold mark to the active scenario, and any other reason does nothing.
            switch (e.Reason)
            {
                case InvokeReason.New:
                case InvokeReason.Load:
                    ((SetupRootNodeBase)_rootBackNode).ScenarioNodeBase.RemoveAllChildren();
                    SetupScenarioManagerNodes(_rootBackNode);
                    View.BuildSetupTreeview();
                    break;
                case InvokeReason.Open:
                    //update active scenario node bold
                    if (_activeScenarioNode != null)
                    {
                        _activeScenarioNode.Bold = false;
                        View.UpdateTreeNode(_activeScenarioNode);
                    }
                    var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>();
                    var scenario = dataTableContainer.DataSource.ScenarioManager.ActiveScenario;
                    // FindScenarioNode returns null for an id not in the tree, so the active
                    // scenario must already have a node before the next line sets Bold.
                    _activeScenarioNode = FindScenarioNode(scenario.Id);
                    _activeScenarioNode.Bold = true;
                    View.UpdateTreeNode(_activeScenarioNode);
                    break;
            }
        }

        /// <summary>
        /// Breadth-first search from ScenarioNodeBase that compares ids with string ==, which is
        /// ordinal and case-sensitive. It returns the first match in level order, or null. Every
        /// sub node is cast to ScenarioNode, so the subtree must hold ScenarioNode objects only.
        /// </summary>
        private ScenarioNode FindScenarioNode(string secId)
        {
            ScenarioNode node = ((SetupRootNodeBase)_rootBackNode).ScenarioNodeBase;
            Queue<ScenarioNode> nodes = new Queue<ScenarioNode>();
            nodes.Enqueue(node);
            while (nodes.Count > 0)
            {
                node = nodes.Dequeue();
                if (secId == node.NodeSectionName)
                {
                    return node;
                }
                for (int i = 0; i < node.GetSubNodeCount(); i++)
                {
                    nodes.Enqueue((ScenarioNode)node.GetSubNode(i));
                }
            }
            return null;
        }

        /// <summary>
        /// Set active scenario
        /// </summary>
        /// <param name="scenarioNode"></param>
        public void ActivateScenario(ScenarioNode scenarioNode)
        {
            // Without a WorkItem no services are available, so nothing happens.
            if (WorkItem == null) return;

            //set the current scenario as active in model, all the presenters will have switched to the active scenario
            var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
            var undoRedoManager = WorkItem.Services.Get<IAmlUndoRedoManager>(true);
            // The buffer is cleared only when there is history to lose; the warning is optional,
            // and answering No leaves the scenario and the buffer unchanged.
            if (undoRedoManager.UndoCount > 0 || undoRedoManager.RedoCount > 0)
            {
                var projectFileService = WorkItem.Services.Get<IProjectFileOperations>(true);

                var globalOption = projectFileService.ProjectRootNodeData.GlobalOptions;
                if (globalOption.ShowWarningOnScenarioChange)
                {
                    using (var form = new YesNoDoNotShowAgainForm
                    {
                        MessageText = "Comparing current modified scenario to others need to clear the undo buffer.\t\nDo you want to continue?"
                    })
                    {
                        var dialogResult = form.ShowDialog();
                        // The "do not show again" choice is saved whatever the answer, so ticking
                        // it and answering No still turns off future warnings.
                        globalOption.ShowWarningOnScenarioChange = !form.CheckboxIsChecked;
                        if (dialogResult == DialogResult.No)
                            return;
                    }
                }

                undoRedoManager.ClearUndoRedoBuffer();
            }
            // Activation goes by the node's section name, which holds the scenario id; any map
            // diff overlay is removed afterwards.
            dataTableContainer.DataSource.ScenarioManager.ActivateScenario(scenarioNode.NodeSectionName);
            RemoveScenarioDiffOnMap();
        }

        public void CreateScenario(ScenarioNode scenarioNode)
        {
            if (WorkItem == null) return;
            var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>();
            var parentScenario = dataTableContainer.DataSource.ScenarioManager.FindScenario(scenarioNode.NodeSectionName);
            // The tree node is added here, directly after the model creates the scenario, rather
            // than from the Insert notification.
            var newScenario = dataTableContainer.DataSource.ScenarioManager.CreateChildScenario(parentScenario, null);
            AddNewChildScenarioNode(newScenario, scenarioNode);
            View.BuildSetupTreeview();
        }

        [EventSubscription("DataBaseScenarioUpdate", ThreadOption.UserInterface)]
        public void OnScenarioUpdate(object sender, ScenarioUpdateEventArgs e)
        {
            // Update carries the scenario id in Arguments[0] and the new name in Arguments[1]; an
            // unknown id leaves the titles unchanged, but the tree is still rebuilt. Insert is
            // ignored because CreateScenario already adds the node, and handling it too would
            // duplicate the node.
            switch (e.Action)
            {
                case DbAction.Update:
                    var secId = e.Arguments[0];
                    var newName = e.Arguments[1];
                    var scenarioNode = FindScenarioNode(secId);
                    if (scenarioNode != null)
                    {
                        scenarioNode.TreeNodeTitle = newName;
                    }
                    View.BuildSetupTreeview();
                    break;
                case DbAction.Insert:
                    // added in CreateScenario()
                    break;
            }
        }

        public void RenameScenario(ScenarioNode scenarioNode, string newName)
        {
            var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
            var scenario = dataTableContainer.DataSource.ScenarioManager.FindScenario(scenarioNode.NodeSectionName);
            // The node title changes before the manager renames the scenario, and the tree is
            // rebuilt afterwards to show it.
            scenarioNode.TreeNodeTitle = newName;
            dataTableContainer.DataSource.ScenarioManager.RenameScenario(scenario, newName);
            View.BuildSetupTreeview();
        }

        public void DeleteScenario(ScenarioNode scenarioNode)
        {
            var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);
            var scenario = dataTableContainer.DataSource.ScenarioManager.FindScenario(scenarioNode.NodeSectionName);
            // Deletion is refused when the scenario is active or ChildIsActive reports true,
            // before the user is asked anything.
            if (scenario.IsActive || scenario.ChildIsActive())
            {
                View.ChildScenarioIsActiveCannotDelete(scenarioNode);
                return;
            }
            if (!View.ConfirmScenarioDeletion(scenarioNode)) return;

            // The model deletes first, then the node is detached from its parent and the tree
            // rebuilt.
            dataTableContainer.DataSource.ScenarioManager.DeleteScenario(scenarioNode.NodeSectionName);
            var parent = scenarioNode.ParentNode;
            parent.RemoveSubNode(scenarioNode);
            View.BuildSetupTreeview();

            // After the rebuild, the selected node's click topic is fired again with
            // [ActivateViewName, NodeSectionName, TreeNodeTitle] at global scope, but only when
            // both the topic and the view name are set.
            var selectedNode = View.SelectedNode;
            if (selectedNode != null)
            {
                if (!string.IsNullOrEmpty(selectedNode.TreeNodeClickEventName)
                    && !string.IsNullOrEmpty(selectedNode.ActivateViewName))
                {
                    var info = new List<string>
                    {
                        selectedNode.ActivateViewName,
                        selectedNode.NodeSectionName,
                        selectedNode.TreeNodeTitle
                    };
                    string topicName = selectedNode.TreeNodeClickEventName;
                    try
                    {
                        WorkItem.EventTopics[topicName].Fire(
                            this, new DataEventArgs<List<string>>(info), WorkItem, PublicationScope.Global);
                    }
                    catch (EventTopicException ex)
                    {
                        // The subscriber's first inner exception is rethrown in place of the
                        // broker's wrapper; if there is none, the wrapper itself is rethrown.
                        if (ex.Exceptions.Count > 0)
                            throw ex.Exceptions[0];
                        throw;
                    }
                }
            }
        }

        private bool _showWarningOnScenarioChange = true;

        /// <summary>
        /// Implement view interface for Show the diff results of scenario comparision in map view
        /// <para>Record the current scenario,Switch to comparison scenario ,Get current scenario comparisons to preview in the map view ,this will set the diff columns .
        ///</para>
        /// </summary>
        /// <param name="sce2"></param>
        public bool ShowScenarioDiffOnMap(string sce2)
        {
            // The active scenario is not changed here; it is compared with sce2 as it stands.
            var dataTableContainer = WorkItem.Services.Get<IDataTableContainer>(true);

            var undoRedoManager = WorkItem.Services.Get<IAmlUndoRedoManager>(true);
            // Same undo-buffer guard as ActivateScenario, except that declining returns false so
            // the caller knows no diff was shown.
            if (undoRedoManager.UndoCount > 0 || undoRedoManager.RedoCount > 0)
            {
                var projectFileService = WorkItem.Services.Get<IProjectFileOperations>(true);

                var globalOption = projectFileService.ProjectRootNodeData.GlobalOptions;
                if (globalOption.ShowWarningOnScenarioChange)
                {
                    using (var form = new YesNoDoNotShowAgainForm
                    {
                        MessageText = "Comparing current modified scenario to others need to clear the undo buffer.\t\nDo you want to continue?"
                    })
                    {
                        var dialogResult = form.ShowDialog();
                        globalOption.ShowWarningOnScenarioChange = !form.CheckboxIsChecked;
                        if (dialogResult == DialogResult.No)
                            return false;
                    }
                }

                undoRedoManager.ClearUndoRedoBuffer();
            }


            // The active scenario is scenario 1 of the comparison, so RowsOnlyInScenario1 are rows
            // found only in the active scenario and RowsOnlyInScenario2 rows found only in sce2.
            string sce1 = dataTableContainer.DataSource.ScenarioManager.ActiveScenario.Id;

            var scenarioDifferences = dataTableContainer.ScenarioDifferences(sce1, sce2);

            var mapViewSrv = WorkItem.Services.Get<IMapViewAccessor>(true);
            mapViewSrv.ShowScenarioDifference(scenarioDifferences.ChangedFields, scenarioDifferences.RowsOnlyInScenario1,scenarioDifferences.RowsOnlyInScenario2);
            return true;
        }

        /// <summary>
        /// Implement view interface for the remove diff result on map
        /// </summary>
        public void RemoveScenarioDiffOnMap()
        {
            // ActivateScenario calls this after every switch, so a diff computed against the
            // previous active scenario is taken off the map.
            var mapViewSrv = WorkItem.Services.Get<IMapViewAccessor>(true);
            mapViewSrv.RemoveScenarioDifference();
        }

        #endregion
    }
}
