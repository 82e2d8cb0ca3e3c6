/*
 * Turns a non-empty string header into a horizontal StackPanel holding one TextBlock per character
 * of its upper-cased form, each with a half-unit right margin; other values, and every ConvertBack
 * input, pass through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// HeaderConverter
    /// </summary>
    public class HeaderConverter : IValueConverter
    {
        /// <summary>
        /// Convertisseur
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string header = value as string;
            // Null, empty and non-string values skip the panel and come back as given.
            if (!string.IsNullOrEmpty(header))
            {
                header = header.ToUpper(culture);
                StackPanel panel = new StackPanel();
                panel.Orientation = Orientation.Horizontal;
                // For "ab" the loop sees "AB" and adds a block for "A", then one for "B".
                for (int i = 0; i < header.Length; i++)
                {
                    TextBlock textBlock = new TextBlock();
                    textBlock.Margin = new Thickness(0, 0, 0.5, 0);
                    textBlock.Text = header[i].ToString();
                    panel.Children.Add(textBlock);
                }
                return panel;
            }
            return value;
        }

        /// <summary>
        /// Convertisseur inverse
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
