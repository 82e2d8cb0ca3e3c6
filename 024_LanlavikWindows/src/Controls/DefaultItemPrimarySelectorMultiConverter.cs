/*
 * Chooses the template selector for an ItemsSwapper given as the first binding value. It returns
 * DefaultSelector while the swapper has no items and Primary otherwise. Any other first value
 * gives null, and the remaining values are ignored. Converting back is not supported and throws.
 */
using System;
using System.Globalization;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Converter pour gérer la sélection du primaryTemplate
    /// </summary>
    public class DefaultItemPrimarySelectorMultiConverter : System.Windows.Data.IMultiValueConverter
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static DefaultItemPrimarySelectorMultiConverter()
        {
        }

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            ItemsSwapper itemSwapper = values[0] as ItemsSwapper;

            if (null != itemSwapper)
            {
                return itemSwapper.Items.Count == 0 ? itemSwapper.DefaultSelector : itemSwapper.Primary;
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();         
        }

        #endregion
    }
}
