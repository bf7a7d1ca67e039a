/*
 * Turns an ItemTappedEventArgs into the tapped item, so the binding receives the item itself; any
 * other value, including null, converts to null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Velteno.Utils
{
    public class ItemTapEventArgsToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as ItemTappedEventArgs)?.Item;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
