/*
 * Maps a boolean to a Visibility for one-way WPF bindings.
 */
using System.Windows;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Converters
{
    public class BooleanToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// These defaults, Visible and Collapsed, can be replaced in XAML, for example FalseValue
        /// set to Hidden.
        /// </summary>
        private Visibility trueValue = Visibility.Visible;
        private Visibility falseValue = Visibility.Collapsed;

        public Visibility TrueValue { get => this.trueValue;
            set => this.trueValue = value; }
        public Visibility FalseValue { get => this.falseValue;
            set => this.falseValue = value; }

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a boxed true gives TrueValue; false, null and any non-bool value give
            // FalseValue.
            return value is true ? this.TrueValue : this.FalseValue;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding back is not supported, so the converter works only in one direction.
            throw new System.NotSupportedException();
        }
    }
}
