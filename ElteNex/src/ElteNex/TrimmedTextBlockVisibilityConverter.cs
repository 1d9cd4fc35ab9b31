/*
 * A WPF converter that turns a FrameworkElement into Visible only when its content needs more
 * width than it was laid out with.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace ElteNex
{
    public class TrimmedTextBlockVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return Visibility.Collapsed;
            ((FrameworkElement)value).Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            // Measuring with unbounded size sets DesiredSize to the natural width; for example,
            // ActualWidth 80 against a desired width of 120 gives Visible.
            if (((FrameworkElement)value).ActualWidth < ((FrameworkElement)value).DesiredSize.Width)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }   
}
