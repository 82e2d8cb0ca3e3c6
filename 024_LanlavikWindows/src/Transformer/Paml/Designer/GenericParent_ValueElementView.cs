/*
 * Designer view for a generic value parent element, which accepts only value element views as
 * children; all other behaviour comes from the generic base view.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	///<summary>
	///Element for Kentoo.Designer GenericParent_ValueElements
	///</summary>
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class GenericParent_ValueElementView : ElementBaseView<ElementBase>
	{
		#region Methodes
		///<summary>
		/// Accepted child type
		///</summary>
		public override IEnumerable<Type> AllowedChildrenAncestorsTypes
		{
			// A new list is built on each read.
			get { return new List<Type>() { typeof(ValueElementView) }; }
		}
		#endregion
	}
}
