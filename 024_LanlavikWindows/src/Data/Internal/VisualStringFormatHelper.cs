namespace Lanlavik.Windows.Data.Internal
{
    using Lanlavik.Data;
    using Lanlavik.Windows.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Mots clefs à utiliser dans les formats : http://msdn2.microsoft.com/en-us/library/0c899ak8.aspx
    /// Time : http://msdn2.microsoft.com/en-us/library/8kb3ddd4.aspx
    /// </summary>
    internal static class VisualStringFormatHelper
    {
        /// <summary>
        /// Gets the type of the text.
        /// </summary>
        /// <param name="value">The text value.</param>
        /// <returns>Type of the text.</returns>
        internal static TextType GetTextType(object value)
        {
            // Throws NullReferenceException when value is null.
            return GetTextType(value.GetType());
        }

        /// <summary>
        /// Gets the type of the text.
        /// </summary>
        /// <param name="bindingExpression">The binding expression.</param>
        /// <returns>Type of the text.</returns>
        internal static TextType GetTextType(BindingExpression bindingExpression)
        {
            return GetTextType(BindingHelper.GetSourceType(bindingExpression));
        }

        internal static TextType GetTextType(System.Type propertyType)
        {
            TextType propertyCurrentTextType = TextType.Default;

            if (propertyType != null)
            {
                // Nullable<T> is unwrapped, so int? maps the same way as int.
                if (propertyType.IsGenericType && ((propertyType.GetGenericTypeDefinition().Equals(typeof(System.Nullable<>))
                )))
                {
                    NullableConverter nullableConverter = new NullableConverter(propertyType);
                    propertyType = nullableConverter.UnderlyingType;
                }

                // Matches on the short type name only; types that are not listed, such as Int64 or
                // Byte, fall back to Default.
                switch (propertyType.Name)
                {
                    case "String":
                        propertyCurrentTextType = TextType.String;
                        break;
                    case "Decimal":
                        propertyCurrentTextType = TextType.Decimal;
                        break;
                    case "Single":
                    case "Double":
                        propertyCurrentTextType = TextType.Double;
                        break;
                    case "Int16":
                    case "Int32":
                        propertyCurrentTextType = TextType.Integer;
                        break;
                    case "DateTime":
                        propertyCurrentTextType = TextType.Date;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // No type can be retrieved thanks to the PropertyDescriptor, need to find the type thoug the value.
                propertyCurrentTextType = TextType.Default;
            }

            return propertyCurrentTextType;
        }

        /// <summary>
        /// Retrieving the text alignment depending on a textType.
        /// </summary>
        /// <param name="textType">The textType used to retrieve hte alignment.</param>
        /// <returns>The textAlignement specified with a textType.</returns>
        internal static TextAlignment GetTextTypeAlignement(TextType textType)
        {
            // Number types align right; every other type, Date included, aligns left.
            TextAlignment textAlignment = TextAlignment.Left;
            switch (textType)
            {
                case TextType.Double:
                case TextType.Integer:
                case TextType.Decimal:
                    textAlignment = TextAlignment.Right;
                    break;
            }

            return textAlignment;
        }

        /// <summary>
        /// Utilisé pour les Label au format texte principalement. Appel BuildFormatedText(value.ToString(), formatText, (TextType)((int)TextType.Default)]).
        /// </summary>
        /// <param name="value">value.ToString()</param>
        /// <param name="formatText">The formatText.</param>
        /// <param name="targetObject">targetObject used to determine if target is a ExtendedTextBlock or an ExtendedTextBox.</param>
        /// <param name="targetProperty">the dependancy property, used to determine the type of string to use.</param>
        /// <returns>The formated string. Or value.ToString() if it isn't possible to format. (ex : uncorrect foramt for this textType).</returns>
        internal static string BuildFormatedText(object value, string formatText, DependencyObject targetObject, DependencyProperty targetProperty)
        {
            return BuildFormatedText(value, formatText, null, targetObject, targetProperty);
        }

        /// <summary>
        /// Utilisé pour les Label au format texte principalement. Appel BuildFormatedText(value.ToString(), formatText, （TextType)((int)TextType.Default)]).
        /// </summary>
        /// <param name="value">value.ToString()</param>
        /// <param name="formatText">Format string.</param>
        /// <param name="formatProvider">Format prodider used for formatting operation.</param>
        /// <param name="targetObject">targetObject used to determine if target is a ExtendedTextBlock or an ExtendedTextBox.</param>
        /// <param name="targetProperty">the dependancy property, used to determine the type of string to use.</param>
        /// <returns>The formated string. Or value.ToString() if it isn't possible to format. (ex : uncorrect foramt for this textType).</returns>
        internal static string BuildFormatedText(object value, string formatText, IFormatProvider formatProvider, DependencyObject targetObject, DependencyProperty targetProperty)
        {
            TextType textType = TextType.Default;

            if (targetObject != null)
            {
                ExtendedTextBlock tbTarget = targetObject as ExtendedTextBlock;
                if (tbTarget != null)
                {
                    // A TextType set explicitly on the control wins over any type taken from the
                    // value or the binding.
                    textType = tbTarget.TextType;
                }
                else
                {
                    ExtendedTextBox textbox = targetObject as ExtendedTextBox;
                    if (textbox != null)
                    {
                        textType = textbox.TextType;
                    }
                }
            }

            if (textType == TextType.Default)
            {
                // With no target to inspect, the runtime type of the value decides; a null value
                // throws here.
                if (targetObject == null || targetProperty == null)
                {
                    // C'est un format de la valeur finale : on souhaite utiliser le type réel de la valeur
                    textType = VisualStringFormatHelper.GetTextType(value);
                }
                else
                {
                    BindingExpression bindingExpression = BindingOperations.GetBindingExpression(targetObject, targetProperty);
                    if (bindingExpression != null)
                    {
                        textType = VisualStringFormatHelper.GetTextType(bindingExpression);
                    }
                }
            }

            // Formatting works on the text of the value, so numbers are parsed again below.
            return BuildFormatedText(value.ToString(), formatText, formatProvider, textType);
        }

        /// <summary>
        /// Creates the format of the text defined in argument.
        /// </summary>
        /// <param name="text">The text to format.</param>
        /// <param name="formatText">The format to apply to the text.</param>
        /// <param name="textType">The type of the text.</param>
        /// <returns>The formated text.</returns>
        internal static string BuildFormatedText(string text, string formatText, TextType textType)
        {
            return BuildFormatedText(text, formatText, null, textType);
        }

        /// <summary>
        /// Creates the format of the text defined in argument.
        /// </summary>
        /// <param name="text">The text to format.</param>
        /// <param name="formatText">The format to apply to the text.</param>
        /// <param name="formatProvider">Uses to format decimal and double textbox. Affichage en français ou autre en fonction reglage utilisateur.</param>
        /// <param name="textType">The type of the text.</param>
        /// <returns>The formated text.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        internal static string BuildFormatedText(string text, string formatText, IFormatProvider formatProvider, TextType textType)
        {
            // Null or empty text or format comes back unchanged.
            if (string.IsNullOrEmpty(formatText) || string.IsNullOrEmpty(text))
            {
                return text;
            }

            string result = text;

            switch (textType)
            {
                case TextType.Default:
                case TextType.String:
                    if (formatProvider != null)
                    {
                        result = string.Format(formatProvider, formatText, new object[] { result });
                    }
                    else
                    {
                        string formatted = string.Format(formatProvider, formatText, new object[] { result });
                        // With no provider, a format that has no placeholder returns the format
                        // unchanged, and that case gives an empty string.
                        result = formatted == formatText ? string.Empty : formatted;
                    }

                    break;

                case TextType.Date:
                    if (DateTime.TryParse(result, out DateTime test))
                    {
                        // The result is not used; it only throws if the text cannot be converted
                        // with formatProvider.
                        Convert.ToDateTime(result, formatProvider);
                        if (formatProvider != null)
                        {
                            // With a provider, the date is turned into current-culture text and
                            // put into a composite format; without one, formatText is a date
                            // format string.
                            result = string.Format(formatProvider, formatText, new object[] { test.ToString(CultureInfo.CurrentCulture) });
                        }
                        else
                        {
                            result = test.ToString(formatText, formatProvider);
                        }
                    }

                    break;

                case TextType.Double:
                    // A lone sign, as typed part-way through an entry, and exponent notation are
                    // left as typed.
                    if (result != "-" && result != "+" && !result.Contains("E")
                        && double.TryParse(result, out double dResult))
                    {
                        if (formatProvider != null)
                        {
                            result = string.Format(formatProvider, formatText, new object[] { dResult.ToString(formatProvider) });
                        }
                        else
                        {
                            result = dResult.ToString(formatText, formatProvider);
                        }
                    }

                    break;

                case TextType.Integer:
                    if (result != "-" && result != "+"
                        && int.TryParse(result, out int iResult))
                    {
                        if (formatProvider != null)
                        {
                            result = string.Format(formatProvider, formatText, new object[] { iResult.ToString(formatProvider) });
                        }
                        else
                        {
                            result = iResult.ToString(formatText, formatProvider);
                        }
                    }

                    break;

                case TextType.Decimal:
                    if (result != "-" && result != "+"
                        && decimal.TryParse(result, out decimal decResult))
                    {
                        if (formatProvider != null)
                        {
                            result = string.Format(formatProvider, formatText, new object[] { decResult.ToString(formatProvider) });
                        }
                        else
                        {
                            result = decResult.ToString(formatText, formatProvider);
                        }
                    }

                    break;

                case TextType.Time:
                    // The '#' characters at either end are trimmed from the format before it is
                    // used for the time output.
                    result = StringFormatHelper.GetFormatedStringFromMinutes(StringFormatHelper.ParseTimeText(result, formatText), formatText.Trim(new char[] { '#' }));
                    break;

                default:
                    throw new System.NotSupportedException(
                        string.Format(formatProvider, "Formatting impossible, the TextType '{0}' was not defined : {1}.", new object[] { textType.ToString(), result }));
            }

            return result;
        }

        /// <summary>
        /// Used to synchronyze the behaviour of the currentclient culture.
        /// </summary>
        /// <param name="dValue">The double value.</param>
        /// <param name="part">The part to return.</param>
        /// <returns>The requested part of the double value.</returns>
        internal static string GetAPart(string dValue, DecimalPart part)
        {
            // Splitting uses each character of the separator, so a separator of several characters
            // gives more than two parts; the last part counts as the decimals.
            if (dValue.Contains(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator))
            {
                string[] parts = dValue.Split(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToCharArray());
                if (part == DecimalPart.Decimal)
                {
                    return parts[parts.Length - 1]; // decimal
                }
                else
                {
                    return parts[0]; // integer
                }
            }

            if (part == DecimalPart.Integer)
            {
                return dValue;
            }

            // A value with no separator has an empty decimal part.
            return string.Empty;
        }

        /// <summary>
        /// Sets the length of the decimal part patern characters.
        /// </summary>
        /// <param name="DecimalPartLength">Length of the decimal part.</param>
        /// <param name="Value">The value.</param>
        /// <returns>The value with the right number of padding characters.</returns>
        internal static string DecimalPadRight(int DecimalPartLength, string Value)
        {
            if (string.IsNullOrEmpty(Value))
            {
                return Value;
            }

            string currentValue = Value;

            // Add the <NumberDecimalSeparator>.
            if (GetAPart(Value, DecimalPart.Decimal).Length == 0 && DecimalPartLength > 0)
            {
                currentValue = currentValue + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            }

            // Add the missing <PadRight Char>.
            currentValue = currentValue.PadRight(GetAPart(Value, DecimalPart.Integer).Length + 1 + DecimalPartLength, '0');
            return currentValue;
        }

        /// <summary>
        /// Sets the length of the decimal part patern characters.
        /// </summary>
        /// <param name="maxLengthFixedDecimal">Length of the decimal part.</param>
        /// <param name="value">Value to truncate the decimal part.</param>
        /// <returns>The value with the right number of padding characters.</returns>
        internal static string TruncDecimal(int maxLengthFixedDecimal, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            string currentValue = GetAPart(value, DecimalPart.Decimal);
            // The value is left as it is when there are no decimals or their count is already
            // right.
            if (currentValue.Length == 0 || currentValue.Length == maxLengthFixedDecimal)
            {
                return value;
            }

            // Throws ArgumentOutOfRangeException if maxLengthFixedDecimal is larger than the
            // decimal part; the callers only use it when the part is longer. For "3.14159" with 2
            // this gives "3.14".
            currentValue = currentValue.Substring(0, maxLengthFixedDecimal);

            string result = GetAPart(value, DecimalPart.Integer) + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + currentValue;
            return result;
        }

        /// <summary>
        /// Completes or truncate the decimal part of a double data type.
        /// </summary>
        /// <param name="formatText">Format text used to format a value.</param>
        /// <param name="value">Value used to be formated.</param>
        /// <returns>A not formated value.</returns>
        internal static string FormatDecimalPart(string formatText, string value)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(formatText) || !formatText.Contains("."))
            {
                return value;
            }

            // Only the text after the last '.' in the format counts; for "#0.00##" that is "00##":
            // 2 digits are required and 4 are allowed.
            string decimalFormatPart = formatText.Split('.').Last();
            int formattingDigitsCount = StringFormatHelper.CountFormattingDigits(decimalFormatPart, new char[] { '0' });
            int maskedDigitsCount = StringFormatHelper.CountFormattingDigits(decimalFormatPart, new char[] { '0', '#' });

            string decimalPartValue = GetAPart(value, DecimalPart.Decimal);

            // value of decimal part is not long enough
            if (decimalPartValue.Length < formattingDigitsCount)
            {
                return DecimalPadRight(formattingDigitsCount, value);
            }

            // value of decimal part is too long, need to remove some characters
            if (decimalPartValue.Length > maskedDigitsCount)
            {
                return TruncDecimal(maskedDigitsCount, value);
            }

            return value;
        }

        /// <summary>
        /// Clean and organize all formatting characters for doubles datatype depending notNullableNumberDecimalSeparator.
        /// </summary>
        /// <param name="formatText">Format text used to format a value.</param>
        /// <returns>A organized string without \ characters.</returns>
        internal static string CleanDoubleFormatText(string formatText)
        {
            List<char> validCharacters = new List<char>() { '0', '#', '.', '+', '-' };
            StringBuilder stringBuilder = new StringBuilder();

            int i = 0;
            while (i < formatText.Length)
            {
                char c = formatText[i];
                // A backslash skips itself and the escaped character, so "\0" adds nothing; a
                // trailing backslash just ends the loop.
                if (c == '\\')
                {
                    // \x -> Means used escape char.
                    i = i + 2; // jump escape character and its char.
                }
                else
                {
                    if (validCharacters.Contains(c))
                    {
                        stringBuilder.Append(c);
                    }

                    i++;
                }
            }

            return stringBuilder.ToString().Trim();
        }

        internal enum DecimalPart
        {
            /// <summary>
            /// Integer part of a double value.
            /// </summary>
            Integer,

            /// <summary>
            /// Decimal part of a double value.
            /// </summary>
            Decimal
        }
    } // End of VisualStringFormatHelper class.
}
