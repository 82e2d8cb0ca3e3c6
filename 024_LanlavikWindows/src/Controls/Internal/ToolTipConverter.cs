/*
 * Turns a collection of WPF ValidationError objects into one tooltip string. ToolTipConverter
 * cannot be instantiated and only exposes a shared ValidationErrorsConverter. Its Convert appends
 * the message of each warning exception on an error, whether that warning is the exception itself
 * or its direct inner exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows;
using System.Collections;
using Lanlavik.Data;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    ///  Defines a Converter for a ToolTip
    /// </summary>
    public class ToolTipConverter 
    {
        /// <summary>
        /// Private, so the class only serves to hold the static converter.
        /// </summary>
        private ToolTipConverter()
        {
        }

        ///<summary>Gets a converter to render the validation errors as a simple text</summary>
        public static IValueConverter ValidationErrorsConverter = new ValidationErrorsConverter();
    }

    internal class ValidationErrorsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                String result = "";

                // The value must be an IEnumerable<ValidationError>. Messages are joined with no
                // separator, so warnings "A" and "B" give "AB", and an empty collection gives "".
                foreach (ValidationError validationError in (IEnumerable<ValidationError>)value)
                {
                    IWWarningException iwwarnexc = null;
                    
                    if (validationError.Exception != null)
                    {
                        if ((iwwarnexc = validationError.Exception as IWWarningException) != null)
                        {
                            result += iwwarnexc.Message;
                        }
                        else if ((iwwarnexc = validationError.Exception.InnerException as IWWarningException) != null)
                        {
                            result += iwwarnexc.Message;
                        }
                    }
                }

                return result;
            }

            // Null input gives null rather than an empty string.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
