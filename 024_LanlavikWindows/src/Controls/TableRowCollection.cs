/*
 * Keeps the ordered rows of one TablePanel and exposes them through both generic and non-generic
 * IList, so rows can be listed as content in XAML. Each add and insert path sets the row's Owner
 * before storing it, which places the row and its elements in the panel's Children. The panel's
 * layout then reads rows in this list order. Removing, clearing or replacing rows changes only
 * this list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Permet de gérer toutes les lignes du TableLayout
    /// Cette classe permet l'utilisation par le xaml
    /// </summary>	
    public class TableRowCollection : IList<TableRow>, IList
    {
        /// <summary>
        /// The panel passed in by TablePanel.TableRows, given as Owner to every row that is added
        /// or inserted.
        /// </summary>
        private readonly TablePanel _owner;

        private List<TableRow> _rows;

        public TableRowCollection(TablePanel owner)
        {
            _owner = owner;
            _rows = new List<TableRow>();
        }

        public int IndexOf(TableRow item)
        {
            return _rows.IndexOf(item);
        }

        /// <summary>
        /// Owner is set before the row is stored, so its elements are already in the panel's
        /// Children when the row appears in the list.
        /// </summary>
        public void Insert(int index, TableRow item)
        {
            item.Owner = _owner;
            _rows.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _rows.RemoveAt(index);
        }

        /// <summary>
        /// Replacing a row here does not set its Owner, unlike Add and Insert.
        /// </summary>
        public TableRow this[int index]
        {
            get { return _rows[index]; }
            set { _rows[index] = value; }
        }

        public void Add(TableRow item)
        {
            item.Owner = _owner;
            _rows.Add(item);
        }

        public void Clear()
        {
            _rows.Clear();
        }

        public bool Contains(TableRow item)
        {
            return _rows.Contains(item);
        }

        public void CopyTo(TableRow[] array, int arrayIndex)
        {
            _rows.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _rows.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(TableRow item)
        {
            return _rows.Remove(item);
        }

        public IEnumerator<TableRow> GetEnumerator()
        {
            return _rows.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _rows.GetEnumerator();
        }

        void ICollection<TableRow>.Add(TableRow item)
        {
            item.Owner = _owner;
            _rows.Add(item);
        }

        void ICollection<TableRow>.Clear()
        {
            _rows.Clear();
        }

        bool ICollection<TableRow>.Contains(TableRow item)
        {
            return _rows.Contains(item);
        }

        void ICollection<TableRow>.CopyTo(TableRow[] array, int arrayIndex)
        {
            _rows.CopyTo(array, arrayIndex);
        }

        int ICollection<TableRow>.Count
        {
            get { return _rows.Count; }
        }

        bool ICollection<TableRow>.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<TableRow>.Remove(TableRow item)
        {
            return _rows.Remove(item);
        }

        System.Collections.Generic.IEnumerator<TableRow> System.Collections.Generic.IEnumerable<TableRow>.GetEnumerator()
        {
            return _rows.GetEnumerator();
        }

        /// <summary>
        /// Values that are not TableRows are not added. The return value is the index looked up
        /// afterwards, which is -1 for null.
        /// </summary>
        public int Add(object value)
        {
            var row = value as TableRow;
            if (row != null)
            {
                row.Owner = _owner;
                _rows.Add(row);
            }

            return IndexOf(value);
        }

        public bool Contains(object value)
        {
            return _rows.Contains((TableRow)value);
        }

        public int IndexOf(object value)
        {
            return _rows.IndexOf((TableRow)value);
        }

        /// <summary>
        /// A value that is not a TableRow is ignored.
        /// </summary>
        public void Insert(int index, object value)
        {
            var row = value as TableRow;
            if (row != null)
            {
                row.Owner = _owner;
                _rows.Insert(index, row);
            }
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public void Remove(object value)
        {
            _rows.Remove((TableRow)value);
        }

        object IList.this[int index]
        {
            get
            {
                return _rows[index];
            }
            set
            {
                _rows[index] = (TableRow)value;
            }
        }

        /// <summary>
        /// The target must be a TableRow array, because it is cast before copying.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            _rows.CopyTo((TableRow[])array, index);
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return null; }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            _rows.CopyTo((TableRow[])array, index);
        }

        int ICollection.Count
        {
            get { return _rows.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return null; }
        }
    }
}
