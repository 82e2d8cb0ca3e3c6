using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	///<summary>
	///Element for Kentoo.Designer DataGrid_ColumnGroupsElement
	///</summary>
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class DataGrid_ColumnGroupsElementView<TElement> : ElementBaseView<TElement> where TElement : DataGrid_ColumnGroupsElement
	{
		#region Methodes
		///<summary>
		/// Accepted child type
		///</summary>
		public override IEnumerable<Type> AllowedChildrenAncestorsTypes
		{
			// Only column group views are accepted as children of this list.
			get { return new List<Type>() { typeof(ColumnGroupElementView) }; }
		}
		#endregion
	}
	/// <summary>
	/// Represent the view of the DataGrid_ColumnGroups element.
	/// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class DataGrid_ColumnGroupsElementView : DataGrid_ColumnGroupsElementView<DataGrid_ColumnGroupsElement>
	{
	}
}
