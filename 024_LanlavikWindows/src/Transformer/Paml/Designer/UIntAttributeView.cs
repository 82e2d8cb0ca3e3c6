/*
 * Specializes the generic single-value attribute view for uint values, adding no members.
 */
using IE = Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class UIntAttributeView: 
        SingleValueAttributeView<IE.UIntAttribute, uint>
    {
		
	}
}
