using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Convertisseur permettant de savoir si oui ou non le fond de la cellule de la datagrid doit etre affichée.
    /// Lorsque l'on a l'affichage d'une ligne horizontal simple, le fond de la cellule doit prendre le pas sur celui
    /// de la ligne.
    /// </summary>
    public class DataGridCellBackgroundBindingConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null) throw new ArgumentNullException("values");

            bool isBackgroundVisible = true;

            // Only the first value is read and must be a DataGridCell, otherwise the cast throws.
            // The result is the inverse of the cell brush test: true when the cell has no visible
            // brush of its own.
            var dataGridCell = (Microsoft.Windows.Controls.DataGridCell)values[0];
            if (IsBackgroundVisible(dataGridCell.Background)) isBackgroundVisible = false;

            return isBackgroundVisible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion IMultiValueConverter Members

        /// <summary>
        /// A brush counts as invisible when it is null, fully transparent by opacity (0), or a
        /// solid brush whose color is Transparent. Gradient or image brushes with any opacity count
        /// as visible.
        /// </summary>
        private static Boolean IsBackgroundVisible(Brush background)
        {
            Boolean returnValue = true;

            if ((background == null) || (background.Opacity == 0))
            {
                returnValue = false;
            }
            else
            {
                SolidColorBrush colorBrush = background as SolidColorBrush;
                if (colorBrush != null && colorBrush.Color == Colors.Transparent) returnValue = false;
            }

            return returnValue;
        }
    }
}
