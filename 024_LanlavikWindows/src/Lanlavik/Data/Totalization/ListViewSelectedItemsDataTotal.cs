/*
 * Keeps totals over a list view's selected items as a child of the list's grand total. The
 * constructor copies the parent's listener and tree information, computes totals from the current
 * selection and then subscribes to the selection's change notifications. Each later change adds,
 * removes or recomputes items in the totals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Lanlavik.Data;

namespace Lanlavik.Data.Totalization
{
	/// <summary>
	/// Permet de gérer les totaux sur les <see cref="ListViewBase">sélections</see>.
	/// </summary>
	public class ListViewSelectedItemsDataTotal : ChildDataTotal
	{
		private readonly INotifyCollectionChanged _selectedItems;

		internal INotifyCollectionChanged SelectedItemsAsINotifyCollectionChanged
		{
			get
			{
				return this._selectedItems;
			}
		}

		internal ListViewSelectedItemsDataTotal(DataTotal parentDataTotal, INotifyCollectionChanged selectedItems)
			: base(parentDataTotal)
		{
			if (selectedItems == null)
				throw new ArgumentNullException("selectedItems");
			this._selectedItems = selectedItems;
			// These are copied before InitTotals so the first computation uses the parent's
			// listener and tree setup.
			this.ParentListener = parentDataTotal.ParentListener;
			this.TreeInformations = parentDataTotal.TreeInformations;
			this.InitTotals();
			// Subscribing only after the initial computation keeps items from being counted twice.
			this.SelectedItemsAsINotifyCollectionChanged.CollectionChanged += new NotifyCollectionChangedEventHandler(this.SelectedItemsAsINotifyCollectionChanged_CollectionChanged);
		}

		private void InitTotals()
		{
			var enumerator = this._selectedItems as IEnumerable;
			this.InitTotals(enumerator);
		}

		private void SelectedItemsAsINotifyCollectionChanged_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (object newItem in e.NewItems)
					{
						((IDataTotal)this).NotifyDataAdded(newItem);
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (object oldItem in e.OldItems)
					{
						// Items still being added are skipped; this cast assumes every removed
						// item implements IUpdatableObject.
						if (!((IUpdatableObject)oldItem).IsAdding)
							((IDataTotal)this).NotifyDataRemoved(oldItem);
					}
					break;
				case NotifyCollectionChangedAction.Replace:
					// A replace is handled as removing the old items and then adding the new ones.
					foreach (object oldItem in e.OldItems)
					{
						((IDataTotal)this).NotifyDataRemoved(oldItem);
					}
					foreach (object newItem in e.NewItems)
					{
						((IDataTotal)this).NotifyDataAdded(newItem);
					}
					break;
				case NotifyCollectionChangedAction.Reset:
					// A reset carries no item lists, so the totals are cleared and recomputed
					// from the current selection rather than adjusted.
					this.ClearTotals();
					this.InitTotals();
					break;
				// A move changes only order, which does not affect the totals.
				case NotifyCollectionChangedAction.Move:
				default:
					break;
			}
		}
	}
}
