/*
 * Expands a grouped grid down to a given item. It searches the grid's collection-view groups
 * recursively for the bottom-level group that contains the item and builds a stack whose top is
 * the outermost group. It then hands that stack and the item to a DataGridRowGettingWorker, which
 * does the expanding and scrolling on the dispatcher. Stop cancels that worker's pending steps.
 */
namespace Lanlavik.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows;

    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Media;
    using Microsoft.Windows.Controls.Primitives;
    using System.Runtime.CompilerServices;
    using System.Windows.Threading;
    using System.Diagnostics.CodeAnalysis;

    internal partial class ExtendedDataGridGroupExplorer
    {
        #region Fields

        private ExtendedDataGrid _dataGridOwner;
        private DataGridRowGettingWorker _dataGridRowWorker;

        #endregion Fields

        #region Constructors

        /// <param name="dataGrid"></param>
        public ExtendedDataGridGroupExplorer(ExtendedDataGrid dataGrid)
        {
            _dataGridOwner = dataGrid;
            // The grid's own scroll method is passed as the callback the worker uses to bring a
            // group that has no container yet into view.
            _dataGridRowWorker = new DataGridRowGettingWorker(dataGrid, dataGrid.DataGridRowGettingWorker_ScrollIntoView);
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// pour un objet donné, expand son groupe et aussi ses parents s'ils ont des groupes.
        /// </summary>
        /// <param name="item"></param>
        public void ExpandCollectionViewGroupsToItem(object item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // Nothing happens when the grid is not grouped or not loaded, or when the item is in
            // no group. Each call builds a new stack, so a launch replaces any walk still running.
            if (_dataGridOwner.IsGrouping && _dataGridOwner.IsLoaded)
            {
                Stack<CollectionViewGroup> path = GetStackCollectionViewGroupToItem(_dataGridOwner, item);
                if (path != null)
                {
                    DataGridRowWorker.Launch(path, item);
                }
            }
        }

        internal void Stop()
        {
            _dataGridRowWorker.Stop();
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Searches the top-level groups in order and returns the stack for the first one that
        /// contains the item. It returns null when none does, for example when the grid's items are
        /// not groups.
        /// </summary>
        private static Stack<CollectionViewGroup> GetStackCollectionViewGroupToItem(System.Windows.Controls.ItemsControl itemsControl, object searchItem)
        {
            Stack<CollectionViewGroup> retur = null;
            foreach (var collectionViewOrObject in itemsControl.ItemContainerGenerator.Items)
            {
                CollectionViewGroup collectionViewGroup = collectionViewOrObject as CollectionViewGroup;
                if (collectionViewGroup != null && GetStackCollectionViewGroupToItem(collectionViewGroup, searchItem, out retur))
                {
                    break;
                }
            }
            return retur;
        }

        /// <summary>
        /// Each group pushes itself after its child has succeeded. For an item in a city group
        /// Paris under a country group France, the stack is built as Paris then France, so Pop
        /// yields France first. A null group or a miss sets the out value to null and returns
        /// false.
        /// </summary>
        private static bool GetStackCollectionViewGroupToItem(CollectionViewGroup viewGroup, object searchItem, out Stack<CollectionViewGroup> stackCollectionViewGroups)
        {
            if (viewGroup != null)
            {
                //Si c'est la derniere collection, on cherche l'item dans les items
                if (viewGroup.IsBottomLevel)
                {
                    if (viewGroup.Items.Contains(searchItem))
                    {
                        stackCollectionViewGroups = new Stack<CollectionViewGroup>();
                        stackCollectionViewGroups.Push(viewGroup);
                        return true;
                    }
                }
                else
                {
                    //sinon il s'agit d'un viewgroup, il faut appeller récursivement la fonction
                    foreach (var viewGroupData in viewGroup.Items)
                    {
                        CollectionViewGroup subViewGroup = viewGroupData as CollectionViewGroup;

                        if (subViewGroup != null && GetStackCollectionViewGroupToItem(subViewGroup, searchItem, out stackCollectionViewGroups))
                        {
                            stackCollectionViewGroups.Push(viewGroup);
                            return true;
                        }
                    }
                }
            }

            stackCollectionViewGroups = null;
            return false;
        }

        #endregion Private Methods

        internal DataGridRowGettingWorker DataGridRowWorker
        {
            get
            {
                return _dataGridRowWorker;
            }
        }
    }
}
