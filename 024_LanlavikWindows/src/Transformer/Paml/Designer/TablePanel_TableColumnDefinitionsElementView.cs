using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	///<summary>Element for Kentoo.Designer TablePanel_TableColumnDefinitionsElement</summary>
    [SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class TablePanel_TableColumnDefinitionsElementView<TElement> : ElementBaseView<TElement> where TElement : TablePanel_TableColumnDefinitionsElement
	{
		#region Properties
		
		/// <summary>
        /// Contains all types that can be only included but not added trough the UI
        /// </summary>
        public override IList<Type> IncludedChildrenTypes
        {
            get
            {
                // The base list gets this type added, so column definitions can be included but
                // not added through the UI.
                IList<Type> types = base.IncludedChildrenTypes;

                types.Add(typeof(TableColumnDefinitionElement));

                return types;
            }
        }		
		
		/// <summary>
		/// Get a list of the allowed children ancestors types.
		/// </summary>
		public override IEnumerable<Type> AllowedChildrenAncestorsTypes
		{
			// Column definitions are the only children accepted through the UI under this list.
			get { return new List<Type>() { typeof(TableColumnDefinitionElementView) }; }
		}
		#endregion
	}

	/// <summary>
	/// Represent the view of the TablePanel_TableColumnDefinitions element.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
	public class TablePanel_TableColumnDefinitionsElementView : TablePanel_TableColumnDefinitionsElementView<TablePanel_TableColumnDefinitionsElement>
	{
	}
}
