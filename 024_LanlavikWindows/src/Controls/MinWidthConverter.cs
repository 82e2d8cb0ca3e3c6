using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Converter pour gérer la largeur minimale du conteneur des items
    /// </summary>
    public class MinWidthConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double minWidth = 0.0;
            // The four values are unboxed in a fixed order: orientation, mode, minimum items
            // width, minimum ribbon width. A value of any other type makes the unboxing throw.
            Orientation orientation = (Orientation)values[0];
            SwapperMode mode = (SwapperMode)values[1];
            double minItemsWidth = (double)values[2];
            double minRibbonWidth = (double)values[3];
            switch (mode)
            {
                // Both panel modes take only the items width. Orientation and ribbon width are
                // ignored for them.
                case SwapperMode.SinglePanel:
                case SwapperMode.FloatingPanel:
                    minWidth += minItemsWidth;
                    break;
                default:
                    //Le Ruban utilise déjà un RibbonWindowLayout sous délégation, il reprend déjà la main sur le control synchro des hauteurs et largeurs
                    //On se borne pour lui à fournir une minWidth liée à la première toolbar
                    if (orientation == Orientation.Horizontal)
                    {
                        // In the horizontal ribbon the width is assigned rather than added, so the
                        // ribbon width plays no part.
                        minWidth = minItemsWidth;
                    }
                    else
                    {
                        // A vertical ribbon needs both widths side by side plus 28 px. For
                        // example, 200 and 150 give 378.
                        minWidth += minItemsWidth + minRibbonWidth + 28;
                    }
                    break;
            }
            return minWidth;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
