using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UI {
    /// <summary>
    /// Borderless window shown beside the pointer with the information of the targeted controls (its DataContext is a
    /// <see cref="ViewModelControlInformation"/>): name, type and map state of each.
    /// </summary>
    public class TooltipWindow : Window {

        public TooltipWindow() {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowInTaskbar = false;
            Topmost = true;
            ShowActivated = false;

            var row = new FrameworkElementFactory(typeof(TextBlock));
            var text = new MultiBinding { StringFormat = "{0} ({1}): {2}" };
            text.Bindings.Add(new Binding("ControlInformation.Name"));
            text.Bindings.Add(new Binding("ControlInformation.TypeName"));
            text.Bindings.Add(new Binding("ControlInformation.MapState"));
            row.SetBinding(TextBlock.TextProperty, text);

            var list = new ItemsControl { Margin = new Thickness(4), ItemTemplate = new DataTemplate { VisualTree = row } };
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Controls"));
            Content = list;
        }
    }
}
