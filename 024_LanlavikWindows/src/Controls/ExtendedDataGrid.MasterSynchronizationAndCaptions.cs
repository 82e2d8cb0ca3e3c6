/*
 * Lets one ExtendedDataGrid follow another grid named as its master, and sets up the header,
 * footer, over-column and caption parts of the grid. Setting MasterDataGrid to an element name
 * binds MasterDataGridObject. Its change handler stops synchronization with the previous master
 * and starts it with the new one. The MasterDataGridOptions flags, tested through
 * SynchronizeElement, choose which aspects follow the master: frozen column count, scroll offsets,
 * sort and group descriptions, and the current item. Column settings follow through bindings,
 * scrolling through a routed handler added on the master, and the collection views through change
 * events guarded by re-entrancy flags, so a change copied to one side is not echoed back.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Linq;
using System.Collections;
using System.Xaml;
using System.Windows.Controls.Primitives;
using System.Collections.Specialized;
using System.Collections.ObjectModel;

using Lanlavik.Windows.Controls.Primitives;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Microsoft.Windows.Controls;

using StringComparison = System.StringComparison;
using System.Collections.Generic;
using DataGrid = Microsoft.Windows.Controls.DataGrid;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGrid : DataGrid, IComponentFunction, ICommandSourceList, IContextMenuInternal
    {
        /// <summary>
        /// Desinitialize all properties synchronization datagrid.
        /// </summary>
        protected internal static void DisableColumnsSynchronization(ExtendedDataGrid slave)
        {
            // The enabled flag makes a second call a no-op, and a null slave is ignored. Each
            // column loses the seven bindings that tie it to the master, so afterwards its width,
            // visibility, display index, sort state and rights keep their last values.
            if (null != slave && slave._isColumnSynchronisationEnabled)
            {
                // Every column of the slave is visited, whether or not it had a binding; clearing
                // a property that has no binding leaves it unchanged.
                for (int i = 0; i < slave.Columns.Count; i++)
                {
                    DataGridColumn currentColumn = (DataGridColumn)slave.Columns[i];
                    BindingOperations.ClearBinding(currentColumn, DataGridColumn.WidthProperty);
                    BindingOperations.ClearBinding(currentColumn, FunctionManager.OverrideVisibilityProperty);
                    BindingOperations.ClearBinding(currentColumn, ExtendedDataGrid.InternalDisplayIndexOnColumnProperty);
                    BindingOperations.ClearBinding(currentColumn, DataGridColumn.SortDirectionProperty);
                    BindingOperations.ClearBinding(currentColumn, DataGridColumn.SortMemberPathProperty);
                    BindingOperations.ClearBinding(currentColumn, FunctionManager.OverrideRightTypeProperty);
                    BindingOperations.ClearBinding(currentColumn, ExtendedDataGrid.InternalWidthOnColumnProperty);
                }
                // Resetting the flag lets a later setup bind the columns again.
                slave._isColumnSynchronisationEnabled = false;
            }
        }

        /// <summary>
        /// Binds the slave's FrozenColumnCount two-way to the master's, so freezing columns in
        /// either grid freezes the same number in the other. Nothing is bound while the
        /// current-position flag is set or while the FrozenColumnCount option is off.
        /// </summary>
        private static void InitializeFrozenColumnCountSynchronization(ExtendedDataGrid master, ExtendedDataGrid slave)
        {
            if (null != slave && null != master)
            {
                //Is Not Synchronized during scrolling
                if (!slave._isSynchronisingCurrentPosition)
                {
                    // The old binding is cleared first, so repeated calls replace the binding
                    // instead of stacking one on top of another.
                    if (slave.SynchronizeElement(MasterDataGridSynchronizationOptions.FrozenColumnCount))
                    {
                        //Clear all previous binding.
                        BindingOperations.ClearBinding(slave, DataGrid.FrozenColumnCountProperty);
                        Binding frozenColumnCountBinding = new Binding()
                        {
                            Mode = BindingMode.TwoWay,
                            Source = master,
                            Path = new PropertyPath(DataGrid.FrozenColumnCountProperty)
                        };
                        BindingOperations.SetBinding(slave, DataGrid.FrozenColumnCountProperty, frozenColumnCountBinding);
                    }
                }
            }
        }

        /// <summary>
        /// The binding is cleared only while the slave's current-position flag is set; at any other
        /// time the slave keeps following the master's frozen column count.
        /// </summary>
        private static void DisableFrozenColumnCountSynchronization(ExtendedDataGrid slave)
        {
            if (slave._isSynchronisingCurrentPosition)
            {
                BindingOperations.ClearBinding(slave, DataGrid.FrozenColumnCountProperty);
            }
        }

        /// <summary>
        /// The handler is added on the master and its target is the slave, so the master's
        /// ScrollChanged events reach the slave instance. The flag keeps a second call from adding
        /// the handler twice.
        /// </summary>
        private static void InitializeScrollSynchronization(ExtendedDataGrid master, ExtendedDataGrid slave)
        {
            if (null != slave && null != master)
            {
                if (!slave._isScrollSynchronisationEnabled)
                {
                    master.AddHandler(ScrollViewer.ScrollChangedEvent, new RoutedEventHandler(slave.xDataGrid_ScrollChanged));
                    slave._isScrollSynchronisationEnabled = true;
                }
            }
        }

        /// <summary>
        /// Passing a new delegate to RemoveHandler still removes the one added earlier, because
        /// delegates with the same target and method compare equal.
        /// </summary>
        private static void DisableScrollSynchronization(ExtendedDataGrid master, ExtendedDataGrid slave)
        {
            if (slave._isScrollSynchronisationEnabled)
            {
                master.RemoveHandler(ScrollViewer.ScrollChangedEvent, new RoutedEventHandler(slave.xDataGrid_ScrollChanged));
                slave._isScrollSynchronisationEnabled = false;
            }
        }

        /// <summary>
        /// Runs on the slave instance, while sender is the master that raised ScrollChanged. The
        /// identity check lets only events whose original source is the master's own scroll viewer
        /// through, so nested scroll viewers such as those in cells do not move the slave. Each
        /// axis is copied only when its option flag is set.
        /// </summary>
        private void xDataGrid_ScrollChanged(System.Object sender, System.Windows.RoutedEventArgs eBase)
        {
            ScrollChangedEventArgs e = eBase as ScrollChangedEventArgs;
            ScrollViewer scrollViewerMaster = e.OriginalSource as ScrollViewer;
            ExtendedDataGrid slave = sender as ExtendedDataGrid;
            if (null != slave && slave.InternalScrollViewer == scrollViewerMaster)
            {
                if (SynchronizeElement(MasterDataGridSynchronizationOptions.HorizontalScroll))
                {
                    SynchronizeScrollHorizontalOffset(InternalScrollViewer, scrollViewerMaster);
                }
                if (SynchronizeElement(MasterDataGridSynchronizationOptions.VerticalScroll))
                {
                    SynchronizeScrollVerticalOffset(InternalScrollViewer, scrollViewerMaster);
                }
            }
        }

        /// <summary>
        /// Copies the master's horizontal offset onto the slave's scroll viewer. A null viewer on
        /// either side, for example before the template is applied, skips the copy.
        /// </summary>
        private static void SynchronizeScrollHorizontalOffset(ScrollViewer associatedScrollViewer, ScrollViewer masterScrollViewer)
        {
            if (null != associatedScrollViewer && null != masterScrollViewer)
            {
                associatedScrollViewer.ScrollToHorizontalOffset(masterScrollViewer.HorizontalOffset);
            }
        }

        /// <summary>
        /// Same as the horizontal copy, for the vertical offset.
        /// </summary>
        private static void SynchronizeScrollVerticalOffset(ScrollViewer associatedScrollViewer, ScrollViewer masterScrollViewer)
        {
            if (null != associatedScrollViewer && null != masterScrollViewer)
            {
                associatedScrollViewer.ScrollToVerticalOffset(masterScrollViewer.VerticalOffset);
            }
        }


        /// <summary>
        /// Subscribes to the master's ItemsSourceChanged so that a new source on the master
        /// rebuilds the collection-view synchronization. DisableCollectionViewSynchronization
        /// removes this subscription, which keeps it to one per master across rebuilds.
        /// </summary>
        private void InitializeItemsSourceListening()
        {
            MasterDataGridObject.ItemsSourceChanged += new DependencyPropertyChangedEventHandler(MasterDataGrid_ItemsSourceChanged);
            _isCollectionViewSynchronisationEnabled = true;
        }

        /// <summary>
        /// Tears down the handlers attached to the old collection view, then attaches handlers to
        /// the new one. The order matters: the teardown unsubscribes ItemsSourceChanged, and the
        /// setup subscribes it again.
        /// </summary>
        private void MasterDataGrid_ItemsSourceChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DisableCollectionViewSynchronization(MasterDataGridObject);
            InitializeCollectionViewSynchronisation(MasterDataGridObject);
        }

        /// <summary>
        /// Each part is set up only when its option is set. Sorting goes both ways: master changes
        /// are applied to this grid, and this grid's own changes are applied to the master.
        /// Grouping goes one way, from master to slave. The current item goes both ways, but only
        /// when both ItemsSource values are IListViewInternal views.
        /// </summary>
        private void InitializeCollectionViewSynchronisation(ExtendedDataGrid master)
        {
            if (null != master)
            {
                if (SynchronizeElement(MasterDataGridSynchronizationOptions.SortColumns))
                {
                    // The slave's sort list is cleared and rebuilt from the master's, so both
                    // grids start in the same order before any change events are relayed.
                    Items.SortDescriptions.Clear();
                    CloneSortDescriptionCollection(master.Items.SortDescriptions, Items.SortDescriptions);
                    ((INotifyCollectionChanged)master.Items.SortDescriptions).CollectionChanged += SortDescriptions_CollectionChanged;
                    ((INotifyCollectionChanged)Items.SortDescriptions).CollectionChanged += slaveSortDescriptions_CollectionChanged;
                }
                if (SynchronizeElement(MasterDataGridSynchronizationOptions.GroupColumns))
                {
                    // The group list is rebuilt from the master's in the same way, so later Add
                    // and Remove events line up with the existing entries.
                    Items.GroupDescriptions.Clear();
                    CloneGroupDescriptionCollection(master.Items.GroupDescriptions, Items.GroupDescriptions);
                    master.Items.GroupDescriptions.CollectionChanged += AssociatedGroupDescriptions_CollectionChanged;
                }
                //Gross bidouille
                if (SynchronizeElement(MasterDataGridSynchronizationOptions.CurrentIndex))
                {
                    // These casts assume that every IListViewInternal view also implements
                    // INotifyPropertyChanged; a view that does not would make the explicit casts
                    // below throw.
                    IListViewInternal masterCollectionView = master.ItemsSource as IListViewInternal;
                    IListViewInternal slaveCollectionView = this.ItemsSource as IListViewInternal;
                    if (null != masterCollectionView && null != slaveCollectionView)
                    {
                        INotifyPropertyChanged castMaster = (INotifyPropertyChanged)masterCollectionView;
                        castMaster.PropertyChanged += new PropertyChangedEventHandler(masterCollectionViewAsINotifyPropertyChanged_PropertyChanged);
                        INotifyPropertyChanged castSlave = (INotifyPropertyChanged)slaveCollectionView;
                        castSlave.PropertyChanged += new PropertyChangedEventHandler(slaveCollectionViewAsINotifyPropertyChanged_PropertyChanged);
                    }
                }
                // Also sets the enabled flag, which DisableCollectionViewSynchronization checks
                // before it unsubscribes anything.
                InitializeItemsSourceListening();
                _isCollectionViewSynchronisationEnabled = true;
            }
        }

        /// <summary>
        /// Moves the slave's current item to the master's position. The shared flag keeps the
        /// slave's own CurrentItem notification, which this move raises, from moving the master
        /// back. A position at or past the slave's count is not copied. For example, with the
        /// master at position 5 and 3 slave items, the slave stays where it is.
        /// </summary>
        private void masterCollectionViewAsINotifyPropertyChanged_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "CurrentItem", StringComparison.Ordinal))
            {
                if (!_isSynchronisingCurrentPosition)
                {
                    _isSynchronisingCurrentPosition = true;
                    IListViewInternal collectionViewMaster = MasterDataGridObject.ItemsSource as IListViewInternal;
                    IListViewInternal collectionViewSlave = ItemsSource as IListViewInternal;
                    // The count check needs the slave's source to also be an IList; if it is not,
                    // no move happens.
                    IList collectionListSlave = ItemsSource as IList;
                    if (null != collectionListSlave)
                    {
                        if (collectionViewMaster.CurrentPosition < collectionListSlave.Count)
                        {
                            collectionViewSlave.MoveCurrentToPosition(collectionViewMaster.CurrentPosition);
                        }
                    }
                    _isSynchronisingCurrentPosition = false;
                }
            }
        }

        /// <summary>
        /// Mirror of the master handler: a change of the slave's current item moves the master to
        /// the same position, bounded by the master list's count.
        /// </summary>
        private void slaveCollectionViewAsINotifyPropertyChanged_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "CurrentItem", StringComparison.Ordinal))
            {
                if (!_isSynchronisingCurrentPosition)
                {
                    _isSynchronisingCurrentPosition = true;
                    IListViewInternal collectionViewMaster = MasterDataGridObject.ItemsSource as IListViewInternal;
                    IListViewInternal collectionViewSlave = ItemsSource as IListViewInternal;
                    IList collectionListMaster = MasterDataGridObject.ItemsSource as IList;
                    if (null != collectionListMaster)
                    {
                        if (collectionViewSlave.CurrentPosition < collectionListMaster.Count)
                        {
                            collectionViewMaster.MoveCurrentToPosition(collectionViewSlave.CurrentPosition);
                        }
                    }
                    _isSynchronisingCurrentPosition = false;
                }
            }
        }

        /// <summary>
        /// Replays a sort-description change on the target grid, matching entries by PropertyName
        /// only. Only Reset, Remove and Add are handled. For Remove, the first entry with each
        /// removed property name is dropped. For Add, a property name that is already present is
        /// skipped, so the same column is never listed twice.
        /// </summary>
        private static void ApplySortDescriptionsCollectionChangedToDataGrid(NotifyCollectionChangedEventArgs e, ExtendedDataGrid grid)
        {
            if (null == grid)
            {
                // A null grid means the master reference is gone while an event from its sort list
                // is still being handled.
                throw new InvalidOperationException("Collection view was lost");
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                grid.Items.SortDescriptions.Clear();
            }

            if (e.Action == NotifyCollectionChangedAction.Remove && null != e.OldItems)
            {
                foreach (SortDescription sortDescription in e.OldItems)
                {
                    for (int i = 0; i < grid.Items.SortDescriptions.Count; i++)
                    {
                        SortDescription currentColumnSort = grid.Items.SortDescriptions[i];
                        if (string.Equals(currentColumnSort.PropertyName, sortDescription.PropertyName))
                        {
                            grid.Items.SortDescriptions.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Add && null != e.NewItems)
            {
                foreach (SortDescription sortDescription in e.NewItems)
                {
                    // Set to true when a sort on the same property already exists in the target,
                    // which blocks the add.
                    bool isMissingColumn = false;

                    // to like way to avoid ExtendedDataGrid issue on double clicking 
                    // collection tries to add a new sort description when you click in ColumnHeader
                    for (int i = 0; i < grid.Items.SortDescriptions.Count; i++)
                    {
                        SortDescription sortDesc = grid.Items.SortDescriptions[i];
                        if (string.Equals(sortDesc.PropertyName, sortDescription.PropertyName))
                        {
                            isMissingColumn = true;
                            break;
                        }
                    }
                    if (!isMissingColumn)
                    {
                        // The target gets a copy rather than the same value, so each grid holds
                        // its own sort list.
                        grid.Items.SortDescriptions.Add(CloneSortDescription(sortDescription));
                    }
                }
            }
        }

        /// <summary>
        /// Relays sorts made on this slave grid to the master. The flag is shared with the
        /// master-to-slave handler, so the master's change event raised by this write is not
        /// relayed back here.
        /// </summary>
        private void slaveSortDescriptions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!_isSynchronisingSortDescriptions)
            {
                _isSynchronisingSortDescriptions = true;
                ApplySortDescriptionsCollectionChangedToDataGrid(e, this.MasterDataGridObject);
                _isSynchronisingSortDescriptions = false;
            }
        }

        /// <summary>
        /// Relays master sort changes onto this grid. While the flag is set, the slave handler
        /// ignores the resulting change on this grid's list.
        /// </summary>
        private void SortDescriptions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            //Gard to not raise infinite loop.
            if (!_isSynchronisingSortDescriptions)
            {
                _isSynchronisingSortDescriptions = true;
                ApplySortDescriptionsCollectionChangedToDataGrid(e, this);
                _isSynchronisingSortDescriptions = false;
            }
        }

        /// <summary>
        /// Replays master group-description changes on this grid, matching entries by PropertyName.
        /// Entries that are not PropertyGroupDescription are ignored on both sides. No guard flag
        /// is needed, because only the master's collection is watched here.
        /// </summary>
        private void AssociatedGroupDescriptions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                Items.GroupDescriptions.Clear();
            }

            if (e.Action == NotifyCollectionChangedAction.Remove && null != e.OldItems)
            {
                foreach (GroupDescription groupDescription in e.OldItems)
                {
                    PropertyGroupDescription propertyDescription = groupDescription as PropertyGroupDescription;
                    if (null != propertyDescription)
                    {
                        for (int i = 0; i < Items.GroupDescriptions.Count; i++)
                        {
                            PropertyGroupDescription currentColumnSort = Items.GroupDescriptions[i] as PropertyGroupDescription;
                            if (null != currentColumnSort && string.Equals(currentColumnSort.PropertyName, propertyDescription.PropertyName))
                            {
                                Items.GroupDescriptions.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Add && null != e.NewItems)
            {
                foreach (GroupDescription sortDescription in e.NewItems)
                {
                    PropertyGroupDescription propertyDescription = sortDescription as PropertyGroupDescription;
                    if (null != propertyDescription)
                    {
                        // True when this grid already groups on the same property, in which case
                        // the added description is not copied.
                        bool isMissingColumn = false;

                        // To like way to avoid ExtendedDataGrid issue on double clicking 
                        // Collection tries to add a new sort description when you click in ColumnHeader
                        for (int i = 0; i < Items.GroupDescriptions.Count; i++)
                        {
                            PropertyGroupDescription currentColumnSort = Items.GroupDescriptions[i] as PropertyGroupDescription;
                            if (null != currentColumnSort && string.Equals(currentColumnSort.PropertyName, propertyDescription.PropertyName))
                            {
                                isMissingColumn = true;
                                break;
                            }
                        }
                        if (!isMissingColumn)
                        {
                            Items.GroupDescriptions.Add(CloneGroupDescription(sortDescription));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Undoes InitializeCollectionViewSynchronisation and the ItemsSourceChanged subscription.
        /// The flag is cleared first, so the teardown runs once per setup. Sort, group and
        /// current-item handlers on the master are removed only when the master's source is an
        /// IListViewInternal view. The slave's sort handler is removed only when the slave's source
        /// is one.
        /// </summary>
        private void DisableCollectionViewSynchronization(ExtendedDataGrid master)
        {
            if (_isCollectionViewSynchronisationEnabled)
            {
                _isCollectionViewSynchronisationEnabled = false;
                //Dispose 
                IListViewInternal masterCollectionView = master.ItemsSource as IListViewInternal;
                IListViewInternal slaveCollectionView = ItemsSource as IListViewInternal;
                if (null != masterCollectionView)
                {
                    ((INotifyCollectionChanged)master.Items.SortDescriptions).CollectionChanged -= SortDescriptions_CollectionChanged;
                    master.Items.GroupDescriptions.CollectionChanged -= AssociatedGroupDescriptions_CollectionChanged;
                    INotifyPropertyChanged castMaster = masterCollectionView as INotifyPropertyChanged;
                    if (null != castMaster)
                    {
                        castMaster.PropertyChanged -= masterCollectionViewAsINotifyPropertyChanged_PropertyChanged;
                    }
                    // The explicit cast throws if the slave view exists but is not
                    // INotifyPropertyChanged; a null slave view casts to null and is skipped.
                    INotifyPropertyChanged castSlave = (INotifyPropertyChanged)slaveCollectionView;
                    if (null != castSlave)
                    {
                        castSlave.PropertyChanged -= new PropertyChangedEventHandler(slaveCollectionViewAsINotifyPropertyChanged_PropertyChanged);
                    }
                }
                if (null != slaveCollectionView)
                {
                    ((INotifyCollectionChanged)this.Items.SortDescriptions).CollectionChanged -= slaveSortDescriptions_CollectionChanged;
                }
                master.ItemsSourceChanged -= new DependencyPropertyChangedEventHandler(MasterDataGrid_ItemsSourceChanged);
            }
        }

        /// <summary>
        /// Builds a new SortDescription with the same property name and direction.
        /// </summary>
        private static SortDescription CloneSortDescription(SortDescription masterSortDescription)
        {
            return new SortDescription(masterSortDescription.PropertyName, masterSortDescription.Direction);
        }

        /// <summary>
        /// Appends copies of the master entries in their original order. It does not clear the
        /// target; the caller clears it first.
        /// </summary>
        private static void CloneSortDescriptionCollection(SortDescriptionCollection masterCollection, SortDescriptionCollection slaveCollection)
        {
            if (null == masterCollection)
            {
                throw new ArgumentNullException("masterCollection");
            }
            if (null == slaveCollection)
            {
                throw new ArgumentNullException("slaveCollection");
            }

            foreach (SortDescription masterSortDescription in masterCollection)
            {
                slaveCollection.Add(CloneSortDescription(masterSortDescription));
            }
        }


        /// <summary>
        /// Whether the source is an ExtendedPropertyGroupDescription or a PropertyGroupDescription,
        /// the result is a plain PropertyGroupDescription with the same property name, converter
        /// and string comparison.
        /// </summary>
        private static GroupDescription CloneGroupDescription(GroupDescription masterGroupDescription)
        {
            if (null == masterGroupDescription)
            {
                throw new ArgumentNullException("masterGroupDescription");
            }

            ExtendedPropertyGroupDescription castMaster = masterGroupDescription as ExtendedPropertyGroupDescription;
            if (null != castMaster)
            {
                return new PropertyGroupDescription(castMaster.PropertyName, castMaster.Converter, castMaster.StringComparison);
            }

            PropertyGroupDescription propertyDescription = masterGroupDescription as PropertyGroupDescription;
            if (null != propertyDescription)
            {
                return new PropertyGroupDescription(propertyDescription.PropertyName, propertyDescription.Converter, propertyDescription.StringComparison);
            }
            return null;
        }

        /// <summary>
        /// Appends a copy of each master group description, in order, to the slave collection.
        /// Clearing the slave first is left to the caller.
        /// </summary>
        private static void CloneGroupDescriptionCollection(ObservableCollection<GroupDescription> masterCollection, ObservableCollection<GroupDescription> slaveCollection)
        {
            if (null == masterCollection)
            {
                throw new ArgumentNullException("masterCollection");
            }
            if (null == slaveCollection)
            {
                throw new ArgumentNullException("slaveCollection");
            }

            foreach (GroupDescription masterGroupDescription in masterCollection)
            {
                slaveCollection.Add(CloneGroupDescription(masterGroupDescription));
            }
        }

        /// <summary>
        /// Runs at most once, and only after the column display-index map exists, because the
        /// header, footer and over-column rows depend on column positions. The initializing flag
        /// blocks re-entry during setup. The finally block resets that flag even on an exception;
        /// the initialized flag stays false then, so a later call tries again.
        /// </summary>
        private void InitializeFootersHeaders()
        {
            if (!_isInitializedFootersHeaders && !_isInitializingFootersHeaders && InternalColumns.DisplayIndexMapInitialized)
            {
                _isInitializingFootersHeaders = true;
                try
                {
                    if (null != HeaderDescription)
                    {
                        HeaderDescription.DataGridOwner = this;
                    }
                    if (null != FooterDescription)
                    {
                        FooterDescription.DataGridOwner = this;
                    }
                    InitializeOverColumns();
                    _isInitializedFootersHeaders = true;
                }
                finally
                {
                    _isInitializingFootersHeaders = false;
                }
            }
        }

        /// <summary>
        /// The over-columns row exists only while there are column groups. It is created lazily on
        /// the first group and dropped when the last group is removed, so removing and adding
        /// groups again builds a new row.
        /// </summary>
        private void InitializeOverColumns()
        {
            if (ColumnGroups.Count > 0)
            {
                if (null == OverColumnsContent)
                {
                    OverColumnsContent = new InternalExtendedDataGridOverColumnsRow()
                    {
                        Visibility = Visibility.Visible,
                        DataGridOwner = this,
                        Name = "PART_OverColumns"
                    };
                }
            }
            else
            {
                OverColumnsContent = null;
            }
        }

        /// <summary>
        /// Called when the column groups change. It creates or drops the row as needed and redraws
        /// the row when one exists.
        /// </summary>
        internal void NotifyColumnGroupCollectionChanged()
        {
            InitializeOverColumns();
            if (null != OverColumnsContent)
            {
                OverColumnsContent.RefreshLine();
            }
        }

        /// <summary>
        /// Binds this grid's Width to a value the converter computes from every column. Each column
        /// adds three bindings in a fixed order: ActualWidth, Visibility, and the column itself.
        /// With 4 columns the converter receives 12 values. The binding list is fixed when the
        /// method runs, so it has to be called again after columns are added or removed.
        /// </summary>
        internal void CreateWidthBindingOnAllColumns()
        {
            //We throw away what ever binding we had
            BindingOperations.ClearBinding(this, FrameworkElement.WidthProperty);
            MultiBinding resultBinding = new MultiBinding()
            {
                Converter = new ExtendedDataGridSynchronizationWidthWithColspanConverter(),
                ConverterParameter = new object[] { null, this }
            };
            foreach (DataGridColumn currentColumn in Columns)
            {
                resultBinding.Bindings.Add(new Binding() { Source = currentColumn, Path = new PropertyPath(DataGridColumn.ActualWidthProperty) });
                resultBinding.Bindings.Add(new Binding() { Source = currentColumn, Path = new PropertyPath(DataGridColumn.VisibilityProperty) });
                // A binding with no path uses the column object as its value, so the converter
                // runs again whenever this binding is refreshed.
                resultBinding.Bindings.Add(new Binding() { Source = currentColumn }); // Add to trigger Convert when column change
            }

            //Resolve the binding
            BindingOperations.SetBinding(this, FrameworkElement.WidthProperty, resultBinding);
        }

        #region Captions
        /// <summary>
        /// Liste des en-têtes d'informations (en-tête / pied de page)
        /// </summary>
        public ObservableCollection<CaptionItem> Captions
        {
            // The collection is created on first access, and its change handler is attached only
            // then, so every caption added afterwards re-evaluates IsCaptionVisible.
            get
            {
                if (_captions == null)
                {
                    _captions = new ObservableCollection<CaptionItem>();
                    _captions.CollectionChanged += _captions_CollectionChanged;
                }

                return _captions;
            }
        }

        /// <summary>
        /// Any add, remove or reset of a caption re-runs the IsCaptionVisible coercion, so the
        /// effective value follows the current captions.
        /// </summary>
        private void _captions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CoerceValue(IsCaptionVisibleProperty);
        }

        /// <summary>
        /// Obtient ou définit le statut d'affichage pour les informations complémentaires
        /// </summary>
        /// <remarks>Attention, si false, aucune information d'affichée</remarks>
        public bool? IsCaptionVisible
        {
            get { return (bool?) GetValue(IsCaptionVisibleProperty); }
            set { SetValue(IsCaptionVisibleProperty, value); }
        }

        /// <summary>
        /// Rebuilds the grid's internal actions whenever the effective caption visibility changes.
        /// </summary>
        private static void IsCaptionVisiblePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGrid item = (ExtendedDataGrid)d;
            item.BuildInternalActions();
        }

        /// <summary>
        /// An explicit false always wins. Null or true becomes true only when at least one caption
        /// has IsCaptionVisible set. For example, true with no visible captions is coerced to
        /// false, while null with one visible caption becomes true.
        /// </summary>
        private static object IsCaptionVisiblePropertyCoerce(DependencyObject sender, object baseValue)
        {
            bool? value = (bool?)baseValue;
            if (value != null && value == false) return false;
            
            // From here on, value means "some caption is visible"; it starts as false and is set
            // to true on the first visible caption.
            value = false;
            ExtendedDataGrid dataGrid = sender as ExtendedDataGrid;

            foreach (var caption in dataGrid.Captions)
            {
                if (caption.IsCaptionVisible)
                {
                    value = true;
                    break;
                }
            }
                
            return value;
        } 
		#endregion
		
		// Add 06/2016 AlternatingRow Brush is not developped in framework.
        public bool DisplayAlternatingRow
        {
            // Setting this property switches AlternatingRowBackground between an application
            // resource brush and null.
            get { return (bool)GetValue(DisplayAlternatingRowProperty); }
            set { SetValue(DisplayAlternatingRowProperty, value); }
        }

        private static void DisplayAlternatingRow_PropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGrid dataGrid = (ExtendedDataGrid)sender;
            bool newValue = (bool)e.NewValue;

            if (newValue == true)
            {
                // A missing resource, or one that is not a Brush, leaves the background null, the
                // same result as false.
                dataGrid.AlternatingRowBackground = Application.Current.Resources["LinearGradientBrush38"] as Brush;
            }
            else
            {
                dataGrid.AlternatingRowBackground = null;
            }
        }


        /// <summary>
        /// Nom du DataGrid maitre de synchronisation
        /// </summary>
        public string MasterDataGrid
        {
            // Holds the element name of the master grid. The change handler turns this name into
            // an ElementName binding on MasterDataGridObject.
            get
            {
                object result = GetValue(MasterDataGridProperty);
                return (string)result;
            }
            set
            {
                SetValue(MasterDataGridProperty, value);
            }
        }

        /// <summary>
        /// Despite its name, oldValue holds the new name. The previous binding is always cleared
        /// first. A null or empty name then leaves MasterDataGridObject unbound, which stops
        /// synchronization through its own change handler.
        /// </summary>
        private static void MasterDataGridPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGrid parent = (ExtendedDataGrid)sender;
            BindingOperations.ClearBinding(parent, MasterDataGridObjectProperty);
            string oldValue = e.NewValue as string;
            if (!string.IsNullOrEmpty(oldValue))
            {
                Binding bDataGrid
                    = new Binding
                      {
                          ElementName = oldValue
                      };
                BindingOperations.SetBinding(parent, ExtendedDataGrid.MasterDataGridObjectProperty, bDataGrid);
            }
        }

        /// <summary>
        /// Returns extra row-header width for a slave whose master has more grouping levels or a
        /// higher selection mode. For example, a master with 3 group descriptions and a slave with
        /// 1 gives 2 times RowHeaderWidthLevelDelta. RowHeaderWidthCheckBoxColumn is added when the
        /// slave's SelectionMode enum value is lower than the master's. Without a master the result
        /// is 0.
        /// </summary>
        internal static double GetComplementWidthForDataGridSynchronizedWithLowestGroup(ExtendedDataGrid dataGrid)
        {
            double rowHeaderAvailableWidth = 0;
            ExtendedDataGrid master = dataGrid.MasterDataGridObject;
            if (null != master)
            {
                int levelDelta = master.Items.GroupDescriptions.Count - dataGrid.Items.GroupDescriptions.Count;
                if (levelDelta > 0)
                {
                    rowHeaderAvailableWidth = levelDelta * ExtendedDataGridLevelProvider.RowHeaderWidthLevelDelta;
                }
                if (dataGrid.SelectionMode < master.SelectionMode)
                {
                    rowHeaderAvailableWidth += RowHeaderWidthCheckBoxColumn;
                }
            }
            return rowHeaderAvailableWidth;
        }

        /// <summary>
        /// Nom du DataGrid maitre de synchronisation
        /// </summary>
        internal ExtendedDataGrid MasterDataGridObject
        {
            // Holds the resolved master grid, normally set through the ElementName binding created
            // from MasterDataGrid.
            get
            {
                object result = GetValue(MasterDataGridObjectProperty);
                return (ExtendedDataGrid)result;
            }
            set
            {
                SetValue(MasterDataGridObjectProperty, value);
            }
        }

        /// <summary>
        /// Moving from one master to another first stops every synchronization with the old master
        /// and removes the group-description handlers from both grids. It then starts
        /// synchronization with the new master and adds the handlers again. RowHeaderWidth is
        /// re-coerced last, so its coercion runs against the new master, or against no master at
        /// all.
        /// </summary>
        private static void MasterDataGridObjectPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGrid parent = (ExtendedDataGrid)sender;
            ExtendedDataGrid obsolete = e.OldValue as ExtendedDataGrid;
            ExtendedDataGrid master = e.NewValue as ExtendedDataGrid;
            if (null != obsolete)
            {
                parent.DisableSynchronisation(obsolete);
                parent.Items.GroupDescriptions.CollectionChanged -= parent.MasterDataGrid_GroupDescription_CollectionChanged;
                obsolete.Items.GroupDescriptions.CollectionChanged -= obsolete.MasterDataGrid_GroupDescription_CollectionChanged;
            }
            if (null != master)
            {
                parent.InitializeSynchronisation();
                master.Items.GroupDescriptions.CollectionChanged += master.MasterDataGrid_GroupDescription_CollectionChanged;
                parent.Items.GroupDescriptions.CollectionChanged += parent.MasterDataGrid_GroupDescription_CollectionChanged;
            }
            parent.CoerceValue(RowHeaderWidthProperty);
        }

        /// <summary>
        /// A flags value; each set bit turns on one synchronized aspect, and each part is checked
        /// through SynchronizeElement when its synchronization is set up.
        /// </summary>
        public MasterDataGridSynchronizationOptions MasterDataGridOptions
        {
            get
            {
                object result = GetValue(MasterDataGridOptionsProperty);
                return (MasterDataGridSynchronizationOptions)result;
            }

            set
            {
                SetValue(MasterDataGridOptionsProperty, value);
            }
        }

        /// <summary>
        /// True only when every bit of element is set in the options. For example, with
        /// HorizontalScroll and VerticalScroll set, asking for HorizontalScroll returns true, but
        /// asking for an option that also needs GroupColumns returns false.
        /// </summary>
        public bool SynchronizeElement(MasterDataGridSynchronizationOptions element)
        {
            return (MasterDataGridOptions & element) == element;
        }

        /// <summary>
        /// Accessors for the internal width property, which is bound to the master's matching
        /// column when the column settings are synchronized.
        /// </summary>
        private static Nullable<double> GetInternalWidthOnColumn(DependencyObject obj)
        {
            return (double)obj.GetValue(ExtendedDataGrid.InternalWidthOnColumnProperty);
        }

        private static void SetInternalWidthOnColumn(DependencyObject obj, Nullable<double> value)
        {
            obj.SetValue(ExtendedDataGrid.InternalWidthOnColumnProperty, value);
        }

        /// <summary>
        /// Copies a bound width onto the column's own Width. Null or NaN is skipped; Equals is used
        /// because it treats NaN as equal to NaN, while == never does.
        /// </summary>
        private static void InternalWidthOnColumnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            double? newValue = (double?)e.NewValue;
            if (newValue.HasValue && !newValue.Value.Equals(double.NaN))
            {
                ((DataGridColumn)sender).Width = (double)newValue.Value;
            }
        }

        /// <summary>
        /// Accessors for the internal display-index property that mirrors the master column's
        /// position.
        /// </summary>
        private static int GetInternalDisplayIndexOnColumn(DependencyObject obj)
        {
            return (int)obj.GetValue(ExtendedDataGrid.InternalDisplayIndexOnColumnProperty);
        }

        private static void SetInternalDisplayIndexOnColumn(DependencyObject obj, int value)
        {
            obj.SetValue(ExtendedDataGrid.InternalDisplayIndexOnColumnProperty, value);
        }

        /// <summary>
        /// Copies the bound index onto DisplayIndex. Null or negative values such as -1 are
        /// skipped, so the column keeps its current position.
        /// </summary>
        private static void InternalDisplayIndexOnColumnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (null != e.NewValue && (int)e.NewValue >= 0)
            {
                ((DataGridColumn)sender).DisplayIndex = (int)e.NewValue;
            }
        }

        /// <summary>
        /// Holds a width offset for the master's first column as a dependency property; the code
        /// that reads it lies outside this part of the class.
        /// </summary>
        internal double MasterDataGridFirstColumnDelta
        {
            get
            {
                object result = GetValue(MasterDataGridFirstColumnDeltaProperty);
                return (double)result;
            }
            set
            {
                SetValue(MasterDataGridFirstColumnDeltaProperty, value);
            }
        }

        /// <summary>
        /// Attached-property accessors, so a column or other element can be given a column span in
        /// markup or in code.
        /// </summary>
        public static int GetColumnSpan(DependencyObject obj)
        {
            return (int)obj.GetValue(ColumnSpanProperty);
        }

        public static void SetColumnSpan(DependencyObject obj, int value)
        {
            obj.SetValue(ColumnSpanProperty, value);
        }
    }
}
