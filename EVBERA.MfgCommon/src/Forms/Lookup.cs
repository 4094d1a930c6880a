/*
 * A Windows Forms control that shows a read-only grid of rows, from a DataTable passed in or from
 * the SELECT command of an IDbDataAdapter, with a row of filter controls over the columns. Setting
 * the grid's data source builds one LookupFilter per column, restores a saved column layout under
 * a layout alias and updates a row-count status line. Filter edits restart a timer; when it ticks,
 * FiltersLoop joins the filled filters with AND and the result becomes either the DataView
 * RowFilter of the in-memory table or a WHERE clause on the wrapped adapter query, which is run
 * again. Layout changes move the filters over their columns and save the layout, except while a
 * load is running. Clicks, double-clicks and the Enter key on cells reach subscribers as the
 * current row keyed by column name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace EVBERA.MfgCommon.Forms
{

    /// <summary>
    /// Whether _DataAdapter is null decides, across the class, between filtering in memory and
    /// re-querying the database.
    /// </summary>
    public class Lookup : UserControl
    {

        // This component allows an application to have a database lookup grid
        // Allows filtering after loading data to the grid by specifying table and column names
        //
        // Fields
        //
        private IDbDataAdapter _DataAdapter;
        /// <summary>
        /// Key under which Utils saves and restores the grid layout; the shorter overloads use the
        /// calling assembly's name.
        /// </summary>
        private string _LayoutAlias;
        // Optional titles for columns
        public string[] _DisplayNames;
        /// <summary>
        /// Header tooltips, matched to columns by index like _DisplayNames; blank or missing
        /// entries leave that header unchanged.
        /// </summary>
        public string[] _DisplayNameToolTips;
        /// <summary>
        /// The adapter's original SELECT wrapped as a derived table named wrap; every filtered
        /// re-query nests this string once more.
        /// </summary>
        private string _FullSQLQuery;
        /// <summary>
        /// Start time for the seconds shown in the status line; reset on each population and each
        /// query.
        /// </summary>
        private DateTime _TimingStart;
        /// <summary>
        /// True while a query or a layout restore runs; ResizeForStatusStrip returns at once then,
        /// so it neither saves the layout nor moves filters mid-load.
        /// </summary>
        private bool load_event_running;

        // Optional setting: postpone filter applying until specified amount of milliseconds pass since user interaction
        public int _ApplyFilterDelay = 1200;

        /// <summary>
        /// Raised on a cell double-click and on Enter in the grid.
        /// </summary>
        public event EventHandler<LookupPickEventArgs> OnDataRowDoubleClick;

        /// <summary>
        /// Raised on a single mouse click on a data cell, carrying the button that was pressed.
        /// </summary>
        public event EventHandler<LookupPickEventArgs> OnDataRowClick;

        public event EventHandler<LookupFilterDoubleClickEventArgs> OnFilterDoubleClick;

        // Filters, one per column, created when data is shown
        public LookupFilter[] _Filters;
        /// <summary>
        /// When false, each text filter also matches the value after Gadgets.RemoveDiacritics,
        /// joined to the plain match by OR.
        /// </summary>
        public bool _FilterDiacriticsSensitive;
        /// <summary>
        /// When true, the column is wrapped in _FilterQueryUppercaseKeyword and the typed value is
        /// upper-cased before the LIKE comparison.
        /// </summary>
        public bool _FilterCaseSensitive;
        public string _FilterQueryUppercaseKeyword = "UPPER";
        /// <summary>
        /// Vertical offset passed to each filter's SetControlBounds: the row height when any filter
        /// has a second control, else 0; -1 until the first layout pass.
        /// </summary>
        private Int32 _FilterQueryTopOffset = -1;

        /// <summary>
        /// Format string applied to DateTime columns after each load; empty leaves their default
        /// format.
        /// </summary>
        private string _FormatDateTime = string.Empty;

        /// <summary>
        /// Filter control that last raised a refresh or reset; focus goes back to it after the
        /// filter is applied.
        /// </summary>
        private Control _FilterTriggersLastControl;
        /// <summary>
        /// Set by a horizontal scroll so the next grid paint moves the filters to the new column
        /// positions.
        /// </summary>
        private bool _ApplyQueryTopOffsetOnPaint;
        /// <summary>
        /// Blocks layout saving until the stored layout has been restored for the current data
        /// source.
        /// </summary>
        private bool _firstLayout = true;


        //
        // Constructor
        //
        public Lookup()
        {
            // This call is required by the Windows.Forms Designer
            InitializeComponent();

            // Clear old data
            _DataAdapter = null;
            _FullSQLQuery = null;
        }


        //
        // Populate
        //
        public void _PopulateByDataAdapter(IDbDataAdapter DbDataAdapter, bool InitiateEmpty)
        {
            // GetCallingAssembly here names the assembly that called this overload, and that name
            // becomes the layout alias.
            _PopulateByDataAdapter(DbDataAdapter, InitiateEmpty, System.Reflection.Assembly.GetCallingAssembly().GetName().Name);
        }

        public void _PopulateByDataAdapter(IDbDataAdapter DbDataAdapter, bool InitiateEmpty, string layoutAlias)
        {
            _LayoutAlias = layoutAlias;
            _TimingStart = DateTime.Now;

            _DataAdapter = DbDataAdapter;
            // Wrapping the caller's SELECT lets filters add a plain WHERE on the result's column
            // names whatever the inner query contains; e.g. SELECT a FROM t becomes SELECT * FROM
            // ( SELECT a FROM t ) AS wrap, with line breaks inside the parentheses.
            _FullSQLQuery = string.Format("SELECT * FROM (\r\n{0}\r\n) AS wrap", _DataAdapter.SelectCommand.CommandText);

            if (InitiateEmpty)
            {
                // WHERE 1 = 0 returns no rows but still the column schema, so the grid and its
                // filters are built without loading data.
                FullSQLQueryPopulate(_FullSQLQuery + " WHERE 1 = 0");
            }
            else if (FiltersHaveUserInput())
            {
                // Filters still holding text from an earlier population are applied straight to
                // the new query instead of loading every row first.
                FilterTriggersUltimate();
            }
            else
            {
                FullSQLQueryPopulate(_FullSQLQuery);
            }
        }

        public string _Format_DateTime
        {
            get
            {
                return _FormatDateTime;
            }

            set
            {
                _FormatDateTime = value;
            }
        }

        public void _PopulateByTable(DataTable table)
        {
            // As in the adapter overload, the calling assembly's name becomes the layout alias.
            _PopulateByTable(table, System.Reflection.Assembly.GetCallingAssembly().GetName().Name);
        }

        public void _PopulateByTable(DataTable table, string layoutAlias)
        {
            _LayoutAlias = layoutAlias;
            _TimingStart = DateTime.Now;

            // Setting the grid's source raises DataSourceChanged, which builds filters and
            // restores the layout before the date format below is applied; filtering uses this
            // table's DefaultView as long as _DataAdapter is null.
            DataSource = table;
            DataSourceModified();
        }

        private void FullSQLQueryPopulate(string NewFullSQLQuery)
        {
            // Suppresses ResizeForStatusStrip, and so layout saving, while the new table arrives.
            load_event_running = true;

            _TimingStart = DateTime.Now;

            if (_DataAdapter != null)
            {
                // The adapter's command text is set for this query only and put back afterwards,
                // so the caller's original SELECT stays on the adapter.
                string originalCommandText = _DataAdapter.SelectCommand.CommandText;
                _DataAdapter.SelectCommand.CommandText = NewFullSQLQuery;

                try
                {
                    // The returned table replaces the grid source; DataSourceChanged then rebuilds
                    // filters only if the columns differ, so typed filter values survive a
                    // re-query.
                    DataSource = DbData.GetDataTable(_DataAdapter);
                }
                finally
                {
                    _DataAdapter.SelectCommand.CommandText = originalCommandText;
                }
                DataSourceModified();
            }
            else
            {
                throw new Exception("Lookup: no database query initiated");
            }

            load_event_running = false;
        }

        private void DataSourceModified()
        {
            try
            {
                // Only DateTime columns get the format; a blank _Format_DateTime changes nothing,
                // and any error while styling is ignored so a load never fails here.
                if (!string.IsNullOrWhiteSpace(_Format_DateTime))
                {
                    foreach (DataGridViewColumn col in _DataGridView.Columns)
                    {
                        if (col.ValueType == typeof(DateTime))
                            col.DefaultCellStyle.Format = _Format_DateTime;
                    }
                }
            }
            catch
            {
            }
        }

        //
        // Populate data table in data grid view
        //
        private DataTable DataSource
        {
            // Null when the grid has no source or its source is not a DataTable.
            get
            {
                if (_DataGridView.DataSource != null)
                {
                    return _DataGridView.DataSource as DataTable;
                }
                else
                {
                    return null;
                }
            }

            set
            {
                _DataGridView.DataSource = value;
            }
        }


        //
        // Return selected row as dictionary with column alias
        //
        public Dictionary<string, object> _SelectedDataRow
        {
            get
            {
                Dictionary<string, object> result = null;

                if (DataSource != null && _DataGridView.CurrentCell != null)
                {
                    // Keys compare case-insensitively, so callers need not match column casing;
                    // two columns with the same DataPropertyName would make Add throw.
                    result = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);

                    for (int i = 0, loopTo = _DataGridView.CurrentRow.Cells.Count - 1; i <= loopTo; i++)
                    {
                        // Keyed by DataPropertyName, the source column name, not by header text
                        // from _DisplayNames, so renamed headers leave the keys unchanged.
                        result.Add(_DataGridView.CurrentRow.Cells[i].OwningColumn.DataPropertyName, _DataGridView.CurrentRow.Cells[i].Value);
                    }
                }

                // Null when there is no data or no current cell.
                return result;
            }
        }

        //
        // Check whether the user has typed into any filter
        //
        private bool FiltersHaveUserInput()
        {
            // True when any first or second filter control has non-empty text; no source or no
            // filters gives false. The text is not trimmed here, so a single space counts as
            // input.
            bool result = false;

            if (DataSource != null && _Filters != null)
            {
                if (_Filters.Any(x => !string.IsNullOrEmpty(x.Control.Text)) || _Filters.Any(x => x.Control2nd != null && !string.IsNullOrEmpty(x.Control2nd.Text)))
                {
                    result = true;
                }
            }

            return result;
        }

        //
        // Raise events
        //
        private void RaiseLookupPickEvent(LookupPickEventArgs e)
        {
            OnDataRowDoubleClick?.Invoke(this, e);
        }

        private void RaiseLookupClickEvent(LookupPickEventArgs e)
        {
            OnDataRowClick?.Invoke(this, e);
        }

        private void RaiseLookupFilterDoubleClick(LookupFilterDoubleClickEventArgs e)
        {
            OnFilterDoubleClick?.Invoke(this, e);
        }


        //
        // Clear filters
        //
        public void ClearFilters()
        {
            // With no filters yet this does nothing, not even a reload.
            if (_Filters != null)
            {
                foreach (LookupFilter Filter in _Filters)
                {
                    Filter.Clear();
                }

                // Applied at once rather than through the timer, so the unfiltered result returns
                // without the delay.
                FilterTriggersUltimate();
            }
        }

        /// <summary>
        /// Filters are created while _Filters is null; a new data source with other columns
        /// removes the old filters and creates new ones.
        /// </summary>
        private void InitializeOrDestroyFilters()
        {
            // Remove filters
            if (_DataGridView.DataSource == null || (_Filters != null && (_Filters.Length != DataSource.Columns.Count || Enumerable.Range(0, _Filters.Length).Any(i => _Filters[i].Name != DataSource.Columns[i].ColumnName))))
            {
                // Reached when the grid lost its source, or the new table differs in column count
                // or in the column name at any index; e.g. filters a,b against columns a,c are
                // rebuilt, while a,b against a,b are kept with their typed values.
                if (_Filters != null)
                {
                    for (int i = _Filters.Length - 1; i >= 0; i += -1)
                    {
                        // Remove events
                        _Filters[i].OnRefresh -= _FilterTriggersLastIntervalElapsed;

                        // Remove controls
                        if (_Filters[i].Control != null)
                        {
                            Controls.Remove(_Filters[i].Control);
                        }

                        if (_Filters[i].Control2nd != null)
                        {
                            Controls.Remove(_Filters[i].Control2nd);
                        }
                    }

                    // Nulling here lets the block below build filters for the new columns.
                    _Filters = null;
                }
            }
            // Initialize filters if they are not
            if (_Filters == null && _DataGridView.DataSource != null)
            {
                // One filter per source column, index-aligned; ResizeForStatusStrip pairs grid
                // column i with _Filters[i].
                _Filters = new LookupFilter[DataSource.Columns.Count];

                for (int i = 0, loopTo = DataSource.Columns.Count - 1; i <= loopTo; i++)
                {
                    // The column's CLR type picks the filter kind: bool, DateTime, the numeric
                    // types, text-like types (byte, char, string, Guid), and everything else
                    // Other, which FiltersLoop skips.
                    Type type = DataSource.Columns[i].DataType;

                    // Setup filter
                    if (type == typeof(bool))
                    {
                        _Filters[i] = new LookupFilter(LookupFilterTypes.Bool, i, DataSource.Columns[i].ColumnName);
                    }
                    else if (type == typeof(DateTime))
                    {
                        _Filters[i] = new LookupFilter(LookupFilterTypes.Date, i, DataSource.Columns[i].ColumnName);
                    }
                    else if (type == typeof(decimal) || type == typeof(double) || type == typeof(Int16) || type == typeof(Int32) || type == typeof(Int64) || type == typeof(SByte) || type == typeof(Single) || type == typeof(UInt16) || type == typeof(UInt32) || type == typeof(UInt64))
                    {
                        _Filters[i] = new LookupFilter(LookupFilterTypes.Number, i, DataSource.Columns[i].ColumnName);
                    }
                    else if (type == typeof(byte) || type == typeof(char) || type == typeof(string) || type == typeof(Guid))
                    {
                        _Filters[i] = new LookupFilter(LookupFilterTypes.Text, i, DataSource.Columns[i].ColumnName);
                    }
                    else
                    {
                        _Filters[i] = new LookupFilter(LookupFilterTypes.Other, i, DataSource.Columns[i].ColumnName);
                    }

                    // Place user control
                    if (_Filters[i].Control != null)
                    {
                        // Provisional positions, 20 pixels apart per column; ResizeForStatusStrip
                        // later sets the real bounds over each column.
                        _Filters[i].Control.Location = new System.Drawing.Point(i * 20, 30);
                        Controls.Add(_Filters[i].Control);
                    }

                    if (_Filters[i].Control2nd != null)
                    {
                        // A second control starts on the upper row at y 0, above the first control
                        // at y 30.
                        _Filters[i].Control2nd.Location = new System.Drawing.Point(i * 20, 0);
                        Controls.Add(_Filters[i].Control2nd);
                    }

                    // Add events
                    _Filters[i].OnRefresh += _FilterTriggersLastIntervalElapsed;
                    _Filters[i].OnDoubleClick += LookupFilterDoubleClick;
                    _Filters[i].OnResetFilter += _FilterResetClick;
                }
            }
        }

        private void LookupFilterDoubleClick(object sender, EventArgs e)
        {
            // The filter's arguments are passed on as LookupFilterDoubleClickEventArgs; arguments
            // of another type arrive as null.
            RaiseLookupFilterDoubleClick(e as LookupFilterDoubleClickEventArgs);
        }

        private void _FilterTriggersLastIntervalElapsed(object sender, EventArgs e)
        {
            // Stopping, resetting Interval from _ApplyFilterDelay and restarting makes the delay
            // count from the latest edit; with 1200 ms, three keystrokes 500 ms apart apply the
            // filter once, 1200 ms after the third. The designer's 2000 ms interval is replaced
            // here.
            _DataTimer.Stop();
            _FilterTriggersLastControl = sender as Control;

            // Postpone application
            _DataTimer.Interval = _ApplyFilterDelay;
            _DataTimer.Start();
        }

        private void _FilterResetClick(object sender, EventArgs e)
        {
            _DataTimer.Stop();
            _FilterTriggersLastControl = sender as Control;
            // A reset skips the delay and re-filters at once.
            FilterTriggersUltimate();
        }

        private void FilterTriggersUltimate()
        {
            // Declared outside the try so the error dialog can show the clause that was built.
            string whereClause = string.Empty;
            try
            {
                // Stop filter timer
                _DataTimer.Stop();

                // No adapter means the table is held in memory, so filtering is a DataView
                // RowFilter with no database round trip.
                if (_DataAdapter == null)
                {
                    // Filter internal data table

                    whereClause = FiltersLoop(LookupFilterSyntax.RowFilter);
                    ((DataTable)_DataGridView.DataSource).DefaultView.RowFilter = whereClause;
                    // Refreshed here because setting RowFilter does not replace the data source,
                    // so DataSourceChanged does not update the count.
                    FilterReportTimerUltimate();
                }
                else
                {
                    // Re-query
                    whereClause = FiltersLoop(LookupFilterSyntax.WhereClause);
                    // The full query is nested once more with the clause; e.g. a filter [Qty] >= 5
                    // gives SELECT * FROM ( SELECT * FROM (...) AS wrap ) AS wrap WHERE [Qty] >=
                    // 5, and an empty clause re-runs the full query.
                    string query = string.Format("SELECT * FROM ( {0} ) AS wrap {1}", _FullSQLQuery, whereClause);

                    // Preserve sorting and scroll position
                    using (LookupSortAndScroll sortscroll = new LookupSortAndScroll(_DataGridView))
                    {
                        // Saved before the grid receives a new table and restored after it, so
                        // sort order and scroll position carry over to the re-queried rows.
                        sortscroll.Save();
                        FullSQLQueryPopulate(query);
                        sortscroll.Restore();
                    }
                }

                if (_FilterTriggersLastControl != null)
                {
                    // Returns focus to the filter control the user last used.
                    _FilterTriggersLastControl.Focus();
                }
            }
            catch (Exception ex)
            {
                // Errors from building or running the filter are shown with the clause and stack
                // trace and are not rethrown.
                using (MsgBoxMultiLine messagebox = new MsgBoxMultiLine(string.Format("There was an error while executing query:\r\n{0}\r\n\r\nStack trace:\r\n{1}", whereClause, ex.StackTrace), "Error"))
                {
                    messagebox.ShowDialog();
                }
            }
        }


        //
        // Grid events
        //

        private void DataGridView_VisibleChanged(object sender, EventArgs e)
        {
            // Wired to RowHeadersWidthChanged; a wider row header shifts every column, so the
            // filters are moved.
            ResizeForStatusStrip();
        }

        /// <summary>
        /// Column reorders and width changes move the filters and save the layout.
        /// </summary>
        private void DataGridView_Layout(object sender, DataGridViewColumnEventArgs e)
        {
            ResizeForStatusStrip();
        }

        private void Lookup_Resize(object sender, EventArgs e)
        {
            ResizeForStatusStrip();
        }

        private void DataGridView_DataSourceChanged(object sender, EventArgs e)
        {
            // Initialize or destroy filters
            InitializeOrDestroyFilters();
            // Positions filters for the new columns; a layout save happens here only when
            // _firstLayout is already false.
            ResizeForStatusStrip();
            DataGridView_DataSourceDisplayNameOverride();

            if (DataSource == null)
            {
                _firstLayout = true;
            }
            else
            {
                // Keeps the column events raised by the restore from saving a half-applied layout.
                load_event_running = true;
                Utils.DataGridViewRestore(_DataGridView, _LayoutAlias);
                load_event_running = false;
                // Places filters over the restored column widths and order; saving is allowed only
                // from the next layout change on.
                ResizeForStatusStrip();
                _firstLayout = false;
            }

            FilterReportTimerUltimate();
        }

        private void FilterReportTimerUltimate()
        {
            // Update status of amount of records shown
            if (_DataAdapter == null)
            {
                // Fast internal filter
                toolStripStatusLabel1.Text = string.Format("{0} row(s) shown...", _DataGridView.Rows.Count);
            }
            else
            {
                // E.g. 150 rows with _TimingStart 350 ms ago shows "150 row(s) shown (0.35
                // seconds)"; the time runs from population or query start, so it includes loading
                // and layout restore.
                toolStripStatusLabel1.Text = string.Format("{0} row(s) shown ({1} seconds)", _DataGridView.Rows.Count, (DateTime.Now - _TimingStart).TotalMilliseconds / 1000.0);
            }
        }

        private void DataGridView_DataSourceDisplayNameOverride()
        {
            // Alter displayed column names, only if there is an active datasource being displayed

            if (DataSource is object && _DisplayNames is object)
            {
                // Names match columns by index; extra names are ignored, and missing or blank ones
                // leave the existing header.
                for (int i = 0, loopTo = DataSource.Columns.Count - 1; i <= loopTo; i++)
                {
                    if (i < _DisplayNames.Length)
                    {
                        if (!string.IsNullOrWhiteSpace(_DisplayNames[i]))
                        {
                            _DataGridView.Columns[i].HeaderText = _DisplayNames[i];
                        }
                    }
                }
            }

            if (DataSource is object && _DisplayNameToolTips is object)
            {
                for (int i = 0, loopTo1 = DataSource.Columns.Count - 1; i <= loopTo1; i++)
                {
                    if (i < _DisplayNameToolTips.Length)
                    {
                        if (!string.IsNullOrWhiteSpace(_DisplayNameToolTips[i]))
                        {
                            _DataGridView.Columns[i].HeaderCell.ToolTipText = _DisplayNameToolTips[i];
                        }
                    }
                }
            }
        }

        private void DataGridView_DataDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1 and raise nothing.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            // Reported as the left button, since double-click arguments carry no button.
            RaiseLookupPickEvent(new LookupPickEventArgs(_SelectedDataRow, DataSource.Columns[e.ColumnIndex].ColumnName, MouseButtons.Left));
        }

        private void DataGridView_DataClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            RaiseLookupClickEvent(new LookupPickEventArgs(_SelectedDataRow, DataSource.Columns[e.ColumnIndex].ColumnName, e.Button));
        }

        private void DataGridView_Enter(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;

            // Enter on an empty grid raises nothing; otherwise the current row is picked with an
            // empty column name.
            if (_DataGridView.Rows.Count < 1)
                return;

            RaiseLookupPickEvent(new LookupPickEventArgs(_SelectedDataRow, string.Empty, MouseButtons.None));
        }

        private void _DataGridView_Sorted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds one condition per filled filter and joins them with AND; RowFilter mode returns
        /// the bare expression, the SQL mode prefixes WHERE, and with nothing filled the result is
        /// an empty string.
        /// </summary>
        private string FiltersLoop(LookupFilterSyntax mode)
        {
            List<string> filters = new List<string>();

            string value = null;

            // Loop through all columns
            foreach (LookupFilter filter in _Filters)
            {
                // Check if control is filled
                switch (filter.Type)
                {
                    case LookupFilterTypes.Bool:
                        {
                            // Indeterminate means no filter; checked compares the column to 1,
                            // unchecked to 0.
                            var checkbox = filter.Control as CheckBox;
                            if (checkbox.CheckState == CheckState.Indeterminate)
                                continue;

                            filters.Add(string.Format("[{0}] = {1}", filter.Name, checkbox.CheckState == CheckState.Checked ? 1 : 0));
                            break;
                        }

                    case LookupFilterTypes.Number:
                        {
                            // The first box is the inclusive lower bound and the second the
                            // inclusive upper bound; a comma in the number's string form becomes a
                            // dot, e.g. 2,5 under a comma culture is written as 2.5.
                            if (filter.Control.Text.Trim().Length > 0)
                                filters.Add(string.Format("[{0}] >= {1}", filter.Name, Conversions.ToDouble(filter.Control.Text).ToString().Replace(',', '.')));
                            if (filter.Control2nd.Text.Trim().Length > 0)
                                filters.Add(string.Format("[{0}] <= {1}", filter.Name, Conversions.ToDouble(filter.Control2nd.Text).ToString().Replace(',', '.')));
                            break;
                        }

                    case LookupFilterTypes.Date:
                        {
                            DateTime dtValue;
                            var datePicker = filter.Control as DateTimePicker;
                            var datePicker2nd = filter.Control2nd as DateTimePicker;
                            // Each picker counts only when its check box is ticked; the time of
                            // day is dropped so both bounds are whole dates, inclusive.
                            if (datePicker.Checked)
                            {
                                dtValue = datePicker.Value.Date;
                                // RowFilter mode uses an invariant-culture literal in # signs,
                                // month first, then day, then four-digit year; the SQL form comes
                                // from DbData.GetStringValueForDatabaseInsert.
                                value = mode == LookupFilterSyntax.RowFilter ? string.Format(CultureInfo.InvariantCulture, "#{0:MM/dd/yyyy}#", dtValue) : DbData.GetStringValueForDatabaseInsert(dtValue, false);
                                filters.Add(string.Format("[{0}] >= {1}", filter.Name, value));
                            }

                            if (datePicker2nd.Checked)
                            {
                                dtValue = datePicker2nd.Value.Date;
                                value = mode == LookupFilterSyntax.RowFilter ? string.Format(CultureInfo.InvariantCulture, "#{0:MM/dd/yyyy}#", dtValue) : DbData.GetStringValueForDatabaseInsert(dtValue, false);
                                filters.Add(string.Format("[{0}] <= {1}", filter.Name, value));
                            }

                            break;
                        }

                    case LookupFilterTypes.Text:
                        {
                            // Blank or all-space text adds nothing, but a non-blank value keeps
                            // its own spaces.
                            if (filter.Control.Text.Trim().Length > 0)
                            {
                                value = filter.Control.Text;

                                // ApplyWildcard adds * at the start, end or both unless one is
                                // already there; e.g. abc with BeforeAndAfter becomes *abc*, which
                                // the next step turns into %abc%.
                                if (filter.ApplyWildcard == Wildcards.BeforeAndAfter || filter.ApplyWildcard == Wildcards.BeforeOnly)
                                {
                                    if (!value.StartsWith("*"))
                                        value = "*" + value;
                                }

                                if (filter.ApplyWildcard == Wildcards.BeforeAndAfter || filter.ApplyWildcard == Wildcards.AfterOnly)
                                {
                                    if (!value.EndsWith("*"))
                                        value = value + "*";
                                }

                                // The user wildcards * and ? become the LIKE forms % and _, so a?c
                                // matches abc or a1c.
                                value = value.Replace('*', '%').Replace('?', '_');

                                // Column expression used in the comparison
                                string tcolumn_query = string.Format("[{0}]", filter.Name);
                                if (_FilterCaseSensitive)
                                {
                                    // Alter query if case sensitive
                                    tcolumn_query = string.Format("{0} ({1})", _FilterQueryUppercaseKeyword, tcolumn_query);

                                    // Always upper if case sensitive
                                    value = value.ToUpper();
                                }

                                // Create filter by comparing to no diacritics column, or diacritics column
                                if (_FilterDiacriticsSensitive)
                                {
                                    // The value becomes a literal in the condition through
                                    // DbData.GetStringValueForDatabaseInsert.
                                    filters.Add(string.Format("{0} LIKE {1}", tcolumn_query, DbData.GetStringValueForDatabaseInsert(value, false)));
                                }
                                else
                                {
                                    // The column matches either the typed value or its
                                    // Gadgets.RemoveDiacritics form.
                                    filters.Add(string.Format("({0} LIKE {1} OR {0} LIKE {2})", tcolumn_query, DbData.GetStringValueForDatabaseInsert(value, false), DbData.GetStringValueForDatabaseInsert(Gadgets.RemoveDiacritics(value), false)));
                                }
                            }

                            break;
                        }

                    default:
                        {
                            // Other columns get no condition.
                            break;
                        }
                }
            }

            string result = string.Empty;

            // Check if any filters are found
            if (filters.Count > 0)
            {
                // E.g. [Active] = 1 and [Qty] >= 5 become [Active] = 1 AND [Qty] >= 5.
                result = string.Join(" AND ", filters.ToArray());

                // Apply WHERE if it's an SQL clause
                if (mode != LookupFilterSyntax.RowFilter)
                {
                    result = "WHERE " + result;
                }
            }

            return result;
        }

        private void FilterTriggersElapsed(object sender, EventArgs e)
        {
            // Timer tick once the delay has passed since the last filter edit.
            FilterTriggersUltimate();
        }


        //
        // Control book keeping
        //

        private void _DataGridView_Paint(object sender, PaintEventArgs e)
        {
            // Setting _FilterQueryTopOffset only works after the grid has been painted
            // and the current view offset position has been established
            if (_ApplyQueryTopOffsetOnPaint)
            {
                // Cleared first so the repaints caused by moving filters do not run the layout
                // again.
                _ApplyQueryTopOffsetOnPaint = false;
                ResizeForStatusStrip();
            }
        }

        //
        // Status message
        //
        private ToolStripStatusLabel toolStripStatusLabel1;

        //
        // Popup context menu
        //
        private ToolStripMenuItem _ContextMenuStrip_ResetLayout;
        /// <summary>
        /// Shown on a right-click of the control; its one item resets the grid layout.
        /// </summary>
        public ContextMenuStrip _ContextMenuStrip;

        private void _ContextMenuStrip_ResetLayout_Click(object sender, EventArgs e)
        {
            Utils.DataGridViewReset(_DataGridView);
        }

        /// <summary>
        /// Subscribed on the control itself, so sender is this Lookup; the menu point adds the
        /// click position, the control's location and its form's location.
        /// </summary>
        private void DataGridView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Cast sender to user control
                UserControl UserControl = sender as UserControl;

                // Popup context menu
                _ContextMenuStrip.Show(new System.Drawing.Point { X = e.X + Location.X + UserControl.ParentForm.Location.X, Y = e.Y + Location.Y + UserControl.ParentForm.Location.Y });
            }
        }

        private void _DataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            // Vertical scrolling moves no columns, so only horizontal scrolling needs the filters
            // moved.
            if (e.ScrollOrientation != ScrollOrientation.HorizontalScroll)
                return;

            _ApplyQueryTopOffsetOnPaint = true;
        }

        /// <summary>
        /// Places the grid below the filter rows and above the status strip and lays each filter
        /// over its column, saving the layout first when allowed.
        /// </summary>
        private void ResizeForStatusStrip()
        {
            if (load_event_running)
            {
                return;
            }

            // Set offset for search grid and status bar
            // Also set offset for filter boxes

            if (_DataGridView.DataSource != null)
            {
                // Save the grid layout once the stored layout has been restored
                if (!_firstLayout)
                {
                    Utils.DataGridViewSave(_DataGridView, _LayoutAlias);
                }

                if (_Filters != null)
                {
                    // Filter row height follows the grid's row height, 24 from the designer.
                    int headerHeight = _DataGridView.RowTemplate.Height;

                    // Check if any filter has a second layer
                    bool filtersTwoLayers = _Filters.Any(x => x.Control2nd != null);

                    // DataGridView occupies all remaining space below two layers of filters
                    _DataGridView.Location = new System.Drawing.Point(0, filtersTwoLayers ? headerHeight * 2 : headerHeight);
                    // E.g. a 191-high control with two filter rows and the 22-high strip visible
                    // puts the grid at y 48 with height 191 - 48 - 22 = 121.
                    _DataGridView.Size = new System.Drawing.Size(_DataGridView.Size.Width, Size.Height - _DataGridView.Location.Y - (_StatusStrip.Visible ? _StatusStrip.Size.Height : 0));

                    // Set offset counter
                    _FilterQueryTopOffset = filtersTwoLayers ? headerHeight : 0;

                    // Set the control placement for the grid filters
                    for (int i = 0, loopTo = _DataGridView.Columns.Count - 1; i <= loopTo; i++)
                    {
                        // Order by display index
                        int columnGridPositionOrder = _DataGridView.Columns[i].DisplayIndex * 1000;

                        // Apply 
                        System.Drawing.Rectangle columnDisplayRectangle = _DataGridView.GetColumnDisplayRectangle(i, false);
                        // The order value is DisplayIndex times 1000, e.g. display index 3 gives
                        // 3000; the rectangle is the column's visible area, which the grid returns
                        // as empty for a column scrolled out of view.
                        _Filters[i].SetControlBounds(columnDisplayRectangle, _FilterQueryTopOffset, columnGridPositionOrder);
                    }
                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            // components owns the timer, tooltip and context menu, so disposing it releases them.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        //
        // Designer generated code
        //
        private System.ComponentModel.IContainer components;
        public DataGridView _DataGridView;
        public StatusStrip _StatusStrip;
        /// <summary>
        /// Restarted by each filter refresh; its Tick applies the filters.
        /// </summary>
        private System.Windows.Forms.Timer _DataTimer;
        private ToolTip _ToolTip;

        /// <summary>
        /// Grid, timer, menu and resize events are wired here; RowHeadersWidthChanged goes to the
        /// VisibleChanged handler and both column reorder and width changes go to
        /// DataGridView_Layout.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _DataGridView = new DataGridView();
            _StatusStrip = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            _DataTimer = new System.Windows.Forms.Timer(components);
            _ToolTip = new ToolTip(components);
            _ContextMenuStrip = new ContextMenuStrip(components);
            _ContextMenuStrip_ResetLayout = new ToolStripMenuItem();
            (_DataGridView as System.ComponentModel.ISupportInitialize).BeginInit();
            _StatusStrip.SuspendLayout();
            _ContextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // _DataGridView
            // 
            _DataGridView.AllowUserToAddRows = false;
            _DataGridView.AllowUserToDeleteRows = false;
            _DataGridView.AllowUserToOrderColumns = true;
            _DataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            _DataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _DataGridView.Location = new System.Drawing.Point(0, 38);
            _DataGridView.MultiSelect = false;
            _DataGridView.Name = "_DataGridView";
            _DataGridView.ReadOnly = true;
            _DataGridView.RowTemplate.Height = 24;
            _DataGridView.Size = new System.Drawing.Size(263, 150);
            _DataGridView.TabIndex = 0;
            _DataGridView.DataSourceChanged += DataGridView_DataSourceChanged;
            _DataGridView.RowHeadersWidthChanged += DataGridView_VisibleChanged;
            _DataGridView.CellDoubleClick += DataGridView_DataDoubleClick;
            _DataGridView.CellMouseClick += DataGridView_DataClick;
            _DataGridView.ColumnDisplayIndexChanged += DataGridView_Layout;
            _DataGridView.ColumnWidthChanged += DataGridView_Layout;
            _DataGridView.Scroll += _DataGridView_Scroll;
            _DataGridView.Sorted += _DataGridView_Sorted;
            _DataGridView.Paint += _DataGridView_Paint;
            _DataGridView.KeyDown += DataGridView_Enter;
            // 
            // _StatusStrip
            // 
            _StatusStrip.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1 });
            _StatusStrip.Location = new System.Drawing.Point(0, 169);
            _StatusStrip.Name = "_StatusStrip";
            _StatusStrip.Size = new System.Drawing.Size(263, 22);
            _StatusStrip.TabIndex = 1;
            _StatusStrip.Text = "StatusStrip";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new System.Drawing.Size(12, 17);
            toolStripStatusLabel1.Text = "-";
            // 
            // _DataTimer
            // 
            _DataTimer.Interval = 2000;
            _DataTimer.Tick += FilterTriggersElapsed;
            // 
            // _ContextMenuStrip
            // 
            _ContextMenuStrip.Items.AddRange(new ToolStripItem[] { _ContextMenuStrip_ResetLayout });
            _ContextMenuStrip.Name = "_ContextMenuStrip";
            _ContextMenuStrip.Size = new System.Drawing.Size(103, 26);
            // 
            // _ContextMenuStrip_ResetLayout
            // 
            _ContextMenuStrip_ResetLayout.Name = "_ContextMenuStrip_ResetLayout";
            _ContextMenuStrip_ResetLayout.Size = new System.Drawing.Size(102, 22);
            _ContextMenuStrip_ResetLayout.Text = "Reset";
            _ContextMenuStrip_ResetLayout.ToolTipText = "Reset grid layout by column chooser";
            _ContextMenuStrip_ResetLayout.Click += _ContextMenuStrip_ResetLayout_Click;
            // 
            // Lookup
            // 
            Controls.Add(_DataGridView);
            Controls.Add(_StatusStrip);
            Name = "Lookup";
            Size = new System.Drawing.Size(263, 191);
            MouseClick += DataGridView_MouseClick;
            Resize += Lookup_Resize;
            (_DataGridView as System.ComponentModel.ISupportInitialize).EndInit();
            _StatusStrip.ResumeLayout(false);
            _StatusStrip.PerformLayout();
            _ContextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
