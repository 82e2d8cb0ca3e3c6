/*
 * Specializes the generic single-value attribute view for long values, adding no members.
 */
using IE = Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class LongAttributeView: 
        SingleValueAttributeView<IE.LongAttribute, long>
    {
		
	}
}
