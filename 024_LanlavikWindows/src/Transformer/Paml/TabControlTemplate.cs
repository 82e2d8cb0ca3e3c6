/*
 * Converts a PAML TabControl element into an ExtendedTabControl, and returns false without output
 * for any other element. Only the TabControl.Items property element is processed. Each of its
 * children becomes an ExtendedTabItem, whose own children are transformed recursively and whose
 * context menu is written after them. Other children of the TabControl are not written.
 */
using System.Xml;
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Class to transform an tab control in XAML
    /// </summary>
    public class TabControlTemplate : TabControlTemplateBase<PamlToXamlTransformer>
    {
        #region Methods Surcharge

        /// <summary>
        /// Transforms the specified PAML markup to a XAML markup.
        /// </summary>
        /// <param name="node">The PAML markup to transform.</param>
        /// <returns>
        /// True if the transformation is applied; otherwise, false.
        /// </returns>
        public override bool Transform(XmlNode node)
        {
            if (node.Name != "TabControl")
            {
                return false;
            }

            PamlHelper.WriteStartElement<Lanlavik.Windows.Controls.ExtendedTabControl>(Transformer, "i");

            PamlHelper.WriteControlProperties(Transformer, node);
            PamlHelper.WriteProperty(Transformer, node, "IsExpanded", Lanlavik.Windows.Controls.ExtendedTabControl.IsExpandedProperty.Name);
            PamlHelper.WriteProperty(Transformer, node, "SelectedIndex", System.Windows.Controls.Primitives.Selector.SelectedIndexProperty.Name);

            PamlHelper.SetPamlPathProperty(Transformer, node);
            foreach (XmlNode propertyNode in node.ChildNodes)
            {
                // The Items case opens a property element and breaks to the WriteEndElement below.
                // The default case uses continue, so nothing is closed that was not opened.
                switch (propertyNode.Name)
                {
                    //TabControl.Items
                    case "TabControl.Items":
                        PamlHelper.WriteStartElementProperty<Lanlavik.Windows.Controls.ExtendedTabControl>(Transformer, "Items", "i");
                        // Every child is written as a tab item whatever its element name, and its
                        // headered-content attributes are read from that child node.
                        foreach (XmlNode child in propertyNode.ChildNodes)
                        {
                            PamlHelper.WriteStartElement<Lanlavik.Windows.Controls.ExtendedTabItem>(Transformer, "i");
                            PamlHelper.WriteHeaderedContentControlProperties(Transformer, child);
                            foreach (XmlNode itemChildNode in child.ChildNodes)
                            {
                                // TabItem.ContextMenu is skipped here and written by the
                                // WriteContextMenu call after the loop, just before the tab item
                                // is closed.
                                if (itemChildNode.Name == "TabItem.ContextMenu")
                                {
                                    continue;
                                }
                                Transformer.Transform(itemChildNode);
                            }
                            PamlHelper.WriteContextMenu<Lanlavik.Windows.Controls.ExtendedTabItem>(Transformer, child, "i");

                            PamlHelper.WriteEndElement(Transformer);
                        }
                        break;
                    default:
                        continue;
                }
                PamlHelper.WriteEndElement(Transformer);
            }

            // Written after all tab items, with the same i prefix as the start element.
            PamlHelper.WriteContextMenu<Lanlavik.Windows.Controls.ExtendedTabControl>(Transformer, node, "i");

            PamlHelper.WriteEndElement(Transformer);

            return true;
        }

        #endregion Methods Surcharge
    }
}
