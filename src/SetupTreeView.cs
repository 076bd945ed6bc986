/*
 * Shows the project setup tree in a docked BackNodeTreeView whose TreeNodes carry ISetupBackNode
 * objects in their Tag, and turns user actions on it into event-broker topics or presenter calls.
 * Left clicks and double clicks publish topics through the presenter's WorkItem, while a right
 * click picks one of two context menus. The scenario menu passes the remembered right-clicked
 * scenario to the presenter, and the layer menu flips symbology flags through
 * ISymbologyDataAccessor. The Presenter setter must run before OnLoad and before any click, since
 * nearly every handler reads _presenter without a null check. Layout save and restore keep node
 * expansion in _treeNodeStatus, keyed by NodeSectionName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.BackNodes;
using LANNOLOR.Amelia.Navigator.Interface;
using LANNOLOR.Amelia.Navigator.Properties;
using LANNOLOR.Amelia.Navigator.UserControls;
using LANNOLOR.Amelia.SysCommonModule.Interface.Services;
using LANNOLOR.Amelia.Symbology.Interface.Services;
using LANNOLOR.LayoutIO;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.ObjectBuilder;


namespace LANNOLOR.Amelia.Navigator
{
    /// <summary>
    /// Marked as a CompositeUI smart part so a workspace can host it; GetSmartPartInfo hands the
    /// info request to the presenter.
    /// </summary>
    [SmartPart]
    public class SetupTreeView : UserControl, ISetupTreeView, ISmartPartInfoProvider, ILayoutableSmartUI
    {
        #region Fields

        /// <summary>
        /// Scenario node from the last right click, or null when that click hit a non-scenario
        /// node; the scenario menu handlers pass it to the presenter unchecked.
        /// </summary>
        private ScenarioNode _rightClickScenarioNode;
        /// <summary>
        /// Node of any kind from the last right click; the layer menu handlers switch on its
        /// ActivateViewName to find which symbology layer to change.
        /// </summary>
        private ISetupBackNode _rightClickNode;
        /// <summary>
        /// Scenario whose difference is currently drawn on the map and painted CadetBlue in the
        /// tree; null when none is shown, which disables the remove-difference item.
        /// </summary>
        private ScenarioNode _curSceDiffNode;
        /// <summary>
        /// Maps NodeSectionName to expanded state; saving adds only expanded nodes, so in practice
        /// every stored value is true and restoring only ever expands.
        /// </summary>
        private Dictionary<string, bool> _treeNodeStatus = new Dictionary<string, bool>();
        /// <summary>
        /// Injected through the Presenter setter and disposed together with this control.
        /// </summary>
        private SetupTreeViewPresenter _presenter;

        private IContainer components;
        private BackNodeTreeView treeViewSetup;
        private ContextMenuStrip cmTree;
        private ToolStripMenuItem showLayerToolStripMenuItem;
        private ToolStripMenuItem showLabelsToolStripMenuItem;
        private ToolStripMenuItem showSymbologyEditorToolStripMenuItem;
        private ContextMenuStrip cmTreeScenarios;
        private ToolStripMenuItem activateScenarioToolStripMenuItem;
        private ToolStripMenuItem createScenarioToolStripMenuItem;
        private ToolStripMenuItem deleteScenarioToolStripMenuItem;
        private ToolStripMenuItem renameScenarioToolStripMenuItem;
        private ToolStripMenuItem showDifferenceOnMapToolStripMenuItem;
        private ToolStripMenuItem removeDifferenceOnMapToolStripMenuItem;

        #endregion

        #region Constructor
        public SetupTreeView()
        {
            // InitializeComponent assigns literal English texts; the lines below replace most of
            // them with resource strings, while the two difference-on-map items keep their literal
            // text.
            InitializeComponent();

            activateScenarioToolStripMenuItem.Text = Resources.SetupTreeView_Activate_scenario;
            renameScenarioToolStripMenuItem.Text = Resources.SetupTreeView_Rename_scenario;
            createScenarioToolStripMenuItem.Text = Resources.SetupTreeView_Create_child_scenario;
            deleteScenarioToolStripMenuItem.Text = Resources.SetupTreeView_Delete_scenario;
            showLayerToolStripMenuItem.Text = Resources.SetupTreeView_Show_layer;
            showLabelsToolStripMenuItem.Text = Resources.SetupTreeView_Show_labels;
            showSymbologyEditorToolStripMenuItem.Text = Resources.SetupTreeView_Show_symbology_editor;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Presenter that wraps this view.
        /// </summary>
        [CreateNew]
        public SetupTreeViewPresenter Presenter
        {
            // With [CreateNew], ObjectBuilder builds a fresh presenter for this view; setting View
            // back lets the presenter call the ISetupTreeView methods below.
            set
            {
                _presenter = value;

                _presenter.View = this;
            }
        }

        /// <summary>
        /// The presenter gets OnViewReady before base.OnLoad raises the Load event, so its setup
        /// runs before any Load subscribers.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            _presenter.OnViewReady();
            base.OnLoad(e);
        }

        /// <summary>
        /// Handle mouse double-click on a tree node by: Firing event passing the event of the activation of the view
        /// that should open a view in the Work Area associated with the selected node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Clicks on empty space arrive without a node and are ignored.
            if (e.Node == null)
            {
                return;
            }

            // Avoid exceptions when user clicks above first node (first node is selected but e.Node is null)
            if (!e.Node.Bounds.Contains(e.X, e.Y))
            {
                return;
            }

            // All mouse actions on the tree are ignored while an MDB import is running.
            IProjectStatusManager status = _presenter.WorkItem.RootWorkItem.Services.Get<IProjectStatusManager>(true);
            if (status.MDBImportOngoing)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                // Reads the tree's selected back node rather than e.Node, so the node acted on is
                // the one the first click of the double click selected.
                ISetupBackNode backNode = treeViewSetup.SelectedBackNode as ISetupBackNode;
                if (backNode != null && !string.IsNullOrEmpty(backNode.ActivateViewName))
                {
                    // Publishes the node's view name globally so that a subscriber can open the
                    // matching view; nodes without an ActivateViewName do nothing.
                    _presenter.WorkItem.EventTopics["topic://Shell/ProjectWorkspacesFloatWindow"].Fire(this,
                        new EventArgs<string>(backNode.ActivateViewName), _presenter.WorkItem, PublicationScope.Global);
                }
            }
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }

            // Avoid exceptions when user clicks above first node (first node is selected but e.Node is null)
            if (!e.Node.Bounds.Contains(e.X, e.Y))
            {
                return;
            }

            IProjectStatusManager status = _presenter.WorkItem.RootWorkItem.Services.Get<IProjectStatusManager>(true);
            if (status.MDBImportOngoing)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                // Both a click event name and a view name are required before anything is
                // published.
                ISetupBackNode backNode = e.Node.Tag as ISetupBackNode;
                if (backNode != null && !string.IsNullOrEmpty(backNode.TreeNodeClickEventName)
                    && !string.IsNullOrEmpty(backNode.ActivateViewName))
                {
                    // The payload is [view name, section name]; for a ScenarioNode the section
                    // name is added again, e.g. ["V", "S1", "S1"], so subscribers get three
                    // entries for scenarios and two otherwise.
                    var eventArgs = new List<string>() { backNode.ActivateViewName, backNode.NodeSectionName };

                    var eventName = backNode.TreeNodeClickEventName;

                    if (backNode is ScenarioNode)
                    {
                        eventArgs.Add(backNode.NodeSectionName);
                    }
                    // The broker wraps subscriber failures in EventTopicException; the first inner
                    // exception is rethrown so callers see the subscriber's own error, and the
                    // wrapper is rethrown if it holds none.
                    try
                    {
                        _presenter.WorkItem.EventTopics[eventName].Fire(this,
                            new DataEventArgs<List<string>>(eventArgs), _presenter.WorkItem, PublicationScope.Global);
                    }
                    catch (EventTopicException ex)
                    {
                        if (ex.Exceptions.Count > 0)
                        {
                            throw ex.Exceptions[0];
                        }

                        throw;
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Hit-tests the current pointer position so a menu is only prepared when the
                // pointer really lies over a node.
                TreeViewHitTestInfo hitInfo = treeViewSetup.HitTest(treeViewSetup.PointToClient(Control.MousePosition));
                if (hitInfo != null && hitInfo.Node != null)
                {
                    ISetupBackNode backNode = e.Node.Tag as ISetupBackNode;
                    if (backNode != null)
                    {
                        // Sets which strip the tree will show and records the clicked node for the
                        // menu handlers.
                        InitContextMenu(backNode);
                    }
                }
            }
        }

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return _presenter.GetSmartPartInfo(smartPartInfoType);
        }

        public void SetSetupRootNode(IBackNode setupRootNode)
        {
            // A root that is not an ISetupBackNode reaches the tree as null.
            treeViewSetup.SetRootNode(setupRootNode as ISetupBackNode);
        }

        public void BuildSetupTreeview()
        {
            // Rebuilds the tree nodes, then scrolls the first root node into view when one exists.
            treeViewSetup.Setup();

            if (treeViewSetup.Nodes.Count > 0)
            {
                treeViewSetup.Nodes[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Walks the whole tree depth first and expands a node only when it has children and its
        /// section name is stored as true; a parent is expanded before its children are visited.
        /// </summary>
        private void _RestoreTreeExpasion(TreeNodeCollection collection)
        {
            if (collection == null)
            {
                return;
            }

            foreach (TreeNode tn in collection)
            {
                if (tn.Nodes.Count > 0)
                {
                    ISetupBackNode node = tn.Tag as ISetupBackNode;
                    if (node != null && node.NodeSectionName != null && _treeNodeStatus.ContainsKey(node.NodeSectionName))
                    {
                        Boolean expanded = _treeNodeStatus[node.NodeSectionName];
                        if (expanded)
                        {
                            tn.Expand();
                        }
                    }
                }

                _RestoreTreeExpasion(tn.Nodes);
            }
        }

        /// <summary>
        /// This and the next two members pass the change straight to the tree control, which
        /// locates and refreshes the matching TreeNode.
        /// </summary>
        public void UpdateTreeNode(ISetupBackNode changedBackNode)
        {
            treeViewSetup.UpdateTreeNodeAfterDataChanged(changedBackNode);
        }

        public void UpdateTreeNodeVisibility(ISetupBackNode changedBackNode)
        {
            treeViewSetup.UpdateNodeVisibility(changedBackNode);
        }

        public void UpdateListTreeNode(ISetupBackNode changedSubNode, ListNodeChangedAction type)
        {
            treeViewSetup.UpdateTreeNodeSubNode(changedSubNode, type);
        }

        /// <summary>
        /// Returns true only for Yes; closing or choosing No both return false.
        /// </summary>
        public bool ConfirmScenarioDeletion(ScenarioNode scenarioNode)
        {
            DialogResult res = MessageBox.Show(
                string.Format(
                    "Are you sure you want to delete scenario '{0}'. This will also delete any child scenarios. Scenario deletion cannot be undone.",
                    scenarioNode.TreeNodeTitle), "Confirm scenario deletion", MessageBoxButtons.YesNo);

            return res == System.Windows.Forms.DialogResult.Yes;
        }

        /// <summary>
        /// Only informs the user; nothing is deleted.
        /// </summary>
        public void ChildScenarioIsActiveCannotDelete(ScenarioNode scenarioNode)
        {
            MessageBox.Show(string.Format("Cannot delete scenario '{0}' since that scenario or one of it's child scenarios is active", scenarioNode.TreeNodeTitle),
                "Cannot delete scenario");
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Chooses the context menu for the right-clicked node and sets the state of its items.
        /// Strip and scenario field are reset first, so a stale menu never carries over. Scenario
        /// nodes always get cmTreeScenarios. Other nodes get cmTree only when the accessor exists
        /// and ActivateViewName is one of the four editor views; otherwise the tree shows no menu.
        /// </summary>
        private void InitContextMenu(ISetupBackNode backNode)
        {
            if (backNode == null)
            {
                return;
            }

            treeViewSetup.ContextMenuStrip = null;
            _rightClickScenarioNode = null;
            _rightClickNode = backNode;

            var scenarioNode = backNode as ScenarioNode;
            if (scenarioNode != null)
            {
                treeViewSetup.ContextMenuStrip = cmTreeScenarios;

                _rightClickScenarioNode = scenarioNode;

                // Activate and show-difference are disabled for a node drawn bold, and rename and
                // delete are disabled for the base scenario.
                activateScenarioToolStripMenuItem.Enabled = !scenarioNode.Bold;
                renameScenarioToolStripMenuItem.Enabled = !scenarioNode.IsBase;
                deleteScenarioToolStripMenuItem.Enabled = !scenarioNode.IsBase;
                showDifferenceOnMapToolStripMenuItem.Enabled = !scenarioNode.Bold;
                // Remove-difference is enabled only while some scenario difference is shown.
                removeDifferenceOnMapToolStripMenuItem.Enabled = (_curSceDiffNode != null);
            }
            else
            {
                // Without a symbology accessor no layer menu is offered.
                var accessor = _presenter.WorkItem.Services.Get<ISymbologyDataAccessor>();
                if (accessor != null)
                {
                    string viewName = backNode.ActivateViewName;
                    // Each editor view maps to one symbology key: NodesEditorView to NodesLayer
                    // (point), LinksEditorView to LinksLayer (polyline), CatchmentsEditorView to
                    // CatchmentsLayer and CatchmentConnectionsEditorView to CatchConnsLayer (both
                    // polygon).
                    switch (viewName)
                    {
                        case "NodesEditorView":
                            // The check marks copy the layer's current flags; when the cast fails
                            // they keep whatever values the previous right click left.
                            var nodeSymbol = accessor.GetBackNodeData("NodesLayer") as LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon.ProjectBasicPointProperty;
                            if (nodeSymbol != null)
                            {
                                showLayerToolStripMenuItem.Checked = nodeSymbol.ShowSymbol;
                                showLabelsToolStripMenuItem.Checked = nodeSymbol.LabelVisible;
                            }

                            treeViewSetup.ContextMenuStrip = cmTree;
                            break;

                        case "LinksEditorView":
                            var linkSymbol = accessor.GetBackNodeData("LinksLayer") as LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon.ProjectBasicPolylineProperty;
                            if (linkSymbol != null)
                            {
                                showLayerToolStripMenuItem.Checked = linkSymbol.ShowSymbol;
                                showLabelsToolStripMenuItem.Checked = linkSymbol.LabelVisible;
                            }

                            treeViewSetup.ContextMenuStrip = cmTree;
                            break;

                        case "CatchmentsEditorView":
                            var catchSymbol = accessor.GetBackNodeData("CatchmentsLayer") as LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon.ProjectBasicPolygonProperty;
                            if (catchSymbol != null)
                            {
                                showLayerToolStripMenuItem.Checked = catchSymbol.ShowSymbol;
                                showLabelsToolStripMenuItem.Checked = catchSymbol.LabelVisible;
                            }

                            treeViewSetup.ContextMenuStrip = cmTree;
                            break;

                        case "CatchmentConnectionsEditorView":
                            var catchConnSymbol = accessor.GetBackNodeData("CatchConnsLayer") as LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon.ProjectBasicPolygonProperty;
                            if (catchConnSymbol != null)
                            {
                                showLayerToolStripMenuItem.Checked = catchConnSymbol.ShowSymbol;
                                showLabelsToolStripMenuItem.Checked = catchConnSymbol.LabelVisible;
                            }

                            treeViewSetup.ContextMenuStrip = cmTree;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Flips the layer's ShowSymbol by writing the inverse of the check mark; this works as a
        /// toggle because InitContextMenu loaded Checked from the current value and CheckOnClick is
        /// not set, e.g. a shown layer has Checked true, so it becomes hidden.
        /// </summary>
        private void showLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var accessor = _presenter.WorkItem.Services.Get<ISymbologyDataAccessor>();
            if (accessor != null)
            {
                if (_rightClickNode != null)
                {
                    var selBackNode = _rightClickNode;
                    string viewName = selBackNode.ActivateViewName;
                    switch (viewName)
                    {
                        case "NodesEditorView":
                            var nodeSymbol = accessor.GetBackNodeData("NodesLayer") as LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon.ProjectBasicPointProperty;
                            if (nodeSymbol != null)
                            {
                                nodeSymbol.ShowSymbol = !showLayerToolStripMenuItem.Checked;
                            }
                            break;
                        case "LinksEditorView":
                            var linkSymbol = accessor.GetBackNodeData("LinksLayer") as LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon.ProjectBasicPolylineProperty;
                            if (linkSymbol != null)
                            {
                                linkSymbol.ShowSymbol = !showLayerToolStripMenuItem.Checked;
                            }
                            break;
                        case "CatchmentsEditorView":
                            var catchSymbol = accessor.GetBackNodeData("CatchmentsLayer") as LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon.ProjectBasicPolygonProperty;
                            if (catchSymbol != null)
                            {
                                catchSymbol.ShowSymbol = !showLayerToolStripMenuItem.Checked;
                            }
                            break;
                        case "CatchmentConnectionsEditorView":
                            var catchConnSymbol = accessor.GetBackNodeData("CatchConnsLayer") as LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon.ProjectBasicPolygonProperty;
                            if (catchConnSymbol != null)
                            {
                                catchConnSymbol.ShowSymbol = !showLayerToolStripMenuItem.Checked;
                            }
                            break;
                    }
                }
            }

            // The modified topic is published even when no layer matched or the accessor was
            // missing.
            _presenter.WorkItem.EventTopics["topic://Symbology/GeoPropertiesModified"].Fire(this, null, _presenter.WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Same toggle pattern as showing the layer, applied to LabelVisible and based on the
        /// labels item's check mark.
        /// </summary>
        private void showLabelsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var accessor = _presenter.WorkItem.Services.Get<ISymbologyDataAccessor>();
            if (accessor != null)
            {
                if (_rightClickNode != null)
                {
                    var selBackNode = _rightClickNode;
                    string viewName = selBackNode.ActivateViewName;
                    switch (viewName)
                    {
                        case "NodesEditorView":
                            var nodeSymbol = accessor.GetBackNodeData("NodesLayer") as LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon.ProjectBasicPointProperty;
                            if (nodeSymbol != null)
                            {
                                nodeSymbol.LabelVisible = !showLabelsToolStripMenuItem.Checked;
                            }
                            break;
                        case "LinksEditorView":
                            var linkSymbol = accessor.GetBackNodeData("LinksLayer") as LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon.ProjectBasicPolylineProperty;
                            if (linkSymbol != null)
                            {
                                linkSymbol.LabelVisible = !showLabelsToolStripMenuItem.Checked;
                            }
                            break;
                        case "CatchmentsEditorView":
                            var catchSymbol = accessor.GetBackNodeData("CatchmentsLayer") as LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon.ProjectBasicPolygonProperty;
                            if (catchSymbol != null)
                            {
                                catchSymbol.LabelVisible = !showLabelsToolStripMenuItem.Checked;
                            }

                            break;
                        case "CatchmentConnectionsEditorView":
                            var catchConnSymbol = accessor.GetBackNodeData("CatchConnsLayer") as LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon.ProjectBasicPolygonProperty;
                            if (catchConnSymbol != null)
                            {
                                catchConnSymbol.LabelVisible = !showLabelsToolStripMenuItem.Checked;
                            }

                            break;
                    }
                }
            }

            // Published unconditionally, as in the layer handler, so subscribers redraw from the
            // current symbology data.
            _presenter.WorkItem.EventTopics["topic://Symbology/GeoPropertiesModified"].Fire(this, null, _presenter.WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Maps the right-clicked node's view name to a symbology key and asks globally for that
        /// key to be selected; any other view leaves the key empty and nothing is published.
        /// </summary>
        private void showSymbologyEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_rightClickNode != null)
            {
                var selBackNode = _rightClickNode;
                string viewName = selBackNode.ActivateViewName;
                string targetNode = "";
                switch (viewName)
                {
                    case "NodesEditorView":
                        targetNode = "NodesLayer";
                        break;
                    case "LinksEditorView":
                        targetNode = "LinksLayer";
                        break;

                    case "CatchmentsEditorView":
                        targetNode = "CatchmentsLayer";
                        break;

                    case "CatchmentConnectionsEditorView":
                        targetNode = "CatchConnsLayer";
                        break;
                }

                if (!string.IsNullOrEmpty(targetNode))
                {
                    _presenter.WorkItem.EventTopics["topic://Symbology/SelectSymbologyTreeNode"].Fire(this, new EventArgs<string>(targetNode), _presenter.WorkItem, PublicationScope.Global);
                }
            }
        }

        /// <summary>
        /// After activation the difference highlight is cleared; _curSceDiffNode is reset only when
        /// its TreeNode can still be found.
        /// </summary>
        private void activateScenarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _presenter.ActivateScenario(_rightClickScenarioNode);

            // Track current difference node
            var curSceDiffTreeNode = treeViewSetup.FindTreeNodeByData(_curSceDiffNode);
            if (curSceDiffTreeNode != null)
            {
                curSceDiffTreeNode.ForeColor = Color.Empty;
                _curSceDiffNode = null;
            }
        }

        private void createScenarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes the remembered scenario to the presenter, which decides how the child is
            // created.
            _presenter.CreateScenario(_rightClickScenarioNode);
        }

        private void deleteScenarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The presenter receives the remembered scenario; the confirmation and active-child
            // messages above are view methods it can call.
            _presenter.DeleteScenario(_rightClickScenarioNode);
        }

        /// <summary>
        /// Label editing is turned on only for this rename and turned off again in
        /// TreeViewSetupOnAfterLabelEdit.
        /// </summary>
        private void renameScenarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var treeNode = treeViewSetup.FindTreeNodeByData(_rightClickScenarioNode);
            if (treeNode != null)
            {
                treeViewSetup.LabelEdit = true;
                treeNode.BeginEdit();
            }
        }

        /// <summary>
        /// LabelEdit is reset before the null check so a cancelled edit, which gives a null Label,
        /// also ends editing; a non-scenario Tag reaches the presenter as null.
        /// </summary>
        private void TreeViewSetupOnAfterLabelEdit(object sender, NodeLabelEditEventArgs nodeLabelEditEventArgs)
        {
            treeViewSetup.LabelEdit = false;
            if (nodeLabelEditEventArgs.Label == null) return;

            _presenter.RenameScenario(nodeLabelEditEventArgs.Node.Tag as ScenarioNode, nodeLabelEditEventArgs.Label);
        }

        /// <summary>
        /// Records expanded nodes with a non-empty section name and recurses into every child; if
        /// two nodes share a section name, the first one visited wins.
        /// </summary>
        private void _SaveTreeNodeExpansion(TreeNodeCollection nodes)
        {
            if (nodes == null)
            {
                return;
            }

            foreach (TreeNode tn in nodes)
            {
                ISetupBackNode node = tn.Tag as ISetupBackNode;
                if (node != null && !string.IsNullOrEmpty(node.NodeSectionName) && !_treeNodeStatus.ContainsKey(node.NodeSectionName) && tn.IsExpanded)
                {
                    _treeNodeStatus.Add(node.NodeSectionName, tn.IsExpanded);
                }

                _SaveTreeNodeExpansion(tn.Nodes);
            }
        }

        /// <summary>
        /// Stores the expansion map as base64 under ("Navigator", "SetupTreeView"): an Int32 count,
        /// then per entry a length-prefixed string and a one-byte bool. One entry "S1" = true takes
        /// 4 + 1 + 2 + 1 = 8 bytes, which is 12 base64 characters.
        /// </summary>
        public void SaveLayout(CommonLayoutManager layoutService)
        {
            _treeNodeStatus.Clear();

            _SaveTreeNodeExpansion(treeViewSetup.Nodes);

            using (MemoryStream stream = new MemoryStream())
            {
                // Any failure is swallowed, so the layout is just saved without this entry.
                try
                {
                    using (var writer = new BinaryWriter(stream))
                    {
                        writer.Write(_treeNodeStatus.Count);
                        foreach (var pair in _treeNodeStatus)
                        {
                            writer.Write(pair.Key);
                            writer.Write(pair.Value);
                        }
                        writer.Flush();

                        // Read after Flush and before the writer's dispose closes the stream, so
                        // the buffer holds the full record.
                        string data = Convert.ToBase64String(stream.ToArray());

                        layoutService.AddItemPropertyValuePair("Navigator", "SetupTreeView", data);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reads the record in the same order SaveLayout wrote it. The map is replaced only after
        /// every entry parses, so bad base64 or a truncated record leaves it empty and expands
        /// nothing. Duplicate keys keep the last value.
        /// </summary>
        public void RestoreLayout(CommonLayoutManager layoutService)
        {
            _treeNodeStatus.Clear();
            try
            {
                string strData = layoutService["Navigator", "SetupTreeView"] as string;

                if (!string.IsNullOrEmpty(strData))
                {
                    var bytes = Convert.FromBase64String(strData);

                    using (MemoryStream stream = new MemoryStream(bytes))
                    using (var reader = new BinaryReader(stream))
                    {
                        var status = new Dictionary<string, bool>();
                        int count = reader.ReadInt32();
                        for (int i = 0; i < count; i++)
                        {
                            string key = reader.ReadString();
                            bool expanded = reader.ReadBoolean();
                            status[key] = expanded;
                        }
                        _treeNodeStatus = status;

                        // Expansion is applied at once, so only nodes already in the tree are
                        // affected.
                        _RestoreTreeExpasion(treeViewSetup.Nodes);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Visits children before their parent and marks every tagged node untouched and valid.
        /// </summary>
        private void _ClearTreeNodesValidationFlag(TreeNodeCollection nodes)
        {
            foreach (TreeNode tn in nodes)
            {
                _ClearTreeNodesValidationFlag(tn.Nodes);

                var node = tn.Tag as ISetupBackNode;
                if (node != null)
                {
                    node.Touched = false;
                    node.IsValid = true;
                }
            }
        }

        /// <summary>
        /// Resets validation state across the whole tree, from every root node down.
        /// </summary>
        public void ClearNodesValidationFlag()
        {
            _ClearTreeNodesValidationFlag(treeViewSetup.Nodes);
        }


        /// <summary>
        /// Needs a selected tree node; returns null when its Tag is not an ISetupBackNode.
        /// </summary>
        public ISetupBackNode SelectedNode
        {
            get
            {
                return treeViewSetup.SelectedNode.Tag as ISetupBackNode;
            }
        }

        /// <summary>
        /// Recolours only when the presenter reports the difference as shown: the old node goes
        /// back to default colour, the new one becomes CadetBlue and is remembered as
        /// _curSceDiffNode.
        /// </summary>
        private void showDifferenceOnMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool valid = _presenter.ShowScenarioDiffOnMap(_rightClickScenarioNode.NodeSectionName);
            if (valid)
            {
                // Update old difference node Color
                var oldTreeNode = treeViewSetup.FindTreeNodeByData(_curSceDiffNode);
                if (oldTreeNode != null)
                {
                    oldTreeNode.ForeColor = Color.Empty;
                }

                _curSceDiffNode = _rightClickScenarioNode;

                // Update new difference node color
                var newTreeNode = treeViewSetup.FindTreeNodeByData(_curSceDiffNode);
                if (newTreeNode != null)
                {
                    newTreeNode.ForeColor = Color.CadetBlue;
                }
            }
        }

        private void removeDifferenceOnMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Map removal goes first; the highlight and _curSceDiffNode are cleared only when the
            // tree still has the node.
            _presenter.RemoveScenarioDiffOnMap();

            // Update current difference node
            var curSceDiffTreeNode = treeViewSetup.FindTreeNodeByData(_curSceDiffNode);
            if (curSceDiffTreeNode != null)
            {
                curSceDiffTreeNode.ForeColor = Color.Empty;
                _curSceDiffNode = null;
            }
        }

        /// <summary>
        /// Detaching the strip on close means the next right click shows nothing until
        /// InitContextMenu assigns a strip again.
        /// </summary>
        private void cmTree_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            treeViewSetup.ContextMenuStrip = null;
        }

        /// <summary>
        /// Cancels opening when the pointer is not over a node, e.g. a right click on blank space
        /// below the last node.
        /// </summary>
        private void cmTree_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TreeViewHitTestInfo hitInfo = treeViewSetup.HitTest(treeViewSetup.PointToClient(System.Windows.Forms.Control.MousePosition));
            if (hitInfo == null || hitInfo.Node == null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Same pointer check as for cmTree, applied to the scenario menu.
        /// </summary>
        private void cmTreeScenarios_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TreeViewHitTestInfo hitInfo = treeViewSetup.HitTest(treeViewSetup.PointToClient(System.Windows.Forms.Control.MousePosition));
            if (hitInfo == null || hitInfo.Node == null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Detaches the scenario menu on close for the same reason as cmTree_Closed.
        /// </summary>
        private void cmTreeScenarios_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            treeViewSetup.ContextMenuStrip = null;
        }

        #endregion

        #region Component

        /// <summary>
        /// The presenter is disposed along with the view; the strips and tree belong to components
        /// and are freed with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_presenter != null)
                {
                    _presenter.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both context menus and the tree, wires every handler used above, and fills the
        /// control with the tree; texts set here are partly replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            cmTreeScenarios = new ContextMenuStrip(components);
            activateScenarioToolStripMenuItem = new ToolStripMenuItem();
            renameScenarioToolStripMenuItem = new ToolStripMenuItem();
            createScenarioToolStripMenuItem = new ToolStripMenuItem();
            deleteScenarioToolStripMenuItem = new ToolStripMenuItem();
            showDifferenceOnMapToolStripMenuItem = new ToolStripMenuItem();
            removeDifferenceOnMapToolStripMenuItem = new ToolStripMenuItem();
            cmTree = new ContextMenuStrip(components);
            showLayerToolStripMenuItem = new ToolStripMenuItem();
            showLabelsToolStripMenuItem = new ToolStripMenuItem();
            showSymbologyEditorToolStripMenuItem = new ToolStripMenuItem();
            treeViewSetup = new BackNodeTreeView(components);
            cmTreeScenarios.SuspendLayout();
            cmTree.SuspendLayout();
            SuspendLayout();

            cmTreeScenarios.Items.AddRange(new ToolStripItem[]
            {
                activateScenarioToolStripMenuItem,
                renameScenarioToolStripMenuItem,
                createScenarioToolStripMenuItem,
                deleteScenarioToolStripMenuItem,
                showDifferenceOnMapToolStripMenuItem,
                removeDifferenceOnMapToolStripMenuItem
            });
            cmTreeScenarios.Name = "cmTreeScenarios";
            cmTreeScenarios.Size = new Size(218, 158);
            cmTreeScenarios.Closed += cmTreeScenarios_Closed;
            cmTreeScenarios.Opening += cmTreeScenarios_Opening;

            activateScenarioToolStripMenuItem.Name = "activateScenarioToolStripMenuItem";
            activateScenarioToolStripMenuItem.Size = new Size(217, 22);
            activateScenarioToolStripMenuItem.Text = "Activate scenario";
            activateScenarioToolStripMenuItem.Click += activateScenarioToolStripMenuItem_Click;

            renameScenarioToolStripMenuItem.Name = "renameScenarioToolStripMenuItem";
            renameScenarioToolStripMenuItem.Size = new Size(217, 22);
            renameScenarioToolStripMenuItem.Text = "Rename scenario";
            renameScenarioToolStripMenuItem.Click += renameScenarioToolStripMenuItem_Click;

            createScenarioToolStripMenuItem.Name = "createScenarioToolStripMenuItem";
            createScenarioToolStripMenuItem.Size = new Size(217, 22);
            createScenarioToolStripMenuItem.Text = "Create child scenario";
            createScenarioToolStripMenuItem.Click += createScenarioToolStripMenuItem_Click;

            deleteScenarioToolStripMenuItem.Name = "deleteScenarioToolStripMenuItem";
            deleteScenarioToolStripMenuItem.Size = new Size(217, 22);
            deleteScenarioToolStripMenuItem.Text = "Delete scenario";
            deleteScenarioToolStripMenuItem.Click += deleteScenarioToolStripMenuItem_Click;

            showDifferenceOnMapToolStripMenuItem.Name = "showDifferenceOnMapToolStripMenuItem";
            showDifferenceOnMapToolStripMenuItem.Size = new Size(217, 22);
            showDifferenceOnMapToolStripMenuItem.Text = "Show difference on map";
            showDifferenceOnMapToolStripMenuItem.Click += showDifferenceOnMapToolStripMenuItem_Click;

            removeDifferenceOnMapToolStripMenuItem.Name = "removeDifferenceOnMapToolStripMenuItem";
            removeDifferenceOnMapToolStripMenuItem.Size = new Size(217, 22);
            removeDifferenceOnMapToolStripMenuItem.Text = "Remove difference on map";
            removeDifferenceOnMapToolStripMenuItem.Click += removeDifferenceOnMapToolStripMenuItem_Click;

            cmTree.Items.AddRange(new ToolStripItem[]
            {
                showLayerToolStripMenuItem,
                showLabelsToolStripMenuItem,
                showSymbologyEditorToolStripMenuItem
            });
            cmTree.Name = "cmTree";
            cmTree.Size = new Size(200, 70);
            cmTree.Closed += cmTree_Closed;
            cmTree.Opening += cmTree_Opening;

            showLayerToolStripMenuItem.Name = "showLayerToolStripMenuItem";
            showLayerToolStripMenuItem.Size = new Size(199, 22);
            showLayerToolStripMenuItem.Text = "Show layer";
            showLayerToolStripMenuItem.Click += showLayerToolStripMenuItem_Click;

            showLabelsToolStripMenuItem.Name = "showLabelsToolStripMenuItem";
            showLabelsToolStripMenuItem.Size = new Size(199, 22);
            showLabelsToolStripMenuItem.Text = "Show labels";
            showLabelsToolStripMenuItem.Click += showLabelsToolStripMenuItem_Click;

            showSymbologyEditorToolStripMenuItem.Name = "showSymbologyEditorToolStripMenuItem";
            showSymbologyEditorToolStripMenuItem.Size = new Size(199, 22);
            showSymbologyEditorToolStripMenuItem.Text = "Show symbology editor";
            showSymbologyEditorToolStripMenuItem.Click += showSymbologyEditorToolStripMenuItem_Click;

            treeViewSetup.Dock = DockStyle.Fill;
            treeViewSetup.DrawMode = TreeViewDrawMode.OwnerDrawText;
            treeViewSetup.Font = new Font("Microsoft Sans Serif", 8f);
            treeViewSetup.HideSelection = false;
            treeViewSetup.ImageIndex = 0;
            treeViewSetup.Location = new Point(0, 0);
            treeViewSetup.Name = "treeViewSetup";
            treeViewSetup.SelectedImageIndex = 0;
            treeViewSetup.Size = new Size(170, 444);
            treeViewSetup.TabIndex = 0;
            treeViewSetup.AfterLabelEdit += TreeViewSetupOnAfterLabelEdit;
            treeViewSetup.NodeMouseClick += treeView1_NodeMouseClick;
            treeViewSetup.NodeMouseDoubleClick += treeView1_NodeMouseDoubleClick;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(treeViewSetup);
            Name = "SetupTreeView";
            Size = new Size(170, 444);
            cmTreeScenarios.ResumeLayout(false);
            cmTree.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

    }
}
