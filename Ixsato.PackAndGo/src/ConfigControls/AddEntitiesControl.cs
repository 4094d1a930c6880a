/*
 * A Pack and Go configuration page that lists vault entities as rows with a tick box, an icon, a
 * name and a category. Each row keeps its EntityItem in its Tag. The rows start with the entities
 * passed in and are replaced by each search, which the button or the Enter key starts through
 * SearchingService on the session's entity class. GetValues collects the entities of the ticked
 * rows, and ValidateValues fails with a critical result when no row is ticked. Errors during setup
 * appear in a message box; errors in rows, values or validation are thrown again with the class
 * and method names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.PackAndGo.Properties;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.ConfigControls;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Services;

namespace Ixsato.PackAndGo.ConfigControls
{
    /// <summary>
    /// Searches the vault for entities of the session's class by a text and lets the user tick the
    /// ones to add to the Pack and Go list; the ticked entities are the control's values.
    /// </summary>
    internal class AddEntitiesControl : BaseConfigControl
    {
        #region constructor

        /// <summary>
        /// InitializeComponents has to run before rows are added, because it creates the grid. A
        /// null list adds no rows.
        /// </summary>
        internal AddEntitiesControl(PackAndGoCore pagCore, List<EntityItem> entities, AddingEntitiesTypes addingEntitiesType)
            : base(pagCore.VPCCore)
        {
            this.PAGCore = pagCore;
            this.AddingEntitiesType = addingEntitiesType;
            this.InitializeComponents();
            // The entities selected in the list are shown first, unticked.
            entities?.ForEach(ei => this.dgv.Rows.Add(this.AddRow(ei)));
        }

        #endregion constructor

        #region methods

        /// <summary>
        /// A failure here is shown rather than thrown, so building the control still goes on.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                this.InitializeComponent();
                // DisplayName is set early so that the error message below, and later ones, can
                // name the page.
                this.DisplayName = this.AddingEntitiesType.GetDescription();
                this.BaseControl = this;
                this.dgvEntityNameColumn.HeaderText = Resources.EntityName;
                this.dgvCheckColumn.ToolTipText = Resources.CheckEntityForPublishing;
                this.dgvIconColumn.ToolTipText = Resources.EntityIcon;
                this.dgvSourceCategoryNameColumn.ToolTipText = Resources.SourceEntityCategory;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.InitializeControlError, this.GetType().Name, MethodBase.GetCurrentMethod().Name, this.DisplayName, ex.Message), this.DisplayName);
            }
        }

        /// <summary>
        /// Lists the entities whose properties match the text, in place of the rows shown before.
        /// </summary>
        internal void SearchEntities(string text)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The search fills both counts by ref. The label shows them as found over total
                // hits, so 50 and 120 read "50 / 120".
                int entitiesCount = 0;
                int totalHits = 0;
                List<EntityItem> entities = new SearchingService(this.VPCCore).FindEntitiesBySearchCondition(this.PAGCore.SourceEntityClassId, text, null, false, ref entitiesCount, ref totalHits);
                // The rows are cleared only after the search returns. A search that throws keeps
                // the earlier rows and their ticks, while a successful one drops every earlier
                // tick.
                this.dgv.Rows.Clear();
                entities.ForEach(ei => this.dgv.Rows.Add(this.AddRow(ei)));
                this.lbCount.Text = string.Format("{0} / {1}", entitiesCount, totalHits);
            }
            finally
            {
                // The cursor is restored even when the search throws back to the click handler.
                this.Cursor = Cursors.Default;
            }
        }

        private DataGridViewRow AddRow(EntityItem ei)
        {
            try
            {
                // The entity is kept in Tag so GetValues can read it back without a lookup. The
                // cells are added in the same order as the grid columns: check, icon, name,
                // category.
                DataGridViewRow row = new DataGridViewRow { Height = this.VPCCore.Utils.DataGridRowHeight, Tag = ei };
                row.Cells.Add(new DataGridViewCheckBoxCell { Value = false });
                // An entity without an icon gets an image cell whose value is null.
                row.Cells.Add(new DataGridViewImageCell { Value = ei.EntityIcon?.ToBitmap() });
                row.Cells.Add(new DataGridViewTextBoxCell { Value = ei.ToString() });
                row.Cells.Add(new DataGridViewTextBoxCell { Value = ei.CategoryName });
                return row;
            }
            catch (Exception ex)
            {
                // The original error is wrapped with the class and method names.
                // ButtonSearch_Click shows it in a message box.
                throw new Exception(string.Format(Resources.AddNewRowError, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void ButtonSearch_Click(object sender, EventArgs e)
        {
            try
            {
                this.SearchEntities(this.tbSearch.Text);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, this.DisplayName);
            }
        }

        private void TextBoxSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // SuppressKeyPress stops the text box from handling the Enter key any further once
                // the search has been started.
                e.SuppressKeyPress = true;
                this.ButtonSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// The ticked entities.
        /// </summary>
        public sealed override object GetValues()
        {
            try
            {
                // true.Equals matches only a boxed true. A cell that is false, null or never set
                // counts as not ticked, and a row without an EntityItem tag is skipped.
                return this.dgv.Rows.Cast<DataGridViewRow>()
                    .Where(r => r.Tag is EntityItem && true.Equals(r.Cells[this.dgvCheckColumn.Index].Value))
                    .Select(r => (EntityItem)r.Tag)
                    .ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableGettingValuesFrom, this.GetType().Name, MethodBase.GetCurrentMethod().Name, this.DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Valid when at least one entity is ticked.
        /// </summary>
        public sealed override bool ValidateValues()
        {
            try
            {
                this.ResultItems.Clear();
                // GetValues returns a List of EntityItem, so this cast holds.
                if (!((List<EntityItem>)this.GetValues()).Any())
                {
                    this.ResultItems.Add(new ResultItem(this.DisplayName, Resources.HaveNotBeenCheckedAnyEntitiesForProcessing, Results.Critical, null));
                }
                // The list was cleared above, so the page is valid exactly when no result was
                // added.
                return !this.ResultItems.Any();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableValidateValues, this.GetType().Name, MethodBase.GetCurrentMethod().Name, this.DisplayName, ex.Message));
            }
        }

        public sealed override Size GetControlSize()
        {
            // This matches the size set in InitializeComponent.
            return new Size(600, 450);
        }

        #endregion methods

        #region properties

        private PackAndGoCore PAGCore { get; }

        private AddingEntitiesTypes AddingEntitiesType { get; }

        #endregion properties

        #region Component Designer generated code

        /// <summary>
        /// The filling grid is added before the top search row. Docking is applied from the last
        /// added control back, so the grid takes only the space the row leaves.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpSearch = new TableLayoutPanel();
            this.tbSearch = new TextBox();
            this.btnSearch = new Button();
            this.lbCount = new Label();
            this.dgv = new DataGridView();
            this.dgvCheckColumn = new DataGridViewCheckBoxColumn();
            this.dgvIconColumn = new DataGridViewImageColumn();
            this.dgvEntityNameColumn = new DataGridViewTextBoxColumn();
            this.dgvSourceCategoryNameColumn = new DataGridViewTextBoxColumn();
            this.tlpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpSearch
            // 
            this.tlpSearch.ColumnCount = 3;
            this.tlpSearch.RowCount = 1;
            this.tlpSearch.Dock = DockStyle.Top;
            this.tlpSearch.Height = 32;
            this.tlpSearch.Controls.Add(this.tbSearch, 0, 0);
            this.tlpSearch.Controls.Add(this.btnSearch, 1, 0);
            this.tlpSearch.Controls.Add(this.lbCount, 2, 0);
            this.tlpSearch.Name = "tlpSearch";
            // 
            // tbSearch
            // 
            this.tbSearch.Size = new Size(400, 20);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.KeyDown += new KeyEventHandler(this.TextBoxSearch_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.Size = new Size(90, 23);
            this.btnSearch.Text = "Search";
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.ButtonSearch_Click);
            // 
            // lbCount
            // 
            this.lbCount.AutoSize = true;
            this.lbCount.Anchor = AnchorStyles.Left;
            this.lbCount.Name = "lbCount";
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.BackgroundColor = Color.White;
            this.dgv.Columns.AddRange(new DataGridViewColumn[] {
            this.dgvCheckColumn,
            this.dgvIconColumn,
            this.dgvEntityNameColumn,
            this.dgvSourceCategoryNameColumn});
            this.dgv.Dock = DockStyle.Fill;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // dgvCheckColumn
            // 
            this.dgvCheckColumn.HeaderText = "";
            this.dgvCheckColumn.Width = 30;
            this.dgvCheckColumn.Name = "dgvCheckColumn";
            // 
            // dgvIconColumn
            // 
            this.dgvIconColumn.HeaderText = "";
            this.dgvIconColumn.Width = 30;
            this.dgvIconColumn.Name = "dgvIconColumn";
            this.dgvIconColumn.ReadOnly = true;
            // 
            // dgvEntityNameColumn
            // 
            this.dgvEntityNameColumn.Width = 300;
            this.dgvEntityNameColumn.Name = "dgvEntityNameColumn";
            this.dgvEntityNameColumn.ReadOnly = true;
            // 
            // dgvSourceCategoryNameColumn
            // 
            this.dgvSourceCategoryNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvSourceCategoryNameColumn.HeaderText = "Category";
            this.dgvSourceCategoryNameColumn.Name = "dgvSourceCategoryNameColumn";
            this.dgvSourceCategoryNameColumn.ReadOnly = true;
            // 
            // AddEntitiesControl
            // 
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.tlpSearch);
            this.Name = "AddEntitiesControl";
            this.Size = new Size(600, 450);
            this.tlpSearch.ResumeLayout(false);
            this.tlpSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
        }

        private TableLayoutPanel tlpSearch;
        private TextBox tbSearch;
        private Button btnSearch;
        private Label lbCount;
        private DataGridView dgv;
        private DataGridViewCheckBoxColumn dgvCheckColumn;
        private DataGridViewImageColumn dgvIconColumn;
        private DataGridViewTextBoxColumn dgvEntityNameColumn;
        private DataGridViewTextBoxColumn dgvSourceCategoryNameColumn;

        #endregion
    }
}
