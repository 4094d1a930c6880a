/*
 * Shows the Vault Publisher job types in a grid where the user ticks which jobs run on this
 * machine and sets each job's priority. The constructor draws the jobs list, then overlays the
 * saved configuration. ValidateValues and GetValues read the jobs back from the grid rows through
 * GetJobsValues. Rows that cannot be parsed are reported through ResultItems rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class JobsSettingControl : BaseConfigControl
    {
        /// <summary>
        /// Saved job settings that are merged into Jobs; after GetValues it refers to the same list
        /// as Jobs.
        /// </summary>
        private List<PublisherJobItem> Config { get; set; }
        /// <summary>
        /// Job list shown in the grid, one row per item.
        /// </summary>
        private List<PublisherJobItem> Jobs { get; set; }

        #region Constructor
        public JobsSettingControl(PublisherConfigurationCore vpcCore, List<PublisherJobItem> config, List<PublisherJobItem> jobs) : base(vpcCore)
        {
            Config = config;
            Jobs = jobs;

            // Rows for Jobs are added here first, so the grid is filled even when no saved
            // configuration exists.
            InitializeComponents();

            // Clears those rows and redraws them with the saved Enable and Priority values, but
            // only when both lists are non-empty.
            UpdateValuesBySaveConfig();
        }
        #endregion

        #region Methods
        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();

                DisplayName = Resources.JobsSettingControl_DisplayName;
                BaseControl = this;

                AddRows(Jobs);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                // If either list is null or empty, the rows added by the constructor stay as they
                // are.
                if (Config != null && Config.Any() && Jobs != null && Jobs.Any())
                {
                    // Matches job types case-insensitively and copies Enable and Priority onto the
                    // matching job; jobs with no match keep their values, and if several saved
                    // entries match, the last one wins. For example, a saved entry "pdf" with
                    // priority 3 sets a job "PDF" to priority 3.
                    Jobs.ForEach(sji => { Config.ForEach(cji => { if (sji.JobType.Equals(cji.JobType, StringComparison.OrdinalIgnoreCase)) { sji.Enable = cji.Enable; sji.Priority = cji.Priority; } }); });
                    // Clearing first keeps the merged jobs from being appended after the existing
                    // rows.
                    dgv.Rows.Clear();
                    AddRows(Jobs);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        public sealed override object GetValues()
        {
            try
            {
                // Jobs is rebuilt from the grid, so any edits the user made take the place of the
                // previous list.
                Jobs = GetJobsValues();
                Config = Jobs;
                return Config;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        private List<PublisherJobItem> GetJobsValues()
        {
            List<PublisherJobItem> jobs = new List<PublisherJobItem>();

            try
            {
                // An empty grid returns an empty list.
                if (dgv?.Rows?.Count > 0)
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        // The checkbox value is parsed from its text form, so a null cell makes
                        // this throw and the whole read fails through the outer catch.
                        bool jobRunning = bool.Parse(dgv.Rows[i].Cells[dgvJobRunningColumn.Index].Value.ToString());
                        string jobName = dgv.Rows[i].Cells[dgvJobNameColumn.Index].Value.ToString();

                        // A row with an empty priority cell is skipped without any error entry, so
                        // that job is left out of the result.
                        if (dgv.Rows[i].Cells[dgvPriorityColumn.Index].Value != null)
                            if (int.TryParse(dgv.Rows[i].Cells[dgvPriorityColumn.Index].Value.ToString(), out var priority))
                                jobs.Add(new PublisherJobItem(jobRunning, jobName, priority));
                            else
                                ResultItems.Add(new ResultItem(string.Format(Resources.ConfigurationLabel, DisplayName), string.Format("Priority of the job '{0}' is not a number.", jobName), Results.Error));
                    }

                return jobs;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableGettingJobInDataGrid, GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Returns false when the grid yields any result entry ranked above Success, whether it
        /// comes from an unparsable priority or a negative one.
        /// </summary>
        public sealed override bool ValidateValues()
        {
            try
            {
                // Clearing first means only the problems from this pass are counted.
                ResultItems.Clear();
                Jobs = GetJobsValues();
                Jobs.ForEach(ji =>
                {
                    if (ji.Priority < 0)
                        ResultItems.Add(new ResultItem(string.Format(Resources.ConfigurationLabel, DisplayName), string.Format(Resources.PriorityOfTheJobMustBePositive, ji.JobType), Results.Error));
                });
                return !ResultItems.Exists(ri => ri.Result > Results.Success);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableValidateValues, GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, DisplayName, ex.Message));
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
                Messages.ShowErrorMessageBox(string.Format(Resources.CategoryRulesSettingControl_LoadErrorControl, DisplayName, ex.Message));
            }
        }

        private void DataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // A click on a header or empty area deselects rows, because MultiSelect is not
                // turned off on this grid.
                if (dgv.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.Cell)
                    dgv.ClearSelection();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUnselectRows, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message), this.DisplayName);
            }
        }

        /// <summary>
        /// A job that fails is reported in a message box and the loop continues, so one bad job
        /// does not block the others.
        /// </summary>
        private void AddRows(List<PublisherJobItem> jobs)
        {
            if (jobs == null)
                return;

            foreach (PublisherJobItem ji in jobs)
            {
                try
                {
                    AddRow(ji);
                }
                catch (Exception ex)
                {
                    Messages.ShowErrorMessageBox(string.Format(Resources.JobsSettingControl_UnableAddJob, ji, ex.Message));
                }
            }
        }

        private void AddRow(PublisherJobItem ji)
        {
            try
            {
                // The row's Tag keeps the source job item.
                DataGridViewRow dataGridViewRow = new DataGridViewRow()
                {
                    Height = VPCCore.Utils.DataGridRowHeight,
                    Tag = ji
                };

                // Cells are added positionally, so their types must follow the designer's column
                // order: checkbox, name, priority.
                dataGridViewRow.Cells.Add(new DataGridViewCheckBoxCell());  // Column 0
                dataGridViewRow.Cells.Add(new DataGridViewTextBoxCell());   // Column 1
                dataGridViewRow.Cells.Add(new DataGridViewTextBoxCell());   // Column 2

                dataGridViewRow.Cells[dgvJobRunningColumn.Index].Value = ji.Enable;
                dataGridViewRow.Cells[dgvJobNameColumn.Index].Value = ji.JobType;
                dataGridViewRow.Cells[dgvPriorityColumn.Index].Value = ji.Priority;

                dgv.Rows.Add(dataGridViewRow);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_AddNewRowToDataGridError, GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void SetTextInControl()
        {
            try
            {
                // The tooltip names the current machine, since the checked jobs apply to this
                // machine's job processor.
                dgvJobRunningColumn.ToolTipText = string.Format(Resources.CheckedJobsWillBeProcessedOnTheJobProcessorOnThisMachine, Environment.MachineName);

                dgvJobNameColumn.ToolTipText = Resources.NamesOfVaultPublisherPublishingJobs;
                dgvPriorityColumn.ToolTipText = Resources.SetThePublicationJobPriority;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileSettingTextsInThe, GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }
        #endregion
    }
}
