using System.Xml;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Windows.Transformer.Paml.Temp.SchemaToTreeView
{
    /// <summary>
    ///  Template d'un schema
    /// </summary>
    public abstract class SchemaTemplateBase<TTransformer>
        : SchemaElementTemplateBase<TTransformer> where TTransformer : Transformer<TTransformer, XmlNode>
    {
        
    }
}
