namespace Lanlavik.Transformer.Paml.Designer.Transformation.PamlToModel
{
    using System.Xml;
    using System;
    using System.Linq;
    using Lanlavik.Transformer.Paml.Designer.Model;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines several helper methods to transform Paml xmlNode into specific PamlElement
    /// </summary>
    public static class PamlToModelHelper
    {
        /// <summary>
        /// Fill the attributes of the modelElement from the XmlNode corresponding attributes
        /// </summary>
        /// <param name="modelElement">model element to fill</param>
        /// <param name="node">xml node containing element data</param>
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
        public static void FillAttributes(ElementBase modelElement, XmlNode node)
        {
            if (modelElement == null || node == null)
            {
                return;
            }

            // Every XML attribute either updates the matching model attribute or is appended as a
            // new one.
            foreach (XmlAttribute xmlAttribute in node.Attributes)
            {
                // Names are compared ordinally and case-sensitively, and only the first match is
                // used.
                var attributesMatching = modelElement.Attributes.Where(attribute => string.Equals(attribute.Name, xmlAttribute.Name, StringComparison.Ordinal));
                if (attributesMatching.Count() > 0)
                {
                    var modelAttribute = attributesMatching.First();
                    // A value starting with '{' is treated as a binding, except on the Setting
                    // attribute, which is always kept as a literal.
                    if (!string.IsNullOrEmpty(xmlAttribute.Value) && xmlAttribute.Value[0] == '{' && !string.Equals(xmlAttribute.Name, "Setting", StringComparison.Ordinal))
                    {
                        // Trim removes every leading and trailing brace, so "{Price}" gives
                        // "Price" and "{{A}}" gives "A".
                        modelAttribute.ValueId = xmlAttribute.Value.Trim(new char[] { '{', '}' });
                        modelAttribute.IsBinded = true;
                        modelAttribute.IsDefaultValue = false;
                    }
                    else if (xmlAttribute.Value != null)
                    {
                        modelAttribute.SetValueFromString(xmlAttribute.Value);
                        modelAttribute.IsBinded = false;
                        modelAttribute.IsDefaultValue = false;
                    }
                    else
                    {
                        modelAttribute.IsBinded = false;
                        modelAttribute.IsDefaultValue = true;
                    }
                }
                else
                {
                    // Attributes the model does not declare are kept as string attributes, so they
                    // are not lost.
                    modelElement.Attributes.Add(new StringAttribute(xmlAttribute.Name, xmlAttribute.Value) { IsDefaultValue = false });
                }
            }
        }

        /// <summary>
        /// Transform all the childNodes of the parentNode with the specified transformer and add resulting ElementBase objects into the specified Paml model element
        /// </summary>
        /// <param name="transformer">specified transformer</param>
        /// <param name="parentNode">parent node containing childNodes</param>
        /// <param name="parentElementId">parent element to fill</param>
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
        public static void TransformChildren(PamlToModelTransformer transformer, XmlNode parentNode, int parentElementId)
        {
            if (transformer == null || parentNode == null)
            {
                return;
            }

            // Order numbers restart at 1 for each parent.
            int orderNum = 1;
            // Only element children are transformed. Text and comments are skipped and take no
            // order number.
            foreach (XmlElement childNode in parentNode.ChildNodes.OfType<XmlElement>())
            {
                transformer.Transform(childNode);
                // This works because each template adds its own element after its children, so the
                // last added element is this child.
                ElementBase element = transformer.GetLastAddedElement();
                element.ParentId = parentElementId;
                element.OrderNum = orderNum++;
            }
        }
    }
}
