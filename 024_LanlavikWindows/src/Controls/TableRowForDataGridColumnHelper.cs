/*
 * Builds tooltip rows that describe data grid columns in a TablePanel. For a column implementing
 * IDisplayDataColumn that yields a type tooltip element, a row pairs a text block holding the
 * column's header with that element. The row's Visibility follows the column's Visibility through
 * a one-way binding. Columns without a tooltip, or with neither a non-empty Header nor a long
 * header, add nothing to the panel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.Windows.Data;
using Microsoft.Windows.Controls;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    internal static class TableRowForDataGridColumnHelper
    {
        #region Methods for extended column

        /// <summary>
        /// Add a new row to table panel
        /// contain a TextBlock with the column header or the long header depending of the column
        /// and contain a TextBlock with the column type tooltip
        /// </summary>
        /// <param name="column">Column linked to <paramref name="tablePanel"/></param>
        /// <param name="tablePanel">TablePanel who receive a new TableRow </param>
        public static void AddTableRowAssociatedToTheColumnInTablePanel(Microsoft.Windows.Controls.DataGridColumn column, TablePanel tablePanel)
        {
            // A null row means the column did not qualify, and the panel is left unchanged.
            TableRow row = CreateTableRowForToolTip(column);
            if (row != null)
            {
                // The one-way binding keeps the row's visibility tied to later changes in the
                // column's Visibility, passed through TableRowVisibilityConverter.
                var binding = new Binding("Visibility");
                binding.Source = column;
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new TableRowVisibilityConverter();
                BindingOperations.SetBinding(row, UIElement.VisibilityProperty, binding);

                tablePanel.TableRows.Add(row);
            }
        }

        private static TableRow CreateTableRowForToolTip(Microsoft.Windows.Controls.DataGridColumn column)
        {
            TableRow row = null;

            IDisplayDataColumn displayDataColumn = column as IDisplayDataColumn;
            if (displayDataColumn != null)
            {
                FrameworkElement typeTooltip = displayDataColumn.PrepareTypeTooltip();
                if (typeTooltip != null)
                {
                    ExtendedTextBlock headerTypeTextBlock = new ExtendedTextBlock();
                    // This holds the column's LongHeaderProperty value, which is used only when
                    // Header is empty.
                    string shortHeader = column.GetValue(ExtendedDataGridHelper.LongHeaderProperty) as string;
                    // A Header counts only if its ToString result is non-empty.
                    bool thereBellaTroHeader = column.Header != null && !string.IsNullOrEmpty(column.Header.ToString());
                    if (thereBellaTroHeader || !string.IsNullOrEmpty(shortHeader))
                    {
                        ResourceStringExtension resourceString;
                        string header;

                        // Header takes precedence; for example, Header "Amount" with long header
                        // "Total amount" yields "Amount".
                        if (thereBellaTroHeader)
                        {
                            // The resource lookup uses the name of the property the text came
                            // from, so a localized entry replaces the literal header.
                            resourceString = Lanlavik.Windows.LocalizedResourceManager.GetIDResourceFrom(column, "Header");
                            header = column.Header.ToString();
                        }
                        else
                        {
                            resourceString = Lanlavik.Windows.LocalizedResourceManager.GetIDResourceFrom(column, "LongHeader");
                            header = shortHeader;
                        }
                        // Without a resource entry, the literal header text is shown.
                        if (resourceString == null)
                            headerTypeTextBlock.Text = header;
                        else
                        {
                            ResourceStringOperations.SetResourceString(headerTypeTextBlock, TextBlock.TextProperty, resourceString.Key, resourceString.ResourcesSource);
                            // Force display
                            headerTypeTextBlock.Text = headerTypeTextBlock.Text;
                        }

                        row = new TableRow();
                        // Both cells get the same fixed height of 14.0, keeping the header and the
                        // tooltip on one row height.
                        headerTypeTextBlock.Height = 14.0;
                        row.Add(headerTypeTextBlock);
                        typeTooltip.Height = 14.0;
                        row.Add(typeTooltip);
                    }
                }
            }
            // This returns null whenever any of the conditions above fails.
            return row;
        }

        #endregion
    }
}
