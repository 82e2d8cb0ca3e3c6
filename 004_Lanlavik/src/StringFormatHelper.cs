/*
 * Converts minute counts to "H:MM" text and parses such text back. The number of hour and minute
 * digits comes from a mask such as DefaultTimeFormatText: the '0' and '#' characters before and
 * after '.' are counted. The mask also caps parsing, so with two hour digits the largest accepted
 * value is 99:59. ParseTimeText returns null for empty text and -1 for any text it rejects.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace Lanlavik
{
    public static class StringFormatHelper
    {
        public static readonly string DefaultTimeFormatText = "00.00";
        public static string GetFormatedStringFromMinutes(decimal? minutes, string formatText)
        {
            return minutes.HasValue ? GetFormatedStringFromMinutes(minutes.Value, formatText) : null;
        }
        public static string GetFormatedStringFromMinutes(decimal minutes, string formatText)
        {
            // decimal.Round rounds a midpoint to the even number. Example: 125.4 with mask "00.00"
            // gives 125, so hour 2 and minute 5, format "{0:00}:{1:00}" and the text "02:05".
            int value = (int)decimal.Round(minutes, 0);
            int hour = value / 60;
            int minute = value % 60;
            string formatString = "{0:" + new string('0', GetNumberOfHourDigitsFromFormatText(formatText)) + "}:{1:00}";
            return string.Format(CultureInfo.InvariantCulture, formatString, hour, minute);
        }
        public static int GetNumberOfHourDigitsFromFormatText(string formatText)
        {
            return GetNumberOfDigitsFromFormatText(formatText, 0, '.');
        }

        public static int GetNumberOfMinuteDigitsFromFormatText(string formatText)
        {
            return GetNumberOfDigitsFromFormatText(formatText, 1, '.');
        }

        public static int GetNumberOfDigitsFromFormatText(string formatText, int index, char separator)
        {
            if (formatText == null)
            {
                throw new ArgumentNullException("formatText");
            }
            // For index 1 the mask must contain the separator; otherwise indexing the split result
            // throws IndexOutOfRangeException.
            return CountFormattingDigits(formatText.Split(separator)[index], new[] { '0', '#' });
        }
        public static decimal GetMaxMinutesFromMask(string formatText)
        {
            // Two hour digits give 10^2 = 100, and 60 × 100 − 1 = 5999 minutes, which is 99:59.
            int number = (int)Math.Pow(10, GetNumberOfHourDigitsFromFormatText(formatText));

            return (decimal)(60d * number - 1d);
        }

        [SuppressMessage(
            "Microsoft.Design", 
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static decimal? ParseTimeText(string text, string formatText)
        {
            int retvalError = -1;
            try
            {
                if (string.IsNullOrEmpty(text))
                {
                    return null;
                }
                // A null or empty mask skips parsing and falls through to -1.
                if (text != null && !string.IsNullOrEmpty(formatText))
                {
                    int minute = 0;
                    int hour = 0;
                    string[] parts;
                    // ':' takes priority as the separator, so "1:30" and "1.30" parse the same
                    // way.
                    if (text.Contains(':'))
                    {
                        parts = text.Split(':');
                    }
                    else
                    {
                        parts = text.Split('.');
                    }
                    if (parts.Length > 2)
                    {
                        return retvalError;
                    }
                    else if (parts.Length > 0)
                    {
                        if (parts[0].Length > GetNumberOfHourDigitsFromFormatText(formatText))
                        {
                            return retvalError;
                        }
                        else
                        {
                            // PadLeft(1, '0') turns an empty hour part, as in ":30", into "0".
                            hour = Convert.ToInt32(parts[0].PadLeft(1, '0'), CultureInfo.InvariantCulture);
                        }
                    }
                    if (parts.Length > 1)
                    {
                        if (parts[1].Length > GetNumberOfMinuteDigitsFromFormatText(formatText))
                        {
                            return retvalError;
                        }
                        else
                        {
                            // The minute part is padded on the right, so "1.5" reads as 1 hour 50
                            // minutes (110), not 1 hour 5.
                            minute = Convert.ToInt32(parts[1].PadRight(2, '0'), CultureInfo.InvariantCulture);
                        }
                    }

                    if (minute < 60)
                    {
                        // A negative minute with zero hours counts back from 24:00: "0:-5" gives
                        // 24 × 60 − 5 = 1435.
                        if (minute < 0 && hour == 0)
                        {
                            hour = 24;
                        }
                        decimal value = minute + hour * 60m;
                        if (value <= GetMaxMinutesFromMask(formatText))
                        {
                            return value;
                        }
                        else
                        {
                            System.Diagnostics.Debug.WriteLine(string.Format(CultureInfo.InvariantCulture, "Value {0} too big for the format {1}", value, formatText));
                        }
                    }
                    
                }
                return retvalError;
            }
            catch
            {
                // Any conversion failure, such as text that is not digits, becomes -1 instead of
                // an exception.
                return retvalError;
            }
            
        }
        /// <summary>
        /// Counts the characters of FormatString that equal any of formattingChars; "#0" with '0'
        /// and '#' counts 2.
        /// </summary>
        internal static int CountFormattingDigits(string FormatString, params char[] formattingChars)
        {
            int n = 0;
            foreach (char s in FormatString.ToCharArray())
            {
                foreach (char d in formattingChars)
                {
                    if (s == d)
                    {
                        n += 1;
                    }
                }
            }
            return n;
        }
    }
}
