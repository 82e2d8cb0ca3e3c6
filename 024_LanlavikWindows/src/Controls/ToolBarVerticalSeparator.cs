/*
 * A Separator that can sit inside a ribbon through IRibbonControl; its static constructor makes
 * WPF look up a default style keyed by this type.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Controls.Ribbon;

namespace Lanlavik.Windows.Controls
{
    public class ToolBarVerticalSeparator : Separator, IRibbonControl
    {
        static ToolBarVerticalSeparator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToolBarVerticalSeparator), new FrameworkPropertyMetadata(typeof(ToolBarVerticalSeparator)));
        }
    }
}
