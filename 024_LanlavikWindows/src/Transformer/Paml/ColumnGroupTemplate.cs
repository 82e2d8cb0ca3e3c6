/*
 * Writes one ExtendedDataGridColumnGroup element for a ColumnGroup node, listing the generated
 * name of every column whose ColumnGroupId matches the group's Id. The node's grandparent is
 * treated as the grid. Its DataGrid.Columns children are scanned, and each matching column's name
 * is rebuilt from grid Name, value Id and child index. InputSettingTemplate.WriteColumnProperties
 * uses the same recipe for x:Name, so the two must stay in step. The node counts as handled even
 * when nothing is written.
 */
using System.Linq;
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;
using Lanlavik.Windows.Controls;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Lanlavik.Windows.Transformer.Paml
{
    public class ColumnGroupTemplate : ColumnGroupTemplateBase<PamlToXamlTransformer>
    {
        /// <summary>
        /// node is dereferenced without a null check; the attribute silences the analyzer warning
        /// about it.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override bool Transform(XmlNode node)
        {
            if (node.Name != "ColumnGroup")
            {
                return false;
            }

            var columnNames = new List<string>();

            var dataGridColumns = node.ParentNode.ParentNode;
            foreach (XmlNode dataGridColumn in dataGridColumns)
            {
                switch (dataGridColumn.Name)
                {
                    case "DataGrid.Columns":
                        // Index of the column among all child nodes of DataGrid.Columns, counted
                        // the same way as in WriteColumnProperties; it advances for every child,
                        // matching or not.
                        var columnNumber = 0;
                        foreach (XmlNode childNode in dataGridColumn.ChildNodes)
                        {
                            var columnGroupAttribute = childNode.Attributes == null ? null : childNode.Attributes["ColumnGroupId"];
                            if (columnGroupAttribute != null && columnGroupAttribute.Value == node.Attributes["Id"].Value)
                            {
                                // get type to add better column alias
                                var valueNode = PamlHelper.ReadDeferredProperty(Transformer, childNode, "Value") as XmlNode;

                                var nameAttribute = dataGridColumns.Attributes["Name"];
                                var type = "Column";
                                if (nameAttribute != null)
                                {
                                    var name = nameAttribute.Value;

                                    if (valueNode != null)
                                    {
                                        type = valueNode.Attributes["Id"].Value;
                                    }

                                    // Example: grid Name "Orders", value Id "Line.Price", third
                                    // child (index 2) gives "OrdersLine.Price2", then
                                    // "OrdersLine_Price2" once dots become underscores; with no
                                    // value node the middle part stays "Column".
                                    var columnName = name + type + columnNumber.ToString(CultureInfo.CurrentCulture);
                                    columnName = columnName.Replace('.', '_');
                                    columnNames.Add(columnName);
                                }
                            }
                            columnNumber++;
                        }
                        break;
                }
            }

            if (columnNames.Any())
            {
                PamlHelper.WriteStartElement<ExtendedDataGridColumnGroup>(this.Transformer, "i");
                PamlHelper.WriteProperty(Transformer, node, "Label", "Header");
                PamlHelper.WriteProperty(Transformer, "ColumnNames", string.Join(",", columnNames));
                PamlHelper.WriteEndElement(Transformer);
            }
            // Returns true even when no column matched, so the ColumnGroup node is consumed either
            // way.
            return true;
        }
    }
}
