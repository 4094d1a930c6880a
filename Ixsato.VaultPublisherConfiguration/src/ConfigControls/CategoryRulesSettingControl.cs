/*
 * Builds a grid of category rules by merging the vault's categories of one entity type with the
 * rules stored in the given list, and reads the check boxes back into a new list.
 * UpdateValuesBySaveConfig walks the vault categories in their order and ticks each one whose ID
 * has a checked stored rule. It then appends the stored rules the vault did not list. Each row's
 * Tag holds a clone, which GetValues updates and collects in grid order; the given list itself is
 * not modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The page of a module configuration's category rules: the vault's categories of the entity
    /// type, each with a check box; a checked category limits publishing to entities of the checked
    /// categories. Rules of the configuration whose category the vault no longer lists stay in the
    /// list. GetValues returns the rules with the check boxes' values.
    /// </summary>
    public class CategoryRulesSettingControl : BaseConfigControl
    {
        private DataGridView dgv;
        private DataGridViewCheckBoxColumn dgvCheckColumn;
        private DataGridViewTextBoxColumn dgvNameColumn;
        private DataGridViewTextBoxColumn dgvDescriptionColumn;

        public CategoryRulesSettingControl(PublisherConfigurationCore vpcCore, List<CategoryItemSettingConfiguration> config, EntityClassIds entityClassId)
            : base(vpcCore)
        {
            Config = config ?? new List<CategoryItemSettingConfiguration>();
            // EntityClassId must be set before UpdateValuesBySaveConfig because GetVaultCategories
            // filters by it.
            EntityClassId = entityClassId;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private List<CategoryItemSettingConfiguration> Config { get; }

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();
                BaseControl = this;
                DisplayName = Resources.CategoryRulesSettingControl_DisplayName;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        /// <summary>The vault's categories of this entity type; none when they cannot be read.</summary>
        private List<CategoryItemSettingConfiguration> GetVaultCategories()
        {
            try
            {
                // With no VPCCore the source is empty. NA keeps every category, and any other id
                // keeps only the categories assigned to it. Entries without a Category are dropped
                // so that the later ID comparisons have one to read.
                return (VPCCore?.BehaviourServices.Categories ?? new List<CategoryItemSettingConfiguration>())
                       .Where(c => c.Category != null && (EntityClassId == EntityClassIds.NA || c.Assignment == EntityClassId))
                       .ToList();
            }
            catch (Exception ex)
            {
                // Shown, then an empty list is returned, so the page shows only the stored rules.
                Messages.ShowErrorMessageBox(string.Format(Resources.CategoryRulesSettingControl_LoadErrorControl, DisplayName, ex.Message));
                return new List<CategoryItemSettingConfiguration>();
            }
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                dgv.Rows.Clear();
                // Stored rules without a Category are left out, so r.Category.ID below cannot meet
                // null. This copy shrinks as matches are found.
                var rules = Config.Where(c => c.Category != null).ToList();
                foreach (var category in GetVaultCategories())
                {
                    // Example: the vault lists A and B, and the stored rules are B checked and C
                    // checked. A gets an unchecked row, B a checked one, and C is appended after
                    // them by the ForEach. With two stored rules of one ID, Find takes the first
                    // and the second becomes an extra row.
                    var rule = rules.Find(r => r.Category.ID == category.Category.ID);
                    // The row shows the vault's category. Only the Checked state comes from the
                    // stored rule, and it is false when there is none.
                    AddRow((CategoryItemSettingConfiguration)category.Clone(), rule?.Checked == true);
                    rules.Remove(rule);
                }
                rules.ForEach(r => AddRow((CategoryItemSettingConfiguration)r.Clone(), r.Checked));
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        private void AddRow(CategoryItemSettingConfiguration category, bool isChecked)
        {
            try
            {
                int index = dgv.Rows.Add(isChecked, category.ToString(), category.Description);
                dgv.Rows[index].Tag = category;
                dgv.Rows[index].Height = VPCCore?.Utils.DataGridRowHeight ?? dgv.RowTemplate.Height;
            }
            catch (Exception ex)
            {
                // Rethrown so that UpdateValuesBySaveConfig shows it, and the rows after the
                // failing category are then not added.
                throw new Exception(string.Format(Resources.CategoryRulesSettingControl_UnableAddRowToDatagridForCategory, GetType().Name, MethodBase.GetCurrentMethod().Name, category, ex.Message));
            }
        }

        public sealed override object GetValues()
        {
            try
            {
                // Commits a check box that is still being edited, so the last click counts before
                // the cells are read.
                dgv.EndEdit();
                var retval = new List<CategoryItemSettingConfiguration>();
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    if (row.Tag is CategoryItemSettingConfiguration category)
                    {
                        // Comparing with a boxed true treats a null or false cell value as
                        // unchecked.
                        category.Checked = Equals(row.Cells[dgvCheckColumn.Index].Value, true);
                        retval.Add(category);
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void InitializeComponent()
        {
            dgv = new DataGridView();
            dgvCheckColumn = new DataGridViewCheckBoxColumn();
            dgvNameColumn = new DataGridViewTextBoxColumn();
            dgvDescriptionColumn = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            SuspendLayout();

            dgvCheckColumn.HeaderText = string.Empty;
            dgvCheckColumn.Width = 30;
            dgvNameColumn.HeaderText = Resources.CategoryRulesSettingControl_Category;
            dgvNameColumn.ReadOnly = true;
            dgvNameColumn.Width = 220;
            dgvDescriptionColumn.HeaderText = Resources.CommonControls_Description;
            dgvDescriptionColumn.ReadOnly = true;
            dgvDescriptionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv.Columns.AddRange(new DataGridViewColumn[] { dgvCheckColumn, dgvNameColumn, dgvDescriptionColumn });
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.Dock = DockStyle.Fill;
            dgv.Name = nameof(dgv);

            Controls.Add(dgv);
            Name = nameof(CategoryRulesSettingControl);
            Size = new System.Drawing.Size(500, 300);
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
        }
    }
}
