/*
 * Claims any node it is offered and writes the comment "Noeud inconnu : " plus the node's name to
 * the output, without visiting children.
 */
using System.Xml;
using Lanlavik.Transformer.Paml;

namespace Lanlavik.Windows.Transformer.Paml
{
    /// <summary>
    ///  Template regroupant les éléments sans association
    /// </summary>
    public class UnknownMarkupTemplate : UnknownMarkupTemplateBase<PamlToXamlTransformer>
    {
        
        public override bool Transform(XmlNode node)
        {
            Transformer.Result.WriteComment("Noeud inconnu : " + node.Name);
            return true;
        }

    }
}
