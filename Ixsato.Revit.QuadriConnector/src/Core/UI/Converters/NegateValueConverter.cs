/*
 * Inverts a boolean for one-way WPF bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Converters
{
    public class NegateValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing throws NullReferenceException for null and InvalidCastException for any
            // other type that is not a bool.
            bool input = (bool) value;
            return !input;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
