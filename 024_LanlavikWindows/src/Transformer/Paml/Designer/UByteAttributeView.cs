/*
 * Specializes the generic single-value attribute view for byte values, adding no members.
 */
using IE = Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class UByteAttributeView: 
        SingleValueAttributeView<IE.UByteAttribute, byte>
    {
		
	}
}
