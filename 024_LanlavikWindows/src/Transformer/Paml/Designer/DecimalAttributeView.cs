/*
 * Specializes the generic single-value attribute view for decimal values, adding no members.
 */
using IE = Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class DecimalAttributeView: 
        SingleValueAttributeView<IE.DecimalAttribute, decimal>
    {
		
	}
}
