using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// A drop-down list of the values of an enumeration, each shown by its display name.
    /// </summary>
    public class EnumComboBox2<T> : ComboBox where T : struct, Enum
    {
        private sealed class EnumItem
        {
            public EnumItem(T value, string displayName)
            {
                Value = value;
                DisplayName = displayName;
            }

            public T Value { get; }

            public string DisplayName { get; }

            public override string ToString() => DisplayName;
        }

        public EnumComboBox2()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            SetItemsWithDisplayNames(Enum.GetValues(typeof(T)).Cast<T>().Distinct().ToDictionary(v => v, v => v.ToString()));
        }

        /// <summary>Offers the given values, shown by the given names, in the given order.</summary>
        public void SetItemsWithDisplayNames(IDictionary<T, string> items)
        {
            T? selected = Items.Count > 0 ? SelectedEnumValue : (T?)null;
            BeginUpdate();
            Items.Clear();
            foreach (var item in items)
            {
                Items.Add(new EnumItem(item.Key, item.Value));
            }
            EndUpdate();
            if (selected.HasValue)
            {
                SelectedEnumValue = selected.Value;
            }
        }

        /// <summary>The selected value; the default when nothing is selected. Setting a value not offered clears the selection.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public T SelectedEnumValue
        {
            get => SelectedItem is EnumItem item ? item.Value : default;
            set => SelectedItem = Items.Cast<EnumItem>().FirstOrDefault(i => EqualityComparer<T>.Default.Equals(i.Value, value));
        }
    }
}
