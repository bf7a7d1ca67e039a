using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Velteno.Utils
{
    /// <summary>
    /// BindableObject extension method for Formsvalue
    /// </summary>
    public static class BindableObjectExtensions
    {
        /// <summary> Bindable Object extension method</summary>
        public static T GetValue<T>(this BindableObject bindableObject, BindableProperty property)
        {
            // The cast through object allows any T, including value types; a stored value of
            // another type throws InvalidCastException.
            return (T) (object) bindableObject.GetValue(property);
        }
    }
}
