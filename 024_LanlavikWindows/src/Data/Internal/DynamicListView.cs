/*
 * Holds dynamic views of one concrete type and exposes them as DynamicView items through
 * IDynamicListView, its explicit members casting and forwarding to the matching ListView base
 * members. GetItemProperties supplies the binding columns: from the first item when there is a
 * real one, otherwise from the cached metadata of the child type description the owner keeps under
 * OwnerPropertyName. Contains treats views without a BusinessName as absent, and Remove goes
 * through IndexOf and RemoveAt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using System.ComponentModel;
using Lanlavik.Windows.Data.MetaData;

namespace Lanlavik.Windows.Data.Internal
{
    internal class DynamicListView<TDynamicEntityView> : ListView<TDynamicEntityView>, IDynamicListView
        where TDynamicEntityView : DynamicView
    {
        #region ITypedList

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            PropertyDescriptorCollection rpdc = new PropertyDescriptorCollection(null, false);
            object o = null;
            // An empty list leaves o null, which sends it down the metadata branch so columns
            // exist before any row does.
            if (this.Count != 0)
            {
                o = this[0];
            }
            // The new-item placeholder a CollectionView may put first is not a view of this list,
            // so it is treated like an empty list too.
            if (o != null && o != System.Windows.Data.CollectionView.NewItemPlaceholder)
            {
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(o);
                foreach (PropertyDescriptor value in pdc)
                {
                    // Only scalar columns are kept: any property whose type is a list, or is
                    // DynamicEntity itself, is dropped.
                    if (!typeof(IList).IsAssignableFrom(value.PropertyType)
                        && value.PropertyType != typeof(DynamicEntity))
                    {
                        rpdc.Add(value);
                    }
                }
            }
            else
            {
                // Owner must implement IDynamicViewInternal and its type description must hold a
                // child entry under OwnerPropertyName, or this lookup cannot succeed.
                IDynamicViewInternal dynamicView = Owner as IDynamicViewInternal;
                DynamicViewTypeDescription typeDescription = dynamicView.TypeDescription.ChildsTypeDescription[OwnerPropertyName];
                // The repository builds the metadata on first request and returns the cached
                // instance afterwards.
                DynamicViewMetaData metaData = DynamicViewMetaDataRepository.GetFor(typeDescription);
                foreach (PropertyDescriptor value in metaData.AllPropertyDescriptors)
                {
                    // Values and Name declared on DynamicEntity, and Repository declared on
                    // DynamicView, are left out of the columns; same-named properties from other
                    // types still pass.
                    if (value.ComponentType == typeof(DynamicEntity))
                    {
                        if (value.Name == "Values")
                        {
                            continue;
                        }
                        else if (value.Name == "Name")
                        {
                            continue;
                        }
                    }
                    else if (value.ComponentType == typeof(DynamicView))
                    {
                        if (value.Name == "Repository")
                        {
                            continue;
                        }
                    }
                    if (!typeof(IList).IsAssignableFrom(value.PropertyType)
                        && value.PropertyType != typeof(DynamicEntity))
                    {
                        rpdc.Add(value);
                    }
                }
            }
            return rpdc;
        }

        #endregion

        #region IList<DynamicView>

        DynamicView IDynamicListView.CurrentItem
        {
            get
            {
                return (DynamicView)CurrentItem;
            }
        }

        int System.Collections.Generic.IList<DynamicView>.IndexOf(DynamicView item)
        {
            return IndexOf(item);
        }

        void System.Collections.Generic.IList<DynamicView>.Insert(int index, DynamicView item)
        {
            Insert(index, item);
        }

        void System.Collections.Generic.IList<DynamicView>.RemoveAt(int index)
        {
            RemoveAt(index);
        }

        DynamicView System.Collections.Generic.IList<DynamicView>.this[int index]
        {
            get
            {
                return (DynamicView)this[index];
            }
            set
            {
                // The direct cast throws InvalidCastException when given a DynamicView of another
                // subtype; the same holds for the cast in Contains and the IDynamicListView
                // indexer.
                this[index] = (TDynamicEntityView)value;
            }
        }

        #endregion

        #region ICollection<DynamicView>

        void System.Collections.Generic.ICollection<DynamicView>.Add(DynamicView item)
        {
            Add(item);
        }

        void System.Collections.Generic.ICollection<DynamicView>.Clear()
        {
            Clear();
        }

        bool System.Collections.Generic.ICollection<DynamicView>.Contains(DynamicView item)
        {
            return Contains((TDynamicEntityView)item);
        }

        public override bool Contains(TDynamicEntityView value)
        {
            // A view with a null or empty BusinessName is reported as absent without searching the
            // list.
            if (String.IsNullOrEmpty(value.BusinessName))
            {
                return false;
            }
            return base.Contains(value);
        }

        void System.Collections.Generic.ICollection<DynamicView>.CopyTo(DynamicView[] array, int arrayIndex)
        {
            CopyTo(array, arrayIndex);
        }

        int System.Collections.Generic.ICollection<DynamicView>.Count
        {
            get
            {
                return Count;
            }
        }

        bool System.Collections.Generic.ICollection<DynamicView>.IsReadOnly
        {
            get
            {
                return IsReadOnly;
            }
        }

        bool System.Collections.Generic.ICollection<DynamicView>.Remove(DynamicView item)
        {
            int index = IndexOf(item);
            // A negative index means not found, so nothing is removed and false is returned.
            if (index >= 0)
            {
                // il aurait fallu appeler Remove(value) mais il y
                // ne fait pas ce que l'on souhaite ici
                RemoveAt(index);
                return true;
            }
            return false;
        }

        #endregion

        #region IEnumerator<DynamicView>

        IEnumerator<DynamicView> System.Collections.Generic.IEnumerable<DynamicView>.GetEnumerator()
        {
            // Both the generic and non-generic enumerators come from the base list, so they walk
            // the same items.
            return ((ListView<TDynamicEntityView>)this).GetEnumerator();
        }

        #endregion


        #region IEnumerator

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((ListView<TDynamicEntityView>)this).GetEnumerator();
        }

        #endregion


        #region IList

        DynamicView IDynamicListView.Add()
        {
            // Returns the item the parameterless base Add produces, typed as DynamicView; Insert
            // below does the same with the base Insert.
            return (DynamicView)base.Add();
        }

        DynamicView IDynamicListView.Insert()
        {
            return (DynamicView)base.Insert();
        }

        bool IDynamicListView.IsReadOnly
        {
            get
            {
                // The cast reaches the IsReadOnly declared on OwnedEditableObjectBase, which the
                // setter writes through the same cast.
                return ((OwnedEditableObjectBase)this).IsReadOnly;
            }
            set
            {
                ((OwnedEditableObjectBase)this).IsReadOnly = value;
            }
        }

        DynamicView IDynamicListView.this[int index]
        {
            get
            {
                return (DynamicView)this[index];
            }
            set
            {
                this[index] = (TDynamicEntityView)value;
            }
        }

        #endregion
    }
}
