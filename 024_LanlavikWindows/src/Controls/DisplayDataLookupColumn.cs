using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Lookup column for the <see cref="DisplayData"/> view, providing an information tooltip.
    /// </summary>
    public class DisplayDataLookupColumn : ExtendedDataGridLookupColumn, IDisplayDataColumn
    {
        /// <summary>
        /// Builds the tooltip shown for this column's type: a left-aligned text block showing the text of the key,
        /// as the cell does.
        /// </summary>
        FrameworkElement IDisplayDataColumn.PrepareTypeTooltip()
        {
            ExtendedTextBlock textBlock = new ExtendedTextBlock();
            textBlock.HorizontalAlignment = HorizontalAlignment.Left;
            textBlock.Foreground = (Brush)(Application.Current.Resources["FontColor23"]);
            if (SelectedKeyBinding != null)
                textBlock.SetBinding(TextBlock.TextProperty, new Binding { Path = SelectedKeyBinding.Path, Mode = BindingMode.OneWay, Converter = Manager });
            return textBlock;
        }
    }
}
