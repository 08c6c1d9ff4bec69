using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Aldario.PdfViewer.WpfApp.UI.Converters
{
    /// <summary>
    /// Converts a panel width in pixels to a column's GridLength and back, so that a splitter's
    /// move reaches the view model.
    /// </summary>
    public class WidthToGridLengthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new GridLength((int)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)Math.Round(((GridLength)value).Value);
        }
    }
}
