using Lanlavik.Transformer.Paml.Designer.Model;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	///<summary>
	///Element for Kentoo.Designer GenericParent_ContextMenuElement
	///</summary>
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class GenericParent_ContextMenuElementView : ElementBaseView<ElementBase>
	{
	}
}
