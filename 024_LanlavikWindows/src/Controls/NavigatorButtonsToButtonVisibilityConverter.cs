/*
 * Shows a navigator button only when its NavigatorButtons value, given as the converter parameter
 * string, lies entirely inside both the offered mask (first value) and the allowed mask (second
 * value); the paste-in-Excel button is also hidden when Excel is not installed.
 */
using System;
using System.Text;
using System.Windows.Data;
using Lanlavik.ComponentModel;
using System.Windows.Markup;
using System.Globalization;
using Lanlavik.Windows.Data.Internal;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    [ValueConversion(typeof(NavigatorButtons), typeof(Visibility))]
    public class NavigatorButtonsToButtonVisibilityConverter : IMultiValueConverter
    {
        #region IMultiValueConverter members

        object IMultiValueConverter.Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            object dummy = DesignModeHelper.IsInDesignMode;

            // The values array must hold two NavigatorButtons in that order; other contents fail
            // these casts.
            NavigatorButtons kinds = (NavigatorButtons)values[0];
            NavigatorButtons enabledKinds = (NavigatorButtons)values[1];
            string value = (string)parameter;

            // This check comes before parsing, so a missing Excel hides the button whatever the
            // masks say.
            if (object.Equals(value, "PasteInExcel"))
            {
                if (!OfficeHelper.IsExcelInstalled)
                {
                    return Visibility.Collapsed;
                }
            }

            // The parameter string is parsed with the serializer WPF provides for the enum type.
            ValueSerializer serializer = ValueSerializer.GetSerializerFor(kinds.GetType());

            if (serializer.CanConvertFromString(value, null))
            {
                NavigatorButtons parameterKindValue = (NavigatorButtons)serializer.ConvertFromString(value, null);
                // Every bit of the parsed value must be in both masks. Example: a parsed value of
                // 16 with masks 4095 and 15 gives 4095 & 16 = 16 but 15 & 16 = 0, so Collapsed.
                return ((kinds & parameterKindValue) == parameterKindValue) && ((enabledKinds & parameterKindValue) == parameterKindValue)
                    ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                throw new ArgumentException("parameter must be a NavigatorButtons type in string format");
            }
        }

        /// <summary>
        /// Converting back throws, so bindings using this converter must be one-way.
        /// </summary>
        object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
