using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Converter pour gérer la hauteur minimale du conteneur des items
    /// </summary>
    public class MinHeightConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double minHeight = 0.0;
            // The three values are unboxed in a fixed order: orientation, mode, minimum item
            // height.
            Orientation orientation = (Orientation)values[0];
            SwapperMode mode = (SwapperMode)values[1];
            double minItemHeight = (double)values[2];
            // A vertical orientation uses the single-row formula whatever the mode is. For
            // example, an item height of 40 gives 92 here and 160 in the other branch (40 * 2 +
            // 80).
            if (mode == SwapperMode.SinglePanel || orientation == Orientation.Vertical)
            {
                // La hauteur mimimale d'un conteneur d'item est de minItemHeight + 52px si la toolbar est en mode SinglePanel (52px comprend la hauteur des headers + marges et padding)
                minHeight += minItemHeight + 52;
            }
            else
            {
                // Sinon, on prévoit de la place pour les headers
                minHeight += minItemHeight * 2 + 80;
            }
            return minHeight;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
