/*
 * Public contract for a list of business objects: editable and indexable, with current item and
 * selection access, sorting, grouping, refresh and totals.
 */
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Data.Totalization;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Liste d'objets métiers
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public interface IListView : IListViewBase, System.ComponentModel.IEditableObject, IList
	{
		/// <summary>
		/// Insert returns object, since the element type is not fixed at this level.
		/// </summary>
		object Insert();
		IUIModule Module { get; }
		IList SelectedItems { get; }
		SortDescriptionCollection SortDescriptions { get; }
		System.Collections.ObjectModel.ObservableCollection<System.ComponentModel.GroupDescription> GroupDescriptions { get; }
		void Refresh();
		void RemoveCurrentItem();

		event System.Collections.Specialized.NotifyCollectionChangedEventHandler FilteredCollectionChanged;
		/// <summary>
		/// Totals come in two families, for all items and for selected items; each family has a Has
		/// flag, an Init call and a Remove call.
		/// </summary>
		DataTotal DataTotal { get; }
		ListViewSelectedItemsDataTotal DataTotalSelectedItems { get; }
		bool HasDataTotal { get; }
		bool HasDataTotalSelectedItems { get; }
		void InitTotals();
		void InitDataTotalSelectedItems();
		void RemoveDataTotal();
		void RemoveDataTotalSelectedItems();
	}
}
