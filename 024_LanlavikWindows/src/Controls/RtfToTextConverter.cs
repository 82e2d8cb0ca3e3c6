using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using Lanlavik.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Gives the plain text of an RTF text (a memo shown in view mode); a text that is not RTF is given as it is.
    /// </summary>
    public class RtfToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            if (!RTFHelper.IsRtf(text))
            {
                return value;
            }
            var document = new FlowDocument();
            var range = new TextRange(document.ContentStart, document.ContentEnd);
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(text)))
            {
                range.Load(stream, DataFormats.Rtf);
            }
            return range.Text.TrimEnd('\r', '\n');
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
