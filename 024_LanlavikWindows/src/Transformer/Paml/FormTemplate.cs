/*
 * Turns a PAML Form node into the XAML root. It writes a Grid element, then the presentation, XAML
 * and custom control namespace declarations, then the form's control attributes and optional
 * PamlPath. After that it hands each child node back to the transformer and closes the Grid, so
 * the nested output of the children ends up inside the root.
 */
using System;
using System.Windows.Controls;
using System.Xml;
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;

namespace Lanlavik.Windows.Transformer.Paml
{
    public class FormTemplate : FormTemplateBase<PamlToXamlTransformer>
    {
        #region Override

        /// <summary>
        /// Transforms a Form node into the Xaml root element.
        /// </summary>
        public override bool Transform(XmlNode node)
        {
            // Returning false leaves the node unhandled by this template, and nothing is written.
            if (node.Name != "Form")
            {
                return false;
            }
            else
            {
                // Xaml root start tag
                this.Transformer.WriteStartElement<Grid>();

                // Xaml namespaces
                this.Transformer.WriteProperty("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                this.Transformer.WriteProperty("xmlns:x", "http://schemas.microsoft.com/winfx/2006/xaml");

                // Custom controls namespace prefix
                this.Transformer.WriteProperty(String.Format(System.Globalization.CultureInfo.CurrentCulture, "xmlns:{0}", PamlTemplateBase<PamlToXamlTransformer>.LanlavikPrefix),
                    PamlTemplateBase<PamlToXamlTransformer>.LanlavikNamespace);

                // Attributes must be written before any child element is started, so every
                // property call comes before the child loop.
                PamlHelper.WriteControlProperties(this.Transformer, node);

                // Writes the path attribute only when PamlHelper.HasPamlPath is set.
                this.Transformer.SetPamlPathProperty(node);


                foreach (XmlNode childNode in node.ChildNodes)
                {
                    this.Transformer.Transform(childNode);
                }

                // Closes the Grid opened above, balancing the single start element.
                this.Transformer.WriteEndElement();

                return true;
            }
        }

        #endregion
    }
}
