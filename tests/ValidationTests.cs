/*
 * Tests the validation view reached from the Validation node of the setup tree. RunValidation
 * opens the view by clicking the top-level node whose title starts with Validation, because a run
 * appends a count to that title, and then invokes the run button's handler. The grid is read
 * through its private dataGridViewMessages field. The harness simulation module's LastItems serves
 * as the expected list of validation items.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LANNOLOR.Amelia.Infrastructure.Interface.Services;
using LANNOLOR.Amelia.Navigator.Views.ValidationView;
using LANNOLOR.Amelia.SimulationModule.Interface;
using Microsoft.Practices.CompositeUI.Utility;
using Xunit;

namespace LANNOLOR.Amelia.Navigator.Tests
{
    public class ValidationTests
    {
        private static ValidationView RunValidation(Navigator navigator)
        {
            navigator.Click(navigator.Node(navigator.Titles(navigator.Tree.Nodes).First(t => t.StartsWith("Validation"))));
            var view = Assert.IsType<ValidationView>(navigator.Editor);
            Navigator.Invoke(view, "buttonRunValidation_Click", view, System.EventArgs.Empty);
            return view;
        }

        private static DataGridView Grid(ValidationView view)
        {
            return Navigator.Field<DataGridView>(view, "dataGridViewMessages");
        }

        [Fact]
        public void RunningTheValidationListsErrorsInRedAndWarningsInYellowAndCountsThemOnTheNode()
        {
            using (var navigator = new Navigator())
            {
                DataGridView grid = Grid(RunValidation(navigator));

                List<IValidationItem> items = navigator.Shell.SimulationModule.LastItems;
                // There is one grid row per item, and no splash form is left visible afterwards.
                Assert.Equal(items.Count, grid.Rows.Count);
                Assert.False(SplashScreenManager.IsSplashFormVisible);
                // Location text combines the table kind and id. For links it also adds the
                // chainage with one decimal, so a chainage of 3 reads "chainage 3.0".
                DataGridViewRow node = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Location"].Value == "Node N5");
                IValidationItem link = items.First(i => i.LocationTable == "msm_Link");
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["Location"].Value == "Link " + link.MUID + ", chainage " + link.Chainage.ToString("0.0"));
                Assert.Equal("Error", node.Cells["Type"].Value);
                // Error rows are red, and the test expects the last row to be a yellow warning.
                Assert.Equal(Color.Red, node.DefaultCellStyle.BackColor);
                Assert.Equal(Color.Yellow, grid.Rows.Cast<DataGridViewRow>().Last().DefaultCellStyle.BackColor);
                // After a run, the node title carries the total item count in brackets.
                Assert.Contains("Validation (" + items.Count + ")", navigator.Titles(navigator.Tree.Nodes));
            }
        }

        [Fact]
        public void HidingWarningsLeavesTheErrorsAndAnEmptyValidationShowsTheOkImage()
        {
            using (var navigator = new Navigator())
            {
                ValidationView view = RunValidation(navigator);
                // Ticking show-only-errors refilters the current result without a new run, leaving
                // one row per error.
                Navigator.Field<CheckBox>(view, "checkBoxShowOnllyErrors").Checked = true;
                int errors = navigator.Shell.SimulationModule.LastItems.Count(i => i.Type == ValidationItemType.Error);
                Assert.Equal(errors, Grid(view).Rows.Count);

                // Under S3 the run yields a single OK row whose status cell holds an image, with
                // the Type column hidden. Double-clicking that row opens nothing.
                navigator.Shell.DataTableContainer.ScenarioManager.ActivateScenario("S3");
                Navigator.Invoke(view, "buttonRunValidation_Click", view, System.EventArgs.Empty);

                DataGridViewRow ok = Grid(view).Rows.Cast<DataGridViewRow>().Single();
                Assert.IsAssignableFrom<Image>(ok.Cells[Navigator.Field<DataGridViewColumn>(view, "statusColumn").Index].Value);
                Assert.False(Grid(view).Columns["Type"].Visible);
                Navigator.Invoke(view, "CellDoubleClick", view, new DataGridViewCellEventArgs(0, ok.Index));
                Assert.Empty(navigator.Fired("topic://MouseModule/CsEditorViewsActive"));
            }
        }

        [Fact]
        public void DoubleClickingAnItemOpensTheEditorOfItsLocationAndClosingTheProjectClearsTheList()
        {
            using (var navigator = new Navigator())
            {
                ValidationView view = RunValidation(navigator);
                int row = Grid(view).Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Location"].Value == "Node N5").Index;

                // Row -1 is the header, and its double click opens nothing. Only the N5 row
                // reaches the assertions below.
                Navigator.Invoke(view, "CellDoubleClick", view, new DataGridViewCellEventArgs(0, -1));
                Navigator.Invoke(view, "CellDoubleClick", view, new DataGridViewCellEventArgs(0, row));

                // The editor topic carries the view name and the item's MUID, and the status bar
                // shows the item's text.
                var editor = (DataEventArgs<List<string>>)navigator.Fired("topic://MouseModule/CsEditorViewsActive").Single();
                Assert.Equal(new[] { "NodesEditorView", "N5" }, editor.Data);
                var status = (StatusInfoEventArgs)navigator.Fired("StatusUpdate").Single();
                Assert.Equal(navigator.Shell.SimulationModule.LastItems.First(i => i.MUID == "N5").Text, status.Text);

                // Closing the project empties the grid.
                navigator.Shell.CloseProject();

                Assert.Empty(Grid(view).Rows);
            }
        }
    }
}
