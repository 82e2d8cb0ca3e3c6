/*
 * Saves and restores the column sorting of a combo box lookup container's data grid.
 * GetFormatState records each column's sort direction and name. SetFormatState walks the saved
 * entries in SortOrder order, finds the matching column by name, sets its sort direction and adds
 * a sort description to the grid's items. When the original collection view is an
 * ExtendedListCollectionView, each description is also registered with a
 * UIComboBoxControlSortComparer, which places empty entities first or last and otherwise defers to
 * the column's comparer or the default one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data;
using System.ComponentModel;
using Microsoft.Windows.Controls;
using Lanlavik.ComponentModel;
using System.Collections;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// UIComboBoxControl.FormatStateBehavior
	/// </summary>
	public class UIComboBoxControlFormatStateBehavior : FormatStateBehaviorBase
	{
		protected override Type InternalGetType()
		{
			return typeof(UIComboBoxLookupContainer);
		}

		public override void SetFormatState(DependencyObject obj, Lanlavik.Data.FormatState.FormatStateElementBase format)
		{
			var formatControl = format as UIComboBoxControlFormatState;
			var container = obj as UIComboBoxLookupContainer;

			if (container != null && container.DataItemsControl != null && formatControl != null)
			{
				//Ordre de tri
                var sortedFormatStates = formatControl.ColumnFormatStates.OrderBy(Item => Item.SortOrder).ToList();

				// cv is null when the original view is not an ExtendedListCollectionView; sort
				// descriptions are still added, but no custom comparer is registered.
				var cv = CollectionViewHelper.GetOriginalCollectionView(container.DataItemsControl.Items) as ExtendedListCollectionView;

				foreach (ExtendedDataGridColumnFormatState colFormat in sortedFormatStates)
				{
					for (int i = 0; i < container.DataItemsControl.Columns.Count; i++)
					{
						var col = container.DataItemsControl.Columns[i];
						var ecol = col as IExtendedDataGridColumn;
						// A column with an empty name is never matched, so it keeps its current
						// sort direction.
						if (ecol.Name.Length > 0 && ecol.Name == colFormat.Name)
						{
							// A column that disallows user sorting has its direction cleared
							// instead of receiving the saved one.
							if (col.CanUserSort)
							{
								col.SortDirection = colFormat.SortDirection;

								// A null saved direction or a column without a SortMemberPath
								// shows no sort and adds no description.
								if (col.SortDirection != null && !String.IsNullOrEmpty(col.SortMemberPath))
								{
                                    // SortDirection is non-null here, so the conditional yields
                                    // the same direction that was saved.
                                    SortDescription sd = new SortDescription(col.SortMemberPath, colFormat.SortDirection == ListSortDirection.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
                                    container.DataItemsControl.Items.SortDescriptions.Add(sd);

                                    if (cv != null)
                                    {
                                        UIComboBoxControlSortComparer sortComparer = new UIComboBoxControlSortComparer(container, col);
                                        var provider = col as IComparerProvider;
                                        // A comparer supplied by the column becomes the fallback
                                        // used for items that are not empty.
                                        if (provider != null) sortComparer.InnerComparer = provider.SortComparer;
                                        cv.SortDescriptionsRegister(sd, sortComparer);
                                    }
								}
							}
							else
							{
                                col.SortDirection = null;	
							}
							// Only the first column whose name matches receives this entry.
							break;
						}
					}
				}
			}
		}

		public override FormatStateElementBase GetFormatState(DependencyObject obj)
		{
			var container = obj as UIComboBoxLookupContainer;
            var format = new UIComboBoxControlFormatState();
			format.Name = container.Name;

			if (container != null)
			{
				foreach (var col in container.DataItemsControl.Columns)
				{
					ExtendedDataGridColumnFormatState colFormat = new ExtendedDataGridColumnFormatState();
					colFormat.SortDirection = col.SortDirection;

					// The column's FrameworkElement name is used, falling back to the lookup
					// column name; SetFormatState later compares this value with each column's
					// Name.
					string colName = col.GetValue(FrameworkElement.NameProperty) as string;
                    if (string.IsNullOrEmpty(colName)) colName = col.GetValue(UILookupKind.ColumnNameProperty) as string;

					colFormat.Name = colName;
					format.ColumnFormatStates.Add(colFormat);
				}
			}

			return format;
		}
	}

	/// <summary>
    /// UIComboBoxControlSortComparer
	/// </summary>
    public class UIComboBoxControlSortComparer : IViewValueComparer, IComparer
    {
        /// <summary>
        /// Weak references keep the registered comparer from holding the container and column
        /// alive; once either is collected, the empty-item check is skipped.
        /// </summary>
        WeakReference _containerRef;
        WeakReference _columnRef;

        public UIComboBoxControlSortComparer(object container, object column)
        {
            _containerRef = new WeakReference(container);
            _columnRef = new WeakReference(column);
        }

        IComparer _innerComparer;
        public IComparer InnerComparer
        {
            get { return _innerComparer; }
            set { _innerComparer = value; }
        }

        public int Compare(object x, object y)
        {
            // Without an inner comparer, Comparer.Default is used.
            if (InnerComparer != null) return InnerComparer.Compare(x, y);
            return Comparer.Default.Compare(x, y);
        }
    
        /// <summary>
        /// Comparaison entre deux objets avec Item vide
        /// </summary>
        public int Compare(object o1, object o2, object a1, object a2, object lookupCache = null)
        {
            // o1 and o2 are checked for empty entities, while a1 and a2 are the values compared
            // otherwise. For example, in an ascending sort with o1 empty, the result is -1; with
            // only o2 empty, it is 1. These signs flip for any other direction. If both are empty,
            // the o1 branch decides the result.
            DataGridBoundColumn column = _columnRef.Target as DataGridBoundColumn;
            UILookupContainer container = _containerRef.Target as UILookupContainer;
            LookupManagerBase manager = null;
            if (container != null) manager = container.Manager;

            if (null != column && manager != null)
            {
                EditableAdapterBase lb1 = o1 as EditableAdapterBase;
                EditableAdapterBase lb2 = o2 as EditableAdapterBase;

                if (lb1 != null && manager.CheckIsEmptyEntity(lb1.Entity))
                {
                    if (column.SortDirection == ListSortDirection.Ascending) return -1;
                    else return 1;
                }
                else if (lb2 != null && manager.CheckIsEmptyEntity(lb2.Entity))
                {
                    if (column.SortDirection == ListSortDirection.Ascending) return 1;
                    else return -1;
                }
            }

            // This path is taken when the column or manager is unavailable or neither item is an
            // empty entity.
            return Compare(a1, a2);
        }
    }
}
