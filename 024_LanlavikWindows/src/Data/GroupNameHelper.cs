namespace Lanlavik.Windows.Data
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using Lanlavik.Data;
    using Lanlavik.Reflection;
    using Microsoft.Windows.Controls;

    /// <summary>
    /// Provides a group naming utility.
    /// </summary>
    public static class GroupNameHelper
    {
        /// <summary>
        /// Gets the group label.
        /// </summary>
        /// <param name="collection">Collection containing group information.</param>
        /// <param name="groupColumn">Column displaying group label (used to convert values).</param>
        /// <param name="culture">The culture to use.</param>
        /// <returns>The label.</returns>
        internal static string GetGroupLabel(CollectionViewGroup collection, IConvertedValueColumn groupColumn, CultureInfo culture)
        {
            // The label is resolved in this order: the column's binding path on the group's first
            // item, then the grouping property, then the column conversion, then enum
            // localization, and finally the group Name. The result is null when the parent is not
            // grouped by a PropertyGroupDescription.
            string label = null;
            PropertyGroupDescription groupPropertyDescription = collection.GetParent().GetGroupBy() as PropertyGroupDescription;

            if (groupPropertyDescription != null)
            {
                // Get Group source Item
                object sourceItem = GetSourceItem(collection);
                // Get group datagrid column PropertyPath value (only root are taken in charge)
                object propertyValue = null;
                // Only a plain Binding path on a bound column is evaluated. Other columns fall
                // through to the grouping property name.
                if (groupColumn is DataGridBoundColumn)
                {
                    DataGridBoundColumn boundColumn = (DataGridBoundColumn)groupColumn;
                    if (boundColumn.Binding is Binding)
                    {
                        Binding columnBinding = (Binding)boundColumn.Binding;
                        if (columnBinding.Path != null && columnBinding.Path.Path != null)
                        {
                            var propertyPath = columnBinding.Path.Path;
                            PropertyUtils.GetValueProperty(sourceItem, propertyPath, out propertyValue);
                        }
                    }
                }

                // Also reached when the binding path yields null.
                if (propertyValue == null)
                {
                    // Get value of Goup source item Property
                    PropertyUtils.GetValueProperty(sourceItem, groupPropertyDescription.PropertyName, out propertyValue);
                }

                // Conversion through the column is skipped for EntityKey items and when no column
                // is given.
                if (propertyValue != null && (sourceItem is EntityKey) == false && groupColumn != null)
                {
                    propertyValue = groupColumn.GetConvertedValue(propertyValue);
                }

                // Enum values are localized after the column conversion, so a converter that
                // returns an enum still gives a readable label.
                if (propertyValue != null && IsEnum(propertyValue))
                {
                    // Convert Enumeration value
                    propertyValue = ConvertEnum(propertyValue, culture);
                }

                // UnsetValue is excluded so that this marker never becomes the label text.
                if (propertyValue == null && collection.Name != null && collection.Name != DependencyProperty.UnsetValue)
                {
                    // if not found try with Name : (Not very pretty but need for MS Entity Framwork)
                    propertyValue = collection.Name;
                }

                if (propertyValue != null)
                {
                    label = propertyValue.ToString();
                }
            }

            return label;
        }

        /// <summary>
        /// Gets the source item of source Group.
        /// </summary>
        /// <param name="collectionViewGroup">Current group.</param>
        /// <returns>The source item.</returns>
        private static object GetSourceItem(CollectionViewGroup collectionViewGroup)
        {
            // Returns the first leaf item found depth-first, skipping empty subgroups. Returns
            // UnsetValue when there is no such item or when this group's GroupBy has group names.
            // Example: items [emptyGroup, group(x, y)] give x.
            if (collectionViewGroup.ItemCount > 0)
            {
                if (collectionViewGroup.GetGroupBy() == null || collectionViewGroup.GetGroupBy().GroupNames.Count == 0)
                {
                    // Get Source Item
                    for (int i = 0, itemsCount = collectionViewGroup.Items.Count; i < itemsCount; i++)
                    {
                        CollectionViewGroup subGroup = collectionViewGroup.Items[i] as CollectionViewGroup;

                        if (subGroup == null)
                        {
                            return collectionViewGroup.Items[i];
                        }

                        if (subGroup.ItemCount > 0)
                        {
                            return GetSourceItem(subGroup);
                        }
                    }
                }
            }

            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Determines whether the specified groupedValue's type is enum.
        /// </summary>
        /// <param name="groupedValue">Value to test.</param>
        /// <returns><c>true</c> if the specified groupedValue is enum; otherwise, <c>false</c>.</returns>
        private static bool IsEnum(object groupedValue)
        {
            return groupedValue.GetType().IsEnum;
        }

        /// <summary>
        /// Gets the convert enum.
        /// </summary>
        /// <param name="groupedValue">The grouped value.</param>
        /// <param name="culture">The culture to use.</param>
        /// <returns>The converted enum.</returns>
        private static string ConvertEnum(object groupedValue, CultureInfo culture)
        {
            // A new converter is created for every label.
            EnumResourceConverter enumConverter = new EnumResourceConverter();
            return enumConverter.Convert(groupedValue, typeof(string), null, culture) as string;
        }
    }
}
