using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	///<summary>Element for Kentoo.Designer ContextMenu_ItemsElement</summary>
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class ContextMenu_ItemsElementView<TElement> : ElementBaseView<TElement> where TElement : ContextMenu_ItemsElement
	{
		///<summary>
		/// Accepted child Type
		///</summary>
		public override IEnumerable<Type> AllowedChildrenAncestorsTypes
		{
			// Only context menu item views may sit under this item list.
			get { return new List<Type>() { typeof(ContextMenuItemElementView) }; }
		}
	}
	/// <summary>
	/// Represent the View of the <see cref="ContextMenu_ItemsElement">ContextMenu_Items</see> element.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class ContextMenu_ItemsElementView : ContextMenu_ItemsElementView<ContextMenu_ItemsElement>
	{
	}
}
