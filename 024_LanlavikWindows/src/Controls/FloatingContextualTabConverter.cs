using System;
using System.Globalization;
using System.Windows.Data;
using Lanlavik.Windows.Input.Primitives;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Converter pour le ContextualTab pour ne pas l'afficher dans les FloatingPanels
    /// </summary>
    public class FloatingContextualTabConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The ItemsSwapper comes from the converter parameter, not from the bound value.
            ItemsSwapper itemsSwapper = parameter as ItemsSwapper;
            ToolBarActionBase content = value as ToolBarActionBase;

            // When the value is not a ToolBarActionBase or no swapper was passed, the value goes
            // through unchanged.
            if (content != null && itemsSwapper != null)
            {
                // On valide que le parent est bien le ItemsSwapper et que le mode est FloatingPanel
                if (itemsSwapper.Mode == SwapperMode.FloatingPanel)
                {
                    // The action is kept only in FloatingPanel mode. In every other mode null is
                    // returned, so no content is shown.
                    return content;
                }
                return null;
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion

    }
}
