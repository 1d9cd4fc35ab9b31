using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

/// <summary>
/// To create a custom binding converter.
/// </summary>
namespace GUI.Converters
{
    /// <summary>
    /// The attribute only informs tools and does not check the types passed in.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(bool))]
    public class BoolValNegator : IValueConverter
    {
        /// <summary>
        /// Convert from source to target.
        /// </summary>
        /// <param name="value">value to be converted</param>
        /// <param name="targetType">type to which to convert</param>
        /// <param name="parameter">optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion</param>
        /// <returns>returns a converted value</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The source value must be a boxed bool, because null or any other type throws on this
            // cast.
            bool uBoolVal = (bool)value;
            return !uBoolVal;
           
        }

        /// <summary>
        /// Convert from target to source
        /// </summary>
        /// <param name="value">value to be converted</param>
        /// <param name="targetType">type to which to convert</param>
        /// <param name="parameter">optional parameter to be used in the converter logic</param>
        /// <param name="culture">The culture of the conversion</param>
        /// <returns>returns converted value</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a boxed bool, null included, converts back to false.
            if (object.Equals(value, false)) return true;
            else if (object.Equals(value, true)) return false;
            else return false;
        }
    }
}
