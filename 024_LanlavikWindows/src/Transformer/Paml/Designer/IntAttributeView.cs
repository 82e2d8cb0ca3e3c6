/*
 * Specializes the generic single-value attribute view for int values, adding no members.
 */
using IE = Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class IntAttributeView: 
        SingleValueAttributeView<IE.IntAttribute, int>
    {
		
	}
}
