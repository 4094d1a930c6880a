/*
 * A page of the user's local Pack and Go settings. It shows one grid row for each entity class,
 * with combo boxes for the parent and child association levels and a tick box for leaving out the
 * publisher's attachments. The constructor keeps the given configs as the baseline, and the grid
 * shows clones of them. Rows with default values for files and items are added when those classes
 * are missing. GetValues writes the cells back into the clones and returns them in a new local
 * configuration. It also compares the session's class with the baseline to set
 * DirtyBySourceEntity.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.PackAndGo.Properties;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.ConfigControls;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.LocalConfig;

namespace Ixsato.PackAndGo.ConfigControls
{
    /// <summary>
    /// The user's local Pack and Go options: per entity class how many levels of parents and
    /// children are gathered with the selection, and whether the publisher's own attachments are
    /// left out. The control edits copies; GetValues returns the edited local configuration.
    /// </summary>
    internal class OptionsControl : BaseConfigControl
    {
        #region constructor

        /// <summary>
        /// A null configuration counts as no saved settings, so only the default rows for files and
        /// items appear.
        /// </summary>
        internal OptionsControl(PackAndGoCore pagCore, PackAndGoLocalConfiguration packAndGoLocalConfig)
            : base(pagCore.VPCCore)
        {
            this.PAGCore = pagCore;
            this.OriginalConfigs = packAndGoLocalConfig?.EntitiesAssociationsLevelsConfigs ?? new List<EntityAssociationsLevelsConfig>();
            this.InitializeComponents();
        }

        #endregion constructor

        #region methods

        private void InitializeComponents()
        {
            try
            {
                this.InitializeComponent();
                this.DisplayName = string.Format(Resources.OptionsForLocalSettings, this.PAGCore.ModuleName);
                this.BaseControl = this;
                // Both combo columns offer the description of every AssociationLevels value, in
                // enum order. The cells hold these strings, and GetValues parses them back.
                List<string> levels = Enum.GetValues(typeof(AssociationLevels)).Cast<AssociationLevels>().Select(l => l.GetDescription()).ToList();
                this.dgvParentLevelColumn.Items.AddRange(levels.ToArray());
                this.dgvChildLevelColumn.Items.AddRange(levels.ToArray());

                // Files and items are always offered, with their defaults where the user has no
                // setting yet.
                List<EntityAssociationsLevelsConfig> configs = this.OriginalConfigs.Select(c => (EntityAssociationsLevelsConfig)c.Clone()).ToList();
                // The clones leave the originals as they were, so GetValues can compare against
                // them. For example, if only an Item setting was saved, a default File row is
                // added after it.
                foreach (EntityClassIds classId in new[] { EntityClassIds.File, EntityClassIds.Item })
                {
                    if (!configs.Exists(c => c.EntitClassId == classId))
                    {
                        configs.Add(new EntityAssociationsLevelsConfig(classId));
                    }
                }
                // The saved settings come first in the grid, followed by the default rows that
                // were added.
                configs.ForEach(c => this.dgv.Rows.Add(this.AddRow(c)));
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.InitializeControlError, this.GetType().Name, MethodBase.GetCurrentMethod().Name, this.DisplayName, ex.Message), this.DisplayName);
            }
        }

        private DataGridViewRow AddRow(EntityAssociationsLevelsConfig config)
        {
            try
            {
                // Tag holds the clone that GetValues updates in place.
                DataGridViewRow row = new DataGridViewRow { Height = this.VPCCore.Utils.DataGridRowHeight, Tag = config };
                // CreateCells makes one cell for each grid column, so the cells are addressed by
                // column index.
                row.CreateCells(this.dgv);
                row.Cells[this.dgvEntityClassColumn.Index].Value = config.EntitClassId.GetDescription();
                // A combo cell's value has to be one of its column's items, and those items are
                // these same descriptions.
                row.Cells[this.dgvParentLevelColumn.Index].Value = config.PerentAssociationLevel.GetDescription();
                row.Cells[this.dgvChildLevelColumn.Index].Value = config.ChildAssociationLevel.GetDescription();
                row.Cells[this.dgvOnlyNotPublisherAttachmentsColumn.Index].Value = config.OnlyNotPublisherAttachments;
                return row;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.AddNewRowError, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// The local configuration with the edited levels. DirtyBySourceEntity tells whether the
        /// levels of the session's entity class changed, so that its entities must be gathered
        /// again.
        /// </summary>
        public sealed override object GetValues()
        {
            try
            {
                // EndEdit commits a cell that is still being edited, so a level the user just
                // picked is counted.
                this.dgv.EndEdit();
                PackAndGoLocalConfiguration retval = new PackAndGoLocalConfiguration();
                foreach (DataGridViewRow row in this.dgv.Rows)
                {
                    if (row.Tag is not EntityAssociationsLevelsConfig config)
                    {
                        continue;
                    }
                    // A cell without a value falls back to NoAssociations. Otherwise
                    // ToAssociationsLevels turns the description back into its level.
                    config.PerentAssociationLevel = row.Cells[this.dgvParentLevelColumn.Index].Value?.ToString().ToAssociationsLevels() ?? AssociationLevels.NoAssociations;
                    config.ChildAssociationLevel = row.Cells[this.dgvChildLevelColumn.Index].Value?.ToString().ToAssociationsLevels() ?? AssociationLevels.NoAssociations;
                    // Only a boxed true counts as ticked; null counts as not ticked.
                    config.OnlyNotPublisherAttachments = true.Equals(row.Cells[this.dgvOnlyNotPublisherAttachmentsColumn.Index].Value);
                    // The returned configuration holds the same clone objects. A second call to
                    // GetValues therefore updates what the first call returned.
                    retval.EntitiesAssociationsLevelsConfigs.Add(config);
                }

                // The baseline is the list given to the constructor, so a class with no saved
                // setting has no baseline.
                EntityAssociationsLevelsConfig before = this.OriginalConfigs.FirstOrDefault(c => c.EntitClassId == this.PAGCore.SourceEntityClassId);
                EntityAssociationsLevelsConfig after = retval.EntitiesAssociationsLevelsConfigs.FirstOrDefault(c => c.EntitClassId == this.PAGCore.SourceEntityClassId);
                // The result is dirty when the session's class has a row and either had no saved
                // setting or any of its three values changed. For example, if the session's class
                // is File and no File setting was saved, the default row makes it dirty even when
                // nobody touched it.
                this.DirtyBySourceEntity = after != null && (before == null
                    || before.PerentAssociationLevel != after.PerentAssociationLevel
                    || before.ChildAssociationLevel != after.ChildAssociationLevel
                    || before.OnlyNotPublisherAttachments != after.OnlyNotPublisherAttachments);
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableGettingValuesFrom, this.GetType().Name, MethodBase.GetCurrentMethod().Name, this.DisplayName, ex.Message));
            }
        }

        public sealed override Size GetControlSize()
        {
            // This matches the size set in InitializeComponent.
            return new Size(600, 200);
        }

        #endregion methods

        #region properties

        private PackAndGoCore PAGCore { get; }

        /// <summary>
        /// This is the list passed in, not a copy. The grid edits clones, so these values stay
        /// unchanged for the comparison in GetValues.
        /// </summary>
        private List<EntityAssociationsLevelsConfig> OriginalConfigs { get; }

        /// <summary>
        /// True when GetValues found the levels of the session's entity class changed.
        /// </summary>
        internal bool DirtyBySourceEntity { get; private set; }

        #endregion properties

        #region Component Designer generated code

        /// <summary>
        /// Only the entity column is read-only; the level and tick cells are edited in place, and
        /// the user cannot add or delete rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgv = new DataGridView();
            this.dgvEntityClassColumn = new DataGridViewTextBoxColumn();
            this.dgvParentLevelColumn = new DataGridViewComboBoxColumn();
            this.dgvChildLevelColumn = new DataGridViewComboBoxColumn();
            this.dgvOnlyNotPublisherAttachmentsColumn = new DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.BackgroundColor = Color.White;
            this.dgv.Columns.AddRange(new DataGridViewColumn[] {
            this.dgvEntityClassColumn,
            this.dgvParentLevelColumn,
            this.dgvChildLevelColumn,
            this.dgvOnlyNotPublisherAttachmentsColumn});
            this.dgv.Dock = DockStyle.Fill;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            // 
            // dgvEntityClassColumn
            // 
            this.dgvEntityClassColumn.HeaderText = "Entity";
            this.dgvEntityClassColumn.Name = "dgvEntityClassColumn";
            this.dgvEntityClassColumn.ReadOnly = true;
            this.dgvEntityClassColumn.Width = 100;
            // 
            // dgvParentLevelColumn
            // 
            this.dgvParentLevelColumn.HeaderText = "Parents";
            this.dgvParentLevelColumn.Name = "dgvParentLevelColumn";
            this.dgvParentLevelColumn.Width = 150;
            // 
            // dgvChildLevelColumn
            // 
            this.dgvChildLevelColumn.HeaderText = "Children";
            this.dgvChildLevelColumn.Name = "dgvChildLevelColumn";
            this.dgvChildLevelColumn.Width = 150;
            // 
            // dgvOnlyNotPublisherAttachmentsColumn
            // 
            this.dgvOnlyNotPublisherAttachmentsColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvOnlyNotPublisherAttachmentsColumn.HeaderText = "Without the publisher's attachments";
            this.dgvOnlyNotPublisherAttachmentsColumn.Name = "dgvOnlyNotPublisherAttachmentsColumn";
            // 
            // OptionsControl
            // 
            this.Controls.Add(this.dgv);
            this.Name = "OptionsControl";
            this.Size = new Size(600, 200);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
        }

        private DataGridView dgv;
        private DataGridViewTextBoxColumn dgvEntityClassColumn;
        private DataGridViewComboBoxColumn dgvParentLevelColumn;
        private DataGridViewComboBoxColumn dgvChildLevelColumn;
        private DataGridViewCheckBoxColumn dgvOnlyNotPublisherAttachmentsColumn;

        #endregion
    }
}
