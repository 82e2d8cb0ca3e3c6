using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Window holding one of each main control of the framework: creating it loads their assemblies (see <see cref="XamlPreLoader"/>).
    /// </summary>
    public class ControlsPreLoader : Window
    {
        public ControlsPreLoader()
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(new ExtendedTextBox());
            panel.Children.Add(new ExtendedDatePicker());
            panel.Children.Add(new ExtendedDataGrid());
            panel.Children.Add(new ExtendedRibbon());
            Content = panel;
        }
    }
}
