/*
 * Converts a PAML TablePanel element into a TablePanel element, and returns false without output
 * for any other element. After the panel and margin attributes, two property elements are handled.
 * Children of TablePanel.TableColumnDefinitions become TableColumnDefinition elements that carry
 * only Width. TableRow children of TablePanel.TableRows become TableRow elements whose children
 * are transformed recursively. Any other child of the panel is ignored, and the context menu is
 * written last, before the panel is closed.
 */
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;
using System.Xml;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Class to transform a table panel in XAML
    /// </summary>
    public class TablePanelTemplate : TablePanelTemplateBase<PamlToXamlTransformer>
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
            if (node.Name != "TablePanel")
            {
                return false;
            }

            //TablePanel
            PamlHelper.WriteStartElement<Lanlavik.Windows.Controls.TablePanel>(Transformer, "i");

            PamlHelper.WritePanelProperties(Transformer, node);
            PamlHelper.WriteProperty(Transformer, node, "HorizontalMargin", Lanlavik.Windows.Controls.TablePanel.HorizontalMarginProperty.Name);
            
            // When the PAML node has no VerticalMargin attribute, the literal 1 is written under
            // the name VerticalMargin. Otherwise the attribute is mapped like the other
            // properties.
            if(node.Attributes["VerticalMargin"]==null)
            {
                PamlHelper.WriteProperty(Transformer, "VerticalMargin", "1");
            }
            else
            {
                PamlHelper.WriteProperty(Transformer, node, "VerticalMargin", Lanlavik.Windows.Controls.TablePanel.VerticalMarginProperty.Name);
            }
            PamlHelper.SetPamlPathProperty(Transformer, node);
            //Properties
            foreach (XmlNode propertyNode in node.ChildNodes)
            {
                // Each handled case opens a property element and breaks to the WriteEndElement
                // after the switch. The default case uses continue, so that end call is skipped
                // for unhandled children.
                switch (propertyNode.Name)
                {
                    //TablePanel.TableColumnDefinitions
                    case "TablePanel.TableColumnDefinitions":
                        PamlHelper.WriteStartElementProperty<Lanlavik.Windows.Controls.TablePanel>(Transformer, "TableColumnDefinitions", "i");
                        // Every child is written as a column definition regardless of its element
                        // name, and no attribute other than Width is carried over.
                        foreach (XmlNode child in propertyNode.ChildNodes)
                        {
                            PamlHelper.WriteStartElement<Lanlavik.Windows.Controls.TableColumnDefinition>(Transformer, "i");
                            PamlHelper.WriteProperty(Transformer, child, "Width", Lanlavik.Windows.Controls.TableColumnDefinition.WidthProperty.Name);
                            PamlHelper.WriteEndElement(Transformer);
                        }
                        
                        break;
                    //TablePanel.TableRows
                    case "TablePanel.TableRows":
                        PamlHelper.WriteStartElementProperty<Lanlavik.Windows.Controls.TablePanel>(Transformer, "TableRows", "i");
                        foreach (XmlNode childNode in propertyNode.ChildNodes)
                        {
                            // A child that is not a TableRow is skipped, and the rows after it
                            // are still written.
                            if (childNode.Name != "TableRow")
                            {
                                continue;
                            }

                            PamlHelper.WriteStartElement<Lanlavik.Windows.Controls.TableRow>(Transformer, "i");

                            // A row gets framework element properties only, and each child of the
                            // row goes back through Transformer.Transform.
                            PamlHelper.WriteFrameworkElementProperties(Transformer, childNode);

                            foreach (XmlNode rowChildNode in childNode.ChildNodes)
                            {
                                Transformer.Transform(rowChildNode);
                            }

                            PamlHelper.WriteEndElement(Transformer);
                        }

                        break;
                    default:
                        continue;
                }
                PamlHelper.WriteEndElement(Transformer);
            }
            // Written after the property elements, with the same i prefix as the start element.
            PamlHelper.WriteContextMenu<Lanlavik.Windows.Controls.TablePanel>(Transformer, node, "i");
            
            PamlHelper.WriteEndElement(Transformer);
            return true;
        }

        #endregion Methods Surcharge
    }
}
