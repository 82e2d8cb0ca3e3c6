/*
 * Specializes the generic single-value attribute view for bool values, adding no members.
 */
using IE = Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class BoolAttributeView: 
        SingleValueAttributeView<IE.BoolAttribute, bool>
    {
		
	}
}
