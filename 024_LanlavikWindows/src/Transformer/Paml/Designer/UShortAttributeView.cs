/*
 * Specializes the generic single-value attribute view for ushort values, adding no members.
 */
using IE = Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class UShortAttributeView: 
        SingleValueAttributeView<IE.UShortAttribute, ushort>
    {
		
	}
}
