/*
 * Drives a Lookup control hosted in a shown form the way a program would. A test sets a filter
 * control's text or state. It then pumps the message loop until the Lookup's delay timer has
 * rewritten the table view's RowFilter, and reads the Id of each grid row from column 0. xUnit
 * builds a fresh instance per test, so each test gets its own four-row table, form and Lookup, and
 * Dispose closes the form. Error boxes are closed by a WinForms timer that ticks inside the pumped
 * loop.
 */
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using EVBERA.MfgCommon.Forms;
using Xunit;

namespace EVBERA.MfgCommon.Tests;

/// <summary>
/// The Lookup form over a DataTable, as a program uses it: typed filter text is applied by the
/// Lookup's own delay timer, run here by pumping the message loop.
/// </summary>
public class LookupTests : IDisposable
{
    private readonly DataTable table = new DataTable("Parts");
    private readonly Form form = new Form();
    /// <summary>
    /// The short filter delay lets the Lookup's timer fire within a few rounds of Pump; a test that
    /// needs the filter held back raises it.
    /// </summary>
    private readonly Lookup lookup = new Lookup { Dock = DockStyle.Fill, _ApplyFilterDelay = 10 };

    public LookupTests()
    {
        table.Columns.Add("Id", typeof(int));
        table.Columns.Add("Name", typeof(string));
        table.Columns.Add("Price", typeof(decimal));
        table.Columns.Add("Active", typeof(bool));
        table.Rows.Add(1, "Šroub M6", 2.5m, true);
        table.Rows.Add(2, "Matice M6", 0.8m, true);
        // Part3 and Part30 tell a prefix match, which finds both, from an exact match, which finds
        // only Part3.
        table.Rows.Add(3, "Part3", 12m, true);
        table.Rows.Add(4, "Part30", 15m, false);
        form.Controls.Add(lookup);
        form.Show();
        // Populating builds one filter per table column, in column order, under the layout alias
        // Tests.
        lookup._PopulateByTable(table, "Tests");
    }

    public void Dispose() => form.Dispose();

    /// <summary>
    /// Lets timers and events run until the condition holds or 3000 ms have passed; a timeout is
    /// not reported here, so it shows up only as a failing assertion afterwards.
    /// </summary>
    internal static void Pump(Func<bool> until)
    {
        var watch = Stopwatch.StartNew();
        while (!until() && watch.ElapsedMilliseconds < 3000)
        {
            Application.DoEvents();
            Thread.Sleep(5);
        }
    }

    /// <summary>
    /// Types into the named column's filter and waits for the RowFilter to change, so text that
    /// yields the same filter as before returns only after Pump's 3-second cap; the result is the
    /// Id of each grid row in display order.
    /// </summary>
    private int[] Filter(string column, string text)
    {
        string before = table.DefaultView.RowFilter;
        lookup._Filters.Single(f => f.Name == column).Control.Text = text;
        Pump(() => table.DefaultView.RowFilter != before);
        return lookup._DataGridView.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value).ToArray();
    }

    [Fact]
    public void TypedTextKeepsMatchingRowsAlsoWithoutDiacritics()
    {
        Assert.Equal(new[] { 1 }, Filter("Name", "Šroub"));
        // The typed text and its form with the diacritic removed are ORed, each as a prefix match.
        Assert.Equal("([Name] LIKE 'Šroub%' OR [Name] LIKE 'Sroub%')", table.DefaultView.RowFilter);
    }

    [Fact]
    public void EnterInAFilterAppliesItAtOnce()
    {
        // A one-minute delay keeps the timer from firing during the test, so the filtered rows can
        // only come from the Enter key.
        lookup._ApplyFilterDelay = 60000;
        Control box = lookup._Filters[1].Control;
        box.Text = "part3";
        // OnKeyPress is protected, so reflection raises the key press; '\r' is the character Enter
        // produces.
        typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(box, new object[] { new KeyPressEventArgs('\r') });
        // part3 keeps Part3 and Part30 because a DataTable compares case-insensitively by default.
        Assert.Equal(2, lookup._DataGridView.Rows.Count);
    }

    [Fact]
    public void WildcardModeDecidesWhereTheTextMayStand()
    {
        LookupFilter name = lookup._Filters[1];
        Assert.Equal(new[] { 3, 4 }, Filter("Name", "part3"));   // AfterOnly by default
        name.ApplyWildcard = Wildcards.No;
        Assert.Equal(new[] { 3 }, Filter("Name", "Part3"));
        name.ApplyWildcard = Wildcards.BeforeOnly;
        Assert.Equal(new[] { 1, 2 }, Filter("Name", "M6"));
        // The filter produced here equals the previous one, so Filter waits out Pump's cap before
        // the rows are read.
        Assert.Equal(new[] { 1, 2 }, Filter("Name", "*M6"));      // a typed * is not doubled
        Assert.Contains("LIKE '%M6'", table.DefaultView.RowFilter);
    }

    [Fact]
    public void NumberRangeAndBoolAreJoinedWithAnd()
    {
        lookup._Filters[2].Control.Text = "1,5kg";
        lookup._Filters[2].Control2nd.Text = "15";
        ((CheckBox)lookup._Filters[3].Control).CheckState = CheckState.Checked;
        // The bool filter is set last, so waiting for Active means all three parts are in. Price
        // 0.8 is too low and Part30 is inactive, which leaves prices 2.5 and 12.
        Pump(() => table.DefaultView.RowFilter.Contains("Active"));
        Assert.Equal("[Price] >= 1.5 AND [Price] <= 15 AND [Active] = 1", table.DefaultView.RowFilter);
        Assert.Equal(2, lookup._DataGridView.Rows.Count);
        lookup.ClearFilters();
        Assert.Equal(4, lookup._DataGridView.Rows.Count);
    }

    [Fact]
    public void AFilterTheViewCannotTakeIsReportedInAMessageBox()
    {
        string shown = null;
        var closer = new System.Windows.Forms.Timer { Interval = 20 };
        // The timer ticks in whichever message loop is running, so it can read and close the box
        // while it is open.
        closer.Tick += (s, e) =>
        {
            var box = Application.OpenForms.OfType<MsgBoxMultiLine>().FirstOrDefault();
            if (box == null) return;
            shown = box.textBox_Msg.Text;
            box.Close();
        };
        closer.Start();
        // With the default AfterOnly mode P*3 becomes P%3%, a pattern with a wildcard in the
        // middle, which a DataView LIKE expression does not accept.
        lookup._Filters[1].Control.Text = "P*3";
        Pump(() => shown != null);
        closer.Stop();
        Assert.Contains("error while executing query", shown);
        Assert.Contains("'P%3%'", shown);
    }

    [Fact]
    public void ColumnLayoutIsRestoredForTheSameAliasAndReset()
    {
        lookup._PopulateByTable(null);
        lookup._PopulateByTable(table, "TestsLayout");
        lookup._DataGridView.Columns[3].Visible = false;
        int width = lookup._DataGridView.Columns[1].Width + 20;
        lookup._DataGridView.Columns[1].Width = width;          // a width change saves the layout

        // A second Lookup on a copy of the table under the same alias gets the saved width and
        // hidden column, so the layout is kept per alias outside either instance.
        using var otherForm = new Form();
        var other = new Lookup();
        otherForm.Controls.Add(other);
        otherForm.Show();
        other._PopulateByTable(table.Copy(), "TestsLayout");
        Assert.Equal(width, other._DataGridView.Columns[1].Width);
        Assert.False(other._DataGridView.Columns[3].Visible);

        Utils.DataGridViewReset(other._DataGridView);
        // 100 is the default DataGridViewColumn width, so the reset drops the saved layout.
        Assert.Equal(100, other._DataGridView.Columns[1].Width);
        Assert.True(other._DataGridView.Columns[3].Visible);
    }

    /// <summary>Pumps until the condition holds, closing any error box the Lookup shows; returns its text.</summary>
    private static string PumpClosingErrors(Func<bool> until)
    {
        string shown = null;
        var closer = new System.Windows.Forms.Timer { Interval = 20 };
        closer.Tick += (s, e) =>
        {
            var box = Application.OpenForms.OfType<MsgBoxMultiLine>().FirstOrDefault();
            if (box == null) return;
            shown = box.textBox_Msg.Text;
            box.Close();
        };
        closer.Start();
        Pump(until);
        closer.Stop();
        // Null when no error box appeared.
        return shown;
    }

    /// <summary>
    /// Casts each row's first cell to int, so it expects an int Id in column 0.
    /// </summary>
    private int[] Ids() => lookup._DataGridView.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value).ToArray();

    [Fact]
    public void ATableWithOtherColumnsGetsItsOwnFilters()
    {
        var other = new DataTable("Sheets");
        foreach (string name in new[] { "Code", "Width", "Height", "Depth", "Note" })
            other.Columns.Add(name, name == "Code" || name == "Note" ? typeof(string) : typeof(int));
        other.Rows.Add("A-1", 10, 20, 30, "");
        other.Rows.Add("B-2", 10, 20, 30, "");
        lookup._PopulateByTable(other, "Tests");

        Assert.Equal(new[] { "Code", "Width", "Height", "Depth", "Note" }, lookup._Filters.Select(f => f.Name));
        lookup._Filters[0].Control.Text = "B";
        // The wait watches the new table's view, which is the one the Lookup now filters.
        Pump(() => other.DefaultView.RowFilter != string.Empty);
        Assert.Equal("B-2", lookup._DataGridView.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
    }

    [Fact]
    public void ADateRangeFiltersAlsoUnderACzechCulture()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // The finally block restores the thread's culture even when an assertion fails.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
        try
        {
            var orders = new DataTable("Orders");
            orders.Columns.Add("Id", typeof(int));
            orders.Columns.Add("Due", typeof(DateTime));
            orders.Rows.Add(1, new DateTime(2024, 3, 1));
            orders.Rows.Add(2, new DateTime(2024, 3, 20));
            orders.Rows.Add(3, new DateTime(2024, 4, 10));
            lookup._PopulateByTable(null);
            lookup._PopulateByTable(orders, "TestsDates");

            var from = (DateTimePicker)lookup._Filters[1].Control;
            var to = (DateTimePicker)lookup._Filters[1].Control2nd;
            from.Checked = true;
            from.Value = new DateTime(2024, 3, 15);
            to.Checked = true;
            to.Value = new DateTime(2024, 3, 31);
            // The range 15 to 31 March keeps only order 2, due on 20 March; 1 March is too early
            // and 10 April too late.
            string error = PumpClosingErrors(() => orders.DefaultView.RowFilter.Contains("<="));

            Assert.Null(error);
            Assert.Equal(new[] { 2 }, Ids());
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    /// <summary>An adapter over a query of three parts that keeps the queries it runs.</summary>
    private class PartsAdapter : DbDataAdapter
    {
        public readonly List<string> Queries = new List<string>();

        public PartsAdapter() => SelectCommand = new OdbcCommand("SELECT Id, Name FROM Parts");

        /// <summary>
        /// Records the query and returns the same three rows whatever the command text says, so a
        /// WHERE clause shows only in Queries; the ODBC command is never executed.
        /// </summary>
        public override int Fill(DataSet dataSet)
        {
            Queries.Add(SelectCommand.CommandText);
            var parts = new DataTable("Parts");
            parts.Columns.Add("Id", typeof(int));
            parts.Columns.Add("Name", typeof(string));
            for (int i = 1; i <= 3; i++)
                parts.Rows.Add(i, "Part" + i);
            dataSet.Tables.Add(parts);
            return parts.Rows.Count;
        }
    }

    [Fact]
    public void AQueryLoadedAgainAfterFilteringStartsFromTheAdaptersOwnQuery()
    {
        var adapter = new PartsAdapter();
        // The first load records Queries[0]; the filter text makes the Lookup load again, giving
        // Queries[1].
        lookup._PopulateByDataAdapter(adapter, false, "TestsQuery");
        lookup._Filters[1].Control.Text = "Part";
        Pump(() => adapter.Queries.Count == 2);
        Assert.Contains("WHERE ([Name] LIKE 'Part%'", adapter.Queries[1]);

        // After repopulating and clearing, the last query wraps the original text with no earlier
        // WHERE, and the adapter's command text is left as it was.
        lookup._PopulateByDataAdapter(adapter, false, "TestsQuery");
        lookup.ClearFilters();
        Assert.Equal("SELECT * FROM ( SELECT * FROM (\r\nSELECT Id, Name FROM Parts\r\n) AS wrap ) AS wrap ", adapter.Queries.Last());
        Assert.Equal("SELECT Id, Name FROM Parts", adapter.SelectCommand.CommandText);
    }
}
