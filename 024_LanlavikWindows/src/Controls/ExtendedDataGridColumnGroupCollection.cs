/*
 * Holds the column groups of one grid and ties each group to that grid. Add and Insert set the
 * group's DataGridOwner before storing it, and Remove clears it again, which sets or clears the
 * group's DataContext and resource context. Only the typed public Add also tells the grid through
 * NotifyColumnGroupCollectionChanged. The lookups at the end find the group that lists a column
 * name and whether that group is displayed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using System.Collections;
using System.Windows.Markup;
using System.Windows;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Cette collection contient l'ensembles des colonnes de regrpoupement.
    /// L'objectif de ce type est de pouvoir associer le datagrid aux collections.
    /// Cela permet de donner un contexte (ItemsProperty), pour les regroupements.
    /// </summary>
    public class ExtendedDataGridColumnGroupCollection : IList<ExtendedDataGridColumnGroup>, IList
    {
        /// <summary>
        /// Set once at construction and given to every group stored through Add or Insert.
        /// </summary>
        private readonly ExtendedDataGrid _owner;
        private List<ExtendedDataGridColumnGroup> _lines;

        public ExtendedDataGridColumnGroupCollection(ExtendedDataGrid owner)
        {
            _owner = owner;
            _lines = new List<ExtendedDataGridColumnGroup>();
        }

        #region IList<ExtendedDataGridColumnGroups> Membres

        public int IndexOf(ExtendedDataGridColumnGroup item)
        {
            return _lines.IndexOf(item);
        }

        public void Insert(int index, ExtendedDataGridColumnGroup item)
        {
            // The owner is set before the group is stored, and inserting does not notify the grid.
            item.DataGridOwner = this._owner;
            _lines.Insert(index, item);
        }



        public void RemoveAt(int index)
        {
            // Goes through Remove so the group's owner link is cleared as well.
            ExtendedDataGridColumnGroup column = this[index];
            this.Remove(column);
        }



        public ExtendedDataGridColumnGroup this[int index]
        {
            get
            {
                return _lines[index];
            }
            set
            {
                // The indexer stores the group as is: DataGridOwner is neither set on the new
                // group nor cleared on the one replaced.
                _lines[index] = value;
            }
        }

        #endregion

        #region ICollection<ExtendedDataGridColumnGroups> Membres

        public void Add(ExtendedDataGridColumnGroup item)
        {
            // The owner is set and the group stored before the grid is notified, so the grid
            // already sees the group in the list and bound to it.
            item.DataGridOwner = this._owner;
            _lines.Add(item);
            _owner.NotifyColumnGroupCollectionChanged();

        }

        public void Clear()
        {
            // Empties the list without changing DataGridOwner on the groups it held.
            _lines.Clear();
        }

        public bool Contains(ExtendedDataGridColumnGroup item)
        {
            return _lines.Contains(item);
        }

        public void CopyTo(ExtendedDataGridColumnGroup[] array, int arrayIndex)
        {
            _lines.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _lines.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(ExtendedDataGridColumnGroup item)
        {
            bool result = _lines.Remove(item);
            // The owner is cleared only when the group was actually in the list.
            if (result)
            {
                item.DataGridOwner = null;
            }

            return result;
        }

        #endregion

        #region IEnumerable<ExtendedDataGridColumnGroup> Membres

        public IEnumerator<ExtendedDataGridColumnGroup> GetEnumerator()
        {
            return _lines.GetEnumerator();
        }

        #endregion

        #region IEnumerable Membres

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _lines.GetEnumerator();
        }

        #endregion

        #region ICollection<ExtendedDataGridColumnGroup> Membres

        void ICollection<ExtendedDataGridColumnGroup>.Add(ExtendedDataGridColumnGroup item)
        {
            // Same as the public typed Add, except that the grid is not notified.
            item.DataGridOwner = this._owner;
            _lines.Add(item);
        }

        void ICollection<ExtendedDataGridColumnGroup>.Clear()
        {
            _lines.Clear();
        }

        bool ICollection<ExtendedDataGridColumnGroup>.Contains(ExtendedDataGridColumnGroup item)
        {
            return _lines.Contains(item);
        }

        void ICollection<ExtendedDataGridColumnGroup>.CopyTo(ExtendedDataGridColumnGroup[] array, int arrayIndex)
        {
            _lines.CopyTo(array, arrayIndex);
        }

        int ICollection<ExtendedDataGridColumnGroup>.Count
        {
            get { return _lines.Count; }
        }

        bool ICollection<ExtendedDataGridColumnGroup>.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<ExtendedDataGridColumnGroup>.Remove(ExtendedDataGridColumnGroup item)
        {
            return Remove(item);
        }

        #endregion

        #region IEnumerable<ExtendedDataGridColumnGroup> Membres

        IEnumerator<ExtendedDataGridColumnGroup> IEnumerable<ExtendedDataGridColumnGroup>.GetEnumerator()
        {
            return _lines.GetEnumerator();
        }

        #endregion

        public int Add(object value)
        {
            // Values that are not groups are ignored and give -1. Otherwise the new index is
            // returned, for example 2 when the list held two groups.
            ExtendedDataGridColumnGroup group = value as ExtendedDataGridColumnGroup;
            if (group != null)
            {
                group.DataGridOwner = this._owner;
                _lines.Add(group);

                return _lines.Count - 1;
            }
            return -1;
        }

        public bool Contains(object value)
        {
            // Casts directly, so a value of another type throws InvalidCastException, whereas Add
            // and Insert ignore such values.
            return this._lines.Contains((ExtendedDataGridColumnGroup)value);
        }

        public int IndexOf(object value)
        {
            return this._lines.IndexOf((ExtendedDataGridColumnGroup)value);
        }

        public void Insert(int index, object value)
        {
            ExtendedDataGridColumnGroup group = value as ExtendedDataGridColumnGroup;
            if (group != null)
            {
                group.DataGridOwner = this._owner;
                this._lines.Insert(index, group);
            }
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public void Remove(object value)
        {
            this.Remove((ExtendedDataGridColumnGroup)value);
        }

        object System.Collections.IList.this[int index]
        {
            get
            {
                return this._lines[index];
            }
            set
            {
                this._lines[index] = (ExtendedDataGridColumnGroup)value;
            }
        }

        /// <summary>
        /// The target must be an ExtendedDataGridColumnGroup array; any other array type throws
        /// InvalidCastException at the cast.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            this._lines.CopyTo((ExtendedDataGridColumnGroup[])array, index);
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return null; }
        }

        #region ICollection Membres

        void System.Collections.ICollection.CopyTo(Array array, int index)
        {
            this._lines.CopyTo((ExtendedDataGridColumnGroup[])array, index);
        }

        int System.Collections.ICollection.Count
        {
            get { return this._lines.Count; }
        }

        bool System.Collections.ICollection.IsSynchronized
        {
            get { return false; }
        }

        object System.Collections.ICollection.SyncRoot
        {
            get { return null; }
        }

        #endregion

        /// <summary>
        /// Indique si le regroupement qui contient la colonne est affiché.
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        internal bool HasVisibleOverColumn(string columnName)
        {
            // Finds the first group that lists the column and lets OverColumnHelper decide whether
            // it is displayed. FindOverColumn returns null when no group matches.
            ExtendedDataGridColumnGroup columnOverHeader = this.FindOverColumn(columnName);

            return (OverColumnHelper.IsDisplayed(columnOverHeader));
        }

        /// <summary>
        /// Retourne le regroupement qui contient la colonne indiquée.
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        internal ExtendedDataGridColumnGroup FindOverColumn(string columnName)
        {
            // Groups are searched in list order, and the first one whose names include the column
            // wins. string.Equals compares ordinally and case-sensitively, so "Name" does not
            // match "name".
            return
                this.FirstOrDefault(cg =>
                {
                    List<string> colsName = OverColumnHelper.GetOverColumnColumnsNames(cg);

                    return colsName.Any(name => columnName.Equals(name));
                });
        }
    }
}
