/*
 * Claims any node it is offered and passes every child back to the transformer, so declarations
 * nested under unrecognised nodes are still reached.
 */
using System.Windows.Controls;
using System.Xml;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Transformer.Paml.Temp.SchemaToTreeView
{
    /// <summary>
    ///  Template des éléments inconnus
    /// </summary>
    public class UnknownElementTemplate : UnknownElementTemplateBase<SchemaToActionTransformer>
    {
        public override bool Transform(XmlNode node)
        {
            foreach (XmlNode childNode in node.ChildNodes)
            {
                Transformer.Transform(childNode);
            }

            return true;
        }
    }
}
