/*
 * Chooses a display format for a bound value and applies it through VisualStringFormatHelper,
 * taking the target and format from the params object DataLink builds. Normally the link's
 * FormatText is used. For the Text of an ExtendedTextBox with a fixed decimal or integer format,
 * the box's own format decides, and non-decimal values with no more decimals than that format are
 * returned unformatted. ConvertBack passes values through.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
    internal class DataLinkFormatTextConverter : IValueConverter
    {
        private readonly DataLinkFormatTextConverterParams _internalParams;

        public DataLinkFormatTextConverter(DataLinkFormatTextConverterParams dataLinkFormatTextConverterParams)
        {
            this._internalParams = dataLinkFormatTextConverterParams;
        }

        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DataLinkFormatTextConverterParams internalParams = this._internalParams;
            DependencyObject targetObject = internalParams.TargetObject;
            DependencyProperty targetProperty = internalParams.TargetProperty;
            string binFormatText = internalParams.FormatText;

            string formatText = binFormatText;

            if (targetProperty == TextBox.TextProperty)
            {
                if (value != null)
                {
                    var textBox = targetObject as ExtendedTextBox;
                    if (textBox != null)
                    {
                        if (!String.IsNullOrEmpty(textBox.FormatTextInternal))
                        {
                            if (textBox.FixedDecimal || textBox.FixedInteger)
                            {
                                string valueString = value.ToString();
                                // The separator is searched using the current culture, not the
                                // culture argument; a value with no separator keeps the link's
                                // format.
                                int indexNumberDecimalSeparator = valueString.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, StringComparison.CurrentCulture);
                                if (indexNumberDecimalSeparator != -1)
                                {
                                    string textBoxFormatTextInternalCleaned = VisualStringFormatHelper.CleanDoubleFormatText(textBox.FormatTextInternal);
                                    // A decimal always takes the box's cleaned format, however
                                    // many decimals it has.
                                    var val = value as decimal?;
                                    if (val != null)
                                    {
                                        formatText = textBoxFormatTextInternalCleaned;
                                    }
                                    else
                                    {
                                        // Both lengths include the separator. With 1.2345 the
                                        // value gives 5 and a cleaned format 0.00 gives 3, so 5 >
                                        // 3 applies the format; with 1.2 the value gives 2,
                                        // formatText stays null and the raw value is returned.
                                        int lengthValue = valueString.Substring(indexNumberDecimalSeparator).Length;

                                        indexNumberDecimalSeparator =
                                            textBoxFormatTextInternalCleaned.IndexOf(".", StringComparison.CurrentCulture);
                                        // A cleaned format without '.' leaves the link's own
                                        // format in place.
                                        if (indexNumberDecimalSeparator != -1)
                                        {
                                            formatText = null;

                                            int formatLength = textBoxFormatTextInternalCleaned
                                                .Substring(indexNumberDecimalSeparator).Length;

                                            if (lengthValue > formatLength)
                                            {
                                                formatText = textBoxFormatTextInternalCleaned;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A null value or a null format returns the value unchanged.
            if ((formatText != null) && (value != null))
            {
                return VisualStringFormatHelper.BuildFormatedText(value, formatText, targetObject, targetProperty);
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            return value;
        }

        #endregion
    }
}
