/*
 * Builds the ribbon command for a toolbar action bound into a ribbon element. values[0] supplies
 * the action and the converter parameter supplies the ribbon element. The element's existing
 * ExtendedRibbonCommand is reused when there is one, otherwise a new one wrapping the action is
 * created, and in both cases its labels, tooltip and images are refreshed from the action. Binding
 * is one-way, since ConvertBack throws.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using Microsoft.Windows.Controls.Ribbon;
using System.Windows.Controls;
using Lanlavik.Windows.Commands;

namespace Lanlavik.Windows.Input.Primitives
{
    internal class ToolBarActionBaseToRibbonCommandMultiConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The converter returns null when values[0] is not a ToolBarActionBase or the
            // parameter is not an IExtendedRibbonCommandSource.
            ToolBarActionBase toolbarButton = values[0] as ToolBarActionBase;

            if (toolbarButton != null)
            {
                IExtendedRibbonCommandSource source = parameter as IExtendedRibbonCommandSource;
                if (source != null)
                {
                    // An existing ExtendedRibbonCommand is updated in place; any other command
                    // type, or no command, leads to a new one built from the action.
                    ExtendedRibbonCommand command = source.Command as ExtendedRibbonCommand;
                    if (command == null)
                        command = new ExtendedRibbonCommand(toolbarButton);

                    // A null Header or HelpHeader becomes an empty string; other values go through
                    // ToString.
                    command.LabelTitle = toolbarButton.Header != null ? toolbarButton.Header.ToString() : "";
                    command.ToolTipTitle = toolbarButton.HelpHeader != null ? toolbarButton.HelpHeader.ToString() : "";
                    // An Icon that is not an ImageSource leaves both image sources null, which
                    // also skips the menu-item icon below.
                    ImageSource source1 = toolbarButton.Icon as ImageSource;
                    command.SmallImageSource = source1;
                    command.LargeImageSource = source1;

                    RibbonMenuItem menuItem = source as RibbonMenuItem;
                    if (menuItem != null && command.SmallImageSource != null)
                    {
                        Image image = new Image { Source = command.SmallImageSource };
                        // Nearest-neighbour scaling keeps the 16×16 menu icon crisp when the
                        // source bitmap has a different size.
                        RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.NearestNeighbor);
                        image.Width = 16;
                        image.Height = 16;
                        menuItem.Icon = image;
                    }

                    // Drop-down actions refresh their toggle-button command on each conversion.
                    if (toolbarButton is ToolBarDropDownButtonAction)
                    {
                        (toolbarButton as ToolBarDropDownButtonAction).UpdateToggleButtonCommand();
                    }

                    return command;
                }
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
