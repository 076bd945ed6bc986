/*
 * Drives the setup wizard's first page: new or existing database, a SQLite file or a PostGIS
 * connection, and the module type, all held in the ProjectModuleSelectionData found in
 * UIProjectData. SetDataToUI copies the data into the controls. Each control's change handler
 * writes its one field back through SetField, and UpdateDataFromUI copies every field at once.
 * TryDoAction and the Test connection button both refresh the data, validate it with GetFirstError
 * and then call the IDataSourcePostGIS service from WorkItem. ToComboIndex and ToDatabaseType
 * convert between combo index and DatabaseType, and ShowDatabaseSettings shows the matching panel.
 */
#region

using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Navigator.Properties;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.ProjectNodeData.ProjectCommon;

#endregion

namespace LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl
{
    /// <summary>
    /// First page of the setup wizard: the database of the new setup and its module
    /// </summary>
    /// <seealso cref="LANNOLOR.Amelia.Navigator.UserControls.SetupWizardPageControl.SetupUIBase" />
    public class ModuleSelectControl : SetupUIBase
    {
        /// <summary>
        /// These indices follow the order in which the constructor adds the combo items, SQLite
        /// first and PostGIS second; reordering those items without changing these constants would
        /// swap the two types.
        /// </summary>
        private const int SQLiteIndex = 0;
        private const int PostGISIndex = 1;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBoxMode;
        private RadioButton radioButtonNewDatabase;
        private RadioButton radioButtonExistingDatabase;
        private GroupBox groupBoxDatabase;
        private Label labelDatabaseType;
        private ComboBox comboBoxDatabaseType;
        private Panel panelSQLite;
        private Label labelFilePath;
        private TextBox txFilePath;
        private Button buttonFileSelect;
        private Panel panelPostGIS;
        private Label labelServerName;
        private TextBox txServerName;
        private Label labelPort;
        private TextBox txPort;
        private Label labelUserName;
        private TextBox txUserName;
        private Label labelPassword;
        private TextBox txPassword;
        private Label labelDatabaseName;
        private TextBox txDatabaseName;
        private Button buttonTestConnection;
        private GroupBox groupBoxModules;
        private RadioButton radioButtonCollectionSystem;
        private RadioButton radioButtonWaterDistribution;

        /// <summary>
        /// Raised when the user switches between creating a new database (true) and using an existing one (false).
        /// </summary>
        public event EventHandler<LANNOLOR.Amelia.Infrastructure.Interface.EventArgs<bool>> NewSetupDBModeChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleSelectControl"/> class.
        /// </summary>
        public ModuleSelectControl()
        {
            InitializeComponent();

            groupBoxMode.Text = Resources.ModuleSelectControl_MODE;
            radioButtonNewDatabase.Text = Resources.ModuleSelectControl_Create_new_database;
            radioButtonExistingDatabase.Text = Resources.ModuleSelectControl_Use_existing_database;

            groupBoxDatabase.Text = Resources.ModuleSelectControl_Database_Setting;
            labelDatabaseType.Text = Resources.ModuleSelectControl_Database_type;
            // The designer adds no items, so SelectedIndex is still -1 here and the
            // ShowDatabaseSettings call below hides both panels until data is loaded or the user
            // picks a type.
            comboBoxDatabaseType.Items.AddRange(new object[]
            {
                Resources.ModuleSelectControl_SQLite_single_file,
                Resources.ModuleSelectControl_PostGIS
            });
            labelFilePath.Text = Resources.ModuleSelectControl_File_path;
            labelServerName.Text = Resources.ModuleSelectControl_Sever_name;
            txServerName.Text = Resources.ModuleSelectControl_localhost;
            labelPort.Text = Resources.ModuleSelectControl_Port;
            labelUserName.Text = Resources.ModuleSelectControl_User_name;
            labelPassword.Text = Resources.ModuleSelectControl_Password;
            labelDatabaseName.Text = Resources.ModuleSelectControl_Database_name;
            buttonTestConnection.Text = Resources.ModuleSelectControl_Test_connection;

            groupBoxModules.Text = Resources.ModuleSelectControl_MODULES;
            radioButtonCollectionSystem.Text = Resources.ModuleSelectControl_Collection_System;
            radioButtonWaterDistribution.Text = Resources.ModuleSelectControl_Water_Distribution;

            ShowDatabaseSettings();
        }

        #region Public methods

        /// <summary>
        /// Checks the module selection data; the message names the first blank or malformed field.
        /// </summary>
        public override bool Validate(out string errorMessage)
        {
            // A missing UIProjectData, or one of another type, gives an empty message, so
            // validation passes.
            errorMessage = GetFirstError(UIProjectData as ProjectModuleSelectionData);
            return string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// Creates or opens the database the page describes.
        /// </summary>
        /// <param name="message">Why it failed; empty when it succeeded or the user declined.</param>
        public bool TryDoAction(out string message)
        {
            // The message starts empty, so early false returns that set no reason, including a
            // declined overwrite, report nothing.
            message = string.Empty;
            var selectionData = UIProjectData as ProjectModuleSelectionData;
            if (selectionData == null)
            {
                return false;
            }

            // Controls are copied into the data first so that Validate and the data source see
            // what is on screen.
            UpdateDataFromUI();
            if (!Validate(out message))
            {
                return false;
            }

            // Only SQLite gets file checks; PostGIS goes straight to the data source.
            if (selectionData.DatabaseType == DatabaseType.SQLite)
            {
                var fileExists = File.Exists(selectionData.FilePath);
                if (!selectionData.CreateNewDatabase && !fileExists)
                {
                    message = Resources.WizardDBFileDoesNotExist;
                    return false;
                }

                // Because of the short-circuit order, the question appears only in new-database
                // mode when the file already exists; answering No returns false with an empty
                // message.
                if (selectionData.CreateNewDatabase && fileExists &&
                    MessageBox.Show(Resources.NewProject_DB_Overwrite, Resources.Amelia_Application_Title,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }
            }

            // A missing service counts as failure, so the user gets the create or connection
            // error. Example: existing mode where OpenDatabase returns false gives
            // WizardConnectionPropError.
            var dataSource = GetDataSource();
            var succeeded = dataSource != null &&
                (selectionData.CreateNewDatabase ? dataSource.CreateDatabase(selectionData) : dataSource.OpenDatabase(selectionData));
            if (!succeeded)
            {
                message = selectionData.CreateNewDatabase ? Resources.WizardCreateDBError : Resources.WizardConnectionPropError;
            }

            return succeeded;
        }

        #endregion

        #region Member Methods

        /// <summary>
        /// Assigning Checked, SelectedIndex and Text here raises the controls' change handlers,
        /// whose writes go through SetField. Example: ModuleType 2 unchecks both module buttons,
        /// and a later UpdateDataFromUI writes 0 back.
        /// </summary>
        protected override void SetDataToUI(IProjectData uiData)
        {
            var selectionData = uiData as ProjectModuleSelectionData;
            if (selectionData == null)
            {
                return;
            }

            radioButtonNewDatabase.Checked = selectionData.CreateNewDatabase;
            radioButtonExistingDatabase.Checked = !selectionData.CreateNewDatabase;
            // An unknown type maps to -1, which clears the selection; UpdateDataFromUI then reads
            // it back as DatabaseType.None.
            comboBoxDatabaseType.SelectedIndex = ToComboIndex(selectionData.DatabaseType);
            txFilePath.Text = selectionData.FilePath ?? string.Empty;
            txServerName.Text = selectionData.ServerName ?? string.Empty;
            txPort.Text = selectionData.Port ?? string.Empty;
            txUserName.Text = selectionData.UserName ?? string.Empty;
            txPassword.Text = selectionData.Password ?? string.Empty;
            txDatabaseName.Text = selectionData.DatabaseName ?? string.Empty;
            radioButtonCollectionSystem.Checked = selectionData.ModuleType == 0;
            radioButtonWaterDistribution.Checked = selectionData.ModuleType == 1;
            // Called directly so the visible panel matches the loaded type even if setting
            // SelectedIndex raised no change event.
            ShowDatabaseSettings();
        }

        /// <summary>
        /// Updates the model from the UI.
        /// </summary>
        protected override void UpdateDataFromUI()
        {
            var selectionData = UIProjectData as ProjectModuleSelectionData;
            if (selectionData == null)
            {
                return;
            }

            selectionData.CreateNewDatabase = radioButtonNewDatabase.Checked;
            selectionData.DatabaseType = ToDatabaseType(comboBoxDatabaseType.SelectedIndex);
            selectionData.FilePath = txFilePath.Text;
            selectionData.ServerName = txServerName.Text;
            selectionData.Port = txPort.Text;
            selectionData.UserName = txUserName.Text;
            selectionData.Password = txPassword.Text;
            selectionData.DatabaseName = txDatabaseName.Text;
            // Only the water distribution button is read: 1 when it is checked, 0 otherwise, so
            // the collection system button needs no read.
            selectionData.ModuleType = radioButtonWaterDistribution.Checked ? 1 : 0;
        }

        /// <summary>
        /// Returns the first failing check in field order, so the user fixes one field at a time;
        /// an empty result means valid, and null data also returns empty.
        /// </summary>
        private static string GetFirstError(ProjectModuleSelectionData selectionData)
        {
            if (selectionData == null)
            {
                return string.Empty;
            }

            switch (selectionData.DatabaseType)
            {
                case DatabaseType.SQLite:
                    return string.IsNullOrWhiteSpace(selectionData.FilePath) ? Resources.WizardDBFileNameIsMissing : string.Empty;
                case DatabaseType.PostGIS:
                    int port;
                    if (string.IsNullOrWhiteSpace(selectionData.ServerName))
                        return Resources.WizardDatabaseSeverNameBlank;
                    if (string.IsNullOrWhiteSpace(selectionData.Port))
                        return Resources.WizardDatabasePortBlank;
                    // The text is trimmed first because NumberStyles.None rejects surrounding
                    // spaces and signs. Examples: " 5432 " passes as 5432, while "+5432", "0",
                    // "70000" and a value too large for int all fail.
                    if (!int.TryParse(selectionData.Port.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out port) || port < 1 || port > 65535)
                        return Resources.WizardInputPortFormatError;
                    if (string.IsNullOrWhiteSpace(selectionData.UserName))
                        return Resources.WizardDatabaseUserNameBlank;
                    // The password uses IsNullOrEmpty, so a password of only spaces is accepted,
                    // while the other fields reject whitespace.
                    if (string.IsNullOrEmpty(selectionData.Password))
                        return Resources.WizardDatabasePasswordBlank;
                    if (string.IsNullOrWhiteSpace(selectionData.DatabaseName))
                        return Resources.WizardDatabaseDBNameBlank;
                    return string.Empty;
                // DatabaseType.None, which comes from a combo box with no selection, lands here.
                default:
                    return Resources.WizardDatabaseTypeBlank;
            }
        }

        private static int ToComboIndex(DatabaseType databaseType)
        {
            switch (databaseType)
            {
                case DatabaseType.SQLite:
                    return SQLiteIndex;
                case DatabaseType.PostGIS:
                    return PostGISIndex;
                default:
                    return -1;
            }
        }

        private static DatabaseType ToDatabaseType(int comboIndex)
        {
            switch (comboIndex)
            {
                case SQLiteIndex:
                    return DatabaseType.SQLite;
                case PostGISIndex:
                    return DatabaseType.PostGIS;
                default:
                    return DatabaseType.None;
            }
        }

        private IDataSourcePostGIS GetDataSource()
        {
            // With no WorkItem the result is null, which callers treat as a failed action or test.
            return WorkItem != null ? WorkItem.Services.Get<IDataSourcePostGIS>() : null;
        }

        private void ShowDatabaseSettings()
        {
            // Both panels sit at the same location, so index 0 or 1 shows exactly one of them and
            // -1 shows neither.
            panelSQLite.Visible = comboBoxDatabaseType.SelectedIndex == SQLiteIndex;
            panelPostGIS.Visible = comboBoxDatabaseType.SelectedIndex == PostGISIndex;
        }

        /// <summary>
        /// Writes one field into the data and tells it changed, when the user (not SetDataToUI) edited it.
        /// </summary>
        private void SetField(Action<ProjectModuleSelectionData> write, string propertyName)
        {
            var selectionData = UIProjectData as ProjectModuleSelectionData;
            if (HasDataSet() && selectionData != null)
            {
                write(selectionData);

                OnProjectDataPropChanged(propertyName);
            }
        }

        /// <summary>
        /// The existing-database button has no handler of its own; checking it unchecks this
        /// button, which raises this handler with false.
        /// </summary>
        private void radioButtonNewDatabase_CheckedChanged(object sender, EventArgs e)
        {
            // The value is read once into a local, so the lambda and the event use the same value.
            // The event is raised even when SetField writes nothing, so listeners also hear
            // changes made by SetDataToUI.
            var createNew = radioButtonNewDatabase.Checked;
            SetField(d => d.CreateNewDatabase = createNew, nameof(ProjectModuleSelectionData.CreateNewDatabase));

            if (NewSetupDBModeChanged != null)
            {
                NewSetupDBModeChanged(this, new LANNOLOR.Amelia.Infrastructure.Interface.EventArgs<bool>(createNew));
            }
        }

        private void comboBoxDatabaseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowDatabaseSettings();
            // ShowDatabaseSettings runs first, so the panels switch even when SetField writes
            // nothing; the lambda reads SelectedIndex when SetField runs it.
            SetField(d => d.DatabaseType = ToDatabaseType(comboBoxDatabaseType.SelectedIndex), nameof(ProjectModuleSelectionData.DatabaseType));
        }

        private void txFilePath_TextChanged(object sender, EventArgs e)
        {
            SetField(d => d.FilePath = txFilePath.Text, nameof(ProjectModuleSelectionData.FilePath));
        }

        private void txServerName_TextChanged(object sender, EventArgs e)
        {
            SetField(d => d.ServerName = txServerName.Text, nameof(ProjectModuleSelectionData.ServerName));
        }

        private void txPort_TextChanged(object sender, EventArgs e)
        {
            SetField(d => d.Port = txPort.Text, nameof(ProjectModuleSelectionData.Port));
        }

        private void txUserName_TextChanged(object sender, EventArgs e)
        {
            SetField(d => d.UserName = txUserName.Text, nameof(ProjectModuleSelectionData.UserName));
        }

        private void txPassword_TextChanged(object sender, EventArgs e)
        {
            SetField(d => d.Password = txPassword.Text, nameof(ProjectModuleSelectionData.Password));
        }

        private void txDatabaseName_TextChanged(object sender, EventArgs e)
        {
            SetField(d => d.DatabaseName = txDatabaseName.Text, nameof(ProjectModuleSelectionData.DatabaseName));
        }

        private void radioButtonWaterDistribution_CheckedChanged(object sender, EventArgs e)
        {
            // Only this button is wired; selecting Collection System unchecks it and raises this
            // handler with 0.
            var moduleType = radioButtonWaterDistribution.Checked ? 1 : 0;
            SetField(d => d.ModuleType = moduleType, nameof(ProjectModuleSelectionData.ModuleType));
        }

        private void buttonFileSelect_Click(object sender, EventArgs e)
        {
            // In new mode a save dialog lets the user name a file that need not exist, with its
            // overwrite prompt off because TryDoAction asks about overwriting itself. Existing
            // mode uses an open dialog that requires an existing file.
            FileDialog fdlg;
            if (radioButtonNewDatabase.Checked)
            {
                fdlg = new SaveFileDialog { OverwritePrompt = false };
            }
            else
            {
                fdlg = new OpenFileDialog { CheckFileExists = true };
            }

            using (fdlg)
            {
                fdlg.Filter = "SQLite database(*.sqlite)|*.sqlite|All files(*.*)|*.*";
                // FilterIndex is 1-based, so 1 selects the *.sqlite filter.
                fdlg.FilterIndex = 1;
                fdlg.RestoreDirectory = true;
                // Seeding FileName opens the dialog at the current path. On OK, setting
                // txFilePath.Text raises txFilePath_TextChanged, which writes FilePath.
                fdlg.FileName = txFilePath.Text;

                if (fdlg.ShowDialog() == DialogResult.OK)
                    txFilePath.Text = fdlg.FileName;
            }
        }

        private void buttonTestConnection_Click(object sender, EventArgs e)
        {
            // Uses the same refresh-and-validate order as TryDoAction. A validation error is shown
            // as a warning and no connection is tried. A missing service and a failed test both
            // show the connection-property error.
            var selectionData = UIProjectData as ProjectModuleSelectionData;
            if (selectionData == null)
            {
                return;
            }

            UpdateDataFromUI();
            string message;
            if (!Validate(out message))
            {
                MessageBox.Show(message, Resources.Amelia_Application_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var dataSource = GetDataSource();
            if (dataSource != null && dataSource.TestConnection(selectionData))
            {
                MessageBox.Show(Resources.WizardDBConnectTestSucceed, Resources.Amelia_Application_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(Resources.WizardConnectionPropError, Resources.Amelia_Application_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            groupBoxMode = new GroupBox();
            radioButtonNewDatabase = new RadioButton();
            radioButtonExistingDatabase = new RadioButton();
            groupBoxDatabase = new GroupBox();
            labelDatabaseType = new Label();
            comboBoxDatabaseType = new ComboBox();
            panelSQLite = new Panel();
            labelFilePath = new Label();
            txFilePath = new TextBox();
            buttonFileSelect = new Button();
            panelPostGIS = new Panel();
            labelServerName = new Label();
            txServerName = new TextBox();
            labelPort = new Label();
            txPort = new TextBox();
            labelUserName = new Label();
            txUserName = new TextBox();
            labelPassword = new Label();
            txPassword = new TextBox();
            labelDatabaseName = new Label();
            txDatabaseName = new TextBox();
            buttonTestConnection = new Button();
            groupBoxModules = new GroupBox();
            radioButtonCollectionSystem = new RadioButton();
            radioButtonWaterDistribution = new RadioButton();
            tableLayoutPanel1.SuspendLayout();
            groupBoxMode.SuspendLayout();
            groupBoxDatabase.SuspendLayout();
            panelSQLite.SuspendLayout();
            panelPostGIS.SuspendLayout();
            groupBoxModules.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoScroll = true;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(groupBoxMode, 0, 0);
            tableLayoutPanel1.Controls.Add(groupBoxDatabase, 0, 1);
            tableLayoutPanel1.Controls.Add(groupBoxModules, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(8, 8);
            tableLayoutPanel1.Margin = new Padding(2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(573, 524);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBoxMode
            // 
            groupBoxMode.Controls.Add(radioButtonNewDatabase);
            groupBoxMode.Controls.Add(radioButtonExistingDatabase);
            groupBoxMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxMode.Location = new System.Drawing.Point(8, 10);
            groupBoxMode.Margin = new Padding(8, 10, 2, 2);
            groupBoxMode.Name = "groupBoxMode";
            groupBoxMode.Padding = new Padding(2);
            groupBoxMode.Size = new System.Drawing.Size(563, 75);
            groupBoxMode.TabIndex = 0;
            groupBoxMode.TabStop = false;
            groupBoxMode.Text = "MODE";
            // 
            // radioButtonNewDatabase
            // 
            radioButtonNewDatabase.AutoSize = true;
            radioButtonNewDatabase.Checked = true;
            radioButtonNewDatabase.Location = new System.Drawing.Point(20, 22);
            radioButtonNewDatabase.Margin = new Padding(2);
            radioButtonNewDatabase.Name = "radioButtonNewDatabase";
            radioButtonNewDatabase.Size = new System.Drawing.Size(124, 17);
            radioButtonNewDatabase.TabIndex = 0;
            radioButtonNewDatabase.TabStop = true;
            radioButtonNewDatabase.Text = "Create new database";
            radioButtonNewDatabase.UseVisualStyleBackColor = true;
            radioButtonNewDatabase.CheckedChanged += radioButtonNewDatabase_CheckedChanged;
            // 
            // radioButtonExistingDatabase
            // 
            radioButtonExistingDatabase.AutoSize = true;
            radioButtonExistingDatabase.Location = new System.Drawing.Point(20, 45);
            radioButtonExistingDatabase.Margin = new Padding(2);
            radioButtonExistingDatabase.Name = "radioButtonExistingDatabase";
            radioButtonExistingDatabase.Size = new System.Drawing.Size(132, 17);
            radioButtonExistingDatabase.TabIndex = 1;
            radioButtonExistingDatabase.Text = "Use existing database";
            radioButtonExistingDatabase.UseVisualStyleBackColor = true;
            // 
            // groupBoxDatabase
            // 
            groupBoxDatabase.Controls.Add(labelDatabaseType);
            groupBoxDatabase.Controls.Add(comboBoxDatabaseType);
            groupBoxDatabase.Controls.Add(panelSQLite);
            groupBoxDatabase.Controls.Add(panelPostGIS);
            groupBoxDatabase.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxDatabase.Location = new System.Drawing.Point(8, 97);
            groupBoxDatabase.Margin = new Padding(8, 10, 2, 2);
            groupBoxDatabase.Name = "groupBoxDatabase";
            groupBoxDatabase.Padding = new Padding(2);
            groupBoxDatabase.Size = new System.Drawing.Size(563, 215);
            groupBoxDatabase.TabIndex = 1;
            groupBoxDatabase.TabStop = false;
            groupBoxDatabase.Text = "Database Setting";
            // 
            // labelDatabaseType
            // 
            labelDatabaseType.AutoSize = true;
            labelDatabaseType.Location = new System.Drawing.Point(17, 28);
            labelDatabaseType.Margin = new Padding(2, 0, 2, 0);
            labelDatabaseType.Name = "labelDatabaseType";
            labelDatabaseType.Size = new System.Drawing.Size(75, 13);
            labelDatabaseType.TabIndex = 0;
            labelDatabaseType.Text = "Database type";
            // 
            // comboBoxDatabaseType
            // 
            comboBoxDatabaseType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxDatabaseType.FormattingEnabled = true;
            comboBoxDatabaseType.Location = new System.Drawing.Point(120, 25);
            comboBoxDatabaseType.Margin = new Padding(2);
            comboBoxDatabaseType.Name = "comboBoxDatabaseType";
            comboBoxDatabaseType.Size = new System.Drawing.Size(250, 21);
            comboBoxDatabaseType.TabIndex = 1;
            comboBoxDatabaseType.SelectedIndexChanged += comboBoxDatabaseType_SelectedIndexChanged;
            // 
            // panelSQLite
            // 
            panelSQLite.Controls.Add(labelFilePath);
            panelSQLite.Controls.Add(txFilePath);
            panelSQLite.Controls.Add(buttonFileSelect);
            panelSQLite.Location = new System.Drawing.Point(6, 55);
            panelSQLite.Margin = new Padding(2);
            panelSQLite.Name = "panelSQLite";
            panelSQLite.Size = new System.Drawing.Size(550, 35);
            panelSQLite.TabIndex = 2;
            // 
            // labelFilePath
            // 
            labelFilePath.AutoSize = true;
            labelFilePath.Location = new System.Drawing.Point(11, 8);
            labelFilePath.Margin = new Padding(2, 0, 2, 0);
            labelFilePath.Name = "labelFilePath";
            labelFilePath.Size = new System.Drawing.Size(47, 13);
            labelFilePath.TabIndex = 0;
            labelFilePath.Text = "File path";
            // 
            // txFilePath
            // 
            txFilePath.Location = new System.Drawing.Point(114, 5);
            txFilePath.Margin = new Padding(2);
            txFilePath.Name = "txFilePath";
            txFilePath.Size = new System.Drawing.Size(306, 20);
            txFilePath.TabIndex = 1;
            txFilePath.TextChanged += txFilePath_TextChanged;
            // 
            // buttonFileSelect
            // 
            buttonFileSelect.Location = new System.Drawing.Point(424, 3);
            buttonFileSelect.Margin = new Padding(2);
            buttonFileSelect.Name = "buttonFileSelect";
            buttonFileSelect.Size = new System.Drawing.Size(26, 24);
            buttonFileSelect.TabIndex = 2;
            buttonFileSelect.Text = "...";
            buttonFileSelect.UseVisualStyleBackColor = true;
            buttonFileSelect.Click += buttonFileSelect_Click;
            // 
            // panelPostGIS
            // 
            panelPostGIS.Controls.Add(labelServerName);
            panelPostGIS.Controls.Add(txServerName);
            panelPostGIS.Controls.Add(labelPort);
            panelPostGIS.Controls.Add(txPort);
            panelPostGIS.Controls.Add(labelUserName);
            panelPostGIS.Controls.Add(txUserName);
            panelPostGIS.Controls.Add(labelPassword);
            panelPostGIS.Controls.Add(txPassword);
            panelPostGIS.Controls.Add(labelDatabaseName);
            panelPostGIS.Controls.Add(txDatabaseName);
            panelPostGIS.Controls.Add(buttonTestConnection);
            panelPostGIS.Location = new System.Drawing.Point(6, 55);
            panelPostGIS.Margin = new Padding(2);
            panelPostGIS.Name = "panelPostGIS";
            panelPostGIS.Size = new System.Drawing.Size(550, 165);
            panelPostGIS.TabIndex = 3;
            // 
            // labelServerName
            // 
            labelServerName.AutoSize = true;
            labelServerName.Location = new System.Drawing.Point(11, 8);
            labelServerName.Margin = new Padding(2, 0, 2, 0);
            labelServerName.Name = "labelServerName";
            labelServerName.Size = new System.Drawing.Size(62, 13);
            labelServerName.TabIndex = 0;
            labelServerName.Text = "Sever name";
            // 
            // txServerName
            // 
            txServerName.Location = new System.Drawing.Point(114, 5);
            txServerName.Margin = new Padding(2);
            txServerName.Name = "txServerName";
            txServerName.Size = new System.Drawing.Size(250, 20);
            txServerName.TabIndex = 1;
            txServerName.Text = "localhost";
            txServerName.TextChanged += txServerName_TextChanged;
            // 
            // labelPort
            // 
            labelPort.AutoSize = true;
            labelPort.Location = new System.Drawing.Point(11, 34);
            labelPort.Margin = new Padding(2, 0, 2, 0);
            labelPort.Name = "labelPort";
            labelPort.Size = new System.Drawing.Size(26, 13);
            labelPort.TabIndex = 2;
            labelPort.Text = "Port";
            // 
            // txPort
            // 
            txPort.Location = new System.Drawing.Point(114, 31);
            txPort.Margin = new Padding(2);
            txPort.Name = "txPort";
            txPort.Size = new System.Drawing.Size(80, 20);
            txPort.TabIndex = 3;
            txPort.Text = "5432";
            txPort.TextChanged += txPort_TextChanged;
            // 
            // labelUserName
            // 
            labelUserName.AutoSize = true;
            labelUserName.Location = new System.Drawing.Point(11, 60);
            labelUserName.Margin = new Padding(2, 0, 2, 0);
            labelUserName.Name = "labelUserName";
            labelUserName.Size = new System.Drawing.Size(58, 13);
            labelUserName.TabIndex = 4;
            labelUserName.Text = "User name";
            // 
            // txUserName
            // 
            txUserName.Location = new System.Drawing.Point(114, 57);
            txUserName.Margin = new Padding(2);
            txUserName.Name = "txUserName";
            txUserName.Size = new System.Drawing.Size(250, 20);
            txUserName.TabIndex = 5;
            txUserName.TextChanged += txUserName_TextChanged;
            // 
            // labelPassword
            // 
            labelPassword.AutoSize = true;
            labelPassword.Location = new System.Drawing.Point(11, 86);
            labelPassword.Margin = new Padding(2, 0, 2, 0);
            labelPassword.Name = "labelPassword";
            labelPassword.Size = new System.Drawing.Size(53, 13);
            labelPassword.TabIndex = 6;
            labelPassword.Text = "Password";
            // 
            // txPassword
            // 
            txPassword.Location = new System.Drawing.Point(114, 83);
            txPassword.Margin = new Padding(2);
            txPassword.Name = "txPassword";
            txPassword.PasswordChar = '*';
            txPassword.Size = new System.Drawing.Size(250, 20);
            txPassword.TabIndex = 7;
            txPassword.TextChanged += txPassword_TextChanged;
            // 
            // labelDatabaseName
            // 
            labelDatabaseName.AutoSize = true;
            labelDatabaseName.Location = new System.Drawing.Point(11, 112);
            labelDatabaseName.Margin = new Padding(2, 0, 2, 0);
            labelDatabaseName.Name = "labelDatabaseName";
            labelDatabaseName.Size = new System.Drawing.Size(82, 13);
            labelDatabaseName.TabIndex = 8;
            labelDatabaseName.Text = "Database name";
            // 
            // txDatabaseName
            // 
            txDatabaseName.Location = new System.Drawing.Point(114, 109);
            txDatabaseName.Margin = new Padding(2);
            txDatabaseName.Name = "txDatabaseName";
            txDatabaseName.Size = new System.Drawing.Size(250, 20);
            txDatabaseName.TabIndex = 9;
            txDatabaseName.TextChanged += txDatabaseName_TextChanged;
            // 
            // buttonTestConnection
            // 
            buttonTestConnection.Location = new System.Drawing.Point(114, 138);
            buttonTestConnection.Margin = new Padding(2);
            buttonTestConnection.Name = "buttonTestConnection";
            buttonTestConnection.Size = new System.Drawing.Size(120, 26);
            buttonTestConnection.TabIndex = 10;
            buttonTestConnection.Text = "Test connection";
            buttonTestConnection.UseVisualStyleBackColor = true;
            buttonTestConnection.Click += buttonTestConnection_Click;
            // 
            // groupBoxModules
            // 
            groupBoxModules.Controls.Add(radioButtonCollectionSystem);
            groupBoxModules.Controls.Add(radioButtonWaterDistribution);
            groupBoxModules.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxModules.Location = new System.Drawing.Point(8, 324);
            groupBoxModules.Margin = new Padding(8, 10, 2, 2);
            groupBoxModules.Name = "groupBoxModules";
            groupBoxModules.Padding = new Padding(2);
            groupBoxModules.Size = new System.Drawing.Size(563, 75);
            groupBoxModules.TabIndex = 2;
            groupBoxModules.TabStop = false;
            groupBoxModules.Text = "MODULES";
            // 
            // radioButtonCollectionSystem
            // 
            radioButtonCollectionSystem.AutoSize = true;
            radioButtonCollectionSystem.Checked = true;
            radioButtonCollectionSystem.Location = new System.Drawing.Point(20, 22);
            radioButtonCollectionSystem.Margin = new Padding(2);
            radioButtonCollectionSystem.Name = "radioButtonCollectionSystem";
            radioButtonCollectionSystem.Size = new System.Drawing.Size(108, 17);
            radioButtonCollectionSystem.TabIndex = 0;
            radioButtonCollectionSystem.TabStop = true;
            radioButtonCollectionSystem.Text = "Collection System";
            radioButtonCollectionSystem.UseVisualStyleBackColor = true;
            // 
            // radioButtonWaterDistribution
            // 
            radioButtonWaterDistribution.AutoSize = true;
            radioButtonWaterDistribution.Location = new System.Drawing.Point(20, 45);
            radioButtonWaterDistribution.Margin = new Padding(2);
            radioButtonWaterDistribution.Name = "radioButtonWaterDistribution";
            radioButtonWaterDistribution.Size = new System.Drawing.Size(113, 17);
            radioButtonWaterDistribution.TabIndex = 1;
            radioButtonWaterDistribution.Text = "Water Distribution";
            radioButtonWaterDistribution.UseVisualStyleBackColor = true;
            radioButtonWaterDistribution.CheckedChanged += radioButtonWaterDistribution_CheckedChanged;
            // 
            // ModuleSelectControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "ModuleSelectControl";
            Padding = new Padding(8);
            Size = new System.Drawing.Size(589, 540);
            tableLayoutPanel1.ResumeLayout(false);
            groupBoxMode.ResumeLayout(false);
            groupBoxMode.PerformLayout();
            groupBoxDatabase.ResumeLayout(false);
            groupBoxDatabase.PerformLayout();
            panelSQLite.ResumeLayout(false);
            panelSQLite.PerformLayout();
            panelPostGIS.ResumeLayout(false);
            panelPostGIS.PerformLayout();
            groupBoxModules.ResumeLayout(false);
            groupBoxModules.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
