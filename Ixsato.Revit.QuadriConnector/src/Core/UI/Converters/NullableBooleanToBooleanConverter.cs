/*
 * Maps a nullable boolean to one of three configurable booleans for one-way WPF bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Converters
{
    public class NullableBooleanToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// All three outputs start as false until they are set, usually in XAML.
        /// </summary>
        private bool trueValue;
        private bool falseValue;
        private bool nullValue;

        public bool TrueValue { get => this.trueValue;
            set => this.trueValue = value; }
        public bool FalseValue { get => this.falseValue;
            set => this.falseValue = value; }
        public bool NullValue { get => this.nullValue;
            set => this.nullValue = value; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a bool, null included, gives NullValue; with NullValue set to
            // true, a null input shows as true.
            return value is bool b ? b ? this.TrueValue : this.FalseValue : this.NullValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
