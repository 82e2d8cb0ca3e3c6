/*
 * Base for schema transformers that stores the root composite template in a plain field, settable
 * through RootTemplate.
 */
using System.Xml;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Windows.Transformer.Paml.Temp.SchemaToTreeView
{
    public abstract class SchemaTransformerBase<TSelf> : Transformer<TSelf, XmlNode> where TSelf : SchemaTransformerBase<TSelf>
    {
        private CompositeTemplate<XmlNode, TSelf> _rootTemplate;

        public override CompositeTemplate<XmlNode, TSelf> RootTemplate
        {
            get { return _rootTemplate; }
            set { _rootTemplate = value; }
        }
    }
}
