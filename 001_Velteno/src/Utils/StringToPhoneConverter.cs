/*
 * Formats a string of at least ten characters as hyphen-joined 3-3-4 groups of its first ten
 * characters; null, shorter or non-string values pass through unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Velteno.Utils
{
    public class StringToPhoneConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string num = value as string;
            if (!string.IsNullOrEmpty(num) && num.Length >= 10)
            {
                // For example, "5551234567" becomes "555-123-4567", and "555123456789" also
                // becomes "555-123-4567".
                return $"{num.Substring(0, 3)}-{num.Substring(3, 3)}-{num.Substring(6, 4)}";

            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
