/*
 * Turns any bound value into a bool that is true when the value is non-null and its ToString is
 * non-empty, and the exact parameter string "Inverse" negates it. For example, "" gives false, or
 * true with "Inverse". ConvertBack throws, so bindings must be one-way.
 */
using System;
using System.Windows.Data;

namespace UpdateCom.Converter
{
    public class NullableToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool result = true;
            string p = parameter as string;
            if (p == "Inverse")
            {
                result = !(value != null && !string.IsNullOrEmpty(value.ToString()));
            }
            else
            {
                result = (value != null && !string.IsNullOrEmpty(value.ToString()));
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
