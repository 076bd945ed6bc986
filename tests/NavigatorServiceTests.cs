/*
 * Tests the module's reactions to other modules and to the project's life: validation flags on
 * tree nodes, the layer context menu, layout save and restore, closing, and the services that
 * expose setup data and views. Incoming topics are raised with Shell.Fire and outgoing ones read
 * back with Navigator.Fired. Every test starts from the sample project, where the Nodes table has
 * a problem and Pumps has none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LANNOLOR.Amelia.DataModule.Interface.EventArgs;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.Navigator.BackNodes;
using LANNOLOR.Amelia.Navigator.Interface;
using LANNOLOR.Amelia.Navigator.Interface.Services;
using LANNOLOR.Amelia.Navigator.Services;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;
using LANNOLOR.Amelia.ProjectNodeData.SymbologyCommon;
using Xunit;

namespace LANNOLOR.Amelia.Navigator.Tests
{
    public class TableValidationFlagTests
    {
        [Fact]
        public void NodesOfTablesWithProblemsAreFlaggedUntilTheDatabaseChanges()
        {
            using (var navigator = new Navigator())
            {
                // Each tree node's Tag holds its back node, which carries the IsValid flag.
                var nodes = (ISetupBackNode)navigator.Node("Network", "Nodes").Tag;
                var pumps = (ISetupBackNode)navigator.Node("Network", "Pumps").Tag;
                Assert.False(nodes.IsValid);
                Assert.True(pumps.IsValid);

                // A database change with reason Open clears every flag, so Nodes becomes valid
                // without any new validation.
                navigator.Shell.Fire("DataBaseChanging", new DbChangeEventArgs(InvokeReason.Open));

                Assert.True(nodes.IsValid);
                // The tree node's image index is checked as well as the flag.
                Assert.Equal(0, navigator.Node("Network", "Nodes").ImageIndex);
            }
        }

        [Fact]
        public void AnUpdatedTableValidationFlagsOnlyTheNodesOfThatTable()
        {
            using (var navigator = new Navigator())
            {
                IMUTable pumpTable = navigator.Shell.DataTableContainer["msm_Pump"];
                // A message added to the pump table's validation info marks it as having a
                // problem.
                pumpTable.ValidationInfo.Add("Pump P1 has no capacity curve");

                // The update lists only the pump table, so only nodes bound to msm_Pump may
                // change.
                navigator.Shell.Fire("DataTablesValidationUpdated",
                    new EventArgs<List<TableValidationInfo>>(new List<TableValidationInfo> { new TableValidationInfo(pumpTable) }));

                Assert.False(((ISetupBackNode)navigator.Node("Network", "Pumps").Tag).IsValid);
                // Orifices sits in the same Network branch but belongs to another table, so it
                // must stay valid.
                Assert.True(((ISetupBackNode)navigator.Node("Network", "Orifices").Tag).IsValid);
            }
        }

        [Fact]
        public void AFlagDeepInABranchMarksTheWholeBranchAndTheRootTakesAFlag()
        {
            using (var navigator = new Navigator())
            {
                SetupRootNode root = navigator.Shell.SetupRootNode;
                ISetupBackNode resultSpecification = root.Result2DResultsNode.ParentNode as ISetupBackNode;
                // A tree node is selected before the flags change.
                navigator.Tree.SelectedNode = navigator.Node("Result specification", "2D results");

                ((ISetupBackNode)root.Result2DResultsNode.GetSubNode(0)).IsValid = false;
                // The root is flagged separately from the deep node.
                root.IsValid = false;

                // The flag on the first child of 2D results must reach both 2D results and its
                // parent, Result specification.
                Assert.False(root.Result2DResultsNode.IsValid);
                Assert.False(resultSpecification.IsValid);
            }
        }
    }

    public class LayerMenuTests
    {
        private static void Choose(Navigator navigator, TreeNode node, string menuItem)
        {
            // A right-click leaves the selection alone, so the checks on the clicked node's layer
            // prove that the menu acts on the right-clicked node and not on the selection.
            navigator.Click(node, MouseButtons.Right);
            // The menu item's private click handler is called by name, with the tree view as
            // sender.
            Navigator.Invoke(navigator.SetupTreeView, menuItem + "ToolStripMenuItem_Click", navigator.SetupTreeView, EventArgs.Empty);
        }

        [Fact]
        public void TheLayerMenuFlipsLayerAndLabelsAndOpensTheSymbologyEditor()
        {
            using (var navigator = new Navigator())
            {
                ProjectBasicLayerProperty nodesLayer = navigator.Shell.SymbologyDataAccessor.Layers["NodesLayer"];
                ProjectBasicLayerProperty linksLayer = navigator.Shell.SymbologyDataAccessor.Layers["LinksLayer"];
                TreeNode nodes = navigator.Node("Network", "Nodes");
                bool shown = nodesLayer.ShowSymbol;

                // Three menu items, with the labels item used on another node than the other two.
                Choose(navigator, nodes, "showLayer");
                Choose(navigator, navigator.Node("Network", "Pipes and canals"), "showLabels");
                Choose(navigator, nodes, "showSymbologyEditor");

                Assert.Equal(!shown, nodesLayer.ShowSymbol);
                Assert.True(linksLayer.LabelVisible);
                // Exactly two GeoPropertiesModified topics: one for the layer toggle and one for
                // the labels; opening the symbology editor adds none.
                Assert.Equal(2, navigator.Fired("topic://Symbology/GeoPropertiesModified").Count);
                // The symbology editor is asked to select the layer of the Nodes tree node by its
                // layer name.
                Assert.Equal("NodesLayer", ((EventArgs<string>)navigator.Fired("topic://Symbology/SelectSymbologyTreeNode").Single()).Data);
            }
        }

        [Fact]
        public void TheLayerMenuOfCatchmentConnectionsActsOnTheirLayer()
        {
            using (var navigator = new Navigator())
            {
                // Catchment connections are not under Network, yet their menu must still reach
                // their own layer.
                ProjectBasicLayerProperty layer = navigator.Shell.SymbologyDataAccessor.Layers["CatchConnsLayer"];
                TreeNode connections = navigator.Node("Catchments", "Catchment connections");
                bool shown = layer.ShowSymbol;

                Choose(navigator, connections, "showLayer");
                Choose(navigator, connections, "showLabels");
                Choose(navigator, connections, "showSymbologyEditor");

                Assert.Equal(!shown, layer.ShowSymbol);
                Assert.True(layer.LabelVisible);
                Assert.Equal("CatchConnsLayer", ((EventArgs<string>)navigator.Fired("topic://Symbology/SelectSymbologyTreeNode").Single()).Data);
            }
        }

        [Fact]
        public void OnlyLayerNodesGetTheLayerMenu()
        {
            using (var navigator = new Navigator())
            {
                navigator.Click(navigator.Node("Network", "Nodes"), MouseButtons.Right);
                // A right-click on a layer node attaches the module's layer menu to the tree.
                Assert.Same(Navigator.Field<ContextMenuStrip>(navigator.SetupTreeView, "cmTree"), navigator.Tree.ContextMenuStrip);
                // Closing the menu detaches it again, so the next right-click starts with no menu.
                Navigator.Invoke(navigator.SetupTreeView, "cmTree_Closed", navigator.Tree.ContextMenuStrip, new ToolStripDropDownClosedEventArgs(ToolStripDropDownCloseReason.AppClicked));
                Assert.Null(navigator.Tree.ContextMenuStrip);
                // The Base scenario node gets a menu whose own Closed handler also clears the
                // tree's menu.
                navigator.Click(navigator.Node("Scenarios", "Base"), MouseButtons.Right);
                Navigator.Invoke(navigator.SetupTreeView, "cmTreeScenarios_Closed", navigator.Tree.ContextMenuStrip, new ToolStripDropDownClosedEventArgs(ToolStripDropDownCloseReason.AppClicked));
                Assert.Null(navigator.Tree.ContextMenuStrip);

                // Pumps is not a layer node, so no menu is attached.
                navigator.Click(navigator.Node("Network", "Pumps"), MouseButtons.Right);
                Assert.Null(navigator.Tree.ContextMenuStrip);
            }
        }
    }

    public class ProjectLifetimeTests
    {
        [Fact]
        public void TheLayoutKeepsTheTreeExpansionAndTheOpenEditorsNodes()
        {
            using (var navigator = new Navigator())
            {
                navigator.Click(navigator.Node("General settings", "Description"));
                // Only expands Network, so the layout has one expanded top-level branch to keep.
                navigator.Node("Network");
                navigator.Shell.SaveLayout();
                // Collapsing after the save makes the restore the only thing that can expand
                // Network again.
                navigator.Tree.CollapseAll();

                navigator.Shell.RestoreLayout();

                // The layout records the node shown by each open editor, here Description for the
                // description view.
                Assert.Equal("Description", navigator.Shell.ProjectFileOperations.LayoutManager["Navigator", "DescriptionSettingView"]);
                // Exact text is compared here, not the trimmed text that Node and Titles use.
                Assert.True(navigator.Tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Network").IsExpanded);
                Assert.False(navigator.Tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Tables").IsExpanded);
            }
        }

        [Fact]
        public void ClosingTheProjectEmptiesTheTreeAndTheDataAccessor()
        {
            using (var navigator = new Navigator())
            {
                // The accessor is fetched before closing, so the check shows the same service is
                // emptied, not replaced.
                var accessor = navigator.Shell.RootWorkItem.Services.Get<ISetupDataAccessor>();

                navigator.Shell.CloseProject();

                Assert.Empty(navigator.Tree.Nodes);
                Assert.Null(accessor.GetBackNodeData("Modules"));
            }
        }

        [Fact]
        public void OtherModulesReachTheSetupDataAndViewsByName()
        {
            using (var navigator = new Navigator())
            {
                var data = navigator.Shell.RootWorkItem.Services.Get<ISetupDataAccessor>();
                var views = (SetupViewAccessor)navigator.Shell.RootWorkItem.Services.Get<ISetupViewAccessor>();
                var modules = (ProjectSimulationModule)data.GetBackNodeData("Modules");
                // The change is made on the data object and passed back through UpdateBackNode;
                // the tree drops Controls once it is applied.
                modules.EnableRealTimeControl = false;

                data.UpdateBackNode("Modules", modules, false);
                object view = views.GetViewFromName("CoordinateSystemSettingView");

                Assert.IsType<ProjectCoordinateSystemData>(data.GetBackNodeData("CoorSys"));
                Assert.DoesNotContain("Controls", navigator.Titles(navigator.Tree.Nodes));
                Assert.IsType<CoordinateSystemSettingView>(view);
                // A second request by the same name returns the same view instance.
                Assert.Same(view, views.GetViewFromName("CoordinateSystemSettingView"));
            }
        }
    }
}
