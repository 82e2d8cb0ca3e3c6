/*
 * Normalizes an Input node so that its value and setting are both child markup, then hands the
 * setting node to the transformer for output. A value or setting read through ReadDeferredProperty
 * is copied into a new Input.Value or Input.Setting element when no such markup exists. When the
 * markup does exist, the matching attribute must be absent and the markup must hold exactly one
 * child. An Input with no setting at all throws.
 */
using Lanlavik.Transformer.Paml;
using System;
using System.Xml;

namespace Lanlavik.Windows.Transformer.Paml
{
    public class InputTemplate : InputTemplateBase<PamlToXamlTransformer>
    {
        public override bool Transform(XmlNode node)
        {
            if (node.Name != "Input")
            {
                return false;
            }

            var valueNode = PamlHelper.ReadDeferredProperty(Transformer, node, "Value") as XmlNode;
            var valueMarkup = node["Input.Value"];
            if (valueMarkup == null)
            {
                if (valueNode != null)
                {
                    // Prepended and filled with an imported deep copy, so the setting template's
                    // later lookup of Input.Value finds it.
                    node.PrependChild(node.OwnerDocument.CreateElement("Input.Value"));
                    node["Input.Value"].AppendChild(node.OwnerDocument.ImportNode(valueNode, true));
                }
            }
            else
            {
                if (node.Attributes["Value"] != null)
                {
                    throw new InvalidOperationException("You should not value both \"Value\" attribute AND \"Input.Value\" markup !");
                }

                if (valueMarkup.ChildNodes.Count != 1)
                {
                    throw new InvalidOperationException("The markup \"Input.Value\" should have ONE child !");
                }
            }

            var settingNode = PamlHelper.ReadDeferredProperty(Transformer, node, "Setting") as XmlNode;
            var settingMarkup = node["Input.Setting"];
            if (settingMarkup == null)
            {
                if (settingNode != null)
                {
                    node.PrependChild(node.OwnerDocument.CreateElement("Input.Setting"));
                    // The imported copy, not the node read from the deferred property, is what
                    // gets transformed: it sits under this Input, so the setting template finds
                    // the Input by walking up its ancestors.
                    settingNode = node.OwnerDocument.ImportNode(settingNode, true);
                    node["Input.Setting"].AppendChild(settingNode);
                }
            }
            else
            {
                if (node.Attributes["Setting"] != null)
                {
                    throw new InvalidOperationException("You should not value both \"Setting\" attribute AND \"Input.Setting\" markup !");
                }

                if (settingMarkup.ChildNodes.Count != 1)
                {
                    throw new InvalidOperationException("The markup \"Input.Setting\" should have ONE child !");
                }

                settingNode = settingMarkup.ChildNodes[0];
            }

            // Every Input needs a setting, from either the attribute or the markup.
            if (settingNode == null)
            {
                throw new InvalidOperationException("An \"Input\" markup should have one Setting defined !");
            }

            // The result of the setting transform is ignored; the Input node counts as handled.
            Transformer.Transform(settingNode);

            return true;
        }
    }
}
