using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// Lays out the fields of the settings pages that are built in code: one row per field, the
    /// label in the first column and its editor in the second; a check box spans both.
    /// </summary>
    internal static class ConfigControlLayout
    {
        private const float RowHeight = 28F;

        /// <summary>A two-column table that fills its parent and scrolls when its rows do not fit.</summary>
        public static TableLayoutPanel CreateTable(float labelWidth = 220F)
        {
            var tlp = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 2, RowCount = 0, Padding = new Padding(3) };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, labelWidth));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            return tlp;
        }

        /// <summary>Adds a row with the text and the editor, and returns the editor.</summary>
        public static T AddRow<T>(TableLayoutPanel tlp, string text, T editor, float height = RowHeight) where T : Control
        {
            int row = tlp.RowCount++;
            tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, height));
            editor.Dock = DockStyle.Fill;
            if (editor is CheckBox || text == null)
            {
                if (editor is CheckBox && text != null)
                {
                    editor.Text = text;
                }
                tlp.Controls.Add(editor, 0, row);
                tlp.SetColumnSpan(editor, 2);
            }
            else
            {
                tlp.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true }, 0, row);
                tlp.Controls.Add(editor, 1, row);
            }
            return editor;
        }

        /// <summary>Fills a naming extension with the text at its left and the editor beside it, and returns the editor.</summary>
        public static T AddLabelled<T>(UserControl host, string text, T editor) where T : Control
        {
            editor.Dock = DockStyle.Fill;
            host.Controls.Add(editor);
            host.Controls.Add(new Label { Text = text, Dock = DockStyle.Left, Width = 120, TextAlign = ContentAlignment.MiddleLeft });
            host.Size = new Size(400, 28);
            return editor;
        }

        /// <summary>Closes the table with a row that takes the rest of the height, so the fields stay at the top.</summary>
        public static TableLayoutPanel Finish(TableLayoutPanel tlp)
        {
            tlp.RowCount++;
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            return tlp;
        }

        /// <summary>A drop-down list of the given values of an enumeration, each shown by the given text.</summary>
        public static EnumComboBox2<T> EnumCombo<T>(Func<T, string> displayName, params T[] values) where T : struct, Enum
        {
            var cb = new EnumComboBox2<T>();
            IEnumerable<T> items = values.Length > 0 ? values : Enum.GetValues(typeof(T)).Cast<T>().Distinct();
            cb.SetItemsWithDisplayNames(items.Distinct().ToDictionary(v => v, v => Describe(v, displayName)));
            return cb;
        }

        private static string Describe<T>(T value, Func<T, string> displayName) where T : struct, Enum
        {
            try
            {
                return displayName(value);
            }
            catch (ArgumentOutOfRangeException)
            {
                // A value the description table does not name is shown by its own name.
                return value.ToString();
            }
        }

        /// <summary>A whole-number box between the given limits.</summary>
        public static NumericUpDown Number(int minimum, int maximum) =>
            new NumericUpDown { Minimum = minimum, Maximum = maximum };

        /// <summary>Sets the box to the value, kept within its limits.</summary>
        public static void SetNumber(NumericUpDown nud, decimal value) =>
            nud.Value = Math.Min(nud.Maximum, Math.Max(nud.Minimum, value));
    }
}
