/*
 * Covers the setup tree as the shell shows it and what clicks on its nodes do. SetupTreeTests
 * checks the Setup tab and the services registered when the module loads, the tree built from an
 * open project, and the status images. NodeClickTests checks the topics fired and the editors
 * opened on click and double click. Navigator(false) leaves the tree empty, while the default
 * harness comes with a populated tree.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Interface;
using LANNOLOR.Amelia.Navigator.Interface.Services;
using Microsoft.Practices.CompositeUI.Utility;
using Xunit;

namespace LANNOLOR.Amelia.Navigator.Tests
{
    public class SetupTreeTests
    {
        [Fact]
        public void LoadingTheModuleShowsTheSetupTabAndOffersItsServices()
        {
            using (var navigator = new Navigator(false))
            {
                Assert.Equal("Setup", navigator.Shell.LeftTabWorkspace.TitleOf(navigator.SetupTreeView));
                Assert.NotNull(navigator.Shell.RootWorkItem.Services.Get<ISetupDataAccessor>());
                Assert.NotNull(navigator.Shell.RootWorkItem.Services.Get<ISetupViewAccessor>());
                // With no project the tree has no nodes, yet both services already resolve from
                // the root work item.
                Assert.Empty(navigator.Tree.Nodes);
            }
        }

        [Fact]
        public void OpeningAProjectBuildsTheTreeFromTheEnabledModules()
        {
            using (var navigator = new Navigator())
            {
                List<string> top = navigator.Titles(navigator.Tree.Nodes).ToList();
                Assert.Equal("General settings", top[0]);
                Assert.Contains("Network", top);
                // Only enabled modules contribute top-level nodes, and Long term statistics is not
                // among them in the harness project.
                Assert.DoesNotContain("Long term statistics", top);
                Assert.Equal(new[] { "Modules", "Description" }, navigator.Titles(navigator.Node("General settings").Nodes));
                Assert.Equal("Nodes", navigator.Node("Network").Nodes[0].Text);
                Assert.Equal("Coordinate system", navigator.Node("Map configuration", "Coordinate system").Text);
            }
        }

        [Fact]
        public void StatusIconsShowToDoThenOkOnceVisitedAndNotOkForTablesWithProblems()
        {
            using (var navigator = new Navigator())
            {
                TreeNode description = navigator.Node("General settings", "Description");
                TreeNode nodes = navigator.Node("Network", "Nodes");
                // Image index 0 means to-do, 1 means OK and 2 means not OK. Description starts
                // unvisited, while Nodes starts flagged for a table problem.
                Assert.Equal(0, description.ImageIndex);
                Assert.Equal(2, nodes.ImageIndex);

                // Selecting the node counts as a visit and switches it to the OK image.
                navigator.Tree.SelectedNode = description;

                Assert.Equal(1, description.ImageIndex);
            }
        }
    }

    public class NodeClickTests
    {
        [Fact]
        public void ClickingATableNodeFiresItsTopicWithViewAndSectionName()
        {
            using (var navigator = new Navigator())
            {
                // A table-backed node opens no editor of its own. Instead it publishes the editor
                // view name and the section name on the CsEditorViewsActive topic.
                navigator.Click(navigator.Node("Network", "Nodes"));

                var data = (DataEventArgs<List<string>>)navigator.Fired("topic://MouseModule/CsEditorViewsActive").Single();
                Assert.Equal(new[] { "NodesEditorView", "Nodes" }, data.Data);
            }
        }

        [Fact]
        public void ClickingAnOwnNodeOpensItsEditorWithTheNodesData()
        {
            using (var navigator = new Navigator())
            {
                navigator.Click(navigator.Node("General settings", "Description"));

                // A node with its own editor opens it in the MDI workspace, titled after the node
                // and keyed by its node id.
                var editor = Assert.IsType<DescriptionUISettingView>(navigator.Editor);
                Assert.Equal("Description", navigator.Shell.ShellMdiContentWorkspace.TitleOf(editor));
                Assert.Equal("Description", editor.NodeIdKey);
                // GetSubNode(1) is Description, the second child of General settings after
                // Modules, and the editor's content is bound to that exact data object.
                Assert.Same(navigator.Shell.SetupRootNode.GeneralSetting.GetSubNode(1).BackNodeProjectData,
                    ((IBackNodeContentControl)editor.ContentControl).UIProjectData);
            }
        }

        [Fact]
        public void TheSingleEditorStyleShowsEditorsInTheSingleEditorArea()
        {
            using (var navigator = new Navigator())
            {
                // With the single-editor style, the view is hosted inside SingleEditorsWorkspace
                // and that workspace takes the node's title.
                navigator.Shell.ProjectFileOperations.ProjectRootNodeData.GlobalOptions.SingleEditorStyle = true;

                navigator.Click(navigator.Node("General settings", "Modules"));

                Assert.IsType<GeneralSettingsView>(navigator.Shell.SingleEditorsWorkspace.SmartParts.Single());
                Assert.Equal("Modules", navigator.Shell.ShellMdiContentWorkspace.TitleOf(navigator.Shell.SingleEditorsWorkspace));
            }
        }

        [Fact]
        public void DoubleClickAsksToFloatTheEditorAndNothingHappensWhileAnImportIsOngoing()
        {
            using (var navigator = new Navigator())
            {
                TreeNode nodes = navigator.Node("Network", "Nodes");
                // A double click publishes only the view name on the float-window topic.
                navigator.DoubleClick(nodes);
                Assert.Equal("NodesEditorView", ((EventArgs<string>)navigator.Fired("topic://Shell/ProjectWorkspacesFloatWindow").Single()).Data);

                // While an MDB import runs, clicks and double clicks are both ignored. The float
                // topic keeps its one earlier event and the editor topic receives none.
                navigator.Shell.ProjectStatusManager.MDBImportOngoing = true;
                navigator.Click(nodes);
                navigator.DoubleClick(nodes);

                Assert.Single(navigator.Fired("topic://Shell/ProjectWorkspacesFloatWindow"));
                Assert.Empty(navigator.Fired("topic://MouseModule/CsEditorViewsActive"));
            }
        }
    }
}
