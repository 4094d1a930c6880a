using System.Data;
using System.Diagnostics;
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
    private readonly Lookup lookup = new Lookup { Dock = DockStyle.Fill, _ApplyFilterDelay = 10 };

    public LookupTests()
    {
        table.Columns.Add("Id", typeof(int));
        table.Columns.Add("Name", typeof(string));
        table.Columns.Add("Price", typeof(decimal));
        table.Columns.Add("Active", typeof(bool));
        table.Rows.Add(1, "Šroub M6", 2.5m, true);
        table.Rows.Add(2, "Matice M6", 0.8m, true);
        table.Rows.Add(3, "Part3", 12m, true);
        table.Rows.Add(4, "Part30", 15m, false);
        form.Controls.Add(lookup);
        form.Show();
        lookup._PopulateByTable(table, "Tests");
    }

    public void Dispose() => form.Dispose();

    internal static void Pump(Func<bool> until)
    {
        var watch = Stopwatch.StartNew();
        while (!until() && watch.ElapsedMilliseconds < 3000)
        {
            Application.DoEvents();
            Thread.Sleep(5);
        }
    }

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
        Assert.Equal("([Name] LIKE 'Šroub%' OR [Name] LIKE 'Sroub%')", table.DefaultView.RowFilter);
    }

    [Fact]
    public void EnterInAFilterAppliesItAtOnce()
    {
        lookup._ApplyFilterDelay = 60000;
        Control box = lookup._Filters[1].Control;
        box.Text = "part3";
        typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(box, new object[] { new KeyPressEventArgs('\r') });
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
        Assert.Equal(new[] { 1, 2 }, Filter("Name", "*M6"));      // a typed * is not doubled
        Assert.Contains("LIKE '%M6'", table.DefaultView.RowFilter);
    }

    [Fact]
    public void NumberRangeAndBoolAreJoinedWithAnd()
    {
        lookup._Filters[2].Control.Text = "1,5kg";
        lookup._Filters[2].Control2nd.Text = "15";
        ((CheckBox)lookup._Filters[3].Control).CheckState = CheckState.Checked;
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
        closer.Tick += (s, e) =>
        {
            var box = Application.OpenForms.OfType<MsgBoxMultiLine>().FirstOrDefault();
            if (box == null) return;
            shown = box.textBox_Msg.Text;
            box.Close();
        };
        closer.Start();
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

        using var otherForm = new Form();
        var other = new Lookup();
        otherForm.Controls.Add(other);
        otherForm.Show();
        other._PopulateByTable(table.Copy(), "TestsLayout");
        Assert.Equal(width, other._DataGridView.Columns[1].Width);
        Assert.False(other._DataGridView.Columns[3].Visible);

        Utils.DataGridViewReset(other._DataGridView);
        Assert.Equal(100, other._DataGridView.Columns[1].Width);
        Assert.True(other._DataGridView.Columns[3].Visible);
    }
}
