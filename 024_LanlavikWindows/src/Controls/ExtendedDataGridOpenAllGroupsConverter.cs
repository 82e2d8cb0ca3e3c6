using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Rights;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Droit de l'action "Ouvrir tous les groupes" : [0] le droit des actions sur les groupes, [1] CanOpenAllGroups ;
    /// sans CanOpenAllGroups l'action n'a aucun droit.
    /// </summary>
    public class ExtendedDataGridOpenAllGroupsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue)
            {
                return DependencyProperty.UnsetValue;
            }
            return (bool)values[1] ? (RightType)values[0] : RightType.None;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
