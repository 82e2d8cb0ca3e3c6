/*
 * Copies an XML comment node into the output writer as a comment and claims it; any other node
 * type is declined.
 */
using System.Xml;
using Lanlavik.Transformer.Paml;

namespace Lanlavik.Windows.Transformer.Paml
{
    public class CommentTemplate : CommentTemplateBase<PamlToXamlTransformer>
    {
        public override bool Transform(XmlNode node)
        {
            if (node.NodeType == XmlNodeType.Comment)
            {
                Transformer.Result.WriteComment(node.InnerText);
                return true;
            }
            return false;
        }
    }
}
