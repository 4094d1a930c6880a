using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    public class Common
    {
        /// <summary>
        /// Method that constructs the name of the Vault entity that will be linked to the publishing operation
        /// </summary>
        /// <param name="decsriptionEntClassId">Entity type description</param>
        /// <param name="custEntDisplayName">Decription of the publishing operation</param>
        /// <returns>A string with the description of the entity that will be linked to the publishing operation</returns>
        public static string GetVaultEntityName(string decsriptionEntClassId, string custEntDisplayName)
        {
            // Example: "Drawing" with "Print" gives "Print (Drawing)"; an empty display name gives
            // "Drawing".
            string retVal = string.Empty;
            if (!string.IsNullOrEmpty(custEntDisplayName))
            {
                retVal = string.Format("{0} ({1})", custEntDisplayName, decsriptionEntClassId);
            }
            else
            {
                retVal = decsriptionEntClassId;
            }
            return retVal;
        }

        /// <summary>
        /// Returns null for an empty TextBox, a ComboBox with no selection, or an unsupported
        /// control type. NumericUpDown returns a decimal and DateTimePicker returns a DateTime.
        /// </summary>
        internal static object GetControlValue(Control c)
        {
            object obj = null;
            try
            {
                if (c is TextBox)
                {
                    TextBox txt = c as TextBox;
                    if (!string.IsNullOrEmpty(txt.Text))
                        obj = txt.Text;
                }
                else if (c is ComboBox)
                {
                    ComboBox cmb = c as ComboBox;
                    if (cmb.SelectedItem != null)
                        obj = cmb.SelectedItem;
                }
                else if (c is NumericUpDown)
                {
                    NumericUpDown num = (NumericUpDown)c;
                    obj = num.Value;
                }
                else if (c is DateTimePicker)
                {
                    DateTimePicker dateTimePicker = (DateTimePicker)c;
                    obj = dateTimePicker.Value;
                }
                return obj;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method that splits a string separated by the characters |, ',' or ';' into a List<string> of lowercase, trimmed values
        /// </summary>
        /// <returns>A list of strings</returns>
        public static List<string> SeparateStringToList(string stringValue)
        {
            List<string> items = new();
            void GenerateList(string[] _items)
            {
                if (_items != null)
                    foreach (string item in _items)
                        items.Add(item.ToLower().Trim());
            }

            if (string.IsNullOrEmpty(stringValue))
                return items;

            char[] chars = new char[] { '|', ',', ';' };
            string[] strItems = stringValue.Split(chars, StringSplitOptions.RemoveEmptyEntries);
            GenerateList(strItems);

            return items;
        }

        /// <summary>
        /// Method that takes a list of strings and compacts it into a single string using a separator of type string
        /// </summary>
        /// <param name="values">List that wants to be compacted in a string</param>
        /// <returns>A string</returns>
        public static string ListToSeparatedString(List<string> values, string separator = "|")
        {
            string retVal = string.Empty;
            StringBuilder? sb;
            if (values != null && values.Any())
            {
                sb = new StringBuilder();
                values.ForEach(s =>
                {
                    s = $"{s.Trim()}{separator}";
                    sb.Append(s);
                });
                // TrimEnd removes any trailing run of the separator's characters, including ones
                // that were part of the last value. Example: ["a", "b|"] gives "a|b".
                retVal = sb.ToString().TrimEnd(string.IsNullOrEmpty(separator) ? new[] { '|' } : separator.ToCharArray());
            }
            return retVal;
        }
    }
}
