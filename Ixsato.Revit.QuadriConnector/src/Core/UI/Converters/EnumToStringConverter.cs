/*
 * Shows an enum value as its description text and turns that text back into an enum of the
 * binding's target type.
 */
using Ixsato.Core;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Converters
{
    public class EnumToStringConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not an enum throws InvalidCastException here.
            return EnumHelper.GetDescription((System.Enum) value);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a string reaches the helper as null.
            return EnumHelper.GetEnumByDescription(targetType, value as string);
        }
    }
}
