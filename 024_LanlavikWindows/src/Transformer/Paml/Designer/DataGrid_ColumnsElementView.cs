using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	///<summary>Element for Kentoo.Designer DataGrid_ColumnsElement</summary>
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class DataGrid_ColumnsElementView<TElement> : ElementBaseView<TElement> where TElement : DataGrid_ColumnsElement
	{
		#region Properties
		/// <summary>
		/// Contains all types that can be only included but not added trough the UI
		/// </summary>
		public override IList<Type> IncludedChildrenTypes
		{
			get
			{
				// Input columns join the base list of types that can be included but not added
				// through the UI.
				IList<Type> types = base.IncludedChildrenTypes;

				types.Add(typeof(InputColumnElement));

				return types;
			}
		}

		/// <summary>
		/// Get a list of the allowed children ancestors types.
		/// </summary>
		public override IEnumerable<Type> AllowedChildrenAncestorsTypes
		{
			// Input column views are the only children accepted through the UI.
			get { return new List<Type>() { typeof(InputColumnElementView) }; }
		}
		#endregion
	}

	/// <summary>
	/// Represent the view of the DataGrid_Columns element.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class DataGrid_ColumnsElementView : DataGrid_ColumnsElementView<DataGrid_ColumnsElement>
	{
	}
}
