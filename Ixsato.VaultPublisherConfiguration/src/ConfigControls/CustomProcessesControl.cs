/*
 * Edits the custom processes of a module configuration on six tabs: two job grids, three
 * application grids and a watermark page. The constructor fills in any missing parts of the
 * configuration and builds the grids. UpdateValuesBySaveConfig then copies the stored lists into
 * rows, and each row's Tag holds the stored object itself. Job rows change only through the Add,
 * Edit and Remove buttons and a dialog, while application rows are typed straight into the grid.
 * GetValues replaces the lists of the same configuration object with what the grids hold and
 * returns it, so a configuration passed in is changed in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The page of a module configuration's custom processes: the jobs queued before and after the
    /// publication (each edited in TrainJobControl), the applications run before, during and after
    /// it (path and parameters typed in a grid, a new row for a new application), and the
    /// watermarks of PDF modules (WatermarkSettingControl). GetValues writes the lists into the
    /// configuration the page was given and returns it.
    /// </summary>
    public class CustomProcessesControl : BaseConfigControl
    {
        private TabControl tabControl;
        private TabPage tpPreJobs;
        private TabPage tpPreApplications;
        private TabPage tpApplications;
        private TabPage tpPostApplications;
        private TabPage tpPostJobs;
        private TabPage tpWatermarks;
        private DataGridView dgvPreJobs;
        private DataGridView dgvPreApplications;
        private DataGridView dgvApplications;
        private DataGridView dgvPostApplications;
        private DataGridView dgvPostJobs;
        private WatermarkSettingControl WatermarkSettingCtrl;
        /// <summary>
        /// Backing fields of the two Disable properties, whose setters also remove or restore the
        /// tab.
        /// </summary>
        private bool disableApplicationProcessesTab;
        private bool disableWatermarksTab;

        /// <summary>
        /// A null configuration becomes a new one. EntityClassId must be set before
        /// InitializeComponents, which hands it to the watermark page.
        /// </summary>
        public CustomProcessesControl(PublisherConfigurationCore vpcCore, CustomProcessSettingConfiguration config, EntityClassIds entityClassId)
            : base(vpcCore)
        {
            Config = config ?? new CustomProcessSettingConfiguration();
            EntityClassId = entityClassId;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private CustomProcessSettingConfiguration Config { get; }

        /// <summary>The module runs no application processes: their tab is not shown.</summary>
        public bool DisableApplicationProcessesTab
        {
            get => disableApplicationProcessesTab;
            set
            {
                disableApplicationProcessesTab = value;
                // Hiding removes the page. Showing puts it back at position 2, after the two pre
                // tabs, or at the end when fewer pages are left.
                ShowTab(tpApplications, !value, 2);
            }
        }

        /// <summary>The module writes no PDF, so it takes no watermarks: their tab is not shown.</summary>
        public bool DisableWatermarksTab
        {
            get => disableWatermarksTab;
            set
            {
                disableWatermarksTab = value;
                // The watermark page is put back at the end.
                ShowTab(tpWatermarks, !value, tabControl.TabPages.Count);
            }
        }

        /// <summary>
        /// A page already shown is not inserted a second time, and the index is capped at the page
        /// count so Insert stays in range.
        /// </summary>
        private void ShowTab(TabPage page, bool show, int index)
        {
            if (!show)
            {
                tabControl.TabPages.Remove(page);
            }
            else if (!tabControl.TabPages.Contains(page))
            {
                tabControl.TabPages.Insert(Math.Min(index, tabControl.TabPages.Count), page);
            }
        }

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();
                BaseControl = this;
                DisplayName = Resources.CustomProcessesControl_DisplayName;
                // Missing process items are created with their process type so the fill and read
                // steps can use them without null checks.
                Config.PreProcess ??= new CustomProcessItem { ProcessType = CustomProcessTypes.PreProcessApplication };
                Config.ApplicationProcess ??= new CustomProcessItem { ProcessType = CustomProcessTypes.ApplicationProcess };
                Config.PostProcess ??= new CustomProcessItem { ProcessType = CustomProcessTypes.PostProcessApplication };
                Config.Watermarks ??= new WatermarkConfiguration();
                // The watermark page is built only after Config.Watermarks exists, so it always
                // gets a configuration.
                WatermarkSettingCtrl = new WatermarkSettingControl(VPCCore, EntityClassId, Config.Watermarks) { Dock = DockStyle.Fill };
                tpWatermarks.Controls.Add(WatermarkSettingCtrl);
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
                // Relies on the process items created in InitializeComponents; if that step
                // failed, the error is caught here and shown.
                FillJobs(dgvPreJobs, Config.PreProcess.CustomJobs);
                FillApplications(dgvPreApplications, Config.PreProcess.CustomApplications);
                FillApplications(dgvApplications, Config.ApplicationProcess.CustomApplications);
                FillApplications(dgvPostApplications, Config.PostProcess.CustomApplications);
                FillJobs(dgvPostJobs, Config.PostProcess.CustomJobs);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Only the watermark page is checked, and only while its tab is on; any result whose
        /// Result is above zero fails the page.
        /// </summary>
        public sealed override bool ValidateValues()
        {
            ResultItems.Clear();
            if (!DisableWatermarksTab && WatermarkSettingCtrl != null && !WatermarkSettingCtrl.IsValidate)
            {
                ResultItems.AddRange(WatermarkSettingCtrl.ResultItems);
            }
            return !ResultItems.Exists(ri => (int)ri.Result > 0);
        }

        public sealed override object GetValues()
        {
            try
            {
                // Each list is replaced by a new list read from its grid, so removed rows are
                // dropped from the configuration.
                Config.PreProcess.CustomJobs = ReadJobs(dgvPreJobs);
                Config.PreProcess.CustomApplications = ReadApplications(dgvPreApplications, CustomProcessTypes.PreProcessApplication);
                Config.ApplicationProcess.CustomApplications = ReadApplications(dgvApplications, CustomProcessTypes.ApplicationProcess);
                Config.PostProcess.CustomApplications = ReadApplications(dgvPostApplications, CustomProcessTypes.PostProcessApplication);
                Config.PostProcess.CustomJobs = ReadJobs(dgvPostJobs);
                // Watermarks are replaced only when the watermark page returns a
                // WatermarkConfiguration; otherwise the earlier ones stay.
                if (WatermarkSettingCtrl?.GetValues() is WatermarkConfiguration watermarks)
                {
                    Config.Watermarks = watermarks;
                }
                return Config;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        #region applications

        /// <summary>
        /// Clears the grid and adds one row per application, tagged with that application; a null
        /// list gives an empty grid.
        /// </summary>
        private void FillApplications(DataGridView dgv, List<CustomApplicationConfiguration> applications)
        {
            dgv.Rows.Clear();
            (applications ?? new List<CustomApplicationConfiguration>()).ForEach(ca =>
            {
                int index = dgv.Rows.Add();
                var row = dgv.Rows[index];
                row.Tag = ca;
                row.Cells[0].Value = ca.Enable;
                row.Cells[1].Value = ca.ApplicationPath;
                row.Cells[2].Value = ca.Parameters;
                // Only the post-application grid has the fourth event column; an event type
                // outside GetEventTypes is shown as AfterCopiedToTargetFolder.
                if (dgv.ColumnCount > 3)
                {
                    row.Cells[3].Value = (GetEventTypes().Contains(ca.CustomProcessEventType) ? ca.CustomProcessEventType : CustomProcessEventTypes.AfterCopiedToTargetFolder).GetDescription();
                }
            });
        }

        /// <summary>The applications of the grid's rows; a row without a path is left out, a new row gets the next free id.</summary>
        private static List<CustomApplicationConfiguration> ReadApplications(DataGridView dgv, CustomProcessTypes processType)
        {
            // EndEdit commits the cell being edited so its text is read.
            dgv.EndEdit();
            var retval = new List<CustomApplicationConfiguration>();
            foreach (DataGridViewRow row in dgv.Rows)
            {
                var path = row.Cells[1].Value as string;
                // The grid's empty new-entry row and rows with a blank path are skipped, so
                // clearing a row's path drops that application.
                if (row.IsNewRow || string.IsNullOrWhiteSpace(path))
                {
                    continue;
                }
                // A row typed in by the user has no Tag and starts with Id -1, which marks it for
                // a new id below.
                var ca = row.Tag as CustomApplicationConfiguration ?? new CustomApplicationConfiguration { Id = -1 };
                ca.Enable = Equals(row.Cells[0].Value, true);
                ca.ApplicationPath = path.Trim();
                ca.Parameters = row.Cells[2].Value as string ?? string.Empty;
                ca.ProcessType = processType;
                // An event text that matches no description gives the enum's default value through
                // FirstOrDefault.
                if (dgv.ColumnCount > 3 && row.Cells[3].Value is string eventType)
                {
                    ca.CustomProcessEventType = GetEventTypes().FirstOrDefault(t => t.GetDescription() == eventType);
                }
                retval.Add(ca);
            }
            // Each new application takes the current largest Id plus one, recomputed after every
            // assignment. Ids 3 and 5 with two new rows give 6 and then 7; with only new rows, the
            // first gets 0 and the second gets 1.
            retval.Where(ca => ca.Id < 0).ToList().ForEach(ca => ca.Id = retval.Max(c => c.Id) + 1);
            return retval;
        }

        /// <summary>
        /// The event types offered for post applications. The event column, FillApplications and
        /// ReadApplications all use this list, with each description as the shown text.
        /// </summary>
        private static List<CustomProcessEventTypes> GetEventTypes() =>
            new List<CustomProcessEventTypes> { CustomProcessEventTypes.AfterCopiedToTargetFolder, CustomProcessEventTypes.AfterPublishing };

        /// <summary>
        /// Users can add and delete rows directly. With the event column, DefaultValuesNeeded
        /// starts each new row at AfterCopiedToTargetFolder.
        /// </summary>
        private static DataGridView CreateApplicationsGrid(bool withEventType)
        {
            var dgv = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = true,
                AllowUserToDeleteRows = true,
                RowHeadersVisible = true,
            };
            dgv.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = Resources.CustomProcessesControl_Enable, Width = 60 });
            dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Resources.CustomProcessesControl_ApplicationPath, Width = 260 });
            dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Resources.CustomProcessesControl_Parameters, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            if (withEventType)
            {
                var eventColumn = new DataGridViewComboBoxColumn { HeaderText = Resources.CustomProcessesControl_EventType, Width = 220 };
                eventColumn.Items.AddRange(GetEventTypes().Select(t => (object)t.GetDescription()).ToArray());
                dgv.Columns.Add(eventColumn);
                dgv.DefaultValuesNeeded += (s, e) => e.Row.Cells[3].Value = CustomProcessEventTypes.AfterCopiedToTargetFolder.GetDescription();
            }
            return dgv;
        }

        #endregion

        #region jobs

        private void FillJobs(DataGridView dgv, List<TrainJobItem> jobs)
        {
            // A null list gives an empty grid; each row is tagged with its job.
            dgv.Rows.Clear();
            (jobs ?? new List<TrainJobItem>()).ForEach(job => AddJobRow(dgv, job));
        }

        private static void AddJobRow(DataGridView dgv, TrainJobItem job)
        {
            // The values fill the three columns in order: enable, name, priority.
            int index = dgv.Rows.Add(job.Enable, job.Name, job.Priority);
            dgv.Rows[index].Tag = job;
        }

        /// <summary>
        /// Only tagged rows count, and only Enable is read from the grid; name and priority stay as
        /// the tagged job holds them, and Edit replaces that job.
        /// </summary>
        private static List<TrainJobItem> ReadJobs(DataGridView dgv)
        {
            dgv.EndEdit();
            var retval = new List<TrainJobItem>();
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.Tag is TrainJobItem job)
                {
                    job.Enable = Equals(row.Cells[0].Value, true);
                    retval.Add(job);
                }
            }
            return retval;
        }

        /// <summary>Edits the job in TrainJobControl; a new job when none is given. Returns the job, or null when cancelled.</summary>
        private TrainJobItem EditJob(TrainJobItem job, IEnumerable<TrainJobItem> jobs)
        {
            // A new job starts from an empty TrainJobItem.
            var control = new TrainJobControl(VPCCore, job ?? new TrainJobItem(), EntityClassId);
            using (var form = new StandardForm(VPCCore, control, true) { FormIcon = IconManager.Configuration })
            {
                // Cancel, or a result that is not a TrainJobItem, returns null and leaves the grid
                // unchanged.
                if (form.ShowDialog() != DialogResult.OK || !(control.GetValues() is TrainJobItem result))
                {
                    return null;
                }
                // An edited job keeps its Id. A new one gets the largest listed Id plus one, or 1
                // when the list is empty; ids 1 and 4 give 5.
                result.Id = job?.Id ?? (jobs.Any() ? jobs.Max(j => j.Id) + 1 : 1);
                return result;
            }
        }

        private Control CreateJobsPage(DataGridView dgv)
        {
            dgv.Dock = DockStyle.Fill;
            // The grid's own row adding and deleting are off, so jobs change only through the
            // dialog and the buttons below.
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = Resources.CustomProcessesControl_Enable, Width = 60 });
            dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Resources.CustomProcessesControl_JobName, ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            dgv.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Resources.CustomProcessesControl_Priority, ReadOnly = true, Width = 80 });

            var btnAdd = new Button { Text = Resources.CommonControls_Add, Dock = DockStyle.Left };
            var btnEdit = new Button { Text = Resources.CommonControls_Edit, Dock = DockStyle.Left };
            var btnRemove = new Button { Text = Resources.CommonControls_Remove, Dock = DockStyle.Left };
            btnAdd.Click += (s, e) => RunSafe(() =>
            {
                // ReadJobs runs first so a new job's Id is counted from the rows now in the grid;
                // it also copies each row's check box into its job.
                var job = EditJob(null, ReadJobs(dgv));
                if (job != null)
                {
                    AddJobRow(dgv, job);
                }
            });
            btnEdit.Click += (s, e) => RunSafe(() =>
            {
                // ReadJobs has just copied the row's check box into current, so the edited job
                // takes that Enable state before replacing the row's Tag and shown cells.
                if (dgv.CurrentRow?.Tag is TrainJobItem current && EditJob(current, ReadJobs(dgv)) is TrainJobItem job)
                {
                    job.Enable = current.Enable;
                    dgv.CurrentRow.Tag = job;
                    dgv.CurrentRow.Cells[1].Value = job.Name;
                    dgv.CurrentRow.Cells[2].Value = job.Priority;
                }
            });
            btnRemove.Click += (s, e) => RunSafe(() =>
            {
                if (dgv.CurrentRow != null)
                {
                    dgv.Rows.Remove(dgv.CurrentRow);
                }
            });
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(btnRemove);
            buttons.Controls.Add(btnEdit);
            buttons.Controls.Add(btnAdd);
            var page = new Panel { Dock = DockStyle.Fill };
            page.Controls.Add(dgv);
            page.Controls.Add(buttons);
            return page;
        }

        /// <summary>
        /// An error from a button action is shown in a message box titled with the page name
        /// instead of leaving the click handler.
        /// </summary>
        private void RunSafe(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName);
            }
        }

        #endregion

        /// <summary>
        /// Only the post-application grid gets the event column. The tabs are added in order: pre
        /// jobs, pre applications, applications, post applications, post jobs, watermarks.
        /// ShowTab's index 2 for the applications tab relies on this order.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl = new TabControl { Dock = DockStyle.Fill };
            tpPreJobs = new TabPage(Resources.PreJobsProcesses) { UseVisualStyleBackColor = true };
            tpPreApplications = new TabPage(Resources.PreApplicationsProcesses) { UseVisualStyleBackColor = true };
            tpApplications = new TabPage(Resources.ApplicationProcesses) { UseVisualStyleBackColor = true };
            tpPostApplications = new TabPage(Resources.PostApplicationsProcesses) { UseVisualStyleBackColor = true };
            tpPostJobs = new TabPage(Resources.PostJobsProcesses) { UseVisualStyleBackColor = true };
            tpWatermarks = new TabPage(Resources.WatermarkSettings) { UseVisualStyleBackColor = true };
            dgvPreJobs = new DataGridView();
            dgvPostJobs = new DataGridView();
            dgvPreApplications = CreateApplicationsGrid(false);
            dgvApplications = CreateApplicationsGrid(false);
            dgvPostApplications = CreateApplicationsGrid(true);
            SuspendLayout();

            tpPreJobs.Controls.Add(CreateJobsPage(dgvPreJobs));
            tpPreApplications.Controls.Add(dgvPreApplications);
            tpApplications.Controls.Add(dgvApplications);
            tpPostApplications.Controls.Add(dgvPostApplications);
            tpPostJobs.Controls.Add(CreateJobsPage(dgvPostJobs));
            tabControl.TabPages.AddRange(new[] { tpPreJobs, tpPreApplications, tpApplications, tpPostApplications, tpPostJobs, tpWatermarks });

            Controls.Add(tabControl);
            Name = nameof(CustomProcessesControl);
            Size = new System.Drawing.Size(650, 400);
            ResumeLayout(false);
        }
    }
}
