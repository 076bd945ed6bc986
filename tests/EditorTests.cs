/*
 * Drives three setup editors through the tree as a user would and checks that each edit takes
 * effect at once. Each test opens a fresh Navigator and clicks a node to bring its editor onto the
 * active tab. It then finds controls by name inside the editor's ContentControl and reads back the
 * node's data object, the tree titles, the project's modified flag, the fired topics and the undo
 * count.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTabbedMdi;
using LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;
using LANNOLOR.Generic.MikeZero.MzFC;
using Xunit;

namespace LANNOLOR.Amelia.Navigator.Tests
{
    public class EditorTests
    {
        /// <summary>
        /// Searches the editor's whole control tree for the check box named after the flag; Single
        /// throws unless exactly one match exists, so a renamed or duplicated box fails the test
        /// here.
        /// </summary>
        private static CheckBox ModuleCheckBox(GeneralSettingsView editor, string flag)
        {
            return (CheckBox)editor.ContentControl.Controls.Find("checkBox" + flag, true).Single();
        }

        [Fact]
        public void TickingAModuleShowsOrHidesItsBranchesAtOnce()
        {
            using (var navigator = new Navigator())
            {
                navigator.Click(navigator.Node("General settings", "Modules"));
                var editor = Assert.IsType<GeneralSettingsView>(navigator.Editor);

                // Only the Checked setter runs, with no save or apply step, so both the data flag
                // and the new top-level branch must follow from the change itself.
                ModuleCheckBox(editor, "EnableLongTimeStat").Checked = true;

                var modules = (ProjectSimulationModule)navigator.Shell.SetupRootNode.GeneralModules.BackNodeProjectData;
                Assert.True(modules.EnableLongTimeStat);
                Assert.Contains("Long term statistics", navigator.Titles(navigator.Tree.Nodes));

                // Unticking the collection system hides Network, Controls and Long term statistics
                // together, even though the long-term flag is still set.
                ModuleCheckBox(editor, "EnableCollectionSystem").Checked = false;

                Assert.DoesNotContain("Network", navigator.Titles(navigator.Tree.Nodes));
                Assert.DoesNotContain("Long term statistics", navigator.Titles(navigator.Tree.Nodes));
                Assert.DoesNotContain("Controls", navigator.Titles(navigator.Tree.Nodes));

                // Ticking it again must rebuild Network with its Nodes child, not as an empty
                // branch.
                ModuleCheckBox(editor, "EnableCollectionSystem").Checked = true;

                Assert.Contains("Nodes", navigator.Titles(navigator.Node("Network").Nodes));
            }
        }

        [Fact]
        public void TheCoordinateSystemEditorShowsTheProjectionOfTheNode()
        {
            using (var navigator = new Navigator())
            {
                var data = (ProjectCoordinateSystemData)navigator.Shell.SetupRootNode.GetNodeIdDictionary()["CoorSys"].BackNodeProjectData;

                navigator.Click(navigator.Node("Map configuration", "Coordinate system"));

                var editor = Assert.IsType<CoordinateSystemSettingView>(navigator.Editor);
                var projections = (MzMapProjectionComboBoxEx)editor.ContentControl.Controls.Find("strMapViewProj", true).Single();
                Assert.StartsWith("PROJCS", data.MapProjection);
                Assert.Equal(data.MapProjection, projections.MapProjection);

                // EndFloating disposes the content control that was shown, so the combo box is
                // looked up again in the new ContentControl and must still show the node's
                // projection.
                Control floated = editor.ContentControl;
                editor.EndFloating(editor, new FloatingEventArgs());
                Assert.True(floated.IsDisposed);
                Assert.Equal(data.MapProjection, ((MzMapProjectionComboBoxEx)editor.ContentControl.Controls.Find("strMapViewProj", true).Single()).MapProjection);
            }
        }

        [Fact]
        public void EditingTheDescriptionUpdatesTheNodeMarksTheProjectAndTellsTheOtherModules()
        {
            using (var navigator = new Navigator())
            {
                navigator.Click(navigator.Node("General settings", "Description"));
                var editor = Assert.IsType<DescriptionUISettingView>(navigator.Editor);

                editor.ContentControl.Controls.Find("txTitle", true).Single().Text = "Renewed drainage";

                var data = (ProjectDescriptionData)navigator.Shell.SetupRootNode.GetNodeIdDictionary()["Description"].BackNodeProjectData;
                Assert.Equal("Renewed drainage", data.Title);
                Assert.True(navigator.Shell.ProjectFileOperations.IsModified);
                // One title edit fires the property-changed topic exactly once and leaves exactly
                // one undo step.
                Assert.Single(navigator.Fired("topic://EventBrokerNode/SetupBackNodePropertyChanged"));
                Assert.Equal(1, navigator.Shell.UndoRedoManager.UndoCount);
            }
        }
    }
}
