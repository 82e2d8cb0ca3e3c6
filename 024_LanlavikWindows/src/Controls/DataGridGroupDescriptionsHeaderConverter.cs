/*
 * Multi-value converter that builds a group header text: the group's label, then the item count in
 * parentheses when the display flag is true. The label is computed only when the parent group is
 * grouped by property; that property name locates the matching grid column, which formats the
 * group name. Other groups get no label.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    public class DataGridGroupDescriptionsHeaderConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            /* No null checking. */

            var currentGroup = values[0] as CollectionViewGroup;
            var itemCount = values[1].ToString();
            // A null or non-boolean flag gives a null nullable, which hides the count.
            var displayItemCount = values[2] as Boolean?;
            var extendedDataGrid = values[3] as ExtendedDataGrid;

            var builder = new StringBuilder();
            var label = default(String);
            if (currentGroup != null)
            {
                // Renvoi le groupe englobant.
                var parent = currentGroup.GetParent();

                // Retrieve the grouping to search the column and the converter to use.
                PropertyGroupDescription group = parent.GetGroupBy() as PropertyGroupDescription;
                // Sinon il s'agit d'un groupe de tri rapide, le libelle est affiche sans traitement.
                if (group != null)
                {
                    // Column is null when no column matches or the match does not implement the
                    // interface; it is passed on unchanged.
                    var column = ExtendedDataGridUtils.FindColumnFromGroupPropertyName(extendedDataGrid, group.PropertyName) as Lanlavik.Windows.Data.IConvertedValueColumn;
                    label = Lanlavik.Windows.Data.GroupNameHelper.GetGroupLabel(currentGroup, column, culture);
                }
            }

            if (!string.IsNullOrEmpty(label))
            {
                builder.Append(label);
            }

            if (displayItemCount.HasValue && displayItemCount.Value)
            {
                // Example: label "Paris" and count 12 give "Paris (12)"; with no label the result
                // is " (12)", with a leading space.
                builder.Append(" (").Append(itemCount).Append(")");
            }

            return builder.ToString();
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion IMultiValueConverter Members
    }
}
