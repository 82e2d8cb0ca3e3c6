using System.Xml;
using Lanlavik.Transformer.Paml;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Class to transform a search control in XAML
    /// </summary>
    public class SearchControlTemplate : SearchControlTemplateBase<PamlToXamlTransformer>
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
            if (node.Name != "SearchControl")
            {
                return false;
            }

            PamlHelper.WriteStartElement<SearchControl>(Transformer, "i");
            PamlHelper.WriteControlProperties(Transformer, node);
            // As for the navigator, the TargetGrid name becomes an ElementName binding to the searched grid.
            if (node.Attributes["TargetGrid"] != null)
            {
                PamlHelper.WriteProperty(Transformer, SearchControl.AttachedDataGridProperty.Name, "{Binding ElementName=" + node.Attributes["TargetGrid"].Value + "}");
            }
            PamlHelper.WriteProperty(Transformer, node, "SearchText", "Text");
            PamlHelper.SetPamlPathProperty(Transformer, node);
            PamlHelper.WriteContextMenu<SearchControl>(Transformer, node, "i");
            PamlHelper.WriteEndElement(Transformer);

            return true;
        }
    }
}
