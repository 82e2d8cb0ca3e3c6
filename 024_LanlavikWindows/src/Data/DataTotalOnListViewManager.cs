/*
 * Keeps a list view's grand total, and optionally a total over its selected items, in step with
 * the list's items. InitTotals fills the grand total from the filtered view and snapshots each
 * item's totalled column values into a buffer keyed by the item's hash code. Add and remove
 * notifications then update the totals and that buffer. When a nested property changes, the path
 * is checked, made relative to the list and given real indexes, and the value is read through a
 * property descriptor or reflection. The buffered previous value is swapped out so both totals
 * receive the old and new values, and total changes are forwarded to the owner or to the matching
 * group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.Totalization;
using Lanlavik.Data.Totalization.Internal;
using Lanlavik.Reflection;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
	internal class DataTotalOnListViewManager<TEntityView>
	{
		private DataTotal _dataTotal;
		private ListViewSelectedItemsDataTotal _dataTotalSelectedItems;
		/// <summary>
		/// Maps an item's GetHashCode to its last known value per total column name; it supplies
		/// the old value when a change is reported.
		/// </summary>
		private Dictionary<int, Dictionary<string, object>> _bufferedDataPropertiesOldValues = new Dictionary<int, Dictionary<string, object>>();

		private ListView<TEntityView> _listViewOwner
		{
			get;
			set;
		}

		public DataTotalOnListViewManager(ListView<TEntityView> listViewOwner)
		{
			this._listViewOwner = listViewOwner;
		}

		public DataTotal DataTotal
		{
			get
			{
				// Creation goes through the setter, so the first read of DataTotal also raises
				// PropertyChanged on the list view.
				if (this._dataTotal == null)
					this.DataTotal = new DataTotal(this._listViewOwner);
				return this._dataTotal;
			}
			private set
			{
				// Assigning null runs RemoveDataTotal, which clears the selection total and the
				// buffer as well.
				if (value == null)
					this.RemoveDataTotal();
				else
					this._dataTotal = value;
				this._listViewOwner.RaisePropertyChanged("DataTotal");
			}
		}

		public ListViewSelectedItemsDataTotal DataTotalSelectedItems
		{
			get
			{
				return this._dataTotalSelectedItems;
			}
			private set
			{
				// Only a real change raises PropertyChanged, so repeated removals notify once.
				if (this._dataTotalSelectedItems != value)
				{
					this._dataTotalSelectedItems = value;
					this._listViewOwner.RaisePropertyChanged("DataTotalSelectedItems");
				}
			}
		}

		public bool HasDataTotal
		{
			get
			{
				return this._dataTotal != null;
			}
		}

		public bool HasDataTotalSelectedItems
		{
			get
			{
				return this._dataTotalSelectedItems != null;
			}
		}

		public void InitTotals()
		{
			// Checks the field, not the lazy getter, so InitTotals fails unless a DataTotal was
			// created beforehand.
			if (!this.HasDataTotal)
				throw new InvalidOperationException("DataTotal is not initialized");
			this.DataTotal.InitTotals((IEnumerable)this._listViewOwner.GetFilteredView());

			// The buffer is rebuilt after the totals so that every filtered item starts with its
			// current values as the old values.
			ReinitializeDataTotalDataPropertyValuesBuffer();
			foreach (var view in this._listViewOwner.GetFilteredView())
			{
				this.BufferizeNewDataTotalDataPropertiesValues(view);
			}
		}

		public void InitDataTotalSelectedItems()
		{
			if (this.HasDataTotalSelectedItems)
				return;
			// Reading DataTotal here creates the grand total if none exists; the new selection
			// total computes its totals in its constructor.
			this.DataTotalSelectedItems = new ListViewSelectedItemsDataTotal(this.DataTotal, this._listViewOwner.SelectedItemsInternal);
		}

		public void RemoveDataTotal()
		{
			// The selection total is built from DataTotal, so it is dropped before its parent is
			// cleared.
			this.RemoveDataTotalSelectedItems();
			if (this.HasDataTotal)
			{
				this.DataTotal.ClearBeforeRemove();
				this._dataTotal = null;
			}
			ReinitializeDataTotalDataPropertyValuesBuffer();
		}

		public void RemoveDataTotalSelectedItems()
		{
			this.DataTotalSelectedItems = null;
		}

		public void OnListViewItemAdded(object view)
		{
			Requires.NotNull(view, "view");
			if (!this.HasDataTotal)
				return;
			IDataTotal dataTotalView = this._dataTotal;
			dataTotalView.NotifyDataAdded(view);
			this.BufferizeNewDataTotalDataPropertiesValues(view);
		}

		public void OnListViewItemRemoved(object view)
		{
			Requires.NotNull(view, "view");
			// Totals are built from the filtered view, so items rejected by the filter were never
			// counted and are not subtracted.
			if (!this.HasDataTotal || !this.DataTotal.IsInitialized || !this._listViewOwner.InnerListCollectionView.PassesFilter(view))
				return;
			IDataTotal dataTotalView = this._dataTotal;
			dataTotalView.NotifyDataRemoved(view);

			RemoveDataTotalListViewItemfromBuffer(view);
		}

		public void OnListViewSelectedItemRemoved(object view)
		{
			Requires.NotNull(view, "view");
			if (!this.HasDataTotalSelectedItems || !this.DataTotalSelectedItems.IsInitialized || !(view is TEntityView))
				return;

			// Only items still in the selection are subtracted, since only those are counted in
			// the selection total.
			if (this._listViewOwner.SelectedItems.Contains((TEntityView)view))
			{
				IDataTotal selectedDataTotalView = this._dataTotalSelectedItems;
				selectedDataTotalView.NotifyDataRemoved(view);
			}
		}

		public void OnListViewChildPropertyModified(object dataTotalData, object dataTotalDataModified, string propertyPath)
		{
			Requires.NotNull(dataTotalData, "dataTotalData");
			Requires.NotNull(dataTotalDataModified, "dataTotalDataModified");
			Requires.NotNullOrEmpty(propertyPath, "propertyPath");

			// This call also rewrites propertyPath through ref, so the split below works on the
			// path relative to the list item.
			if (!this.CanNotifyDataTotalDataModified(dataTotalData, dataTotalDataModified, ref propertyPath))
				return;

			string[] subProperties = propertyPath.Split('.');
			string leafPropertyName = subProperties[subProperties.Length - 1];

			PropertyReadingStrategy strategy = DefinePropertyReadingStrategy(dataTotalDataModified, leafPropertyName);

			// Only decimal, int, double, float, their nullable forms, string and enum properties
			// are totalled; a property that is not found is skipped too.
			if (!strategy.IsManagedByDataTotal())
				return;

			object value = strategy.ReadValue(dataTotalDataModified);
			
			// Get last buffered DataTotalDataProperty value
			object newValue = GetAndUpdateBufferedDataTotalDataPropertyValue(dataTotalData, propertyPath, value);

			// With no buffered entry the helper returns the same reference, so nothing is
			// notified; otherwise newValue holds the buffered old value. For example, a buffered
			// 10 and a read 15 notify with old 10 and new 15.
			if(!ReferenceEquals(newValue, value))
			{
				if (this.HasDataTotal && this._dataTotal.ColumnInformations[propertyPath] != null)
				{
					IDataTotal dataTotalView = this._dataTotal;
					dataTotalView.NotifyDataModified(dataTotalData, propertyPath, newValue, value);
				}

				// The selection total is only told when the changed item is currently selected.
				if (this.HasDataTotalSelectedItems && this._listViewOwner.SelectedItems.Contains((TEntityView)dataTotalData) && this._dataTotalSelectedItems.ColumnInformations[propertyPath] != null)
				{
					IDataTotal selectedDataTotalView = this._dataTotalSelectedItems;
					selectedDataTotalView.NotifyDataModified(dataTotalData, propertyPath, newValue, value);
				}
			}

		}

		public void NotifyTotalChanged(DataTotalBase sender, TotalChangedEventArgs args)
		{
			Requires.NotNull(sender, "sender");
			Requires.NotNull(args, "args");

			// Null criteria means a grand total. For example, owner property "Lines" and total
			// "Amount" raise "Lines.DataTotal.Amount" on the owner.
			if (args.Criterias == null)
			{
				if (this._listViewOwner.IsOwned)
					this._listViewOwner.Owner.RaiseDependOnProperties(sender, sender, this._listViewOwner.OwnerPropertyName + ".DataTotal." + args.TotalName);
			}
			else
			{
				if (this._listViewOwner.Groups == null)
					return;
				var group = ExtendedListCollectionView.GetGroupForCriterias(args.Criterias, this._listViewOwner.Groups);
				if (group == null)
					return;

				// The flag tells the group update whether the change came from the selection total
				// or from the grand total.
				if (sender == this.DataTotalSelectedItems)
					this._listViewOwner.OnListViewGroupModified(group, args.TotalName, true);
				else
					this._listViewOwner.OnListViewGroupModified(group, args.TotalName, false);
			}
		}

		private bool CanNotifyDataTotalDataModified(object dataTotalData, object dataTotalDataModified, ref string propertyPath)
		{
			if (!this.HasDataTotal || !this.DataTotal.IsInitialized)
				return false;
			if (this._listViewOwner.IsCancelingEdit || this._listViewOwner.IsRemovingItem)
				return false;
			if (!(dataTotalData is TEntityView) || !(dataTotalDataModified is IViewBaseInternal))
				return false;
			if (this._listViewOwner.HasInnerCollectionView && !this._listViewOwner.InnerListCollectionView.PassesFilter(dataTotalData))
				return false;
			IViewBaseInternal entityView = (IViewBaseInternal)dataTotalData;	
			UpdatableObjectBase entity = (UpdatableObjectBase)dataTotalData;
			// An item counts as marked for deletion when it is canceling an edit, is not deleted
			// and is not canceling from EndEdit. Such items pass even if their view is not
			// initialized.
			bool isDataTotalItemMarkedForDeletion = entity.IsCancelingEdit && !entity.IsDeletedInternal && !entity.IsCancelingFromEndEdit;
			IViewBaseInternal dtdmEntityView = (IViewBaseInternal)dataTotalDataModified;
			UpdatableObjectBase dtdmEntity = (UpdatableObjectBase)dataTotalDataModified;
			bool isDataTotalDataModifiedMarkedForDeletion = dtdmEntity.IsCancelingEdit && !dtdmEntity.IsDeletedInternal && !dtdmEntity.IsCancelingFromEndEdit;
			if (!entityView.IsInitialized && !isDataTotalItemMarkedForDeletion)
				return false;
			// The modified object is checked separately only when it is a child object and not the
			// list item itself.
			if (!ReferenceEquals(dataTotalData, dataTotalDataModified) && !dtdmEntityView.IsInitialized && !isDataTotalDataModifiedMarkedForDeletion)
				return false;
			
			UpdatePropertyPathForDataTotalDataModifiedNotification(dataTotalDataModified, ref propertyPath);
			
			// Returns true only if at least one of the totals has a column for the rewritten path.
			if (this.HasDataTotal && this._dataTotal.ColumnInformations[propertyPath] != null)
				return true;
			if (this.HasDataTotalSelectedItems && this._listViewOwner.SelectedItems.Contains((TEntityView)dataTotalData) && this._dataTotalSelectedItems.ColumnInformations[propertyPath] != null)
				return true;
			
			return false;
		}

		private static PropertyReadingStrategy DefinePropertyReadingStrategy(object dataTotalDataModified, string modifiedPropertyName)
		{
			PropertyReadingStrategy strategy;
			object o;
			object[] objArray;

			System.ComponentModel.PropertyDescriptor propDescriptor;
			// A property descriptor is preferred; reflection on the runtime type is the fallback
			// when none is found.
			if (PropertyUtils.TryGetPropertyDescriptor(dataTotalDataModified, modifiedPropertyName, out propDescriptor, out o, out objArray))
			{
				strategy = new PropertyDescriptorStrategy(propDescriptor);
			}
			else
			{
				strategy = new PropertyStrategy(dataTotalDataModified.GetType(), modifiedPropertyName);
			}

			return strategy;
		}

		private static bool IsPropertyTypeManagedByDataTotal(Type propertyType)
		{
			Requires.NotNull(propertyType, "propertyType");

			return propertyType == typeof(decimal) ||
				propertyType == typeof(decimal?) ||
				propertyType == typeof(int) ||
				propertyType == typeof(int?) ||
				propertyType == typeof(double) ||
				propertyType == typeof(double?) ||
				propertyType == typeof(float) ||
				propertyType == typeof(float?) ||
				propertyType == typeof(string) ||
				propertyType.IsEnum;
		}

		private void UpdatePropertyPathForDataTotalDataModifiedNotification(object sourceItem, ref string propertyPath)
		{
			Requires.NotNull(sourceItem, "sourceItem");
			Requires.NotNullOrEmpty(propertyPath, "propertyPath");

			// Strips the owner property name and its dot. For example, "Lines.Amount" with owner
			// "Lines" becomes "Amount".
			propertyPath = propertyPath.Remove(0, this._listViewOwner.OwnerPropertyName.Length + 1);

			// Current-item references are treated like any-item references so that both get real
			// indexes.
			if (propertyPath.Contains(ListViewBase.DependOnCurrentItem + '.'))
				propertyPath = propertyPath.Replace(ListViewBase.DependOnCurrentItem + '.', ListViewBase.DependOnAnyItems + '.');

			if(propertyPath.Contains(ListViewBase.DependOnAnyItems))
				UpdatePropertyPathWithRealIndexes(sourceItem, ref propertyPath);
		}

		private static void UpdatePropertyPathWithRealIndexes(object sourceItem, ref string propertyPath)
		{
			Requires.NotNull(sourceItem, "sourceItem");
			Requires.NotNullOrEmpty(propertyPath, "propertyPath");

			string[] subPropertiesArray = propertyPath.Split('.');
			string tempPropertyPath = subPropertiesArray[subPropertiesArray.Length - 1];
			OwnedEditableObjectBase currentSource = (OwnedEditableObjectBase)sourceItem;

			// Walks the segments from the second-to-last toward the first, moving up the Owner
			// chain one step per segment while rebuilding the path from the leaf upward.
			for (int i = subPropertiesArray.Length - 2; i >= 0; i--)
			{
				string property = subPropertiesArray[i];

				if (property.Contains(ListViewBase.DependOnAnyItems))
				{
					IList collection = (IList)currentSource.Owner;
					int index = collection.IndexOf(currentSource);
					// The marker is replaced by the source's index in its owning list, formatted
					// with the current culture.
					property = property.Replace(ListViewBase.DependOnAnyItemsMarker, index.ToString(System.Globalization.CultureInfo.CurrentCulture));
					currentSource = currentSource.Owner;
				}

				tempPropertyPath = property + '.' + tempPropertyPath;
				currentSource = currentSource.Owner;
			}

			propertyPath = tempPropertyPath;
		}

		private void ReinitializeDataTotalDataPropertyValuesBuffer()
		{
			this._bufferedDataPropertiesOldValues = new Dictionary<int, Dictionary<string, object>>();
		}
		
		private void BufferizeNewDataTotalDataPropertiesValues(object view)
		{
			Requires.NotNull(view, "view");

			int viewHashCode = view.GetHashCode();
			// An item already buffered keeps its earlier snapshot, so a repeated add does not
			// overwrite values.
			if (this._bufferedDataPropertiesOldValues.ContainsKey(viewHashCode))
				return;
			
			// Only items that implement ITypeMetaDataProvider are buffered; changes on other items
			// find no entry and are not notified.
			if (view is Lanlavik.Data.MetaData.ITypeMetaDataProvider)
			{
				System.ComponentModel.PropertyDescriptor propDescriptor;
				object o;
				object[] objArray;

				Dictionary<string, object> dtDataInitialValues = new Dictionary<string, object>();
				foreach (DataTotalColumnInformation colNfo in this.DataTotal.ColumnInformations)
				{
					object propValue = null;

					PropertyUtils.TryGetPropertyDescriptor(view, colNfo.Name, out propDescriptor, out o, out objArray);

					// A column whose property cannot be resolved is stored as null, so later
					// changes to it still find a key.
					if (propDescriptor != null)
					{
						propValue = propDescriptor.GetValue(o);
					}
					
					dtDataInitialValues.Add(colNfo.Name, propValue);
				}

				this._bufferedDataPropertiesOldValues.Add(viewHashCode, dtDataInitialValues);
			}
		}

		private void RemoveDataTotalListViewItemfromBuffer(object view)
		{
			Requires.NotNull(view, "view");

			this._bufferedDataPropertiesOldValues.Remove(view.GetHashCode());
		}

		private object GetAndUpdateBufferedDataTotalDataPropertyValue(object dataTotalData, string propertyPath, object newValue)
		{
			int viewHashCode = dataTotalData.GetHashCode();

			if (this._bufferedDataPropertiesOldValues.ContainsKey(viewHashCode) && this._bufferedDataPropertiesOldValues[viewHashCode].ContainsKey(propertyPath))
			{
				object bufferedOldValue = this._bufferedDataPropertiesOldValues[viewHashCode][propertyPath];
				// Swaps the stored value for the new one and hands back the previous value for the
				// change notification.
				this._bufferedDataPropertiesOldValues[viewHashCode][propertyPath] = newValue;
				newValue = bufferedOldValue;
			}
			return newValue;
		}

		#region AnonymousType

		private class PropertyDescriptorStrategy : PropertyReadingStrategy
		{
			private System.ComponentModel.PropertyDescriptor propDescriptor;

			public PropertyDescriptorStrategy(System.ComponentModel.PropertyDescriptor propDescriptor)
			{
				this.propDescriptor = propDescriptor;
			}

			#region IPropertyReadingStrategy Membres

			/// <summary>
			/// A null descriptor counts as unmanaged, so ReadValue is not reached for it.
			/// </summary>
			public bool IsManagedByDataTotal()
			{
				return this.propDescriptor != null && DataTotalOnListViewManager<TEntityView>.IsPropertyTypeManagedByDataTotal(this.propDescriptor.PropertyType);
			}

			public object ReadValue(object source)
			{
				return this.propDescriptor.GetValue(source);
			}

			#endregion
		}

		private class PropertyStrategy : PropertyReadingStrategy
		{
			private System.Reflection.PropertyInfo propInfo;

			public PropertyStrategy(Type type, string modifiedPropertyName)
			{
				this.propInfo = PropertyUtils.GetProperty(type, modifiedPropertyName);
			}

			#region IPropertyReadingStrategy Membres

			public bool IsManagedByDataTotal()
			{
				// A null PropertyInfo means the property does not exist on the type, and the
				// change is ignored.
				return this.propInfo != null && DataTotalOnListViewManager<TEntityView>.IsPropertyTypeManagedByDataTotal(this.propInfo.PropertyType);
			}

			public object ReadValue(object source)
			{
				return this.propInfo.GetValue(source);
			}

			#endregion
		}

		private interface PropertyReadingStrategy
		{
			bool IsManagedByDataTotal();

			object ReadValue(object source);
		}

		#endregion
	}
}
