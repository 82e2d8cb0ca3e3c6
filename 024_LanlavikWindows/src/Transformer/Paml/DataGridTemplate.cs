/*
 * Converts a PAML DataGrid element into an ExtendedDataGrid element, and returns false without
 * output for any other element. PAML attribute names are first mapped to XAML property names. Only
 * the DataGrid.ColumnGroups and DataGrid.Columns property elements are then written, each wrapped
 * in a property element whose children go back through Transformer.Transform; every other child
 * node is ignored. The context menu is written last, before the closing call that matches the
 * opening start element.
 */
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;
using System;
using System.Linq;
using System.Xml;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Class to transform a data grid in XAML.
    /// </summary>
    public class DataGridTemplate : DataGridTemplateBase<PamlToXamlTransformer>
    {
        #region Methods

        /// <summary>
        /// Transforms the specified PAML markup to a XAML markup.
        /// </summary>
        /// <param name="node">The PAML markup to transform.</param>
        /// <returns>
        /// True if the transformation is applied; otherwise, false.
        /// </returns>
        public override bool Transform(XmlNode node)
        {
            if (node.Name != "DataGrid")
            {
                return false;
            }

            PamlHelper.WriteStartElement<Lanlavik.Windows.Controls.ExtendedDataGrid>(Transformer, "i");

            #region Properties

            PamlHelper.WriteControlProperties(Transformer, node);
            // Name is written with the x prefix, unlike the other properties here.
            PamlHelper.WriteProperty(Transformer, node, "Name", System.Windows.FrameworkElement.NameProperty.Name, "x");
            PamlHelper.WriteProperty(Transformer, node, "DisplayAlternatingRows", "DisplayAlternatingRow");
            PamlHelper.WriteProperty(Transformer, node, "AutoGenerateColumns", Microsoft.Windows.Controls.DataGrid.AutoGenerateColumnsProperty.Name);
            PamlHelper.WriteProperty(Transformer, node, "CanUserAddRows", Microsoft.Windows.Controls.DataGrid.CanUserAddRowsProperty.Name);
            PamlHelper.WriteProperty(Transformer, node, "CanUserDeleteRows", Microsoft.Windows.Controls.DataGrid.CanUserDeleteRowsProperty.Name);
            PamlHelper.WriteProperty(Transformer, node, "SelectionMode", Microsoft.Windows.Controls.DataGrid.SelectionModeProperty.Name);
            // The PAML Items attribute is mapped to ItemsSource, so its value is written as the
            // grid's items source rather than as literal items.
            PamlHelper.WriteProperty(Transformer, node, "Items", System.Windows.Controls.ItemsControl.ItemsSourceProperty.Name);
            PamlHelper.WriteProperty(Transformer, node, "SelectedIndex", System.Windows.Controls.Primitives.Selector.SelectedIndexProperty.Name);
            PamlHelper.WriteProperty(Transformer, node,  "SelectedItem", System.Windows.Controls.Primitives.Selector.SelectedItemProperty.Name);
            PamlHelper.WriteProperty(Transformer, node, "SelectedItems", "SelectedItems");

            #endregion Properties

            PamlHelper.SetPamlPathProperty(Transformer, node);
            foreach (XmlNode propertyNode in node.ChildNodes)
            {
                // Each handled case opens a property element and breaks to the WriteEndElement
                // below. The default case uses continue, so no end call is made for an element
                // that was never started.
                switch (propertyNode.Name)
                {
                    case "DataGrid.ColumnGroups":
                        // An empty ColumnGroups element is skipped entirely, with neither a start
                        // nor an end written. An empty Columns element is still written as an
                        // empty property element.
                        if (propertyNode.ChildNodes.Count <= 0)
                        {
                            continue;
                        }
                        PamlHelper.WriteStartElementProperty<Lanlavik.Windows.Controls.ExtendedDataGrid>(Transformer, "ColumnGroups", "i");
                        foreach (XmlNode child in propertyNode.ChildNodes)
                        {
                            Transformer.Transform(child);
                        }
                        break;

                    case "DataGrid.Columns":
                        PamlHelper.WriteStartElementProperty<Lanlavik.Windows.Controls.ExtendedDataGrid>(Transformer, "Columns", "i");
                        foreach (XmlNode child in propertyNode.ChildNodes)
                        {
                            Transformer.Transform(child);
                        }
                        break;
                    default:
                        continue;
                }
                PamlHelper.WriteEndElement(Transformer);
            }

            // Written after the column property elements, so it follows them inside the grid
            // element; it uses the same i prefix as the start element.
            PamlHelper.WriteContextMenu<Lanlavik.Windows.Controls.ExtendedDataGrid>(Transformer, node, "i");

            PamlHelper.WriteEndElement(Transformer);

            return true;
        }

        #endregion Methods
    }
}
