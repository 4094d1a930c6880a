/*
 * Saves a DataGridView's first visible row and sort state, then puts them back, for example after
 * the grid's data has been reloaded. Save must run before Restore, since Restore only reapplies
 * what Save captured. Restore scrolls first and then sorts again by column name.
 */
namespace EVBERA.MfgCommon.Forms
{
    using System;
    using System.Windows.Forms;

    #region Helper class
    public class LookupSortAndScroll: IDisposable
    {
        public LookupSortAndScroll(DataGridView dataGridView)
        {
            _DataGridView = dataGridView;
        }

        private DataGridView _DataGridView;
        private DataGridView DataGridView
        {
            get { return (_DataGridView); }
            set { _DataGridView = value;  }
        }

        private int _FirstDisplayedScrollingRowIndex;
        private int FirstDisplayedScrollingRowIndex
        {
            get { return (_FirstDisplayedScrollingRowIndex); }
            set { _FirstDisplayedScrollingRowIndex = value;  }
        }

        private DataGridViewColumn _SortedColumn;
        private DataGridViewColumn SortedColumn
        {
            get { return (_SortedColumn); }
            set { _SortedColumn = value;  }
        }

        private SortOrder _SortOrder;
        private SortOrder SortOrder
        {
            get { return (_SortOrder); }
            set { _SortOrder = value; }
        }

        /// <summary>
        /// The first displayed row index is -1 when no rows are shown, and Restore skips scrolling
        /// in that case.
        /// </summary>
        public void Save()
        {
            FirstDisplayedScrollingRowIndex = this.DataGridView.FirstDisplayedScrollingRowIndex;
            SortedColumn = this.DataGridView.SortedColumn;
            SortOrder = this.DataGridView.SortOrder;
        }

        public void Restore()
        {
            // The index is checked against the current row count because the grid may now hold
            // fewer rows, for example 10 saved against 5 rows now.
            if (FirstDisplayedScrollingRowIndex >= 0 && FirstDisplayedScrollingRowIndex < this.DataGridView.Rows.Count)
                this.DataGridView.FirstDisplayedScrollingRowIndex = FirstDisplayedScrollingRowIndex;
            // The column is looked up by name in the current Columns collection rather than
            // reusing the saved column object; SortOrder.None leaves the grid unsorted.
            if (SortedColumn != null)
            {
                switch (SortOrder)
                {
                    case System.Windows.Forms.SortOrder.Ascending:  this.DataGridView.Sort(this.DataGridView.Columns[SortedColumn.Name], System.ComponentModel.ListSortDirection.Ascending);  break;
                    case System.Windows.Forms.SortOrder.Descending: this.DataGridView.Sort(this.DataGridView.Columns[SortedColumn.Name], System.ComponentModel.ListSortDirection.Descending); break;
                }
            }
        }

        /// <summary>
        /// Dispose only drops the reference to the saved column.
        /// </summary>
        public void Dispose()
        {
            this.SortedColumn = null;
        }
    }
    #endregion
}
