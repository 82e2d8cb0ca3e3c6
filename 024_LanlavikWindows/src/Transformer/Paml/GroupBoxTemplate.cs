using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;
using System.Xml;
namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Class to transform a group box in XAML
    /// </summary>
    public class GroupBoxTemplate : GroupBoxTemplateBase<PamlToXamlTransformer>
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
            if (node.Name != "GroupBox")
            {
                return false;
            }

            PamlHelper.WriteStartElement<Lanlavik.Windows.Controls.ExtendedGroupBox>(Transformer, "i");
            // Header and content properties come first, then the icon as a dynamic resource, so it
            // can be resolved at runtime.
            PamlHelper.WriteHeaderedContentControlProperties(Transformer, node);
            PamlHelper.WriteDynamicResourceProperty(Transformer, node, "Icon", Lanlavik.Windows.Controls.ExtendedGroupBox.HeaderIconProperty.Name);
            PamlHelper.SetPamlPathProperty(Transformer, node);
            // The context menu child is skipped here so it is not transformed as content;
            // WriteContextMenu writes it after the loop.
            foreach (XmlNode propertyNode in node.ChildNodes)
            {
                if (propertyNode.Name == "GroupBox.ContextMenu")
                {
                    continue; 
                }
                Transformer.Transform(propertyNode);
            }
            PamlHelper.WriteContextMenu<Lanlavik.Windows.Controls.ExtendedGroupBox>(Transformer, node, "i");
            PamlHelper.WriteEndElement(Transformer);

            return true;
        }

        #endregion Methods Surcharge
    }
}
