/*
 * Keeps an ordered list of information rows for one section and routes adds and removes through
 * the owning section. Add, Insert and the non-generic Add and Insert all go through AddInternal.
 * AddInternal sets the row's SectionOwner and then calls NotifySummaryLineAdded. Remove, RemoveAt
 * and the non-generic Remove go through RemoveInternal, which calls NotifySummaryLineRemoving
 * before the row leaves the list. The indexer setters and Clear write to the list directly and
 * bypass both notifications.
 */
using System.Collections;
using System.Collections.Generic;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// Collection of ExtendedDataGridInformationRow which can be in the header or the footer of the ExtendedDataGrid.
	/// Note:
	/// These classes want simulate a IList&lt;T&gt;/IList collection.
	/// </summary>
	public class ExtendedDataGridInformationRowCollection : IList<ExtendedDataGridInformationRow>, IList
	{
		#region Fields

		/// <summary>
		/// Section that receives the add and remove notifications and is set as SectionOwner on
		/// each added row; it is assigned once in the constructor.
		/// </summary>
		private readonly ExtendedDataGridInformationSectionDescription _owner;
		/// <summary>
		/// Backing store; its order is the order reported by IndexOf, CopyTo and the enumerators.
		/// </summary>
		private List<ExtendedDataGridInformationRow> _lines;

		#endregion
		#region Constructors

		public ExtendedDataGridInformationRowCollection(ExtendedDataGridInformationSectionDescription owner)
		{
			_owner = owner;
			_lines = new List<ExtendedDataGridInformationRow>();
		}

		#endregion

		#region IList<ExtendedDataGridInformationRow> Members

		public int IndexOf(ExtendedDataGridInformationRow item)
		{
			return _lines.IndexOf(item);
		}

		public void Insert(int index, ExtendedDataGridInformationRow item)
		{
			AddInternal(item, index);
		}

		public void RemoveAt(int index)
		{
			// The indexer throws ArgumentOutOfRangeException for a bad index before the owner is
			// notified. The row is then removed by value, so if an equal row sits earlier in the
			// list, that earlier one is removed.
			RemoveInternal(this[index]);
		}

		public ExtendedDataGridInformationRow this[int index]
		{
			get { return _lines[index]; }
			// Replaces the slot directly: the new row's SectionOwner is not set and the owner gets
			// no notification.
			set { _lines[index] = value; }
		}

		#endregion

		#region ICollection<ExtendedDataGridInformationRow> Members

		public void Add(ExtendedDataGridInformationRow informationRow)
		{
			AddInternal(informationRow);
		}

		public void Clear()
		{
			// Empties the list without calling NotifySummaryLineRemoving for the rows it drops.
			_lines.Clear();
		}

		public bool Contains(ExtendedDataGridInformationRow item)
		{
			return _lines.Contains(item);
		}

		public void CopyTo(ExtendedDataGridInformationRow[] array, int arrayIndex)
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

		public bool Remove(ExtendedDataGridInformationRow item)
		{
			return RemoveInternal(item);
		}

        /// <summary>
        /// Try to remove a row sent in parameter.
        /// </summary>
		private bool RemoveInternal(ExtendedDataGridInformationRow informationRow)
		{
			// The owner is told before the list changes, and is told even when the row is absent
			// or null; List.Remove then returns false.
			_owner.NotifySummaryLineRemoving(informationRow);
			var ok = _lines.Remove(informationRow);
			return ok;
		}

		#endregion

		#region IEnumerable<ExtendedDataGridInformationRow> Members

		public IEnumerator<ExtendedDataGridInformationRow> GetEnumerator()
		{
			return _lines.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _lines.GetEnumerator();
		}

		#endregion

		#region IList Members

		public int Add(object value)
		{
			// A value that is not an ExtendedDataGridInformationRow becomes null through the
			// as-cast, so AddInternal throws ArgumentNullException.
			return AddInternal(value as ExtendedDataGridInformationRow);
		}

		/// <summary>
		/// Adds the information row internal (insert at the end if index is not in parameter).
		/// </summary>
		private int AddInternal(ExtendedDataGridInformationRow informationRow, int index = -1)
		{
			if(informationRow == null) throw new System.ArgumentNullException("informationRow");
			// SectionOwner is set before the list is touched, so if List.Insert throws for an
			// out-of-range index, the row already points at this owner.
			informationRow.SectionOwner = _owner;
			int ret;
			// A negative index means append. Example: with 3 rows, index -1 appends at position 3
			// and returns 3, while inserting at index 1 returns 1.
			if(index < 0)
			{
				_lines.Add(informationRow);
				ret = _lines.Count - 1;
			}
			else
			{
				_lines.Insert(index, informationRow);
				ret = index;
			}
			// The owner receives the index as passed, which is -1 for an append, not the computed
			// position held in ret.
			_owner.NotifySummaryLineAdded(index, informationRow);
			return ret;
		}

		public bool Contains(object value)
		{
			// Direct cast: a value of another type throws InvalidCastException rather than
			// returning false.
			return _lines.Contains((ExtendedDataGridInformationRow)value);
		}

		public int IndexOf(object value)
		{
			return _lines.IndexOf((ExtendedDataGridInformationRow)value);
		}

		public void Insert(int index, object value)
		{
			AddInternal(value as ExtendedDataGridInformationRow, index);
		}

		public bool IsFixedSize
		{
			get { return false; }
		}

		public void Remove(object value)
		{
			// A value that is not a row becomes null, which still reaches the owner's removing
			// notification before List.Remove returns false.
			RemoveInternal(value as ExtendedDataGridInformationRow);
		}

		object System.Collections.IList.this[int index]
		{
			get { return _lines[index]; }
			set { _lines[index] = (ExtendedDataGridInformationRow)value; }
		}

		#endregion

		#region ICollection Members

		public void CopyTo(System.Array array, int index)
		{
			// The target must be an ExtendedDataGridInformationRow[]; any other array type throws
			// InvalidCastException.
			_lines.CopyTo((ExtendedDataGridInformationRow[])array, index);
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return null; }
		}

		void System.Collections.ICollection.CopyTo(System.Array array, int index)
		{
			_lines.CopyTo((ExtendedDataGridInformationRow[])array, index);
		}

		int System.Collections.ICollection.Count
		{
			get { return _lines.Count; }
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
	}
}
