/*
 * Wraps a private ObservableCollection of column definitions behind both the generic and
 * non-generic list interfaces, so the TablePanel given to the constructor can be filled through
 * either. Every insertion, removal and replacement goes through the inner collection. Its
 * CollectionChanged handler sets or clears each column's TablePanelOwner so that a column points
 * at this collection's panel while it is a member. The explicit interface members and the
 * object-typed overloads only cast and forward to the public typed members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

using Lanlavik.Resources;

namespace Lanlavik.Windows.Controls
{
   public sealed class TableColumnDefinitionCollection : IList<TableColumnDefinition>, IList
   {
      /// <summary>
      /// Fixed at construction and not checked for null; added columns receive whatever panel was
      /// passed in.
      /// </summary>
      private readonly TablePanel _tablePanelOwner;
      private readonly ObservableCollection<TableColumnDefinition> _columns;

      public TableColumnDefinitionCollection(TablePanel owner)
      {
         _tablePanelOwner = owner;
         _columns = new ObservableCollection<TableColumnDefinition>();
         // Subscribing here, before any item exists, means the handler sees every change made
         // through this class.
         _columns.CollectionChanged += _columns_CollectionChanged;
      }

      /// <summary>
      /// Lorsque qu'il y a une suppression ou ajout de colonne supplémentaire
      /// </summary>
      private void _columns_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
      {
         // Add sets the owner and Remove clears it; both then jump to Reset, which does nothing.
         // Replace, which comes from setting the indexer, clears the old owner and sets the new
         // one; Move reaches default and throws NotSupportedException.
         switch (e.Action)
         {
            case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
               // A null item is already inserted when this loop runs, so column.TablePanelOwner
               // then throws NullReferenceException with the null left in the list.
               foreach (TableColumnDefinition column in e.NewItems)
               {
                  column.TablePanelOwner = _tablePanelOwner;
               }
               goto case System.Collections.Specialized.NotifyCollectionChangedAction.Reset;
            case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
               foreach (TableColumnDefinition column in e.OldItems)
               {
                  column.TablePanelOwner = null;
               }
               goto case System.Collections.Specialized.NotifyCollectionChangedAction.Reset;
            case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
               foreach (TableColumnDefinition column in e.OldItems)
               {
                  column.TablePanelOwner = null;
               }
               foreach (TableColumnDefinition column in e.NewItems)
               {
                  column.TablePanelOwner = _tablePanelOwner;
               }
               goto case System.Collections.Specialized.NotifyCollectionChangedAction.Reset;
            case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
               break;
            default:
               // No member of this class calls the inner collection's Move, so this branch is not
               // reached through it.
               throw new NotSupportedException();
         }
      }

      #region IList<TableColumnDefinition> Members

      public int IndexOf(TableColumnDefinition item)
      {
         return _columns.IndexOf(item);
      }

      /// <summary>
      /// Insert raises Add just as Add does, so an inserted column gets its owner set too.
      /// </summary>
      public void Insert(int index, TableColumnDefinition item)
      {
         _columns.Insert(index, item);
      }

      public void RemoveAt(int index)
      {
         _columns.RemoveAt(index);
      }

      public TableColumnDefinition this[int index]
      {
          get
          {
              return _columns[index];
          }
          set
          {
              _columns[index] = value;
          }
      }

      #endregion

      #region ICollection<TableColumnDefinition> Members

      public void Add(TableColumnDefinition item)
      {
         _columns.Add(item);
      }

      public void Clear()
      {
         // ObservableCollection.Clear raises Reset without OldItems, and the Reset branch does
         // nothing, so cleared columns keep their TablePanelOwner.
         _columns.Clear();
      }

      public bool Contains(TableColumnDefinition item)
      {
         return _columns.Contains(item);
      }

      public void CopyTo(TableColumnDefinition[] array, int arrayIndex)
      {
         _columns.CopyTo(array, arrayIndex);
      }

      public int Count
      {
         get { return _columns.Count; }
      }

      public bool IsReadOnly
      {
         get { return false; }
      }

      /// <summary>
      /// The same column may be added twice; Remove takes out only the first occurrence, yet the
      /// handler sets its owner to null even though the other copy stays.
      /// </summary>
      public bool Remove(TableColumnDefinition item)
      {
         return _columns.Remove(item);
      }

      #endregion

      #region IEnumerable<TableColumnDefinition> Members

      public IEnumerator<TableColumnDefinition> GetEnumerator()
      {
         return _columns.GetEnumerator();
      }

      #endregion

      #region IEnumerable Members

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }

      #endregion

      #region ICollection<TableColumnDefinition> Members

      void ICollection<TableColumnDefinition>.Add(TableColumnDefinition item)
      {
         Add(item);
      }

      void ICollection<TableColumnDefinition>.Clear()
      {
         Clear();
      }

      bool ICollection<TableColumnDefinition>.Contains(TableColumnDefinition item)
      {
         return Contains(item);
      }

      void ICollection<TableColumnDefinition>.CopyTo(TableColumnDefinition[] array, int arrayIndex)
      {
         CopyTo(array, arrayIndex);
      }

      int ICollection<TableColumnDefinition>.Count
      {
         get { return Count; }
      }

      bool ICollection<TableColumnDefinition>.IsReadOnly
      {
         get { return IsReadOnly; }
      }

      bool ICollection<TableColumnDefinition>.Remove(TableColumnDefinition item)
      {
         return Remove(item);
      }

      #endregion

      #region IEnumerable<TableColumnDefinition> Members

      IEnumerator<TableColumnDefinition> IEnumerable<TableColumnDefinition>.GetEnumerator()
      {
         return GetEnumerator();
      }

      #endregion

      #region IList Members

      /// <summary>
      /// A value that is not a TableColumnDefinition throws InvalidCastException before anything is
      /// added.
      /// </summary>
      public int Add(object value)
      {
         Add((TableColumnDefinition)value);
         // Returns the first index of the item rather than the position it was appended at: adding
         // a column already at index 0 to a three-item list puts it at index 3 but returns 0.
         return IndexOf(value);
      }

      public bool Contains(object value)
      {
         return Contains((TableColumnDefinition)value);
      }

      public int IndexOf(object value)
      {
         return IndexOf((TableColumnDefinition)value);
      }

      public void Insert(int index, object value)
      {
         Insert(index, (TableColumnDefinition)value);
      }

      public bool IsFixedSize
      {
         get { return false; }
      }

      public void Remove(object value)
      {
         Remove((TableColumnDefinition)value);
      }

      /// <summary>
      /// The setter casts, so assigning a non-column throws InvalidCastException; a column goes
      /// through the typed indexer and raises Replace.
      /// </summary>
      object IList.this[int index]
      {
          get
          {
              return this[index];
          }
          set
          {
              this[index] = (TableColumnDefinition)value;
          }
      }

      /// <summary>
      /// Only a TableColumnDefinition[] target works; any other array type, object[] included,
      /// throws InvalidCastException at the cast.
      /// </summary>
      public void CopyTo(Array array, int index)
      {
         CopyTo((TableColumnDefinition[])array, index);
      }

      public bool IsSynchronized
      {
         get { return false; }
      }

      /// <summary>
      /// There is no synchronization object: IsSynchronized is false and SyncRoot is null, so
      /// callers cannot lock on SyncRoot.
      /// </summary>
      public object SyncRoot
      {
         get { return null; }
      }

      #endregion

      #region ICollection Members

      void ICollection.CopyTo(Array array, int index)
      {
         CopyTo((TableColumnDefinition[])array, index);
      }

      int ICollection.Count
      {
         get {return Count; }
      }

      bool ICollection.IsSynchronized
      {
         get { return false; }
      }

      object ICollection.SyncRoot
      {
         get { return null; }
      }

      #endregion
   }
}
