using System;
using System.Collections.Generic;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
	public class ExtendedPropertyGroupDescription : PropertyGroupDescription
	{
		#region Constructors
		public ExtendedPropertyGroupDescription(string propertyName) : base(propertyName)
		{
		}

		public ExtendedPropertyGroupDescription(string propertyName, IValueConverter converter) : base(propertyName, converter)
		{
		}

		public ExtendedPropertyGroupDescription(string propertyName, IValueConverter converter, StringComparison stringComparison) : base(propertyName, converter, stringComparison)
		{
		}
		#endregion

		/// <summary>
		/// Raised for each group so a handler can supply the data context for that group's cells.
		/// </summary>
		public event EventHandler<InitializeDataContextForGroupEventArgs> InitializeDataContextForGroup;

		internal virtual void RaiseInitializeDataContextForGroup(IList<object> criterias, System.Windows.Data.CollectionViewGroup items, out InitializeDataContextForGroupEventArgs e)
		{
			// e stays null when there is no subscriber, so callers must handle a null result.
			e = null;
			if(InitializeDataContextForGroup != null)
			{
				e = new InitializeDataContextForGroupEventArgs(criterias, items);
				InitializeDataContextForGroup(this, e);
			}
		}
	} 

	public class InitializeDataContextForGroupEventArgs : EventArgs
	{
		#region Fields

		object _dataContext;
		IList<object> criterias;
		readonly CollectionViewGroup _items;

		#endregion
		#region Properties

		/// <summary>
		/// Gets or sets the data context.
		/// </summary>
		/// <value>
		/// The data context.
		/// </value>
		/// <remarks>
		/// This is the data context/row data that will be set on all cells in the group.
		/// </remarks>
		public object DataContext
		{
			get { return _dataContext; }
			set { _dataContext = value; }
		}

		/// <summary>
		/// Gets the name of the group.
		/// </summary>
		/// <value>The name of the group.</value>
		public object GroupName
		{
			// The last criterion is the innermost group, so it is the name of this group; the
			// constructor guarantees at least one.
			get { return criterias[criterias.Count - 1]; }
		}

		/// <summary>
		/// Gets the items in the grouping.
		/// </summary>
		/// <value>The items.</value>
		public CollectionViewGroup Items
		{
			get { return _items; }
		}
		/// <summary>
		/// Informations about all parent expanders/groups.
		/// </summary>
		public IList<object> Criterias
		{
			get { return criterias; }
		}
		#endregion
		#region Constructors

		internal InitializeDataContextForGroupEventArgs(IList<object> criterias, CollectionViewGroup items)
		{
			if(criterias == null) throw new ArgumentNullException("criterias");
			// GroupName reads the last element, so an empty list is rejected here.
			if(criterias.Count < 1) throw new ArgumentException("There must be at least one criteria", "criterias");
			this.criterias = criterias;
			_items = items;
		}

		#endregion
	}
}
