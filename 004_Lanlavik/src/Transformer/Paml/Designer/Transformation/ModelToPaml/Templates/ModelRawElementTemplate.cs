/*
 * Writes one designer element as an XML element. The node name becomes the tag, and its bound or
 * changed attributes become XML attributes. Its children are then transformed recursively in
 * OrderNum order before the element is closed.
 */
using System;
using System.Linq;
using Lanlavik.Transformer.Base;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Transformer.Paml.Designer.Transformation.ModelToPaml.Templates
{
	public class ModelRawElementTemplate : ModelRawElementTemplateBase<ModelToPamlTransformer>
	{
		#region Public S
		#region Override S

        public override bool Transform(ElementBase node)
        {
            Transformer.Result.WriteStartElement(node.Name);
            foreach(var attr in node.Attributes)
            {
                String value = null;
                // A binding takes precedence: with ValueId "Price" the attribute is written as
                // "{Price}", even while it is still marked default.
                if (attr.IsBinded)
                {
                    value = "{" + attr.ValueId + "}";
                }
                else if (!attr.IsDefaultValue)
                {
                    // StringAttribute and its subclasses write Value directly; other attributes go
                    // through their GetStringFromValue override.
                    if ( attr.GetType().IsSubclassOf(typeof(SingleValueAttribute<string>)) )
                    {
                        value = (attr as SingleValueAttribute<string>).Value.ToString();
                    }
                    else
                    {
                        value = attr.GetStringFromValue();
                    }
                    
                }

                // Attributes that are default and unbound leave value null and are left out of the
                // output.
                if (value != null)
                {
                    Transformer.Result.WriteAttributeString(attr.Name, value);
                }
            }

            // All attributes are written before any child, as XmlWriter requires. The children are
            // the entries of RootElement.Elements whose ParentId equals this node's Id, so the
            // whole list is scanned once for each element.
            foreach (var item in Transformer.RootElement.Elements.Where(item => item.ParentId == node.Id).OrderBy(item => item.OrderNum))
            {
                // The child goes back through the transformer, so it is handled like the root and
                // nests its own children inside this element.
                Transformer.Transform(item);
            }

            Transformer.Result.WriteEndElement();
            return true;
        }

		#endregion Override E

		#endregion Public E
	}
}
