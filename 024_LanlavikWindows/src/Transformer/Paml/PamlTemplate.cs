/*
 * Handles the root Paml node by walking its children in document order. Form children go back to
 * the transformer. Values and InputSettings children have each of their own children transformed,
 * which for Value nodes means registration by ValueTemplate. Comment nodes pass the same check but
 * have no children. Any other child stops the walk with false, after earlier siblings have already
 * been transformed.
 */
using System.Xml;
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;

namespace Lanlavik.Windows.Transformer.Paml
{
    public class PamlTemplate : PamlTemplateBase<PamlToXamlTransformer>
    {
        public override bool Transform(XmlNode node)
        {
            // Transform node only if it is Paml.
            if (node.Name != "Paml")
            {
                return false;
            }
            else
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    switch (childNode.Name)
                    {
                        case "Form":
                            Transformer.Transform(childNode);
                            break;
                        default:
                            if (childNode.NodeType == XmlNodeType.Comment || childNode.Name == "Values" || childNode.Name == "InputSettings")
                            {
                                foreach (XmlNode valueNode in childNode.ChildNodes)
                                {
                                    this.Transformer.Transform(valueNode);
                                }
                                break;
                            }

                            // Reached for any unexpected child name. The method returns at once
                            // and skips the remaining siblings.
                            return false;
                    }
                }

                return true;
            }
        }
    }
}
