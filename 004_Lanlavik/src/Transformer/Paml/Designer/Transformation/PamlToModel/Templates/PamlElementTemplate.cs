namespace Lanlavik.Transformer.Paml.Designer.Transformation.PamlToModel.Templates
{
    using Lanlavik.Transformer.Paml.Designer.Model;
    using System.Xml;

    /// <summary>
    /// Defines a base class for transforming XMLNode into raw PAML model element
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class PamlRawElementTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Base.Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a class transforming XMLNode into raw PAML model element
    /// </summary>
    public class PamlRawElementTemplate : PamlRawElementTemplateBase<PamlToModelTransformer>
    {
        /// <summary>
        /// Transforms the xmlNode into RawElement
        /// </summary>
        /// <param name="node">node representing a PAML element</param>
        /// <returns>true if this template succeed in transforming xmlNode, false otherwise</returns>
        public override bool Transform(System.Xml.XmlNode node)
        {
            if (node == null)
            {
                return false;
            }

            RawElement rawElement = new RawElement(node.Name);
            // Every attribute is copied as a plain string. There is no binding detection and no
            // indexed-name registration here.
            foreach (XmlAttribute xmlAttribute in node.Attributes)
            {
                rawElement.Attributes.Add(new StringAttribute(xmlAttribute.Name, xmlAttribute.Value) { IsDefaultValue = false });
            }

            // Children are added before the raw element, which lets TransformChildren take the
            // last added element as each child.
            PamlToModelHelper.TransformChildren(this.Transformer, node, rawElement.Id);
            this.Transformer.Result.Elements.Add(rawElement);
            return true;
        }
    }
}
