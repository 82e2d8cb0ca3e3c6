using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	///<summary>Element for Kentoo.Designer TabControl_ItemsElement</summary>
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class TabControl_ItemsElementView<TElement> : ElementBaseView<TElement> where TElement : TabControl_ItemsElement
	{
		#region Properties
		///<summary>
		/// Contains all types that can be only included but not added trough the UI
		///</summary>
		public override IList<Type> IncludedChildrenTypes
		{
			get
			{
				// The base list is extended in place, so this type joins the base's include-only
				// types.
				IList<Type> types = base.IncludedChildrenTypes;

				types.Add(typeof(TabItemElement));

				return types;
			}
		}

		///<summary>
		/// Get a list of the allowed children ancestors types.
		///</summary>
		public override IEnumerable<Type> AllowedChildrenAncestorsTypes
		{
			// Tab items are the only children accepted through the UI.
			get { return new List<Type>() { typeof(TabItemElementView) }; }
		}
		#endregion
	}

	/// <summary>
	/// Represent the view of the TabControl_Items element.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class TabControl_ItemsElementView : TabControl_ItemsElementView<TabControl_ItemsElement>
	{
	}
}
