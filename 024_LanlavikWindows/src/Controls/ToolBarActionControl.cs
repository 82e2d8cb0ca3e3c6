using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Shows the ribbon of a tool bar; the contextual tab group given is shown in it.
    /// </summary>
    public class ToolBarActionControl : ContentControl
    {
        /// <summary>The contextual tab group shown in the ribbon.</summary>
        public static readonly DependencyProperty ContextualTabGroupActionProperty = DependencyProperty.Register("ContextualTabGroupAction", typeof(ToolBarContextualTabGroupAction), typeof(ToolBarActionControl), new UIPropertyMetadata(null, ContextualTabGroupActionPropertyChanged));

        private readonly ToolBarRootAction _rootAction = new ToolBarRootAction();

        public ToolBarActionControl()
        {
            Content = _rootAction.Ribbon;
        }

        private static void ContextualTabGroupActionPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((ToolBarActionControl)o)._rootAction.ContextualTabGroupAction = (ToolBarContextualTabGroupAction)e.NewValue;
        }
    }
}
