// Stand-in for the application's shell window: menus, the left panel, the editor area with a Map page, the status bar.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Shell
{
    public class MainForm : Form
    {
        private readonly bool _openAtStart;
        private readonly ToolStripMenuItem _singleEditorStyleItem = new ToolStripMenuItem("Single editor style");
        private readonly ToolStripMenuItem _importOngoingItem = new ToolStripMenuItem("Import ongoing");
        private readonly ToolStripStatusLabel _topicLabel = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ToolStripStatusLabel _projectLabel = new ToolStripStatusLabel();
        private readonly ListBox _mapList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, Font = new Font(FontFamily.GenericMonospace, 9f) };

        public MainForm()
            : this(false)
        {
        }

        public MainForm(bool openAtStart)
        {
            _openAtStart = openAtStart;
            Text = "Setup navigator — shell stand-in";
            ClientSize = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;

            Host = new ShellHost();
            Host.OutgoingTopic += (topic, args) => _topicLabel.Text = ShellHost.Describe(topic, args);
            Host.MapViewAccessor.Changed += (sender, e) => ShowMap();

            Host.LeftTabWorkspace.Dock = DockStyle.Left;
            Host.LeftTabWorkspace.Width = 280;
            Host.ShellMdiContentWorkspace.Dock = DockStyle.Fill;
            var mapPage = new TabPage("Map");
            mapPage.Controls.Add(_mapList);
            Host.ShellMdiContentWorkspace.TabPages.Add(mapPage);

            var statusStrip = new StatusStrip();
            statusStrip.Items.AddRange(new ToolStripItem[] { _topicLabel, _projectLabel });

            Controls.Add(Host.ShellMdiContentWorkspace);
            Controls.Add(new Splitter { Dock = DockStyle.Left, Width = 4 });
            Controls.Add(Host.LeftTabWorkspace);
            Controls.Add(statusStrip);
            Controls.Add(BuildMenu());

            ShowMap();
            Application.Idle += ShowProjectState;
        }

        public ShellHost Host { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_openAtStart)
            {
                Run(Host.OpenSampleProject);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Application.Idle -= ShowProjectState;
            Run(Host.CloseProject);
            base.OnFormClosed(e);
        }

        private MenuStrip BuildMenu()
        {
            var file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&Open sample project", null, (s, e) => Run(Host.OpenSampleProject));
            file.DropDownItems.Add("&New setup…", null, (s, e) => Run(() => Host.NewSetup()));
            file.DropDownItems.Add("&Close project", null, (s, e) => Run(Host.CloseProject));
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add("&Save layout", null, (s, e) => Run(Host.SaveLayout));
            file.DropDownItems.Add("&Restore layout", null, (s, e) => Run(Host.RestoreLayout));
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(_singleEditorStyleItem);
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add("E&xit", null, (s, e) => Close());
            file.DropDownOpening += (s, e) =>
                _singleEditorStyleItem.Checked = Host.ProjectFileOperations.ProjectRootNodeData.GlobalOptions.SingleEditorStyle;
            _singleEditorStyleItem.Click += (s, e) =>
            {
                var options = Host.ProjectFileOperations.ProjectRootNodeData.GlobalOptions;
                options.SingleEditorStyle = !options.SingleEditorStyle;
                _singleEditorStyleItem.Checked = options.SingleEditorStyle;
            };

            var tools = new ToolStripMenuItem("&Tools");
            tools.DropDownItems.Add("Run &table validation", null, (s, e) => Run(Host.RunTableValidation));
            tools.DropDownItems.Add(_importOngoingItem);
            _importOngoingItem.Click += (s, e) =>
            {
                Host.ProjectStatusManager.MDBImportOngoing = !Host.ProjectStatusManager.MDBImportOngoing;
                _importOngoingItem.Checked = Host.ProjectStatusManager.MDBImportOngoing;
            };

            var menu = new MenuStrip();
            menu.Items.AddRange(new ToolStripItem[] { file, tools });
            MainMenuStrip = menu;
            return menu;
        }

        /// <summary>
        /// Runs a shell action; a failure (also one of a module that handled a topic) is shown, not thrown.
        /// </summary>
        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Exception shown = ex is EventTopicException && ex.InnerException != null ? ex.InnerException : ex;
                MessageBox.Show(this, shown.Message + Environment.NewLine + Environment.NewLine + shown.StackTrace, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ShowMap()
        {
            _mapList.BeginUpdate();
            _mapList.Items.Clear();
            _mapList.Items.AddRange(Host.MapViewAccessor.Describe().Cast<object>().ToArray());
            _mapList.EndUpdate();
        }

        /// <summary>
        /// Shows the active scenario, the count of setup edits and whether an import is ongoing.
        /// </summary>
        private void ShowProjectState(object sender, EventArgs e)
        {
            Scenario active = Host.DataTableContainer.ScenarioManager.ActiveScenario;
            string text = (Host.ProjectRootNode == null ? "No project" : "Scenario: " + active + "   Edits: " + Host.UndoRedoManager.UndoCount)
                + (Host.ProjectStatusManager.MDBImportOngoing ? "   Import ongoing" : "");
            if (_projectLabel.Text != text)
            {
                _projectLabel.Text = text;
            }
        }
    }
}
