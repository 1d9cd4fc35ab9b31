using System;
using System.Globalization;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;

namespace DFMMaterialProcessMapperGUI.Converters
{
    /// <summary>
    /// Converts a process selection dictionary into the check box value of the item named by the parameter.
    /// </summary>
    public class DictItemConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Default convert function
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool bCheckBoxValue = false;
            Dictionary<string, bool> processSelectionDict = value as Dictionary<string, bool>;
            string strDictItemKey = parameter as string;

            // The key is trimmed before lookup, so a parameter of " Turn " matches the key "Turn".
            // A missing dictionary, an empty key or an absent key all give an unchecked box.
            if ((processSelectionDict != null) && (!string.IsNullOrEmpty(strDictItemKey)) && (processSelectionDict.ContainsKey(strDictItemKey.Trim())))
            {
                strDictItemKey = strDictItemKey.Trim();
                bCheckBoxValue = processSelectionDict[strDictItemKey];
            }

            return bCheckBoxValue;
        }

        /// <summary>
        /// Default ConvertBack function
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The check box value cannot be written back through this converter, so it only works
            // in one-way bindings.
            throw new NotSupportedException();
        }

        #endregion

    }
}
