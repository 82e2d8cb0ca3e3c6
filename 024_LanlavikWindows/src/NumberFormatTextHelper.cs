/*
 * Works out how many characters a number may take in its integer and fractional parts under a .NET
 * custom numeric format of up to three ';'-separated sections (positive;negative;zero). A
 * constructor stores the format and a value, given either as text parsed in the current culture or
 * as a nullable decimal, and records the value's sign. FindAppropriateSection then picks the
 * section for that sign, and the two MaxLength methods count placeholders on either side of its
 * '.'.
 */
using System;
using System.Globalization;

namespace Lanlavik.Windows
{
    internal class NumberFormatTextHelper
    {
        private enum ValueSign
        {
            Positive,
            Negative,
            Zero
        }

        private readonly string _formatText;
        private readonly string _text;
        /// <summary>
        /// decimal.MinValue marks that no value was given. DetermineValueSign sees it as below
        /// zero, so an empty text or a null decimal selects the negative section.
        /// </summary>
        private readonly decimal _value;
        private readonly string[] _sections;
        /// <summary>
        /// Left at its default, Positive, unless DetermineValueSign changes it. The text
        /// constructor skips that call for a lone decimal separator, with or without a leading
        /// sign.
        /// </summary>
        private ValueSign _sign;

        private NumberFormatTextHelper()
        {
            _formatText = string.Empty;
            _text = string.Empty;
            _value = decimal.MinValue;
        }

        public NumberFormatTextHelper(string format, string textValue)
        {
            _formatText = string.Empty;
            _text = string.Empty;
            _value = decimal.MinValue;

            if (format == null) throw new ArgumentNullException("format");
            if (textValue == null) throw new ArgumentNullException("textValue");

            _formatText = format;
            _text = textValue;
            _sections = _formatText.Split(';');
            if (_sections.Length > 3 || _sections.Length == 0)
            {
                throw new ArgumentException("FormatText cannot contains more of three parts.");
            }

            // A text made only of the decimal separator, optionally after '+' or '-', is not
            // parsed, because Decimal.Parse would reject it. Any other text that is not a number
            // in the current culture makes Decimal.Parse throw.
            if (IsNotOnlyDecimalSeparator() && IsNotOnlySignWithDecimalSeparator())
            {
                if (_value == decimal.MinValue && !String.IsNullOrEmpty(_text))
                {
                    _value = Decimal.Parse(_text, CultureInfo.CurrentCulture);
                }
                DetermineValueSign();
            }
        }

        public NumberFormatTextHelper(string format, decimal? decimalValue)
        {
            _formatText = string.Empty;
            _text = string.Empty;
            _value = decimal.MinValue;

            if (format == null) throw new ArgumentNullException("format");

            _formatText = format;
            if (decimalValue.HasValue)
            {
                _value = decimalValue.Value;
            }
            _sections = _formatText.Split(';');
            if (_sections.Length > 3 || _sections.Length == 0)
            {
                throw new ArgumentException("FormatText cannot contains more of three parts.");
            }

            DetermineValueSign();
        }

        private bool IsNotOnlyDecimalSeparator()
        {
            return !Object.Equals(_text, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        private bool IsNotOnlySignWithDecimalSeparator()
        {
            var value = _text;
            if (!String.IsNullOrEmpty(_text) && (_text[0].Equals('-') || _text[0].Equals('+')))
            {
                value = _text.Remove(0, 1);
            }
            return !Object.Equals(value, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        private void DetermineValueSign()
        {
            if (_value < Decimal.Zero)
            {
                _sign = ValueSign.Negative;
            }
            else if (_value == Decimal.Zero)
            {
                _sign = ValueSign.Zero;
            }
            else
            {
                // default _sign == ValueSign.Positive
            }
        }

        #region Measure calculation

        /// <summary>
        /// Gets the numeric integer part of value.
        /// </summary>
        public decimal IntegerPartValue
        {
            // Truncates toward zero, so -3.7 gives -3. When no value was given, this returns
            // decimal.MinValue itself.
            get { return decimal.Truncate(_value); }
        }

        /// <summary>
        /// Returns the number of characters in the integer part of formatText
        /// </summary>
        /// <returns>An int</returns>
        public int MaxLengthIntegerPart()
        {
            var section = FindAppropriateSection();
            var part = section.Split('.');
            var wholePartFormat = part[0];
            // In custom format strings '.' is the decimal point whatever the culture, so the split
            // does not depend on the culture. The helper is given '0' and '#' as the digit
            // placeholders.
            int integerCount = StringFormatHelper.CountFormattingDigits(wholePartFormat, '0', '#');

            // The text can contains the sign
            if (!String.IsNullOrEmpty(_text))
            {
                // The sign is read from the text, not from the value. The decimal constructor
                // leaves the text empty, so it never adds the sign.
                if (_text[0] == '-' || _text[0] == '+')
                {
                    integerCount++;
                }
            }

            return integerCount;
        }

        /// <summary>
        /// Returns the number of characters in the decimal part of formatText
        /// </summary>
        /// <returns>An int</returns>
        public int MaxLengthDecimalPart()
        {
            var section = FindAppropriateSection();
            var part = section.Split('.');
            var decimalCount = 0;
            // A section without '.' has no fractional digits and gives 0, and so does one with
            // more than one '.'.
            if(part.Length == 2)
            {
                var fractionalPartFormat = part[1];
                decimalCount = StringFormatHelper.CountFormattingDigits(fractionalPartFormat, '0', '#');
            }

            return decimalCount;
        }

        private string FindAppropriateSection()
        {
            string section;
            // One section serves every sign. With two sections, the second is used only for
            // negatives, so zero takes the first.
            if (_sections.Length == 1)
            {
                section = _sections[0];
            }
            else if (_sections.Length == 2)
            {
                section = _sections[0];
                if (_sign == ValueSign.Negative)
                {
                    section = _sections[1];
                }
            }
            else
            {
                switch (_sign)
                {
                    // With three sections, zero always takes the third, even when it is empty.
                    case ValueSign.Zero:
                        section = _sections[2];
                        break;

                    case ValueSign.Negative:
                        section = _sections[1];
                        // An empty negative section falls back to the first, so "0.0;;-" with -2
                        // uses "0.0".
                        if (String.IsNullOrEmpty(section))
                        {
                            section = _sections[0];
                        }
                        break;

                    default:  // ValueSign.Positive
                        section = _sections[0];
                        break;
                }
            }
            return section;
        }
        #endregion

        public static bool TextIsJustASign(string text)
        {
            // True only for exactly "-" or "+"; null and any longer text give false.
            return Equals(text, "-") || Equals(text, "+") ;
        }
    }
}
