using System.Xml;
using Lanlavik.Transformer.Base;

namespace Lanlavik.Windows.Transformer.Paml.Temp.SchemaToTreeView
{
    /// <summary>
    ///  Template regroupant les éléments en valeur
    /// </summary>
    public abstract class ElementTemplateBase<TTransformer>
        : SchemaElementTemplateBase<TTransformer> where TTransformer : Transformer<TTransformer, XmlNode>
    {
        
    }
}
