/*
 * Keeps a list of property conditions for one entity class in a grid, one row per condition, and
 * returns them as a list. The constructor builds the controls and fills the property drop-down
 * from the vault properties of the entity class. It then loads a clone of each stored condition
 * into a row, and the row's Tag carries that clone. Add creates a row for the selected property
 * using the first condition its type takes, and GetValues writes each row's cells back into its
 * tagged object. GetConditions supplies the stored-name and display-text pairs: they fill each
 * row's condition cell and map the chosen text back to a stored name.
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
    /// The page of a module configuration's property conditions: rows of a vault property, a
    /// condition that fits the property's type and a value, each with a check box; an entity is
    /// published only when it meets all checked conditions. Conditions are added for a property
    /// chosen from the vault's properties of the entity type, and removed. GetValues returns the
    /// conditions of the rows.
    /// </summary>
    public class ConditionRulesSettingControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private ComboBox cbProperties;
        private Button btnAdd;
        private Button btnRemove;
        /// <summary>
        /// Each row's Tag holds the ConditionItemSettingConfiguration it edits, and every cell is
        /// reached through its column's Index.
        /// </summary>
        private DataGridView dgv;
        private DataGridViewCheckBoxColumn dgvCheckColumn;
        private DataGridViewTextBoxColumn dgvPropertyColumn;
        /// <summary>
        /// Its items are set per cell in AddRow, because the conditions offered depend on each
        /// row's property type.
        /// </summary>
        private DataGridViewComboBoxColumn dgvConditionColumn;
        private DataGridViewTextBoxColumn dgvValueColumn;

        /// <summary>
        /// A null list becomes an empty one. EntityClassId must be set before InitializeComponents,
        /// which uses it to query the properties; AddCondition also stamps it on new conditions.
        /// </summary>
        public ConditionRulesSettingControl(PublisherConfigurationCore vpcCore, List<ConditionItemSettingConfiguration> config, EntityClassIds entityClassId)
            : base(vpcCore)
        {
            Config = config ?? new List<ConditionItemSettingConfiguration>();
            EntityClassId = entityClassId;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        /// <summary>
        /// UpdateValuesBySaveConfig loads clones of these items, so edits in the grid do not touch
        /// this list; GetValues returns the clones in a new list.
        /// </summary>
        private List<ConditionItemSettingConfiguration> Config { get; }

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();
                BaseControl = this;
                DisplayName = Resources.ConditionRulesSettingControl_DisplayName;
                btnAdd.Click += (s, e) => AddCondition();
                // Removes only the current row; with no current row nothing happens.
                btnRemove.Click += (s, e) =>
                {
                    if (dgv.CurrentRow != null)
                    {
                        dgv.Rows.Remove(dgv.CurrentRow);
                    }
                };
                // A failure to read the vault properties is shown but leaves the page usable with
                // an empty drop-down; a null VPCCore also gives an empty list.
                try
                {
                    var properties = VPCCore?.VaultPropertiesServices.GetPropertyCollectionByClassId(EntityClassId) ?? new List<PropertyItemSettingConfiguration>();
                    // Only properties with a VdfProperty are offered, sorted by their display
                    // text.
                    cbProperties.Items.AddRange(properties.Where(p => p.VdfProperty != null).OrderBy(p => p.ToString()).Cast<object>().ToArray());
                }
                catch (Exception ex)
                {
                    Messages.ShowErrorMessageBox(string.Format(Resources.ErrorWhileFillingTheControlWithAListOfProperties, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
                }
                // The first property is preselected so Add works at once; with none, SelectedItem
                // stays null and AddCondition does nothing.
                if (cbProperties.Items.Count > 0)
                {
                    cbProperties.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// The conditions a property of the type can take: the stored name of each (the enum member)
        /// and the text shown for it. A property without a type takes the text conditions.
        /// </summary>
        internal static List<KeyValuePair<string, string>> GetConditions(PropertyTypes propertyType)
        {
            switch (propertyType)
            {
                case PropertyTypes.Number:
                    // Distinct drops enum members that share a value, so two names for one value
                    // do not give two entries.
                    return Enum.GetValues(typeof(NumberPropertyConditions)).Cast<NumberPropertyConditions>().Distinct().Select(c => new KeyValuePair<string, string>(c.ToString(), c.GetDescription())).ToList();
                case PropertyTypes.Date:
                    return Enum.GetValues(typeof(DatePropertyConditions)).Cast<DatePropertyConditions>().Distinct().Select(c => new KeyValuePair<string, string>(c.ToString(), c.GetDescription())).ToList();
                case PropertyTypes.Boolean:
                    return Enum.GetValues(typeof(BooleanPropertyConditions)).Cast<BooleanPropertyConditions>().Distinct().Select(c => new KeyValuePair<string, string>(c.ToString(), c.GetDescription())).ToList();
                case PropertyTypes.List:
                    return Enum.GetValues(typeof(ListPropertyConditions)).Cast<ListPropertyConditions>().Distinct().Select(c => new KeyValuePair<string, string>(c.ToString(), c.GetDescription())).ToList();
                // Text, NA and any other type fall here; AddRow and GetValues pass NA for a
                // condition without a property.
                default:
                    return Enum.GetValues(typeof(StringPropertyConditions)).Cast<StringPropertyConditions>().Distinct().Select(c => new KeyValuePair<string, string>(c.ToString(), c.GetDescription())).ToList();
            }
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                // Clearing first keeps a second call from doubling the rows.
                dgv.Rows.Clear();
                // AddRow throws on failure, so one bad item stops the items after it and the
                // message box reports it.
                Config.ForEach(c => AddRow((ConditionItemSettingConfiguration)c.Clone()));
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        private void AddCondition()
        {
            if (!(cbProperties.SelectedItem is PropertyItemSettingConfiguration property))
            {
                return;
            }
            // The new condition starts at the first pair for the property's type and is checked,
            // with an empty value.
            var first = GetConditions(property.DataType).First();
            AddRow(new ConditionItemSettingConfiguration
            {
                PropItem = property,
                EntityClassId = EntityClassId,
                Condition = first.Key,
                ConditionDescription = first.Value,
                Value = string.Empty,
                Checked = true,
            });
        }

        private void AddRow(ConditionItemSettingConfiguration condition)
        {
            try
            {
                var conditions = GetConditions(condition.PropItem?.DataType ?? PropertyTypes.NA);
                // The row height comes from the core's settings when there is a core, else from
                // the grid's row template.
                var row = new DataGridViewRow { Tag = condition, Height = VPCCore?.Utils.DataGridRowHeight ?? dgv.RowTemplate.Height };
                // CreateCells gives the row its four cells before they are read by column index.
                row.CreateCells(dgv);
                var conditionCell = (DataGridViewComboBoxCell)row.Cells[dgvConditionColumn.Index];
                conditionCell.Items.AddRange(conditions.Select(c => (object)c.Value).ToArray());
                // Stored names match regardless of case; a name that is not among the type's
                // conditions gives the default pair, whose Value is null.
                var selected = conditions.FirstOrDefault(c => string.Equals(c.Key, condition.Condition, StringComparison.OrdinalIgnoreCase));
                row.Cells[dgvCheckColumn.Index].Value = condition.Checked;
                row.Cells[dgvPropertyColumn.Index].Value = condition.PropItem?.ToString();
                // An unknown stored condition therefore shows the type's first condition, which
                // GetValues then writes back as the condition.
                conditionCell.Value = selected.Value ?? conditions[0].Value;
                row.Cells[dgvValueColumn.Index].Value = condition.Value ?? string.Empty;
                dgv.Rows.Add(row);
            }
            catch (Exception ex)
            {
                // The error is rethrown wrapped with the inner message, so
                // UpdateValuesBySaveConfig's handler reports it.
                throw new Exception(string.Format(Resources.CommonControls_AddNewRowToDataGridError, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        public sealed override object GetValues()
        {
            try
            {
                // EndEdit commits a cell still being edited, so a just-typed value or a
                // just-clicked check box is read.
                dgv.EndEdit();
                var retval = new List<ConditionItemSettingConfiguration>();
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    // Only rows tagged with a condition are returned; AddRow tags every row it
                    // creates.
                    if (!(row.Tag is ConditionItemSettingConfiguration condition))
                    {
                        continue;
                    }
                    var description = row.Cells[dgvConditionColumn.Index].Value as string;
                    // The shown text is mapped back to its stored name by exact match; when
                    // nothing matches, Condition and ConditionDescription keep their earlier
                    // values.
                    var selected = GetConditions(condition.PropItem?.DataType ?? PropertyTypes.NA).FirstOrDefault(c => c.Value == description);
                    // Only a boolean true counts as checked; null or any other value gives false.
                    condition.Checked = Equals(row.Cells[dgvCheckColumn.Index].Value, true);
                    if (selected.Key != null)
                    {
                        condition.Condition = selected.Key;
                        condition.ConditionDescription = selected.Value;
                    }
                    condition.Value = row.Cells[dgvValueColumn.Index].Value as string ?? string.Empty;
                    // A condition stored without an entity class takes the page's class.
                    if (condition.EntityClassId == EntityClassIds.NA)
                    {
                        condition.EntityClassId = EntityClassId;
                    }
                    retval.Add(condition);
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Places the property drop-down and the two 90-pixel buttons in a 30-pixel top row, with
        /// the grid spanning all three columns below. The grid's own row adding and deleting are
        /// off, so rows change only through Add and Remove.
        /// </summary>
        private void InitializeComponent()
        {
            tlpMain = new TableLayoutPanel();
            cbProperties = new ComboBox();
            btnAdd = new Button();
            btnRemove = new Button();
            dgv = new DataGridView();
            dgvCheckColumn = new DataGridViewCheckBoxColumn();
            dgvPropertyColumn = new DataGridViewTextBoxColumn();
            dgvConditionColumn = new DataGridViewComboBoxColumn();
            dgvValueColumn = new DataGridViewTextBoxColumn();
            tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            SuspendLayout();

            tlpMain.ColumnCount = 3;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Controls.Add(cbProperties, 0, 0);
            tlpMain.Controls.Add(btnAdd, 1, 0);
            tlpMain.Controls.Add(btnRemove, 2, 0);
            tlpMain.Controls.Add(dgv, 0, 1);
            tlpMain.SetColumnSpan(dgv, 3);

            cbProperties.DropDownStyle = ComboBoxStyle.DropDownList;
            cbProperties.Dock = DockStyle.Fill;
            btnAdd.Text = Resources.CommonControls_Add;
            btnAdd.Dock = DockStyle.Fill;
            btnRemove.Text = Resources.CommonControls_Remove;
            btnRemove.Dock = DockStyle.Fill;

            dgvCheckColumn.HeaderText = string.Empty;
            dgvCheckColumn.Width = 30;
            dgvPropertyColumn.HeaderText = Resources.ConditionRulesSettingControl_Property;
            dgvPropertyColumn.ReadOnly = true;
            dgvPropertyColumn.Width = 180;
            dgvConditionColumn.HeaderText = Resources.ConditionRulesSettingControl_Condition;
            dgvConditionColumn.Width = 150;
            dgvValueColumn.HeaderText = Resources.ConditionRulesSettingControl_Value;
            dgvValueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv.Columns.AddRange(new DataGridViewColumn[] { dgvCheckColumn, dgvPropertyColumn, dgvConditionColumn, dgvValueColumn });
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.RowHeadersVisible = false;
            dgv.Dock = DockStyle.Fill;
            dgv.Name = nameof(dgv);

            Controls.Add(tlpMain);
            Name = nameof(ConditionRulesSettingControl);
            Size = new System.Drawing.Size(600, 300);
            tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
        }
    }
}
