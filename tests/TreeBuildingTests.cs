/*
 * Checks how the setup tree is built from back nodes. ListNodeTests plugs a custom list node into
 * the setup root and verifies that every list change is mirrored in the tree's child order and
 * titles, whether the change is made on the node itself or through ISetupDataAccessor by section
 * name. WaterDistributionTreeTests opens a water distribution project through shell events, then
 * checks its top-level layout, shared fonts, and whether expansion survives a layout save and
 * restore.
 */
using System.Linq;
using System.Windows.Forms;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Enum;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.BackNodes;
using LANNOLOR.Amelia.Navigator.Interface.Services;
using Shell;
using Xunit;

namespace LANNOLOR.Amelia.Navigator.Tests
{
    public class ListNodeTests
    {
        /// <summary>
        /// A minimal list item. A static counter gives each instance a different section name
        /// (Outlet1, Outlet2 and so on) that keeps counting across every test in the run.
        /// </summary>
        public class OutletNode : SetupBackNodeBase
        {
            private static int _count;
            private readonly string _sectionName = "Outlet" + ++_count;

            public OutletNode(IBackNode parentNode)
                : base(parentNode)
            {
            }

            public override string NodeSectionName
            {
                get { return _sectionName; }
            }
        }

        /// <summary>
        /// A list node whose section name, Outlets, is what the accessor calls below use to find
        /// it.
        /// </summary>
        public class OutletsNode : ListBackNodeBase<OutletNode>
        {
            public OutletsNode(IBackNode parentNode)
                : base(parentNode)
            {
            }

            public override string NodeSectionName
            {
                get { return "Outlets"; }
            }

            public override string TreeNodeTitle
            {
                get { return "Outlets"; }
            }
        }

        [Fact]
        public void TheTreeFollowsEveryChangeOfAListNode()
        {
            using (var navigator = new Navigator())
            {
                SetupRootNode root = navigator.Shell.SetupRootNode;
                var outlets = new OutletsNode(root);
                // Before any list change, the node is attached to the root, registered with the
                // root work item and the tree is rebuilt.
                root.AddSubNode(outlets);
                navigator.Shell.RootWorkItem.Items.Add(outlets);
                navigator.SetupTreeView.BuildSetupTreeview();
                var accessor = navigator.Shell.RootWorkItem.Services.Get<ISetupDataAccessor>();

                // Index -1 appends, and Copy with a name appends a new item just as Add does.
                outlets.UpdateListBackNode("Weir outlet", -1, ListNodeChangedAction.Add);
                outlets.UpdateListBackNode("Pump outlet", -1, ListNodeChangedAction.Copy);
                accessor.UpdataListBackNode("Outlets", -1, ListNodeChangedAction.Add, new object[] { "Sea outlet" });
                Assert.Equal(new[] { "Weir outlet", "Pump outlet", "Sea outlet" }, navigator.Titles(navigator.Node("Outlets").Nodes));

                // Trace: starting from [Weir, Pump, Sea], renaming index 0 gives [River, Pump,
                // Sea]. MoveDown at index 0 then gives [Pump, River, Sea], and MoveUp at index 2
                // gives [Pump, Sea, River].
                accessor.UpdataListBackNode("Outlets", 0, ListNodeChangedAction.Rename, new object[] { "River outlet" });
                outlets.UpdateListBackNode(null, 0, ListNodeChangedAction.MoveDown);
                accessor.UpdataListBackNode("Outlets", 2, ListNodeChangedAction.MoveUp, null);
                Assert.Equal(new[] { "Pump outlet", "Sea outlet", "River outlet" }, navigator.Titles(navigator.Node("Outlets").Nodes));

                // Removing index 1 drops Sea outlet from [Pump, Sea, River].
                accessor.UpdataListBackNode("Outlets", 1, ListNodeChangedAction.Remove, null);
                Assert.Equal(new[] { "Pump outlet", "River outlet" }, navigator.Titles(navigator.Node("Outlets").Nodes));
            }
        }
    }

    public class WaterDistributionTreeTests
    {
        [Fact]
        public void AWaterDistributionSetupShowsItsOwnTree()
        {
            using (var navigator = new Navigator())
            {
                // The project is assembled by hand: the water distribution root is added as a sub
                // node and attached as the simulation setup module root. Then PreProjcetUpdated
                // and a load DataBaseChanged are fired.
                var project = new ProjectRootNode(navigator.Shell.RootWorkItem);
                var water = new WDSetupRootNode(null);
                project.AddSubNode(water);
                project.AttachModuleRootNode(ProjectFileReaderEnum.Normal, ModuleRootNodeModelType.SimulationSetup, water);

                navigator.Shell.Fire("topic://Shell/PreProjcetUpdated", new OpenOrNewProjectEventArgs(project));
                navigator.Shell.Fire("DataBaseChanged", new DbChangeEventArgs(InvokeReason.Load));

                Assert.Equal(new[] { "General settings", "Map configuration", "Distribution system", "Water demand", "Tables", "Fire flow analysis",
                    "Water quality", "Measurement stations", "Result specification", "Scenarios", "Validation", "Simulation specification" },
                    navigator.Titles(navigator.Tree.Nodes));
                Assert.Contains("Pipes", navigator.Titles(navigator.Node("Distribution system").Nodes));
                Assert.Equal(new[] { "Future 2030", "Rehabilitation" }, navigator.Titles(navigator.Node("Scenarios", "Base").Nodes));
                // Sibling table nodes get a font, and Pipes and Pumps share the same Font
                // instance.
                Assert.NotNull(navigator.Node("Distribution system", "Pipes").NodeFont);
                Assert.Same(navigator.Node("Distribution system", "Pipes").NodeFont, navigator.Node("Distribution system", "Pumps").NodeFont);

                navigator.Shell.SaveLayout();
                // Collapsing between save and restore shows that the expanded state comes from the
                // saved layout.
                navigator.Tree.CollapseAll();
                navigator.Shell.RestoreLayout();
                Assert.True(navigator.Tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Scenarios").IsExpanded);
            }
        }
    }
}
