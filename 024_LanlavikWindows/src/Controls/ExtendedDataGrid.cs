/*
 * Extends the base data grid with its own state and dependency properties. The template parts it
 * needs are looked up by name the first time they are read, then kept in fields so the visual tree
 * is not searched again. Property-changed callbacks pass new values on to the bound collection
 * view. They also switch IsSelected tracking between listening to a selectable list as a whole and
 * listening to each item. When CanActiveSelection changes, the Extended-mode selection is saved or
 * restored, and the properties that depend on it are coerced again. Static fields are shared by
 * every grid instance in the process, while instance fields hold per-grid flags and pending
 * dispatcher work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Baml2006;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Threading;
using Lanlavik.Reflection;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Rights;
using Action = Lanlavik.Windows.Input.Action;


using IdleCallback = System.Action<System.Windows.Threading.Dispatcher>;
using Image = System.Windows.Controls.Image;
using DataGrid = Microsoft.Windows.Controls.DataGrid;
using DataGridCell = Microsoft.Windows.Controls.DataGridCell;
using DataGridRow = Microsoft.Windows.Controls.DataGridRow;
using DataGridSelectionMode = Microsoft.Windows.Controls.DataGridSelectionMode;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Composant ExtendedDataGrid d'ZALNETRO
    /// </summary>
    public partial class ExtendedDataGrid : DataGrid, IComponentFunction, ICommandSourceList, IContextMenuInternal
    {
        /// <summary>
        /// Because this field is static and not readonly, assigning it changes the value seen by
        /// every ExtendedDataGrid in the process, not just one instance. The attribute silences the
        /// code-analysis rule that objects to publicly visible non-constant fields.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static bool DisableFeaturesForPerformance = false;

        #region #### Constants #####

        /// <summary>
        /// Nom du control <see cref="ScrollViewer"/> dans le template.
        /// </summary>
        private const string ScrollViewerNameInTemplate = "DG_ScrollViewer";

        /// <summary>
        /// Nom du control <see cref="Grid"/> dans le template permettant l'affichage du bouton d'expansion des groupes.
        /// </summary>
        private const string GroupExpanderButtonColumnInTemplate = "PART_GroupExpanderButtonColumn";

        #endregion
        #region #### Fields  ####


        /// <summary>
        /// Permet d'optimiser les accès à <see cref="ScrollViewer"/> dans le visual tree.
        /// </summary>
        private ScrollViewer _internalScrollViewer;

        /// <summary>
        /// Permet d'optimiser les accès à <see cref="Grid"/> dans le visual tree.
        /// </summary>
        private Grid _groupExpanderButtonColumn;

        /// <summary>
        /// Static, so one value is shared across all grids. Holding it through a WeakReference
        /// means the referenced object can still be garbage-collected; anyone reading it must check
        /// Target for null.
        /// </summary>
        private static WeakReference _lastCellClick;
        public static readonly DependencyProperty IsDataGridInRowDetailAndParentShareCommonBehaviorProperty;
        internal ContextMenu _contextMenuInternal;
        private Type _typeOfBoundElement;
        /// <summary>
        /// Static readonly callback and metadata objects: a single instance of each is shared by
        /// every grid rather than created per control.
        /// </summary>
        private static readonly CoerceValueCallback SelectedItemCoerceValueCallback;
        private static readonly FrameworkPropertyMetadata SelectionModePropertyMetadata;
        private static readonly FrameworkPropertyMetadata _canUserAddRowsPropertyMetadata;
        private Binding _isSelectionRowReadOnlyBinding;
        public static readonly DependencyProperty IsSelectionRowReadOnlyProperty;
        private bool _needForceUpdateCellsSelected;
        public static readonly DependencyProperty IsSelectionLockedProperty;
        internal static PropertyMetadata _originalIsReadOnlyPropertyMetadata;
        public static readonly DependencyProperty ViewModeProperty;
        public static readonly DependencyProperty ImageWithSmallSizeConstProperty;
        public static readonly DependencyProperty DebugModeProperty;
        private ExtendedDataGridCheckBoxColumn _debugIsSelectedColumn;
        public static readonly DependencyProperty IsSettingsColumnFormVisibleProperty;
        public static readonly DependencyProperty ColumnsSettingsVisibilityProperty;
        internal static readonly DependencyProperty IsGroupedTypingEnabledProperty;
        public static readonly DependencyProperty CurrentRowInSelectionProperty;
        private static DelegateCommand _copyPreviousDataCommand;
        private readonly DelegateCommand _openSettingCommand;
        private bool _isDataGridReloadingToApplyNewSettingsColumnFormat;
        private ExtendedDataGridSettingsColumnForm _SettingForm;
        public static readonly DependencyProperty IsMultipleSelectedRowProperty;
        public static readonly DependencyProperty IsBackgroundModifiedOnReadOnlyProperty;
        public static readonly DependencyProperty IsDataGridRowDetailKeyboardFocusWithinProperty;
        private bool _needResizeColumns;
        private bool _needSelectFirstElementIfInConsultingMode;
        public static readonly DependencyProperty IsGroupDescriptionPreviewEnabledProperty;
        public static readonly DependencyProperty EnterLikeTabProperty;
        public static readonly DependencyProperty CanNavigateColumnsHeadersProperty;
        /// <summary>
        /// The list holds weak references, so rows kept here do not stay alive only because this
        /// grid still references them.
        /// </summary>
        private List<WeakReference> _informationRows;
        private bool _isDraggingSelectionInternal;
        private object _backupCanUserAddRowDraggingSelection;
        /// <summary>
        /// Static reflection handles. One FieldInfo, MethodInfo or PropertyInfo serves all grid
        /// instances instead of being looked up per grid.
        /// </summary>
        private static FieldInfo _fiIsDraggingSelection;
        private CheckBox _checkBoxSelectedAll;
        private bool _isCellToggleButtonPressed;
        /// <summary>
        /// A DispatcherOperation handle to work queued on the dispatcher. Keeping it lets a pending
        /// operation be checked or aborted before it runs.
        /// </summary>
        private DispatcherOperation _dispatcherOnPreviewMouseLeftButtonDown;
        private bool _inPreviewMouseLeftButtonDown;
        private bool _previewMouseLeftButtonDownCellFocusing;
        private bool _isSelectedCheckBoxHeaderClickDown;
        private DataGridRow _mouseLeftButtonDownRow;
        private static MethodInfo _miMakeFullRowSelection;
        private bool _isMouseLeftButtonDown;
        private bool _inPreviewMouseRightButtonUp;
        private object _lastHandledRightClicSource;
        private DelegateCommand _selectedAllCommand;
        private DelegateCommand _unselectedAllCommand;
        private DelegateCommand _reverseSelectionCommand;
        private bool _isReversingAll;
        private DelegateCommand _expandAllGroupsCommand;
        private DelegateCommand _collapseAllGroupsCommand;
        public static readonly DependencyProperty IsSelectedAllProperty;
        private bool _isSelectingAll;
        private bool _isUnselectingAll;
        private object _selectedItemToRestore;
        private bool _inItemsSourceCoerce;
        private List<SortDescription> _backupItemsSourceSortDescriptions;
        private Type _itemsViewType;
        private Type _itemsEntityType;
        /// <summary>
        /// Items whose IsSelected notification is still waiting to be processed. The boolean flags
        /// that follow are instance state that guards re-entry during selection, sorting and item
        /// reloads.
        /// </summary>
        private List<ISelectableObject> _needNotifyIsSelectedList;
        private bool _eventNotifySelectableListPluged;
        private bool _eventNotifyRefreshBegins;
        private bool _onNotifyIsSelectedChanged;
        private bool _inSorting;
        private static MethodInfo _miGenerateColumns;
        private static PropertyInfo _piDeferAutoGeneration;
        private bool _isLoadingItem;
        private bool _onItemsChangingResetAction;
        private bool _onItemsChangingBase;
        private object _lastItemsSource;
        private int _lastItemsCount;
        private DispatcherOperation _removingItemsIsKeyboardFocusWithindispatcherOperation;
        private static readonly PropertyInfo _hasCellValidationError;
        private bool _replaceCellInError;
        private static readonly PropertyInfo _piCurrentCellContainer;
        public static readonly DependencyProperty CanUserGroupColumnsProperty;
        internal static readonly DependencyProperty CanUserFilterColumnsProperty;
        private bool _isCellValidating;
        private DataGridCell _lastCell;
        private bool _isLastColumnTabOfAddingItem;
        private object _newFocusElement;
        private Control _lostEditingElement;
        private bool _forceChangingCellFocus;
        private bool _isKeyboardFocusWithinForGotKeyboardFocus;
        private DispatcherOperation _onGotKeyboardFocusInternalSetFocusCellDispatcherOperation;
        private static MethodInfo _miHandleSelectionForCellInput;
        private int _onBeginingEdit;
        private object _lastCellBeginEdit;
        private DispatcherOperation _scrollIntoCurrentCellDispatcher;
        private bool _inLoadingNewItem;
        private DispatcherOperation _scrollIntoSelectedItemDispatcher;
        private ExtendedDataGridGroupExplorer _groupExplorer;
        private static IFastPropertyAccessor _piShouldExtendSelection;
        private bool _updatingIsSelectedRow;
        private bool _canPersistedSelection;
        private static MethodInfo _miUpdateSelectedCells;
        private static IFastMethodAccessor _maUpdateSelectedCells;
        private int _nbSelectedItemsResetAction;
        private DispatcherOperation _selectedItemAsync;
        private DispatcherOperation _synchronizeSelectedCellsDispatcher;
        private static FieldInfo _fiHasAutoScrolled;
        private DispatcherOperation _synchronizeCurrenCellDispather;
        private static IFastPropertyAccessor _piCellRowDataItem;
        private bool _updatingNewItemPlaceholder;
        private bool _hasEditableCollectionViewAddNewItem;
        private bool _needAddNew;
        private bool _isTryingToUpdateLayoutInError;
        private DispatcherOperation _updateLayoutTask;
        private static MethodInfo _miScrollRowIntoView;
        private static PropertyInfo _piShouldSelectRowHeader;
        private System.Windows.Input.Key _keyPress;
        private bool _isTabKeyPress;
        internal static readonly DependencyProperty RealSelectedItemsCountProperty;
        private bool _isForceSelectionItem;
        private bool _inRefreshIsSelectedAll;
        private DispatcherOperation _navigatetoOperation;
        private int _countNavigatingKey;
        private bool _inNavigateKeyDown;
        private bool _forceNavigateKeyDown;
        private ScrollingStepMode _scrollingStepMode;
        private int _lastSec;
        private static MethodInfo _scrollCellIntoView;
        private bool _isColumnSynchronisationEnabled;
        private bool _isScrollSynchronisationEnabled;
        private bool _isCollectionViewSynchronisationEnabled;
        /// <summary>
        /// Static readonly multi-value converters, each created once and reused by every grid.
        /// </summary>
        private static readonly IMultiValueConverter WidthWithColspanConverter;
        private static readonly IMultiValueConverter WidthWithoutColspanConverter;
        private static readonly IMultiValueConverter ColumnVisibilityConverter;
        private bool _isSynchronisingCurrentPosition;
        private bool _isSynchronisingSortDescriptions;
        private bool _isInitializingFootersHeaders;
        private bool _isInitializedFootersHeaders;
        private ObservableCollection<CaptionItem> _captions;
        public static readonly DependencyProperty IsCaptionVisibleProperty;
        public static readonly DependencyProperty DisplayAlternatingRowProperty;
        public static DependencyProperty MasterDataGridProperty;
        internal static DependencyProperty MasterDataGridObjectProperty;
        public static DependencyProperty MasterDataGridOptionsProperty;
        private static readonly DependencyProperty InternalWidthOnColumnProperty;
        private static readonly DependencyProperty InternalDisplayIndexOnColumnProperty;
        internal static DependencyProperty MasterDataGridFirstColumnDeltaProperty;
        public static readonly DependencyProperty ColumnSpanProperty;
        public static DependencyProperty HeaderDescriptionProperty;
        public static DependencyProperty FooterDescriptionProperty;
        private readonly ExtendedDataGridGroupDescriptionCollection _groupDescriptions;
        public static DependencyProperty GroupDescriptionsCountProperty;
        public static readonly DependencyProperty ActionsOnGroupsRightTypeProperty;
        public static readonly DependencyProperty DisplayGroupsCounterProperty;
        /// <summary>
        /// Expanders are also held through weak references, so collapsed or recycled group
        /// expanders can still be collected.
        /// </summary>
        private List<WeakReference> _expanders;
        private readonly ExtendedDataGridColumnGroupCollection _columnGroups;
        internal static readonly DependencyProperty NavigateOnMouseWheelProperty;
        public static DependencyProperty AutoExpandGroupsProperty;
        private ExpandedMassAction _massGroupAction;
        private bool isMassActionExecuting;
        public static readonly DependencyProperty InformationDataChangeButtonTextProperty;
        public static readonly DependencyProperty InformationFilterChangeButtonTextProperty;
        private bool _isInitialising;
        public static readonly DependencyProperty InformationDisplayModeProperty;
        private bool _isApplyingColumnParamFilter;
        private DispatcherOperation _invalidateRowsDispatcher;
        private bool _needFocusInFirstCell;
        private ObservableCollection<ActionBase> _actions;
        private ObservableCollection<ActionBase> _internalActions;
        internal static string SettingActionName;
        private Action _settingAction;
        private Action _captionAction;
        private DelegateCommand _openCaptionCommand;
        public static readonly DependencyProperty ReadOnlyBackgroundColorProperty;
        #endregion
        #region #### Internal ####

        /// <summary>
        /// Obtient le <see cref="ScrollViewer"/> du template.
        /// </summary>
        internal ScrollViewer InternalScrollViewer
        {
            // Lazy lookup: the first read after a template exists searches it for the part named
            // by ScrollViewerNameInTemplate, passing this grid as the templated parent, and caches
            // the result. If Template is null or no element is found, null is returned and the
            // cache stays empty, so the search is tried again on the next read.
            get
            {
                if (Template != null && _internalScrollViewer == null)
                {
                    // The as cast leaves the field null when the named element exists but is not a
                    // ScrollViewer, so such a template behaves as if the part were missing.
                    _internalScrollViewer = Template.FindName(ScrollViewerNameInTemplate, this) as ScrollViewer;
                }
                return _internalScrollViewer;
            }
        }

        /// <summary>
        /// Obtient le <see cref="Grid"/> du template permettant l'affichage du bouton d'expansion des groupes.
        /// </summary>
        internal Grid GroupExpanderButtonColumn
        {
            // This part lives in the scroll viewer's own template, not in the grid's template.
            // Resolving it therefore needs InternalScrollViewer and its template first; while
            // either is null, null is returned and nothing is cached.
            get
            {
                if (InternalScrollViewer != null && InternalScrollViewer.Template != null && _groupExpanderButtonColumn == null)
                {
                    // The scroll viewer, not the grid, is passed to FindName because it is the
                    // templated parent of the template being searched.
                    _groupExpanderButtonColumn = InternalScrollViewer.Template.FindName(GroupExpanderButtonColumnInTemplate, InternalScrollViewer) as Grid;
                }
                return _groupExpanderButtonColumn;
            }
        }
        #endregion
        #region #### Public  ####
        #region Headers and Footers;

        /// <summary>
        /// Identifie la propriété de dépendance <see cref="HeaderContentProperty"/>
        /// </summary>
        public static readonly DependencyProperty HeaderContentProperty;

        /// <summary>
        /// Identifie la propriété de dépendance <see cref="FooterContentProperty"/>
        /// </summary>
        public static readonly DependencyProperty FooterContentProperty;

        /// <summary>
        /// CLR wrapper over HeaderContentProperty. The value is stored in the dependency property
        /// system, so styles and bindings can set it, and reads are cast to FrameworkElement.
        /// </summary>
        public FrameworkElement HeaderContent
        {
            get { return (FrameworkElement)GetValue(HeaderContentProperty); }
            set { SetValue(HeaderContentProperty, value); }
        }
        /// <summary>
        /// Same pattern as HeaderContent, backed by FooterContentProperty.
        /// </summary>
        public FrameworkElement FooterContent
        {
            get { return (FrameworkElement)GetValue(FooterContentProperty); }
            set { SetValue(FooterContentProperty, value); }
        }
        #endregion
        #region OverColumnsContent definition

        /// <summary>
        /// Identifie la propriété de dépendance <see cref="OverColumnsContentProperty"/>
        /// </summary>
        public static readonly DependencyProperty OverColumnsContentProperty;

        /// <summary>
        /// Obtient ou défini le contenu de la ligne située au-dessus des colonnes.
        /// </summary>
        public InternalExtendedDataGridOverColumnsRow OverColumnsContent
        {
            // The value read back is cast directly to InternalExtendedDataGridOverColumnsRow, so
            // whatever is stored in OverColumnsContentProperty must be of that type or null.
            get { return (InternalExtendedDataGridOverColumnsRow)GetValue(OverColumnsContentProperty); }
            set { SetValue(OverColumnsContentProperty, value); }
        }
        #endregion
        #region CanDeferredIndexing [PUBLIC] property definition

        /// <summary>
        /// Identifie la propriété de dépendance <see cref="CanDeferredIndexingProperty"/>
        /// </summary>
        public static readonly DependencyProperty CanDeferredIndexingProperty;

        
        /// <summary>
        /// Obtient ou défini si l'indexation différée des éléments de la source de données est activée.
        /// </summary>
        public bool CanDeferredIndexing
        {
            // Thin wrapper: all storage and change handling go through CanDeferredIndexingProperty
            // and its changed callback.
            get { return (bool)GetValue(CanDeferredIndexingProperty); }
            set { SetValue(CanDeferredIndexingProperty, value); }
        }

        /// <summary>
        ///  Envoi les modifications de l'activation de l'indexation différée à la liste associée si elle est déjà scellée.
        /// </summary>
        /// <param name="obj">Objet qui a déclenché l'événement</param>
        /// <param name="e">Informations sur l'événement </param>
        private static void CanDeferredIndexing_PropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // The callback is attached to this grid's property, so the sender is always an
            // ExtendedDataGrid and a direct cast is used.
            ExtendedDataGrid eddg = (ExtendedDataGrid)obj;
            bool newvalue = (bool)e.NewValue;
            // The flag is set on every change, whether the value is true or false, so the grid can
            // tell an explicitly assigned value apart from the default.
            eddg._canDeferredIndexingFilled = true;

            // The new value is pushed to the collection view only when one is present. When
            // ItemsSourceAsListCollectionView is null, this callback only records the flag.
            if (eddg.ItemsSourceAsListCollectionView != null)
            {
                eddg.ItemsSourceAsListCollectionView.CanDeferredIndexing = newvalue;           
            }
        }
        /// <summary>
        /// Champs privé de la propriété <see cref="CanDeferredIndexing"/>.<para/>
        /// Indique si <see cref="CanDeferredIndexingProperty"/>  a été peuplé via XAML.
        /// </summary>
        private bool _canDeferredIndexingFilled = false;
        #endregion
        #region CanNotifySelected private property definition

        /// <summary>
        /// Identifie la propriété de dépendance <see cref="CanNotifyIsSelectedInternalProperty"/>
        /// </summary>
        internal static readonly DependencyProperty CanNotifyIsSelectedInternalProperty;

        /// <summary>
        /// Obtient ou défini si la propriété "IsSelected" des éléments de la liste est suivie.
        /// </summary>
        internal bool CanNotifyIsSelectedInternal
        {
            get { return (bool)GetValue(CanNotifyIsSelectedInternalProperty); }
            set { SetValue(CanNotifyIsSelectedInternalProperty, value); }
        }

        /// <summary>
        /// Permet de preciser a la "SelectableList" qu'elle doit contrôler la propriété "IsSelected" qui est appliquée à chacun des éléments de la liste
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private static void CanNotifyIsSelectedChanged_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Both casts may return null. An items source that implements neither interface always
            // takes the per-item path below.
            ExtendedDataGrid eddg = (ExtendedDataGrid)obj;
            ISelectableList list = eddg.ItemsSource as ISelectableList;
            var listInternal = eddg.ItemsSource as ISelectableListInternal;
            // A bool property-changed callback runs only when the value really changes, so an old
            // value of true means tracking is being turned off and handlers are detached.
            // Otherwise it is being turned on and they are attached.
            if ((bool)e.OldValue)
            {
                // The list-level path is used when the source is an ISelectableList that either is
                // not ISelectableListInternal or allows listening to its selection-changed event.
                // For example, a plain List<T> of INotifyPropertyChanged objects gives a null list
                // and falls through to the per-item loop.
                if (list != null && (listInternal == null || listInternal.CanListenToSelectionChangedEvent))
                {
                    eddg.UnPlugNotifySelectableList(list);
                }
                else
                {
                    // Items that do not implement INotifyPropertyChanged are skipped, since they
                    // raise no IsSelected change to listen to.
                    foreach (object o in eddg.Items)
                    {
                        INotifyPropertyChanged mNPC = o as INotifyPropertyChanged;
                        if (mNPC != null)
                        {
                            eddg.UnplugIsSelectedPropertyChanged(mNPC);
                        }
                    }
                }
            }
            else
            {
                // This condition is the same as the one used when tracking is turned off. For an
                // unchanged source, enabling and disabling therefore pick the same path, and
                // handlers are removed the same way they were added.
                if (list != null && (listInternal == null || listInternal.CanListenToSelectionChangedEvent))
                {
                    eddg.PlugNotifySelectableList(list);
                }
                else
                {
                    // Attaches a handler to each current item that can report property changes,
                    // mirroring the detach loop above.
                    foreach (object o in eddg.Items)
                    {
                        INotifyPropertyChanged mNPC = o as INotifyPropertyChanged;
                        if (mNPC != null)
                        {
                            eddg.PlugIsSelectedPropertyChanged(mNPC);
                        }
                    }
                }
            }
        }
        #endregion
        #region CanActiveSelection [PUBLIC] property definition
        /// <summary>
        /// Identifie la propriété de dépendance <see cref="CanActiveSelectionProperty"/>
        /// </summary>
        public static readonly DependencyProperty CanActiveSelectionProperty;

        /// <summary>
        /// Liste des éléments sélectionnées sauvegardées uniquement si <see cref="SelectionMode"/> est en mode Extended.
        /// </summary>
        private IList _selectedItems;

        /// <summary>
        /// Obtient ou défini si l'utilisateur a la possibilité de changer la ligne sélectionnée ou active la cellule.
        /// </summary>
        /// <remarks>
        /// Si le grid est en mode ligne, la logique est la suivante :
        /// <list type="table">
        /// <item>
        /// <term>Propriété</term>
        /// <term>true</term>
        /// <term>false</term>
        /// </item>
        /// <item>
        /// <term><see cref="IsSelectionLocked"/></term>
        /// <term>false</term>
        /// <term>true</term>
        /// </item>
        /// <item>
        /// <term><see cref="IsSynchronizedWithCurrentItem"/></term>
        /// <term>null</term>
        /// <term>false</term>
        /// </item>
        /// <item>
        /// <term><see cref="Microsoft.Windows.Controls.DataGrid.IsReadOnly"/></term>
        /// <term>false</term>
        /// <term>true</term>
        /// </item>
        /// </list>
        /// </remarks>
        public bool CanActiveSelection
        {
            // Thin wrapper over CanActiveSelectionProperty. The remarks table lists the values the
            // dependent properties take, and they are re-coerced in the changed callback.
            get { return (bool)GetValue(CanActiveSelectionProperty); }
            set { SetValue(CanActiveSelectionProperty, value); }
        }

        /// <summary>
        /// Appelé lorsque la propriété <see cref="CanActiveSelection"/> a changé.
        /// </summary>
        /// <param name="sender">Sender qui va répondre à l'événement.</param>
        /// <param name="e">Arguments de l'évenement contenant les nouvelles et anciennes valeurs de la propriété.</param>
        private static void CanActiveSelectionPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Sender is always this grid type because the callback belongs to its own property.
            ExtendedDataGrid grid = (ExtendedDataGrid)sender;
            // The selection is saved or restored only in Extended mode. In Single mode, only the
            // coercions below run.
            if (grid.SelectionMode == DataGridSelectionMode.Extended)
            {
                // Turning from true to false takes a snapshot of the real selected items. ToList
                // builds a new list, so later changes to the selection do not alter the snapshot.
                if ((bool)e.NewValue == false && (bool)e.OldValue)
                {
                    grid._selectedItems = grid._realSelectedItems.ToList();
                }
                else if ((bool)e.NewValue && (bool)e.OldValue == false && grid._selectedItems != null)
                {
                    grid.SelectedItems.Clear();
                    foreach (var item in grid._selectedItems)
                    {
                        grid.SelectedItems.Add(item);
                    }
                }
            }
            // The three dependent properties are coerced again so that their coerce callbacks see
            // the new CanActiveSelection value. Without this, IsSelectionLocked,
            // IsSynchronizedWithCurrentItem and SelectedItem would keep values coerced against the
            // old setting until something else triggered coercion.
            grid.CoerceValue(IsSelectionLockedProperty);
            grid.CoerceValue(Selector.IsSynchronizedWithCurrentItemProperty);
            grid.CoerceValue(Selector.SelectedItemProperty);
            ((IComponentFunction)grid).UpdatedVisualRights(FunctionManager.GetEffectiveRightType(grid).Value);
        }
        #endregion
        #region CanOpenAllGroups property definition

        /// <summary>
        /// Identifie la propriété de dépendance <see cref="IsColumnGroupHiddenIfOnlyOneColumnVisibleProperty"/>
        /// </summary>
        public static readonly DependencyProperty IsColumnGroupHiddenIfOnlyOneColumnVisibleProperty;

        /// <summary>
        /// Identifie la propriété de dépendance <see cref="CanOpenAllGroupsProperty"/>.
        /// </summary>
        public static readonly DependencyProperty CanOpenAllGroupsProperty;

        /// <summary>
        /// Thin wrapper over IsColumnGroupHiddenIfOnlyOneColumnVisibleProperty.
        /// </summary>
        public bool IsColumnGroupHiddenIfOnlyOneColumnVisible
        {
            get { return (bool)GetValue(IsColumnGroupHiddenIfOnlyOneColumnVisibleProperty); }
            set { SetValue(IsColumnGroupHiddenIfOnlyOneColumnVisibleProperty, value); }
        }
        /// <summary>
        /// Obtient ou défini si le développement de tous les groupes est permis.
        /// </summary>

        public bool CanOpenAllGroups
        {  
            // Thin wrapper over CanOpenAllGroupsProperty.
            get { return (bool)GetValue(CanOpenAllGroupsProperty); }
            set { SetValue(CanOpenAllGroupsProperty, value); }
        }

        /// <summary>
        /// Any change, in either direction, resets the grid's contextual menu builder. This
        /// callback does nothing else with the new value.
        /// </summary>
        private static void CanOpenAllGroupsPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var dg = sender as ExtendedDataGrid;
            dg._contextualMenuBuilder.Reset();
        }
        #endregion  
        #endregion
    }
}
