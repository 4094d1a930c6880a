// Opens EVBERA.MfgCommon's Lookup form over a small DataTable, types the filters given on the command
// line into the filter boxes (Column=value; a number range as Column=from:to; a Bool column as
// Column=true|false), lets the Lookup apply them, prints the rows it kept and closes.
// Run: xvfb-run -a mono examples/LookupExample/bin/Debug/LookupExample.exe "Name=*M6" "Price=1:5"
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVBERA.MfgCommon;
using EVBERA.MfgCommon.Forms;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        var table = new DataTable("Parts");
        table.Columns.Add("Id", typeof(int));
        table.Columns.Add("Name", typeof(string));
        table.Columns.Add("Price", typeof(decimal));
        table.Columns.Add("Active", typeof(bool));
        table.Rows.Add(1, "Šroub M6", 2.5m, true);
        table.Rows.Add(2, "Matice M6", 0.8m, true);
        table.Rows.Add(3, "Podložka 6", 0.2m, false);
        table.Rows.Add(4, "Part3", 12m, true);
        table.Rows.Add(5, "Part30", 15m, false);

        var lookup = new Lookup { Dock = DockStyle.Fill, _ApplyFilterDelay = 200 };
        var form = new Form { Text = "Lookup", Width = 600, Height = 300 };
        form.Controls.Add(lookup);
        form.Load += (s, e) => lookup._PopulateByTable(table, "LookupExample");
        form.Shown += (s, e) =>
        {
            foreach (string[] kv in args.Select(a => a.Split(new[] { '=' }, 2)))
            {
                LookupFilter filter = lookup._Filters.First(f => f.Name.Equals(kv[0], StringComparison.OrdinalIgnoreCase));
                string[] bounds = kv[1].Split(':');
                if (filter.Control is CheckBox box)
                    box.CheckState = Conversions.ToBool(kv[1]) ? CheckState.Checked : CheckState.Unchecked;
                else
                {
                    filter.Control.Text = bounds[0];
                    if (bounds.Length > 1)
                        filter.Control2nd.Text = bounds[1];
                }
            }
            var done = new Timer { Interval = lookup._ApplyFilterDelay + 800 };
            done.Tick += (s2, e2) =>
            {
                done.Stop();
                Console.WriteLine("RowFilter: " + table.DefaultView.RowFilter);
                foreach (DataGridViewRow row in lookup._DataGridView.Rows)
                    Console.WriteLine(string.Join("\t", row.Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
                Console.WriteLine("{0} of {1} row(s) kept", lookup._DataGridView.Rows.Count, table.Rows.Count);
                form.Close();
            };
            done.Start();
        };
        Application.Run(form);
    }
}
