/*
 * Wraps an inner IBindingList so that WPF bindings work against this view. Initialize stores the
 * list as an IBindingList, keeps an IBindingListView reference only when the list implements one,
 * and hooks the list's ListChanged event. Most members forward straight to the inner list. AddNew
 * instead hands back an adapter from the base AdapterFactory rather than the raw new item.
 * Initialize must run before any other member, because each forwarder dereferences a stored list.
 */
using System.Collections.Generic;
using System.Collections;

using Lanlavik.Data;

using System.ComponentModel;
using System.Windows.Data;

namespace Lanlavik.Windows.Data.Internal
{
	internal class BindingListView<TEntityView> : ListView<TEntityView>, IBindingListView
	{
		private IBindingList _bindingList;
		private IBindingListView _blv;

		protected override void Initialize(IList innerList)
		{
			base.Initialize(innerList);
			_bindingList = (IBindingList)innerList;

			// The inner list's events are relayed with the inner list as sender, so positions in
			// the arguments are positions in that list.
			_bindingList.ListChanged += new ListChangedEventHandler(_bindingList_ListChanged);
			_blv = innerList as IBindingListView;
		}

		void _bindingList_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (ListChanged != null)
			{
				ListChanged(sender, e);
			}
		}

		public void AddIndex(PropertyDescriptor property)
		{
			_bindingList.AddIndex(property);
		}

		public object AddNew()
		{
			object newObject = _bindingList.AddNew();
			// The caller receives this adapter, bound to this view, rather than the object the
			// inner list created. BeginEdit from the base class runs before the adapter is
			// switched into its adding state.
			IUpdatableObjectInternal ownedNewObject = (IUpdatableObjectInternal)base.AdapterFactory.GetAdapter(newObject, this);

			BeginEdit();
			ownedNewObject.TransformToAddingObject();

			return ownedNewObject;
		}

		public bool AllowEdit
		{
			get { return _bindingList.AllowEdit; }
		}

		public bool AllowNew
		{
			get { return _bindingList.AllowNew; }
		}

		public bool AllowRemove
		{
			get { return _bindingList.AllowRemove; }
		}

		public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			_bindingList.ApplySort(property, direction);
		}


		public int Find(PropertyDescriptor property, object key)
		{
			return _bindingList.Find(property, key);
		}

		public bool IsSorted
		{
			get { return _bindingList.IsSorted; }
		}

		public event ListChangedEventHandler ListChanged;

		public void RemoveIndex(PropertyDescriptor property)
		{
			_bindingList.RemoveIndex(property);
		}

		public void RemoveSort()
		{
			_bindingList.RemoveSort();
		}

		public ListSortDirection SortDirection
		{
			get { return _bindingList.SortDirection; }
		}

		public PropertyDescriptor SortProperty
		{
			get { return _bindingList.SortProperty; }
		}

		public bool SupportsChangeNotification
		{
			get { return _bindingList.SupportsChangeNotification; }
		}

		public bool SupportsSearching
		{
			get { return _bindingList.SupportsSearching; }
		}

		public bool SupportsSorting
		{
			get { return _bindingList.SupportsSorting; }
		}

		public void ApplySort(ListSortDescriptionCollection sorts)
		{
			_blv.ApplySort(sorts);
		}

		public string Filter
		{
			get
			{
				return _blv.Filter;
			}
			set
			{
				_blv.Filter = value;
			}
		}

		public void RemoveFilter()
		{
			_blv.RemoveFilter();
		}

		public ListSortDescriptionCollection SortDescriptions
		{
			get { return _blv.SortDescriptions; }
		}

		public bool SupportsAdvancedSorting
		{
			get
			{
				// Returns false instead of forwarding when the inner list does not implement
				// IBindingListView; SupportsFiltering does the same.
				if (_blv == null)
				{
					return false;
				}
				else
				{
					return _blv.SupportsAdvancedSorting;
				}
			}
		}

		public bool SupportsFiltering
		{
			get
			{
				if (_blv == null)
				{
					return false;
				}
				else
				{
					return _blv.SupportsFiltering;
				}
			}
		}

		protected internal override System.ComponentModel.ICollectionView CreateViewInternal()
		{
			// BindingListCollectionView takes an IBindingList, so passing this view makes WPF
			// sort, filter and add through these forwarders.
			return new BindingListCollectionView(this);
		}
	}
}
