/*
 * Specializes the generic single-value attribute view for double values, adding no members.
 */
using IE = Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class DoubleAttributeView: 
        SingleValueAttributeView<IE.DoubleAttribute, double>
    {
		
	}
}
