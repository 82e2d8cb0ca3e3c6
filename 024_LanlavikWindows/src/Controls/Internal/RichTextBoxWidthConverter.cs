/*
 * Sizes a rich text box to its content. The binding hands Convert a FlowDocument, and Convert
 * returns the width of its formatted text plus 20. If the document is not loaded yet, Convert
 * returns 0 and waits for Loaded, then queues a refresh of the Width binding so Convert runs
 * again.
 */
using System;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows;
using Lanlavik.Windows.Controls;
using System.Globalization;
using System.Windows.Threading;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// RichTextBox Width Converter
    /// </summary>
    public class RichTextBoxWidthConverter : IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            FlowDocument fd = (FlowDocument)value;
            if (!fd.IsLoaded)
            {
                fd.Loaded += new RoutedEventHandler(doc_Loaded);
                // The 0 is a placeholder width until the queued binding refresh computes the real
                // one.
                return 0;
            }

            // The measured width includes trailing spaces: text measuring 180 gives 180 + 20 =
            // 200.
            return ((FlowDocument)value).GetFormattedText().WidthIncludingTrailingWhitespace + 20;
        }

        private void doc_Loaded(object sender, RoutedEventArgs e)
        {
            FlowDocument fd = (FlowDocument)sender;
            // The document's parent must be an ExtendedRichTextBox, or this cast throws.
            ExtendedRichTextBox rtb = (ExtendedRichTextBox)fd.Parent;
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {         
                var binding = BindingOperations.GetBindingExpression(rtb, FrameworkElement.WidthProperty);
                if (binding != null)
                    binding.UpdateTarget();
                
            }), DispatcherPriority.Background);

            // Unsubscribing queues only one refresh per load; a new delegate instance removes the
            // old one because delegates compare by target and method.
            fd.Loaded -= new RoutedEventHandler(doc_Loaded);
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
