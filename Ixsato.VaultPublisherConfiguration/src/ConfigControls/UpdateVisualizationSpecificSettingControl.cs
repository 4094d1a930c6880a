/*
 * Shows the visualization job types in a two-column grid with an editable priority, plus a check
 * box for always updating visualizations, and turns the user's edits into an
 * UpdateVisualizationSpecificConfiguration. The constructor builds the controls and clones the
 * saved configuration into a working copy. It then calls UpdateValuesBySaveConfig, which copies
 * saved priorities onto the job list by case-insensitive job type and rebuilds the grid. The check
 * box writes straight into the working copy, while the grid is read back only when ValidateValues
 * or GetValues runs, and both rebuild the job list from the rows. GetValues returns that same
 * working copy with the rebuilt list attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public class UpdateVisualizationSpecificSettingControl : BaseConfigControl
    {
        /// <summary>
        /// The order matters: InitializeComponents must run first so the grid exists and
        /// TempSpecificConfig is set before UpdateValuesBySaveConfig changes the check box, whose
        /// CheckedChanged handler writes into TempSpecificConfig.
        /// </summary>
        public UpdateVisualizationSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config, List<PublisherJobItem> jobs) : base(vpcCore)
        {
            Config = config;
            // The list is held as given, not copied, and its items are the ones whose Priority
            // UpdateValuesBySaveConfig overwrites.
            VisualizationJobs = jobs;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();
                DisplayName = Resources.UpdateVisualizationSpecificSettingControl_DisplayName;
                BaseControl = this;

                // A null configuration is replaced by a default
                // UpdateVisualizationSpecificConfiguration, so the type test below has an object
                // to check.
                if (Config == null)
                {
                    Config = new UpdateVisualizationSpecificConfiguration();
                }

                // Edits go to the object returned by Clone rather than to Config; a Config of
                // another derived type gets a fresh default instead of a clone.
                TempSpecificConfig = Config is UpdateVisualizationSpecificConfiguration updateVisualizationConfig
                    ? updateVisualizationConfig.Clone() as UpdateVisualizationSpecificConfiguration
                    : new UpdateVisualizationSpecificConfiguration();

                // When Config is an UpdateVisualizationSpecificConfiguration, these rows are
                // cleared and built again by UpdateValuesBySaveConfig right after the constructor
                // calls it, once saved priorities have been applied.
                AddRows(VisualizationJobs);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents,
                    DisplayName,
                    ex.Message),
                    "",
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Each job is added on its own, so a failing row shows its message and the remaining jobs
        /// still get rows; a null list adds nothing.
        /// </summary>
        private void AddRows(List<PublisherJobItem> jobs)
        {
            jobs?.ForEach((ji) =>
            {
                try
                {
                    AddRow(ji);
                }
                catch (Exception ex)
                {
                    Messages.ShowErrorMessageBox(ex.Message, "", MessageBoxButtons.OK);
                }
            });
        }

        /// <summary>
        /// Keeps the job item in the row's Tag, puts the job type into the read-only name column
        /// and puts the priority into the editable column.
        /// </summary>
        private void AddRow(PublisherJobItem ji)
        {
            try
            {
                var row = new DataGridViewRow
                {
                    Tag = ji,
                    Height = VPCCore.Utils.DataGridRowHeight
                };
                // Two cells are added to match the two columns defined in InitializeComponent, so
                // the column indexes used below are valid cell indexes.
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells[dgvJobNameColumn.Index].Value = ji.JobType;
                row.Cells[dgvPriorityColumn.Index].Value = ji.Priority;

                dgv.Rows.Add(row);
            }
            catch (Exception ex)
            {
                // The exception is rethrown with the job type so AddRows can report which job
                // could not be shown.
                throw new Exception(string.Format(Resources.UpdateVisualizationSpecificSettingControl_UnableAddRowToDataGridForJobType,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ji?.JobType,
                    ex.Message));
            }
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                // Both the saved configuration and the job list must be present; otherwise the
                // grid and check box keep their current state.
                if (Config != null && VisualizationJobs != null)
                {
                    if (Config is UpdateVisualizationSpecificConfiguration specificConfig)
                    {
                        // When this changes Checked, CheckedChanged copies the value into
                        // TempSpecificConfig, so the working copy follows the saved flag.
                        chkAlwaysUpdate.Checked = specificConfig.AlwaysUpdateVisualization;

                        VisualizationJobs.ForEach((sji) =>
                        {
                            specificConfig.VisualizationJobs?.ForEach((cji) =>
                            {
                                // Every saved job whose type matches while ignoring case sets the
                                // priority; for example a saved "JobA" with priority 3 overwrites
                                // the priority of a listed "joba". If several saved entries match,
                                // the last one wins, and listed jobs with no match keep their
                                // priority.
                                if (sji.JobType.Equals(cji.JobType, StringComparison.OrdinalIgnoreCase))
                                {
                                    sji.Priority = cji.Priority;
                                }
                            });
                        });

                        // Refresh DataGrid
                        dgv.Rows.Clear();
                        // The grid is cleared first so the rows added during construction are not
                        // duplicated, and the new rows show the merged priorities.
                        AddRows(VisualizationJobs);
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    DisplayName,
                    ex.Message),
                    "",
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Reading the grid here also replaces VisualizationJobs, and the returned object is the
        /// working copy, so the check box state and the grid rows come back together.
        /// </summary>
        public sealed override object GetValues()
        {
            try
            {
                VisualizationJobs = GetJobsValues();
                TempSpecificConfig.VisualizationJobs = VisualizationJobs;

                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues,
                    DisplayName,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex.Message));
            }
        }

        /// <summary>
        /// Rebuilds the job list from the grid rows in display order, creating new PublisherJobItem
        /// objects rather than reusing the ones stored in the row Tags.
        /// </summary>
        private List<PublisherJobItem> GetJobsValues()
        {
            var jobs = new List<PublisherJobItem>();

            try
            {
                if (dgv?.Rows != null && dgv.Rows.Count > 0)
                {
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        var jobType = dgv.Rows[i].Cells[dgvJobNameColumn.Index].Value.ToString();
                        // Rows whose priority cell is empty are left out of the result entirely.
                        if (dgv.Rows[i].Cells[dgvPriorityColumn.Index].Value != null)
                        {
                            // Index 1 is the priority column, the second column added in
                            // InitializeComponent. When the text is not a whole number, TryParse
                            // sets priority to 0, an error is recorded and the job is still added
                            // with 0; for example "abc" gives an error and priority 0, while "-3"
                            // parses to -3.
                            if (!int.TryParse(dgv.Rows[i].Cells[1].Value.ToString(), out int priority))
                            {
                                ResultItems.Add(new ResultItem(
                                    string.Format(Resources.ConfigurationLabel,
                                    DisplayName),
                                    string.Format(Resources.PriorityOfTheVisualizationJobIsNotANumber,
                                    jobType),
                                    Results.Error,
                                    null));
                            }

                            jobs.Add(new PublisherJobItem(jobType, priority));
                        }
                    }
                }

                // An empty grid returns an empty list, not null.
                return jobs;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UpdateVisualizationSpecificSettingControl_UnableGettingJobInDataGrid,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex.Message));
            }
        }

        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                SetTextInControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CategoryRulesSettingControl_LoadErrorControl,
                    DisplayName,
                    ex.Message),
                    "",
                    MessageBoxButtons.OK);
            }
        }

        private void DataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Clicking anywhere that is not a cell, such as a column header or the empty grid
                // area, removes the current row selection.
                if (dgv.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.Cell)
                {
                    dgv.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUnselectRows,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex.Message),
                    DisplayName,
                    MessageBoxButtons.OK);
            }
        }

        private void chkAlwaysUpdate_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the working copy changes; Config keeps its saved flag.
                TempSpecificConfig.AlwaysUpdateVisualization = chkAlwaysUpdate.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorChangingValueForVisualizationUpdate,
                    ex.Message),
                    "",
                    MessageBoxButtons.OK);
            }
        }

        public sealed override bool ValidateValues()
        {
            try
            {
                // Results from an earlier run are dropped first, so the list holds only this
                // validation's errors, including the not-a-number errors that GetJobsValues adds.
                ResultItems.Clear();

                VisualizationJobs = GetJobsValues();

                // Validates if all values are ok.
                VisualizationJobs.ForEach((ji) =>
                {
                    // Only a parsed negative number is reported here; a non-number was already
                    // stored as 0 and reported by GetJobsValues, so it is not reported twice.
                    if (ji.Priority < 0)
                    {
                        ResultItems.Add(new ResultItem(
                            string.Format(Resources.ConfigurationLabel,
                            DisplayName),
                            string.Format(Resources.PriorityOfTheJobMustBePositive,
                            ji.JobType),
                            Results.Error,
                            null));
                    }
                });

                // Returns false when any collected item's Result is above zero; with no collected
                // items it returns true.
                return !ResultItems.Exists((ri) => ri.Result > 0);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableValidateValues,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    DisplayName,
                    ex.Message));
            }
        }

        private void SetTextInControl()
        {
        }

        /// <summary>
        /// The configuration passed in; after initialization this control only reads it.
        /// </summary>
        private BaseSpecificConfiguration Config { get; set; }

        /// <summary>
        /// The working copy that the check box and GetValues write into and that GetValues returns.
        /// </summary>
        private UpdateVisualizationSpecificConfiguration TempSpecificConfig { get; set; }

        /// <summary>
        /// The job list shown in the grid, replaced with a list read from the grid on each
        /// GetValues or ValidateValues call.
        /// </summary>
        private List<PublisherJobItem> VisualizationJobs { get; set; }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Text, sizes and positions of the parts come from the control's resources through
        /// ApplyResources rather than being set here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateVisualizationSpecificSettingControl));
            this.gbJobs = new GroupBox();
            this.dgv = new DataGridView();
            this.dgvJobNameColumn = new DataGridViewTextBoxColumn();
            this.dgvPriorityColumn = new DataGridViewTextBoxColumn();
            this.chkAlwaysUpdate = new CheckBox();
            this.gbJobs.SuspendLayout();
            ((ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // gbJobs
            // 
            resources.ApplyResources(this.gbJobs, "gbJobs");
            this.gbJobs.Controls.Add(this.dgv);
            this.gbJobs.Name = "gbJobs";
            this.gbJobs.TabStop = false;
            // 
            // dgv
            // 
            resources.ApplyResources(this.dgv, "dgv");
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new DataGridViewColumn[] {
            this.dgvJobNameColumn,
            this.dgvPriorityColumn});
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv.MouseDown += new MouseEventHandler(this.DataGridView_MouseDown);
            // 
            // dgvJobNameColumn
            // 
            this.dgvJobNameColumn.FillWeight = 89.54315F;
            resources.ApplyResources(this.dgvJobNameColumn, "dgvJobNameColumn");
            this.dgvJobNameColumn.Name = "dgvJobNameColumn";
            this.dgvJobNameColumn.ReadOnly = true;
            // 
            // dgvPriorityColumn
            // 
            this.dgvPriorityColumn.FillWeight = 30.45685F;
            resources.ApplyResources(this.dgvPriorityColumn, "dgvPriorityColumn");
            this.dgvPriorityColumn.Name = "dgvPriorityColumn";
            // 
            // chkAlwaysUpdate
            // 
            resources.ApplyResources(this.chkAlwaysUpdate, "chkAlwaysUpdate");
            this.chkAlwaysUpdate.Name = "chkAlwaysUpdate";
            this.chkAlwaysUpdate.UseVisualStyleBackColor = true;
            this.chkAlwaysUpdate.CheckedChanged += new EventHandler(this.chkAlwaysUpdate_CheckedChanged);
            // 
            // UpdateVisualizationSpecificSettingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.chkAlwaysUpdate);
            this.Controls.Add(this.gbJobs);
            this.Name = "UpdateVisualizationSpecificSettingControl";
            this.Load += new EventHandler(this.LoadControl);
            this.gbJobs.ResumeLayout(false);
            ((ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private GroupBox gbJobs;
        /// <summary>
        /// AllowUserToAddRows is off, so every row comes from AddRow and has both of its cells set.
        /// </summary>
        private DataGridView dgv;
        /// <summary>
        /// A read-only column whose FillWeight gives it about three quarters of the grid width
        /// (89.54 of 120 total).
        /// </summary>
        private DataGridViewTextBoxColumn dgvJobNameColumn;
        /// <summary>
        /// The only editable column, taking about a quarter of the width (30.46 of 120 total fill
        /// weight).
        /// </summary>
        private DataGridViewTextBoxColumn dgvPriorityColumn;
        private CheckBox chkAlwaysUpdate;
    }
}
