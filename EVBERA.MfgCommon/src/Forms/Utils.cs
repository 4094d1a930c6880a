/*
 * Stores form bounds and grid column layouts as semicolon-joined integers in user settings and
 * parses them back; a missing or non-integer value leaves the control unchanged. Save and restore
 * meet only when given the same form name or layout alias.
 */
namespace EVBERA.MfgCommon.Forms
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Saves and restores form placement and grid column layout (order, width, visibility) in the
    /// user's settings through Registry, under section "Form" by form name and under
    /// "DataGridView\alias" by column name.
    /// </summary>
    public static class Utils
    {
        private const int DefaultColumnWidth = 100;

        public static void FormSave(Form form)
        {
            // Bounds of a maximized or minimized form are not its normal placement, so nothing is
            // saved then.
            if (form.WindowState != FormWindowState.Normal)
                return;
            Rectangle b = form.Bounds;
            Registry.SetUserSetting("Form", form.Name, string.Join(";", b.Left, b.Top, b.Width, b.Height));
        }

        public static void FormRestore(Form form)
        {
            int[] b = Parse(Registry.GetUserSetting("Form", form.Name, string.Empty));
            // A missing setting, "", splits to one empty part, which fails to parse and yields an
            // empty array, so the form keeps its default placement.
            if (b.Length != 4)
                return;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(b[0], b[1], b[2], b[3]);
        }

        public static void DataGridViewSave(DataGridView dataGridView, string layoutAlias)
        {
            foreach (DataGridViewColumn col in dataGridView.Columns)
                Registry.SetUserSetting(@"DataGridView\" + layoutAlias, col.Name, string.Join(";", col.DisplayIndex, col.Width, col.Visible ? 1 : 0));
        }

        public static void DataGridViewRestore(DataGridView dataGridView, string layoutAlias)
        {
            // Columns without three parsed numbers are skipped; the rest are ordered by their
            // saved display index before any is applied.
            var saved = dataGridView.Columns.Cast<DataGridViewColumn>()
                .Select(col => new { col, v = Parse(Registry.GetUserSetting(@"DataGridView\" + layoutAlias, col.Name, string.Empty)) })
                .Where(x => x.v.Length == 3).OrderBy(x => x.v[0]).ToList();
            foreach (var x in saved)
            {
                x.col.Width = x.v[1];
                x.col.Visible = x.v[2] != 0;
                // A saved index beyond the current column count, e.g. 7 with 5 columns, would be
                // out of range for DisplayIndex, so only width and visibility are restored then.
                if (x.v[0] < dataGridView.Columns.Count)
                    x.col.DisplayIndex = x.v[0];
            }
        }

        /// <summary>
        /// Back to the columns' own order, default width, all visible; the next layout event saves it.
        /// </summary>
        public static void DataGridViewReset(DataGridView dataGridView)
        {
            foreach (DataGridViewColumn col in dataGridView.Columns)
            {
                col.DisplayIndex = col.Index;
                col.Width = DefaultColumnWidth;
                col.Visible = true;
            }
        }

        private static int[] Parse(string value)
        {
            string[] parts = value.Split(';');
            var result = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                if (!int.TryParse(parts[i], out result[i]))
                    return new int[0];
            return result;
        }
    }
}
