/*
 * Normalizes a PAML InputColumn node in place and emits XAML only for its setting. The Value and
 * the Setting can each be given as an attribute, read through ReadDeferredProperty, or as an
 * InputColumn.Value or InputColumn.Setting child element. An attribute form is copied into a new
 * child element of the source document. Giving both forms, or a child element without exactly one
 * child, throws InvalidOperationException. The resolved setting node is then passed to
 * Transformer.Transform, and a missing setting also throws.
 */
using Lanlavik.Transformer.Paml;
using System;
using System.Xml;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    /// Class to transform into xaml a collumn markup
    /// </summary>
    public class InputColumnTemplate : InputColumnTemplateBase<PamlToXamlTransformer>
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
            if (node.Name != "InputColumn")
            {
                return false;
            }

            // Get the value definition.
            var valueNode = PamlHelper.ReadDeferredProperty(Transformer, node, "Value") as XmlNode;
            // The XmlNode indexer returns the first child element with this name, or null when
            // there is none.
            var valueChild = node["InputColumn.Value"];
            if (valueChild == null)
            {
                if (valueNode != null)
                {
                    // ImportNode with deep set to true copies the node and its subtree into the
                    // node's own document before it is appended. PrependChild places the new
                    // element first, so when both forms come from attributes, the Setting element
                    // ends up ahead of the Value element.
                    node.PrependChild(node.OwnerDocument.CreateElement("InputColumn.Value"));
                    node["InputColumn.Value"].AppendChild(node.OwnerDocument.ImportNode(valueNode, true));
                }
            }
            else
            {
                if (node.Attributes["Value"] != null)
                {
                    throw new InvalidOperationException("You should not value both \"Value\" attribute AND \"InputColumn.Value\" markup !");
                }
                if (valueChild.ChildNodes.Count != 1)
                {
                    throw new InvalidOperationException("The markup \"InputColumn.Value\" should have ONE child !");
                }
            }

            // Get the setting definition.
            var settingNode = PamlHelper.ReadDeferredProperty(Transformer, node, "Setting") as XmlNode;
            var settingChild = node["InputColumn.Setting"];
            if (settingChild == null)
            {
                if (settingNode != null)
                {
                    node.PrependChild(node.OwnerDocument.CreateElement("InputColumn.Setting"));
                    // settingNode is replaced by the imported copy, so the node passed to the
                    // transformer is the one now in the tree.
                    settingNode = node.OwnerDocument.ImportNode(settingNode, true);
                    node["InputColumn.Setting"].AppendChild(settingNode);
                }
            }
            else
            {
                if (node.Attributes["Setting"] != null)
                {
                    throw new InvalidOperationException("You should not value both \"Setting\" attribute AND \"InputColumn.Setting\" markup !");
                }
                if (settingChild.ChildNodes.Count != 1)
                {
                    throw new InvalidOperationException("The markup \"InputColumn.Setting\" should have ONE child !");
                }
                // The checks above guarantee exactly one child, and that child becomes the
                // setting.
                settingNode = settingChild.ChildNodes[0];
            }
            if (settingNode == null)
            {
                throw new InvalidOperationException("An \"InputColumn\" markup should have one Setting defined !");
            }

            this.Transformer.Transform(settingNode);

            return true;
        }

        #endregion Methods Surcharge
    }
}
