/*
 * Gives the Style resource "MenuItemStyle" to items that are Action instances and no explicit
 * style (null) to every other item.
 */
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Themes;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    public class ContextMenuStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            Style s = null;
            if (item is Action)
            {
                s = ThemeHelper.FindResource("MenuItemStyle") as Style;
            }
            return s;
        }
    }
}
