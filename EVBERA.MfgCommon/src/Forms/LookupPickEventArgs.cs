/*
 * Carries a picked grid row to handlers as a dictionary of its values, together with the data
 * column name and the mouse button that was used.
 */
namespace EVBERA.MfgCommon.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class LookupPickEventArgs : EventArgs
    {
        public readonly Dictionary<string, object> RowData;
        public readonly string ColumnName;
        public readonly MouseButtons Button;
        public LookupPickEventArgs(Dictionary<string, object> dict, string dataColumnName, MouseButtons button)
        {
            RowData = dict;
            ColumnName = dataColumnName;
            Button = button;
        }
    }
}
