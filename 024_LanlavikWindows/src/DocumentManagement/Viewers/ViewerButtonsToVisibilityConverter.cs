/*
 * One-way converter from a ViewerToolbarButtons flags value to Visibility, where the converter
 * parameter names buttons as a string. The parameter is parsed by the value serializer for the
 * enum type. The result is Visible only if every flag it names is set in the bound value.
 * ConvertBack always throws.
 */
using System;
using System.Text;
using System.Windows.Data;
using Lanlavik.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Markup;


namespace Lanlavik.Windows.DocumentManagement.Viewers
{
    [ValueConversion(typeof(ViewerToolbarButtons),typeof(System.Windows.Visibility))]
    internal sealed class ViewerButtonsToVisibilityConverter:IValueConverter
    {
        private static object Convert(object value,object parameter)
        {
            var inDesignMode = DesignModeHelper.IsInDesignMode;
            ViewerToolbarButtons visibility = (ViewerToolbarButtons)value;
            // The serializer is looked up for the runtime type of the value, so the parameter is
            // parsed as that same enum type.
            var converter = ValueSerializer.GetSerializerFor(visibility.GetType());
            if (converter.CanConvertFromString((
                string)parameter, null))
                {
                var buttonParamsUsed = (ViewerToolbarButtons)converter.ConvertFromString((string)parameter,
                    null);
                // Every requested bit must be present: a value with flags A and B gives Visible
                // for a parameter naming A, and Collapsed for one naming A and C. A parameter that
                // parses to zero makes every value Visible.
                if ((visibility & buttonParamsUsed) == buttonParamsUsed)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
            else
            {
                // A parameter the serializer can't parse fails the conversion with this exception
                // instead of falling back to a visibility.
                throw new ArgumentException("parameter must be a ViewerToolbarButtons type in string format");
            }
        }
        private static object ConvertBack()
        {
            throw new NotImplementedException("ViewerButtonsToVisibilityConverter: ConvertBack not implemented (OneWay)");
        }

        #region IValueConverter Membres

        object System.Windows.Data.IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert(value, parameter);
        }

        object System.Windows.Data.IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ConvertBack();
        }

        #endregion

    }

}
