/*
 * Drives the project setup wizard (TabSetupWizard) and its ModuleSelectControl page by setting
 * private controls found by field name and invoking their handlers directly. The first test runs
 * end to end through the shell's NewSetup and answers the wizard as a modal dialog. The others
 * build the wizard with NewWizard or test the page on its own. Files are created in the temp
 * folder and deleted after the harness is disposed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANNOLOR.Amelia.Navigator.UserControls;
using LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl;
using LANNOLOR.Amelia.ProjectNodeData.ProjectCommon;
using LANNOLOR.Amelia.ProjectNodeData.SetupCommon;
using LANNOLOR.Generic.MikeZero.MzFC;
using Shell;
using Xunit;

namespace LANNOLOR.Amelia.Navigator.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// Pages and tab controls are private fields of the wizard, so they are fetched by name.
        /// </summary>
        private static T Page<T>(TabSetupWizard wizard, string name)
        {
            return Navigator.Field<T>(wizard, name);
        }

        private static TextBox Box(Control page, string name)
        {
            return Navigator.Field<TextBox>(page, name);
        }

        private static MzMapProjectionComboBoxEx Projections(TabSetupWizard wizard)
        {
            // Find with true searches all descendants of the coordinate system control, and Single
            // fails unless exactly one control has that name.
            return (MzMapProjectionComboBoxEx)Page<Control>(wizard, "coordinateSystemUIControl").Controls.Find("strMapViewProj", true).Single();
        }

        private static TabSetupWizard NewWizard(Navigator navigator)
        {
            // Each wizard is given a new, empty ProjectRootNode.
            var wizard = new TabSetupWizard(navigator.ModuleWorkItem);
            wizard.SetProjectData(new ProjectRootNode(navigator.Shell.RootWorkItem));
            return wizard;
        }

        [Fact]
        public void TheWizardCreatesTheDatabaseAndTheShellOpensTheNewSetupFromItsDatas()
        {
            // A GUID file name gives a path that does not exist yet, and the wizard must create
            // the database there.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sqlite");
            using (var navigator = new Navigator(false))
            {
                DialogResult result = DialogResult.None;
                TabSetupWizard wizard = null;
                // The callback fills in the pages, presses OK itself and returns the wizard's own
                // DialogResult, so NewSetup's result reflects what the OK handler set.
                Navigator.AnswerDialogs(() => result = navigator.Shell.NewSetup(), form =>
                {
                    wizard = (TabSetupWizard)form;
                    Box(Page<Control>(wizard, "moduleSelectControl"), "txFilePath").Text = file;
                    Box(Page<Control>(wizard, "setupDescriptionUIControl"), "txTitle").Text = "New town";
                    // Index 1 of the projection list holds UTM zone 32N, as the assertion on
                    // CoorSys shows.
                    Projections(wizard).SelectedIndex = 1;
                    Navigator.Invoke(wizard, "buttonOK_Click", wizard, EventArgs.Empty);
                    return wizard.DialogResult;
                });

                Assert.Equal(DialogResult.OK, result);
                Assert.True(wizard.IsDisposed);
                Assert.True(File.Exists(file));
                // The values typed into the wizard reach the shell's new setup, looked up by the
                // node ids Description and CoorSys.
                var nodes = navigator.Shell.SetupRootNode.GetNodeIdDictionary();
                Assert.Equal("New town", ((ProjectDescriptionData)nodes["Description"].BackNodeProjectData).Title);
                Assert.Contains("UTM zone 32N", ((ProjectCoordinateSystemData)nodes["CoorSys"].BackNodeProjectData).MapProjection);
                Assert.Equal(file, ((ProjectModuleSelectionData)navigator.Shell.ProjectRootNode.RootData.ModuleData).FilePath);
                Assert.Contains("Network", navigator.Titles(navigator.Tree.Nodes));
            }
            File.Delete(file);
        }

        [Fact]
        public void TheModulePageNamesTheFirstBlankOrMalformedField()
        {
            var data = new ProjectModuleSelectionData();
            var page = new ModuleSelectControl { UIProjectData = data };
            string message;

            // Validate reports only the first problem, and a blank file path is checked first.
            Assert.False(page.Validate(out message));
            Assert.Equal("Database file name is missing", message);

            // Index 1 selects a server database (PostGIS, as the final assertion shows). From then
            // on the file path is no longer required, and the malformed port is reported.
            Navigator.Field<ComboBox>(page, "comboBoxDatabaseType").SelectedIndex = 1;
            Box(page, "txPort").Text = "54x";
            Assert.False(page.Validate(out message));
            Assert.Equal("Port input format error", message);

            Box(page, "txPort").Text = "5432";
            Box(page, "txUserName").Text = "modeller";
            Box(page, "txPassword").Text = "secret";
            // With port and credentials filled in, the blank database name is the next failure.
            Assert.False(page.Validate(out message));
            Assert.Equal("Database name is blank", message);

            Box(page, "txDatabaseName").Text = "town";
            // A successful Validate writes the chosen database type into the bound data object.
            Assert.True(page.Validate(out message));
            Assert.Equal(DatabaseType.PostGIS, data.DatabaseType);
        }

        [Fact]
        public void AnExistingDatabaseMustExistAndANewOneAsksBeforeOverwriting()
        {
            string file = Path.GetTempFileName();
            using (var navigator = new Navigator(false))
            {
                TabSetupWizard wizard = NewWizard(navigator);
                var page = Page<ModuleSelectControl>(wizard, "moduleSelectControl");
                // Existing-database mode needs the file to be present, and the .missing suffix
                // names one that is absent.
                Box(page, "txFilePath").Text = file + ".missing";
                Navigator.Field<RadioButton>(page, "radioButtonExistingDatabase").Checked = true;
                string message = null;

                Assert.False(page.TryDoAction(out message));
                Assert.Equal("Database file does not exist", message);

                Navigator.Field<RadioButton>(page, "radioButtonNewDatabase").Checked = true;
                Box(page, "txFilePath").Text = file;
                // New-database mode on an existing file asks before overwriting. Answering No
                // makes TryDoAction fail with an empty message and leaves the zero-length temp
                // file as it was.
                var asked = Navigator.AnswerDialogs(() => Assert.False(page.TryDoAction(out message)), form => DialogResult.No);

                Assert.Single(asked);
                Assert.Equal(string.Empty, message);
                Assert.Equal(0, new FileInfo(file).Length);
            }
            File.Delete(file);
        }

        [Fact]
        public void TheMapPagesFollowTheDatabaseModeAndTheProjection()
        {
            using (var navigator = new Navigator(false))
            {
                TabSetupWizard wizard = NewWizard(navigator);
                var pages = Page<TabControl>(wizard, "tabSetupControl").TabPages;
                var coordinateSystem = Page<TabPage>(wizard, "tabPageCoordinateSystem");
                var backgroundMap = Page<TabPage>(wizard, "tabPageBackgroundMap");
                var page = Page<ModuleSelectControl>(wizard, "moduleSelectControl");

                // Map pages are removed from the tab collection rather than hidden. An existing
                // database shows neither page, a new one adds the coordinate system page, and the
                // background map page appears after a projection is chosen.
                Navigator.Field<RadioButton>(page, "radioButtonExistingDatabase").Checked = true;
                Assert.DoesNotContain(coordinateSystem, pages.Cast<TabPage>());
                Assert.DoesNotContain(backgroundMap, pages.Cast<TabPage>());

                Navigator.Field<RadioButton>(page, "radioButtonNewDatabase").Checked = true;
                Assert.Contains(coordinateSystem, pages.Cast<TabPage>());
                Assert.DoesNotContain(backgroundMap, pages.Cast<TabPage>());

                Projections(wizard).SelectedIndex = 1;
                Assert.Contains(backgroundMap, pages.Cast<TabPage>());
            }
        }

        [Fact]
        public void TestingAConnectionThatFailsSaysSo()
        {
            using (var navigator = new Navigator(false))
            {
                var page = Page<ModuleSelectControl>(NewWizard(navigator), "moduleSelectControl");
                Navigator.Field<ComboBox>(page, "comboBoxDatabaseType").SelectedIndex = 1;
                // The connection settings are valid in form but point at port 1. The test button
                // reports the failure in a single dialog, recorded as caption and message.
                Box(page, "txPort").Text = "1";
                Box(page, "txUserName").Text = "modeller";
                Box(page, "txPassword").Text = "secret";
                Box(page, "txDatabaseName").Text = "town";

                var said = Navigator.AnswerDialogs(() => Navigator.Invoke(page, "buttonTestConnection_Click", page, EventArgs.Empty), form => DialogResult.OK);

                Assert.Equal(new[] { "Operational modeling: Connection Properties Error" }, said);
            }
        }
    }
}
