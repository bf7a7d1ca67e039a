/*
 * Builds Xamarin.Forms BindableProperty instances from strongly typed callbacks, so a declaring
 * control can write its validation, change and coercion handlers against TPropertyType and
 * TDeclarer instead of object and BindableObject. The expression overload turns a property getter
 * into a name through ExpressionEx.GetPropertyPath and forwards everything to the string overload.
 * The string overload wraps each typed delegate in an untyped lambda and hands them all to
 * BindableProperty.Create.
 */
using System;
using System.Linq.Expressions;
using Xamarin.Forms;

namespace Velteno.Controls
{
    internal static class BindablePropertyEx
    {
        #region Methods

        public static BindableProperty Create<TDeclarer, TPropertyType>(Expression<Func<TDeclarer, TPropertyType>> getter, TPropertyType defaultValue, BindingMode defaultBindingMode = BindingMode.OneWay, BindableProperty.ValidateValueDelegate<TPropertyType> validateValue = null, BindableProperty.BindingPropertyChangedDelegate<TPropertyType> propertyChanged = null, BindableProperty.BindingPropertyChangingDelegate<TPropertyType> propertyChanging = null, BindableProperty.CoerceValueDelegate<TPropertyType> coerceValue = null, BindableProperty.CreateDefaultValueDelegate<TDeclarer, TPropertyType> defaultValueCreator = null) where TDeclarer : BindableObject
        {
            // The generic arguments are inferred from the typed parameters, so this call goes to
            // the string overload below with the same settings.
            return Create(ExpressionEx.GetPropertyPath(getter), defaultValue, defaultBindingMode, validateValue, propertyChanged, propertyChanging, coerceValue, defaultValueCreator);
        }

        public static BindableProperty Create<TDeclarer, TPropertyType>(string propertyName, TPropertyType defaultValue, BindingMode defaultBindingMode = BindingMode.OneWay, BindableProperty.ValidateValueDelegate<TPropertyType> validateValue = null, BindableProperty.BindingPropertyChangedDelegate<TPropertyType> propertyChanged = null, BindableProperty.BindingPropertyChangingDelegate<TPropertyType> propertyChanging = null, BindableProperty.CoerceValueDelegate<TPropertyType> coerceValue = null, BindableProperty.CreateDefaultValueDelegate<TDeclarer, TPropertyType> defaultValueCreator = null) where TDeclarer : BindableObject
        {
            // Stays null when no creator is given, so Xamarin.Forms uses defaultValue instead.
            BindableProperty.CreateDefaultValueDelegate defaultValueCreatorWrapper = null;

            if (defaultValueCreator != null)
            {
                defaultValueCreatorWrapper = bindable => defaultValueCreator((TDeclarer)bindable);
            }

            // Every wrapper lambda is passed even when its typed delegate is null. A missing
            // validator accepts every value, a missing coercer returns the value unchanged, and
            // missing change handlers do nothing.
            return BindableProperty.Create(propertyName, typeof(TPropertyType), typeof(TDeclarer), defaultValue, defaultBindingMode,
                (bindable, value) => validateValue == null || validateValue(bindable, (TPropertyType)value),
                (bindable, oldValue, newValue) => propertyChanged?.Invoke(bindable, (TPropertyType)oldValue, (TPropertyType)newValue),
                (bindable, oldValue, newValue) => propertyChanging?.Invoke(bindable, (TPropertyType)oldValue, (TPropertyType)newValue),
                (bindable, value) => coerceValue == null ? value : coerceValue.Invoke(bindable, (TPropertyType)value),
                defaultValueCreatorWrapper);
        }

        #endregion
    }
}
