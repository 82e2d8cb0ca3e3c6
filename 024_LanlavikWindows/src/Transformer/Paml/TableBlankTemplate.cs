using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;
using System.Xml;

namespace Lanlavik.Windows.Transformer.Paml
{
    public class TableBlankTemplate : TableBlankTemplateBase<PamlToXamlTransformer>
    {
        /// <summary>
        /// Transforms the specified PAML markup to a XAML markup.
        /// </summary>
        /// <param name="node">The PAML markup to transform.</param>
        /// <returns>
        /// True if the transformation is applied; otherwise, false.
        /// </returns>
        public override bool Transform(XmlNode node)
        {
            if (node.Name != "TableBlank")
            {
                return false;
            }
            // A blank cell carries only its column span, written as an attached property of the
            // table panel.
            PamlHelper.WriteStartElement<Lanlavik.Windows.Controls.TableBlank>(Transformer, "i");
            // Without a ColumnSpan attribute, the blank takes the panel's default span.
            PamlHelper.WriteProperty(Transformer, node, "ColumnSpan", "TablePanel.ColSpan", "i");
            PamlHelper.WriteEndElement(Transformer);

            return true;
        }
    }
}
