/*
 * Abstract base for unknown-element templates in schema conversion; it adds nothing to
 * SchemaElementTemplateBase.
 */
using System.Xml;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Windows.Transformer.Paml.Temp.SchemaToTreeView
{
    public abstract class UnknownElementTemplateBase<TTransformer>
        : SchemaElementTemplateBase<TTransformer> where TTransformer : Transformer<TTransformer, XmlNode>
    {
        
    }
}
