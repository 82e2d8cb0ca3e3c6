/*
 * Specializes the generic single-value attribute view for sbyte values, adding no members.
 */
using IE = Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class SByteAttributeView: 
        SingleValueAttributeView<IE.SByteAttribute, sbyte>
    {
		
	}
}
