/*
 * Specializes the generic single-value attribute view for short values, adding no members.
 */
using IE = Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    public class ShortAttributeView: 
        SingleValueAttributeView<IE.ShortAttribute, short>
    {
		
	}
}
