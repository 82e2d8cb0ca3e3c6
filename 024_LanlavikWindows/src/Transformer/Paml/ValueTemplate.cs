/*
 * Claims every Value node. Those under a Values parent are passed to AddOrReplaceValue on the
 * transformer. Under any other parent the node is consumed and nothing is written.
 */
using System.Xml;
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml;

namespace Lanlavik.Windows.Transformer.Paml
{
    public class ValueTemplate : ValueTemplateBase<PamlToXamlTransformer>
    {
        public override bool Transform(XmlNode node)
        {
            // Transform node only if it is a Value.
            if (node.Name != "Value")
            {
                return false;
            }
            else
            {
                // Returns true for every Value node, so no other template handles it.
                XmlNode parent = node.ParentNode;

                switch (parent.Name)
                {
                    case "Values":
                        this.Transformer.AddOrReplaceValue(node);
                        return true;
                    default:
                        return true;
                }
            }
        }
    }
}
