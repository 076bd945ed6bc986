/*
 * Exercises the scenario branch of the setup tree through a Navigator harness. Each test builds a
 * fresh harness, drives the tree's context menu through Choose, answers any modal dialogs through
 * Navigator.AnswerDialogs, and then checks both the tree nodes and the scenario manager behind
 * them. The fixture has Base with the children Future 2030 (id S1, with its own child Future 2030
 * high) and Rehabilitation (id S3), and Base starts as the active scenario. A bold node font marks
 * the active scenario, so Bold is the common check after each activation.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.SharedComponents.Forms;
using Xunit;

namespace LANNOLOR.Amelia.Navigator.Tests
{
    public class ScenarioTests
    {
        /// <summary>
        /// Right-clicks the scenario's node and chooses the menu item.
        /// </summary>
        private static void Choose(Navigator navigator, TreeNode scenario, string menuItem)
        {
            // The right click comes before the handler call so that the handler acts on this node.
            // The handler is then invoked by a name built from the item: for example,
            // "activateScenario" gives activateScenarioToolStripMenuItem_Click. DoEvents lets
            // queued UI work finish before the caller asserts.
            navigator.Click(scenario, MouseButtons.Right);
            Navigator.Invoke(navigator.SetupTreeView, menuItem + "ToolStripMenuItem_Click", navigator.SetupTreeView, EventArgs.Empty);
            Application.DoEvents();
        }

        private static bool Bold(TreeNode node)
        {
            // A node without a font of its own counts as not bold, because NodeFont stays null
            // until one is assigned.
            return node.NodeFont != null && node.NodeFont.Bold;
        }

        [Fact]
        public void ScenarioNodesFollowTheScenarioManagerWithTheActiveOneBold()
        {
            using (var navigator = new Navigator())
            {
                TreeNode baseNode = navigator.Node("Scenarios", "Base");

                // Titles come back in tree order, so this also checks that Future 2030 is listed
                // before Rehabilitation.
                Assert.Equal(new[] { "Future 2030", "Rehabilitation" }, navigator.Titles(baseNode.Nodes));
                Assert.Equal("Future 2030 high", navigator.Node("Scenarios", "Base", "Future 2030", "Future 2030 high").Text);
                Assert.True(Bold(baseNode));
                Assert.False(Bold(navigator.Node("Scenarios", "Base", "Rehabilitation")));
            }
        }

        [Fact]
        public void ActivatingAfterEditsWarnsAboutTheUndoBufferAndCanStopAsking()
        {
            using (var navigator = new Navigator())
            {
                IScenarioManager scenarios = navigator.Shell.DataTableContainer.ScenarioManager;
                TreeNode rehabilitation = navigator.Node("Scenarios", "Base", "Rehabilitation");
                // Two undoable edits make activation show the undo-buffer warning, and answering
                // No must leave Base active.
                navigator.Shell.UndoRedoManager.UndoCount = 2;

                var asked = Navigator.AnswerDialogs(() => Choose(navigator, rehabilitation, "activateScenario"), form => DialogResult.No);
                Assert.Single(asked);
                Assert.Equal("Base", scenarios.ActiveScenario.Id);

                // The second attempt ticks do-not-show-again and answers Yes. Activation then
                // proceeds to S3, the undo buffer is emptied, the choice is stored in the global
                // options and the dialog is disposed.
                Form warning = null;
                Navigator.AnswerDialogs(() => Choose(navigator, rehabilitation, "activateScenario"), form =>
                {
                    warning = form;
                    Navigator.Field<CheckBox>(form, "_checkBoxDoNotShowAgain").Checked = true;
                    return DialogResult.Yes;
                });
                Assert.True(warning.IsDisposed);
                Assert.Equal("S3", scenarios.ActiveScenario.Id);
                Assert.Equal(0, navigator.Shell.UndoRedoManager.UndoCount);
                Assert.False(navigator.Shell.ProjectFileOperations.ProjectRootNodeData.GlobalOptions.ShowWarningOnScenarioChange);
                Assert.True(Bold(rehabilitation));
                Assert.False(Bold(navigator.Node("Scenarios", "Base")));

                // With the warning turned off, even a pending edit switches straight back to Base
                // and no dialog is shown.
                navigator.Shell.UndoRedoManager.UndoCount = 1;
                Assert.Empty(Navigator.AnswerDialogs(() => Choose(navigator, navigator.Node("Scenarios", "Base"), "activateScenario"), form => DialogResult.No));
                Assert.Equal("Base", scenarios.ActiveScenario.Id);
            }
        }

        [Fact]
        public void ChildScenariosAreCreatedRenamedAndDeletedButNotWhileActive()
        {
            using (var navigator = new Navigator())
            {
                IScenarioManager scenarios = navigator.Shell.DataTableContainer.ScenarioManager;
                Choose(navigator, navigator.Node("Scenarios", "Base", "Rehabilitation"), "createScenario");
                // The new scenario must be the only child of Rehabilitation both in the tree and
                // in the model. Its id is read from the model, where Rehabilitation is the last
                // child of Base.
                TreeNode child = navigator.Node("Scenarios", "Base", "Rehabilitation").Nodes.Cast<TreeNode>().Single();
                string childId = scenarios.BaseScenario.Children.Last().Children.Single().Id;

                // Calls the label-edit handler directly with the new text, as finishing an
                // in-place edit does. Both the model name and the node text must change.
                Navigator.Invoke(navigator.SetupTreeView, "TreeViewSetupOnAfterLabelEdit", navigator.Tree, new NodeLabelEditEventArgs(child, "Dry weather"));
                Assert.Equal("Dry weather", scenarios.FindScenario(childId).Name);
                Assert.Equal("Dry weather", navigator.Node("Scenarios", "Base", "Rehabilitation", "Dry weather").Text);

                scenarios.ActivateScenario(childId);
                // With a descendant of Rehabilitation active, deletion is refused with an OK-only
                // message and S3 survives. The recorded string begins with the dialog caption
                // followed by its message.
                var refused = Navigator.AnswerDialogs(() => Choose(navigator, navigator.Node("Scenarios", "Base", "Rehabilitation"), "deleteScenario"), form => DialogResult.OK);
                Assert.StartsWith("Cannot delete scenario: Cannot delete scenario 'Rehabilitation'", refused.Single());
                Assert.NotNull(scenarios.FindScenario("S3"));

                scenarios.ActivateScenario("Base");
                // Once Base is active again, deletion asks for confirmation and removes
                // Rehabilitation together with its child.
                var confirmed = Navigator.AnswerDialogs(() => Choose(navigator, navigator.Node("Scenarios", "Base", "Rehabilitation"), "deleteScenario"), form => DialogResult.Yes);
                Assert.StartsWith("Confirm scenario deletion: Are you sure", confirmed.Single());
                Assert.Null(scenarios.FindScenario("S3"));
                Assert.Null(scenarios.FindScenario(childId));
                Assert.Equal(new[] { "Future 2030" }, navigator.Titles(navigator.Node("Scenarios", "Base").Nodes));
            }
        }

        [Fact]
        public void TheDifferenceToAnotherScenarioIsShownOnTheMapAndRemoved()
        {
            using (var navigator = new Navigator())
            {
                TreeNode future = navigator.Node("Scenarios", "Base", "Future 2030");
                // One pending edit makes the comparison warn first, and answering Yes lets it run.
                navigator.Shell.UndoRedoManager.UndoCount = 1;
                Form warning = null;

                Navigator.AnswerDialogs(() => Choose(navigator, future, "showDifferenceOnMap"), form =>
                {
                    warning = form;
                    return DialogResult.Yes;
                });

                Assert.True(warning.IsDisposed);

                // Changed fields are keyed as table:id, rows present only in the compared scenario
                // are listed separately, and the compared node stays CadetBlue until the
                // difference is removed.
                Assert.Contains("msm_Catchment:C1", navigator.Shell.MapViewAccessor.ChangedFields.Keys);
                Assert.Contains("msm_Catchment:C5", navigator.Shell.MapViewAccessor.RowsOnlyInScenario2);
                Assert.Equal(Color.CadetBlue, future.ForeColor);

                Choose(navigator, future, "removeDifferenceOnMap");

                Assert.False(navigator.Shell.MapViewAccessor.ShowsDifference);
                Assert.Equal(Color.Empty, future.ForeColor);
            }
        }

        [Fact]
        public void RenamesFromTheDatabaseReachTheTree()
        {
            using (var navigator = new Navigator())
            {
                // A database update for S1 relabels that node in place, so the child order stays
                // the same.
                navigator.Shell.Fire("DataBaseScenarioUpdate", new ScenarioUpdateEventArgs(DbAction.Update, "S1", "Year 2030"));

                Assert.Equal(new[] { "Year 2030", "Rehabilitation" }, navigator.Titles(navigator.Node("Scenarios", "Base").Nodes));
            }
        }
    }
}
