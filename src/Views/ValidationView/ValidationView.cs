/*
 * Displays validation results in a grid and lets the user jump to the model object behind a
 * result. The run button clears the grid and asks the presenter to start validation. The presenter
 * later passes the results to ShowValidation, which stores them and timestamps the run.
 * UpdateValidationList rebuilds every row from that stored list and the hide-warnings flag, so it
 * runs again whenever either one changes or the project closes. Each detail row keeps its item's
 * position in the list in a hidden column, which the double-click handler uses to find the item
 * and publish highlight and status events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.ObjectBuilder;
using System.Windows.Forms;
using System.Drawing;
using LANNOLOR.Amelia.CSEditors.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface;
using LANNOLOR.Amelia.Infrastructure.Interface.Services;
using LANNOLOR.Amelia.ProjectNodeData.Interface;
using LANNOLOR.Amelia.SimulationModule.Interface;
using LANNOLOR.Amelia.Navigator.Properties;

namespace LANNOLOR.Amelia.Navigator.Views.ValidationView
{
    [SmartPart]
    public class ValidationView : UserControl, IValidationView, ISmartPartInfoProvider
    {
        private IProjectData _backNodeData;
        /// <summary>
        /// Last results received. Null means there is nothing to show, and the grid stays empty; an
        /// empty list means validation passed.
        /// </summary>
        private List<IValidationItem> _validationItems;
        /// <summary>
        /// Mirrors the check box and is read on every rebuild, so toggling it re-filters the stored
        /// results without validating again.
        /// </summary>
        private bool _hideWarnings;

        /// <summary>
        /// The builder injects a new presenter here, and the setter links it back to this view
        /// before OnLoad uses it.
        /// </summary>
        [CreateNew]
        public ValidationViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        public ValidationView()
        {
            InitializeComponent();

            buttonRunValidation.Text = Resources.ValidationView_Run_validation;
            Type.HeaderText = Resources.ValidationView_Type;
            Text.HeaderText = Resources.ValidationView_Text;
            Location.HeaderText = Resources.ValidationView_Location;
            statusColumn.HeaderText = Resources.ValidationView_Status;
            labelTimeOfValidationHeader.Text = Resources.ValidationView_Time_of_last_validation_;
            checkBoxShowOnllyErrors.Text = Resources.ValidationView_Hide_warnings;
        }

        #region Event handling

        protected override void OnLoad(EventArgs e)
        {
            // The presenter is told first, so it is ready before the base class raises the Load
            // event.
            _presenter.OnViewReady();
            base.OnLoad(e);
        }

        #endregion

        public void ShowValidation(List<IValidationItem> validationItems)
        {
            // Shows hours without a leading zero, then day/month and year, taken when the results
            // arrive rather than when the run started.
            labelTimeOfValidation.Text = DateTime.Now.ToString("H:mm:ss, d/M yyy");

            _validationItems = validationItems;
            UpdateValidationList();
        }

        private void UpdateValidationList()
        {
            // Rows are always cleared first, so every call rebuilds the grid from scratch.
            dataGridViewMessages.Rows.Clear();

            if (_validationItems == null)
            {
                return;
            }

            var rowIdx = 0;

            // No items means a clean run: only the status column stays visible, with a single tall
            // row holding the OK image.
            if (_validationItems.Count == 0)
            {
                dataGridViewMessages.Columns[statusColumn.Name].Visible = true;
                dataGridViewMessages.Columns[Type.Name].Visible = false;
                dataGridViewMessages.Columns[Location.Name].Visible = false;
                dataGridViewMessages.Columns[Text.Name].Visible = false;
                dataGridViewMessages.Columns[validationItemIndex.Name].Visible = false;

                rowIdx = dataGridViewMessages.Rows.Add();

                var row = dataGridViewMessages.Rows[rowIdx];

                row.Cells[statusColumn.Name].Value = Resources.Ok_100;

                row.Height = 150;
                row.Selected = false;

                return;
            }

            // When warnings are hidden and every item is a warning, a single summary row replaces
            // the list. The scan stops at the first non-warning. The list cannot be empty here,
            // because the empty case has already returned.
            if (_hideWarnings)
            {
                var onlyWarnings = true;

                foreach (var validationItem in _validationItems)
                {
                    if (validationItem.Type == ValidationItemType.Warning)
                        continue;

                    onlyWarnings = false;
                    break;
                }

                if (onlyWarnings)
                {
                    dataGridViewMessages.Columns[statusColumn.Name].Visible = true;
                    dataGridViewMessages.Columns[Type.Name].Visible = false;
                    dataGridViewMessages.Columns[Location.Name].Visible = false;
                    dataGridViewMessages.Columns[Text.Name].Visible = true;
                    dataGridViewMessages.Columns[Text.Name].Width = 100;
                    dataGridViewMessages.Columns[Text.Name].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridViewMessages.Columns[validationItemIndex.Name].Visible = false;

                    rowIdx = dataGridViewMessages.Rows.Add();

                    var row = dataGridViewMessages.Rows[rowIdx];

                    row.Cells[statusColumn.Name].Value = Resources.Ok_100;
                    // Every item is a warning at this point, so the total count is the warning
                    // count. For example, three warnings give "3 warnings".
                    row.Cells[Text.Name].Value = $@"{_validationItems.Count} warnings";

                    row.Height = 100;
                    row.Selected = false;

                    return;
                }
            }

            // Detail mode shows type, text and location on one row per item and hides the status
            // image column.
            dataGridViewMessages.Columns[statusColumn.Name].Visible = false;
            dataGridViewMessages.Columns[Type.Name].Visible = true;
            dataGridViewMessages.Columns[Location.Name].Visible = true;
            dataGridViewMessages.Columns[Text.Name].Visible = true;
            dataGridViewMessages.Columns[validationItemIndex.Name].Visible = true;

            var itemIndex = 0;
            foreach (var validationItem in _validationItems)
            {
                // Skipped warnings still advance itemIndex, so each row stores its item's position
                // in the full list. For example, with [Warning, Error, Warning, Error] and
                // warnings hidden, the two rows store indexes 1 and 3.
                if (_hideWarnings && validationItem.Type == ValidationItemType.Warning)
                {
                    itemIndex++;
                    continue;
                }

                rowIdx = dataGridViewMessages.Rows.Add();

                var row = dataGridViewMessages.Rows[rowIdx];

                row.Cells["Text"].Value = validationItem.Text;
                row.Cells["validationItemIndex"].Value = itemIndex;
                itemIndex++;
                if (validationItem.Type == ValidationItemType.Error)
                {
                    row.Cells["Type"].Value = @"Error";
                    row.DefaultCellStyle.BackColor = Color.Red;
                }
                else
                {
                    row.Cells["Type"].Value = @"Warning";
                    row.DefaultCellStyle.BackColor = Color.Yellow;
                }

                // The table name picks the location label. A link also shows its chainage to one
                // decimal, so 12.34 becomes "12.3", and unknown tables show "None".
                switch (validationItem.LocationTable)
                {
                    case "msm_Node":
                        row.Cells["Location"].Value = @"Node " + validationItem.MUID;
                        break;
                    case "msm_Link":
                        row.Cells["Location"].Value = $@"Link {validationItem.MUID}, chainage {validationItem.Chainage:0.0}";
                        break;
                    case "msm_BBoundary":
                        row.Cells["Location"].Value = $@"Boundary {validationItem.MUID}";
                        break;
                    default:
                        row.Cells["Location"].Value = @"None";
                        break;
                }
            }
        }

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            // Creates whichever info type the workspace asks for through its parameterless
            // constructor, then sets both title and description.
            ISmartPartInfo smartPartInfo = (ISmartPartInfo)Activator.CreateInstance(smartPartInfoType);
            smartPartInfo.Title = @"Validation";
            smartPartInfo.Description = @"Validation";
            return smartPartInfo;
        }

        #region Private

        private ValidationViewPresenter _presenter;

        #endregion

        private void buttonRunValidation_Click(object sender, EventArgs e)
        {
            // Time, stored results and rows are cleared before validation starts, so stale results
            // are not shown while it runs. A check box toggle in the meantime shows nothing.
            labelTimeOfValidation.Text = "";
            _validationItems = null;
            dataGridViewMessages.Rows.Clear();

            _presenter.RunValidation();
        }

        private void CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header was double-clicked.
            if (e.RowIndex < 0)
                return;

            var row = dataGridViewMessages.Rows[e.RowIndex];
            // The OK row and the warning summary row set no index, so double-clicking them does
            // nothing.
            if (row.Cells["validationItemIndex"].Value == null)
                return;

            var validationItem = _validationItems[Convert.ToInt32(row.Cells["validationItemIndex"].Value)];

            // The accessor maps the item's location table to editor view names; the call asks for
            // the service as required rather than optional.
            var csEditorAccessor = _presenter.WorkItem.Services.Get<ICsEditorAccessor>(true);
            var viewNames = csEditorAccessor.GetViewNameFromTable(validationItem.LocationTable);
            if (viewNames == null || viewNames.Length <= 0)
                return;

            if (string.IsNullOrEmpty(viewNames[0]))
                return;

            // The highlight payload is the first view name followed by the item's MUID, in that
            // order.
            var selectionHighlightData = new List<string>
            {
                viewNames[0],
                validationItem.MUID
            };

            if (string.IsNullOrEmpty(selectionHighlightData[0]))
                return;
            try
            {
                // Publishes the highlight request globally and then shows the item's text as a
                // status message.
                _presenter.WorkItem.EventTopics["topic://MouseModule/CsEditorViewsActive"].Fire(this, new DataEventArgs<List<string>>(selectionHighlightData), _presenter.WorkItem, PublicationScope.Global);

                var args = new StatusInfoEventArgs(validationItem.Text, false, TraceEventType.Information, -1, 100);
                _presenter.WorkItem.EventTopics["StatusUpdate"].Fire(this, args, null, PublicationScope.Global);
            }
            catch (EventTopicException etex)
            {
                // EventTopicException wraps the exceptions thrown by subscribers. The first
                // wrapped exception is rethrown so the caller sees the subscriber's own error, and
                // the wrapper itself is rethrown only when it holds none.
                if (etex.Exceptions.Count > 0)
                    throw etex.Exceptions[0];

                throw;
            }
        }

        private void checkBoxShowOnllyErrors_CheckedChanged(object sender, EventArgs e)
        {
            var checkBox = (CheckBox)sender;

            _hideWarnings = checkBox.Checked;

            UpdateValidationList();
        }

        /// <summary>
        /// Delivered on the UI thread, because this handler touches the grid directly.
        /// </summary>
        [EventSubscription("topic://Shell/ProjectClosing", ThreadOption.UserInterface)]
        public void OnProjectClosing(object sender, EventArgs e)
        {
            // Dropping the results leaves the grid empty once the project closes.
            _validationItems = null;

            UpdateValidationList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The view disposes its presenter because it holds the only reference set through
                // the injected property.
                if (_presenter != null)
                    _presenter.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer code

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.buttonRunValidation = new System.Windows.Forms.Button();
            this.dataGridViewMessages = new System.Windows.Forms.DataGridView();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Text = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Location = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.validationItemIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelTimeOfValidationHeader = new System.Windows.Forms.Label();
            this.labelTimeOfValidation = new System.Windows.Forms.Label();
            this.checkBoxShowOnllyErrors = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMessages)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonRunValidation
            // 
            this.buttonRunValidation.Location = new System.Drawing.Point(24, 12);
            this.buttonRunValidation.Name = "buttonRunValidation";
            this.buttonRunValidation.Size = new System.Drawing.Size(112, 23);
            this.buttonRunValidation.TabIndex = 1;
            this.buttonRunValidation.Text = "Run validation";
            this.buttonRunValidation.UseVisualStyleBackColor = true;
            this.buttonRunValidation.Click += new System.EventHandler(this.buttonRunValidation_Click);
            // 
            // dataGridViewMessages
            // 
            this.dataGridViewMessages.AllowUserToAddRows = false;
            this.dataGridViewMessages.AllowUserToDeleteRows = false;
            this.dataGridViewMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewMessages.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewMessages.CausesValidation = false;
            this.dataGridViewMessages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Type,
            this.Text,
            this.Location,
            this.validationItemIndex,
            this.statusColumn});
            this.dataGridViewMessages.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewMessages.Location = new System.Drawing.Point(24, 62);
            this.dataGridViewMessages.Name = "dataGridViewMessages";
            this.dataGridViewMessages.ReadOnly = true;
            this.dataGridViewMessages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMessages.ShowCellErrors = false;
            this.dataGridViewMessages.ShowEditingIcon = false;
            this.dataGridViewMessages.ShowRowErrors = false;
            this.dataGridViewMessages.Size = new System.Drawing.Size(606, 192);
            this.dataGridViewMessages.TabIndex = 2;
            this.dataGridViewMessages.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellDoubleClick);
            // 
            // Type
            // 
            this.Type.FillWeight = 10F;
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            // 
            // Text
            // 
            this.Text.HeaderText = "Text";
            this.Text.Name = "Text";
            this.Text.ReadOnly = true;
            // 
            // Location
            // 
            this.Location.FillWeight = 20F;
            this.Location.HeaderText = "Location";
            this.Location.Name = "Location";
            this.Location.ReadOnly = true;
            // 
            // statusColumn
            // 
            this.statusColumn.FillWeight = 20F;
            this.statusColumn.HeaderText = "Status";
            this.statusColumn.Name = "Status";
            this.statusColumn.ReadOnly = true;
            this.statusColumn.Visible = false;
            // 
            // validationItemIndex
            // 
            this.validationItemIndex.HeaderText = "validationItemIndex";
            this.validationItemIndex.Name = "validationItemIndex";
            this.validationItemIndex.ReadOnly = true;
            this.validationItemIndex.Visible = false;
            // 
            // labelTimeOfValidationHeader
            // 
            this.labelTimeOfValidationHeader.AutoSize = true;
            this.labelTimeOfValidationHeader.Location = new System.Drawing.Point(24, 42);
            this.labelTimeOfValidationHeader.Name = "labelTimeOfValidationHeader";
            this.labelTimeOfValidationHeader.Size = new System.Drawing.Size(112, 13);
            this.labelTimeOfValidationHeader.TabIndex = 3;
            this.labelTimeOfValidationHeader.Text = "Time of last validation:";
            // 
            // labelTimeOfValidation
            // 
            this.labelTimeOfValidation.AutoSize = true;
            this.labelTimeOfValidation.Location = new System.Drawing.Point(145, 42);
            this.labelTimeOfValidation.Name = "labelTimeOfValidation";
            this.labelTimeOfValidation.Size = new System.Drawing.Size(0, 13);
            this.labelTimeOfValidation.TabIndex = 4;
            // 
            // checkBoxShowOnllyErrors
            // 
            this.checkBoxShowOnllyErrors.AutoSize = true;
            this.checkBoxShowOnllyErrors.Location = new System.Drawing.Point(153, 16);
            this.checkBoxShowOnllyErrors.Name = "checkBoxShowOnllyErrors";
            this.checkBoxShowOnllyErrors.Size = new System.Drawing.Size(93, 17);
            this.checkBoxShowOnllyErrors.TabIndex = 5;
            this.checkBoxShowOnllyErrors.Text = "Hide warnings";
            this.checkBoxShowOnllyErrors.UseVisualStyleBackColor = true;
            this.checkBoxShowOnllyErrors.CheckedChanged += new System.EventHandler(this.checkBoxShowOnllyErrors_CheckedChanged);
            // 
            // ValidationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxShowOnllyErrors);
            this.Controls.Add(this.labelTimeOfValidation);
            this.Controls.Add(this.labelTimeOfValidationHeader);
            this.Controls.Add(this.dataGridViewMessages);
            this.Controls.Add(this.buttonRunValidation);
            this.Name = "ValidationView";
            this.Size = new System.Drawing.Size(649, 266);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMessages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button buttonRunValidation;
        private System.Windows.Forms.DataGridView dataGridViewMessages;
        /// <summary>
        /// The fields named Text and Location hide the inherited control members, so inside this
        /// class both names refer to grid columns.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Text;
        private System.Windows.Forms.DataGridViewTextBoxColumn Location;
        /// <summary>
        /// Hidden column holding each detail row's position in the stored result list, read back by
        /// the double-click handler.
        /// </summary>
        private DataGridViewTextBoxColumn validationItemIndex;
        /// <summary>
        /// Image column that shows the OK picture; its column name is "Status", and it is always
        /// looked up through statusColumn.Name.
        /// </summary>
        private DataGridViewImageColumn statusColumn;
        private Label labelTimeOfValidationHeader;
        private Label labelTimeOfValidation;
        private CheckBox checkBoxShowOnllyErrors;

        #endregion

    }
}
