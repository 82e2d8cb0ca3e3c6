using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	///<summary>Element for Kentoo.Designer TablePanel_TableRowsElement</summary>
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class TablePanel_TableRowsElementView<TElement> : ElementBaseView<TElement> where TElement : TablePanel_TableRowsElement
	{
		#region Properties

		/// <summary>
		/// Contains all types that can be only included but not added trough the UI
		/// </summary>
		public override IList<Type> IncludedChildrenTypes
		{
			get
			{
				// The base list gets row elements added, so they can be included without being
				// offered in the UI.
				IList<Type> types = base.IncludedChildrenTypes;

				types.Add(typeof(TableRowElement));

				return types;
			}
		}
		
		/// <summary>
		/// Get a list of the allowed children ancestors types.
		/// </summary>
		public override IEnumerable<Type> AllowedChildrenAncestorsTypes
		{
			// Row views are the only children accepted through the UI.
			get { return new List<Type>() { typeof(TableRowElementView) }; }
		}
		#endregion
	}

	/// <summary>
	/// Represent the view of the TablePanel_TableRows element.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class TablePanel_TableRowsElementView : TablePanel_TableRowsElementView<TablePanel_TableRowsElement>
	{
	}
}
