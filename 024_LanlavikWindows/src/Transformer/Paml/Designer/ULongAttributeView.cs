/*
 * Specializes the generic single-value attribute view for ulong values, adding no members.
 */
using IE = Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class ULongAttributeView: 
        SingleValueAttributeView<IE.ULongAttribute, ulong>
    {
		
	}
}
