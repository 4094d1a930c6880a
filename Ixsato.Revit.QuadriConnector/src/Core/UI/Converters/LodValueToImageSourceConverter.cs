/*
 * Maps a level value from 0 to 4 to one of five 16-pixel icons for one-way WPF bindings.
 */
using Ixsato.Revit.QuadriConnector.Resources;
using System;
using System.Windows.Media;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Converters
{
    public class LodValueToImageSourceConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// The order of this array sets the mapping, so reordering it changes which icon each value
        /// shows.
        /// </summary>
        private readonly ImageSource[] lodImage = new[]
        {
          ImageResourcePool.WarningX16Image,
          ImageResourcePool.NormalX16Image,
          ImageResourcePool.InfoX16Image,
          ImageResourcePool.ReferenceX16Image,
          ImageResourcePool.MasterX16Image,
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must unbox to int and fall within 0 to 4; for example, 2 gives
            // InfoX16Image, and 5 throws IndexOutOfRangeException.
            return lodImage[(int) value];
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
