using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;
using System.Xml;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Class to transform an Expander in XAML.
    /// </summary>
    public class ExpanderTemplate : ExpanderTemplateBase<PamlToXamlTransformer>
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
            if (node.Name != "Expander")
            {
                return false;
            }

            PamlHelper.WriteStartElement<Lanlavik.Windows.Controls.ExtendedExpander>(Transformer, "i");

            // Header properties come from the shared headered-control writer; only the expander's
            // own state and direction are added here.
            PamlHelper.WriteHeaderedContentControlProperties(Transformer, node);
            PamlHelper.WriteProperty(Transformer, node, "IsExpanded", System.Windows.Controls.Expander.IsExpandedProperty.Name);
            PamlHelper.WriteProperty(Transformer, node, "ExpandDirection", System.Windows.Controls.Expander.ExpandDirectionProperty.Name);
            PamlHelper.SetPamlPathProperty(Transformer, node);
            // Children other than the context menu become the expander content, transformed in
            // document order.
            foreach (XmlNode propertyNode in node.ChildNodes)
            {
                if (propertyNode.Name == "Expander.ContextMenu")
                {
                    continue;
                }
                Transformer.Transform(propertyNode);
            }
            // The menu must be written before the closing element so it stays inside the expander.
            PamlHelper.WriteContextMenu<Lanlavik.Windows.Controls.ExtendedExpander>(Transformer, node, "i");

            PamlHelper.WriteEndElement(Transformer);

            return true;
        }

        #endregion Methods Surcharge
    }
}
