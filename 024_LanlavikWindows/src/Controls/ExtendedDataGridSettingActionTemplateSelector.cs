/*
 * Picks the header settings-menu template for each action: separator actions get a separator
 * template, caption actions get the caption template, and everything else gets the basic setting
 * template.
 */
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Themes;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public class ExtendedDataGridSettingActionTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var actionBase = item as Lanlavik.Windows.Input.Primitives.MenuActionBase;
            var captionAction = item as CaptionAction;

            // This check runs first, so an item that is both a separator and a CaptionAction gets
            // the separator template.
            if (actionBase != null && actionBase.IsSeparator)
            {
                return ThemeHelper.FindResource("SettingActionSeparatorDataTemplate") as DataTemplate;
            }

            if(captionAction != null)
            {
                return ThemeHelper.FindResource("CaptionActionDataTemplate") as DataTemplate;
            }

            return ThemeHelper.FindResource("BasicSettingActionDataTemplate") as DataTemplate;
        }
    }
}
