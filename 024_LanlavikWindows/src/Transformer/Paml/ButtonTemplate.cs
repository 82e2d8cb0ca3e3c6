/*
 * Converts a PAML Button element into an ExtendedButton element on the shared Transformer, and
 * returns false without writing anything for any other element. Attributes are written first.
 * Child nodes then go back through Transformer.Transform, and the context menu is written last,
 * just before the element is closed. The start and end calls must stay paired, because everything
 * written between them lands inside the element.
 */
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;
using System;
using System.Xml;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Class to transform a button in XAML
    /// </summary>
    public class ButtonTemplate : ButtonTemplateBase<PamlToXamlTransformer>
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
            // Checked before any output, so a node that is not a Button leaves the writer
            // untouched.
            if (node.Name != "Button")
            {
                return false;
            }

            PamlHelper.WriteStartElement<Lanlavik.Windows.Controls.ExtendedButton>(Transformer, "i");

            PamlHelper.WriteControlProperties(Transformer, node);
            PamlHelper.WriteProperty(Transformer, node, "Content", System.Windows.Controls.ContentControl.ContentProperty.Name);
            PamlHelper.WriteDynamicResourceProperty(Transformer, node, "Icon", "Icon");
            PamlHelper.WriteProperty(Transformer, node, "Action", System.Windows.Controls.Primitives.ButtonBase.CommandProperty.Name);
            PamlHelper.WriteProperty(Transformer, node, "ActionParameter", System.Windows.Controls.Primitives.ButtonBase.CommandParameterProperty.Name);
            PamlHelper.WriteProperty(Transformer, node, "Type", "Type");
            PamlHelper.SetPamlPathProperty(Transformer, node);
            // Button.ContextMenu is skipped here because the context menu is written separately
            // after the loop. Every other child, including content and property elements, goes
            // through the transformer.
            foreach (XmlNode propertyNode in node.ChildNodes)
            {
                if (propertyNode.Name == "Button.ContextMenu")
                {
                    continue;
                }
                Transformer.Transform(propertyNode);
            }
            // Unlike the other calls in this file, the prefix argument is null and the type
            // argument is the plain WPF Button.
            PamlHelper.WriteContextMenu< System.Windows.Controls.Button>(Transformer, node, null);
            PamlHelper.WriteEndElement(Transformer);
            return true;
        }

        #endregion Methods Surcharge
    }
}
