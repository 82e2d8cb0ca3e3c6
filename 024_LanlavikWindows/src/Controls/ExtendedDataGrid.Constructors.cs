/*
 * Sets up the extended grid in two stages. The static constructor registers the grid's own
 * dependency and attached properties. It also overrides metadata on inherited DataGrid, Selector,
 * ItemsControl, UIElement and Control properties, so that their changes and coercions reach static
 * handlers of this class. Before overriding, it captures several inherited metadata objects, so
 * that the handlers and the instance constructor can still reach the base callbacks. It also
 * registers a class-wide SelectAll binding, mouse class handlers and a process-wide input hook.
 * Each instance constructor then replays the base SelectionMode callback, builds its command and
 * group collections, and subscribes to its column, sort and group collections and its load events.
 */
namespace Lanlavik.Windows.Controls
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Threading;
    using Lanlavik.ComponentModel;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Controls.Internal;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Rights;
    using System.Windows.Controls.Ribbon;
    using DataGrid = Microsoft.Windows.Controls.DataGrid;
    using DataGridCell = Microsoft.Windows.Controls.DataGridCell;
    using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;
    using DataGridSelectionMode = Microsoft.Windows.Controls.DataGridSelectionMode;
    #endregion Using

    /// <summary>
    /// A DataGrid with some enhancements.
    /// </summary>
    public partial class ExtendedDataGrid : Microsoft.Windows.Controls.DataGrid, IComponentFunction, ICommandSourceList, IContextMenuInternal
    {
        #region Constructor

        /// <summary>
        /// Runs once, before the first use of the type. Statements that read inherited metadata
        /// must stay ahead of the OverrideMetadata calls that replace it, or they would capture
        /// this class's own metadata instead.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static ExtendedDataGrid()
        {
            // Static flag shared by every grid, reset to false each time the type initializes.
            DisableFeaturesForPerformance = false;

            // Header, footer and over-columns content all default to null, and none of them has a
            // change callback.
            HeaderContentProperty = DependencyProperty.Register("HeaderContent",
                typeof(FrameworkElement), typeof(ExtendedDataGrid), new UIPropertyMetadata(null));

            FooterContentProperty = DependencyProperty.Register("FooterContent",
                typeof(FrameworkElement), typeof(ExtendedDataGrid), new UIPropertyMetadata(null));

            // Typed as InternalExtendedDataGridOverColumnsRow rather than FrameworkElement, so
            // only that row type can be assigned.
            OverColumnsContentProperty = DependencyProperty.Register("OverColumnsContent",
                typeof(InternalExtendedDataGridOverColumnsRow), typeof(ExtendedDataGrid), new UIPropertyMetadata(null));

            // The default comes from ExtendedConst rather than a literal. Changes are routed to
            // CanDeferredIndexing_PropertyChanged.
            CanDeferredIndexingProperty = DependencyProperty.Register("CanDeferredIndexing",
                typeof(bool), typeof(ExtendedDataGrid),
                new UIPropertyMetadata(ExtendedConst.DefaultCanDeferredIndexing, CanDeferredIndexing_PropertyChanged));

            // Defaults to true, so CanNotifyIsSelectedChanged_Changed runs only when the value is
            // later set away from true.
            CanNotifyIsSelectedInternalProperty = DependencyProperty.Register("CanNotifyIsSelectedInternal",
                typeof(bool), typeof(ExtendedDataGrid), new UIPropertyMetadata(true, CanNotifyIsSelectedChanged_Changed));

            CanActiveSelectionProperty = DependencyProperty.Register("CanActiveSelection",
                typeof(bool), typeof(ExtendedDataGrid),
                new UIPropertyMetadata(true, CanActiveSelectionPropertyChanged));

            // Plain PropertyMetadata with default false and no callbacks; the value is only stored
            // and read.
            IsColumnGroupHiddenIfOnlyOneColumnVisibleProperty = DependencyProperty.Register("IsColumnGroupHiddenIfOnlyOneColumnVisible", typeof(bool), typeof(ExtendedDataGrid), new PropertyMetadata(false));

            // Defaults to true; CanOpenAllGroupsPropertyChanged reacts to later changes.
            CanOpenAllGroupsProperty = DependencyProperty.Register(
               "CanOpenAllGroups", typeof(bool), typeof(ExtendedDataGrid), new UIPropertyMetadata(true, CanOpenAllGroupsPropertyChanged));

            IsDataGridInRowDetailAndParentShareCommonBehaviorProperty = DependencyProperty.Register(
               "IsDataGridInRowDetailAndParentShareCommonBehavior", typeof(bool), typeof(ExtendedDataGrid), new UIPropertyMetadata(false));

            // Cleared here and filled at the CanUserAddRows step further down with the base
            // DataGrid's metadata.
            _canUserAddRowsPropertyMetadata = null;

#pragma warning disable 612, 618
            // From here to the restore, warnings 612 and 618 (use of obsolete members) are
            // suppressed for these registrations. This is an attached property with default false,
            // so it can be set on elements other than the grid.
            IsSelectionRowReadOnlyProperty = DependencyProperty.RegisterAttached(
                "IsSelectionRowReadOnly", typeof(bool), typeof(ExtendedDataGrid),
                new UIPropertyMetadata(false));

            // Both callbacks are given, so IsSelectionLockedCoerce runs on each set before
            // IsSelectionLockedPropertyChanged sees the final value.
            IsSelectionLockedProperty = DependencyProperty.Register(
                    "IsSelectionLocked",
                    typeof(bool),
                    typeof(ExtendedDataGrid),
                    new FrameworkPropertyMetadata(
                        false,
                        IsSelectionLockedPropertyChanged,
                        IsSelectionLockedCoerce
                        ));


            // Read before the IsReadOnly override further down, so it still holds the metadata
            // inherited from DataGrid, including the coerce callback that the override replaces.
            _originalIsReadOnlyPropertyMetadata = DataGrid.IsReadOnlyProperty.GetMetadata(typeof(ExtendedDataGrid));

            // ViewMode starts in the Text display mode.
            ViewModeProperty = DependencyProperty.Register("ViewMode", typeof(DisplayDataMode), typeof(ExtendedDataGrid), new FrameworkPropertyMetadata(DisplayDataModesAvailablesBase.Text));
            // Holds ImageWithSmallSize as a bindable value with no callback, so XAML can reference
            // that mode through the grid.
            ImageWithSmallSizeConstProperty = DependencyProperty.Register("ImageWithSmallSizeConst", typeof(DisplayDataMode), typeof(ExtendedDataGrid), new FrameworkPropertyMetadata(DisplayDataModesAvailablesBase.ImageWithSmallSize));

            DebugModeProperty = DependencyProperty.Register("DebugMode", typeof(bool), typeof(ExtendedDataGrid), new UIPropertyMetadata(false, OnDebugModePropertyChanged));

            // IsSettingsColumnFormVisible defaults to true and its changes are routed to a
            // handler.
            IsSettingsColumnFormVisibleProperty = DependencyProperty.Register("IsSettingsColumnFormVisible", typeof(bool), typeof(ExtendedDataGrid), new UIPropertyMetadata(true, IsSettingsColumnFormVisiblePropertyChanged));

            // Defaults to Collapsed. The coerce callback runs on every evaluation and can adjust
            // the value before ColumnsSettingsVisibilityPropertyChanged sees it.
            ColumnsSettingsVisibilityProperty = DependencyProperty.Register("ColumnsSettingsVisibility", typeof(Visibility), typeof(ExtendedDataGrid), new UIPropertyMetadata(Visibility.Collapsed, ColumnsSettingsVisibilityPropertyChanged, ColumnsSettingsVisibilityPropertyCoerce));

            IsGroupedTypingEnabledProperty = DependencyProperty.Register("IsGroupedTypingEnabled", typeof(bool), typeof(ExtendedDataGrid), new UIPropertyMetadata(true, IsGroupedTypingEnabled_PropertyChanged));

            // Defaults to true. CurrentRowInSelection_CoerceValue can alter the effective value,
            // and the change callback fires only when the coerced result differs.
            CurrentRowInSelectionProperty = DependencyProperty.Register("CurrentRowInSelection", typeof(bool), typeof(ExtendedDataGrid), new UIPropertyMetadata(true, CurrentRowInSelection_PropertyChanged, CurrentRowInSelection_CoerceValue));

            // Static command field reset to null at type initialization.
            _copyPreviousDataCommand = null;

            // Attached, with coerce and change callbacks, so each element it is set on gets its
            // value coerced separately.
            IsMultipleSelectedRowProperty = DependencyProperty.RegisterAttached(
                "IsMultipleSelectedRow", typeof(bool), typeof(ExtendedDataGrid),
                new FrameworkPropertyMetadata(false, IsMultipleSelectedRow_PropertyChanged, IsMultipleSelectedRow_PropertyCoerce));

            IsBackgroundModifiedOnReadOnlyProperty = DependencyProperty.Register("IsBackgroundModifiedOnReadOnly", typeof(bool), typeof(ExtendedDataGrid), new UIPropertyMetadata(true));

            // Attached flag with default false and no callback; it is only stored per element.
            IsDataGridRowDetailKeyboardFocusWithinProperty = DependencyProperty.RegisterAttached(
                "IsDataGridRowDetailKeyboardFocusWithin", typeof(bool), typeof(ExtendedDataGrid),
                new UIPropertyMetadata(false));

#pragma warning restore 612,618

            // Default false with no callback, like the EnterLikeTab and CanNavigateColumnsHeaders
            // flags below.
            IsGroupDescriptionPreviewEnabledProperty = DependencyProperty.Register(
                    "IsGroupDescriptionPreviewEnabled",
                  typeof(bool),
                  typeof(ExtendedDataGrid),
                  new UIPropertyMetadata(false));


            EnterLikeTabProperty = DependencyProperty.Register(
                "EnterLikeTab",
                typeof(bool),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(false));

            CanNavigateColumnsHeadersProperty = DependencyProperty.Register(
                "CanNavigateColumnsHeaders",
                typeof(bool),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(false));

            // Typed bool?, so it can hold true, false or null. The boxed false default is accepted
            // because a bool converts to bool?.
            IsSelectedAllProperty = DependencyProperty.Register(
                "IsSelectedAll",
                typeof(bool?),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(false, IsSelectedAll_PropertyChanged));

            // Reflection reaches non-public instance properties of the base DataGrid. GetProperty
            // returns null if the property does not exist under that name, so both fields can be
            // null.
            _hasCellValidationError = typeof(Microsoft.Windows.Controls.DataGrid).GetProperty("HasCellValidationError", BindingFlags.NonPublic | BindingFlags.Instance);
            _piCurrentCellContainer = typeof(Microsoft.Windows.Controls.DataGrid).GetProperty("CurrentCellContainer", BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);


            // CanUserGroupColumns defaults to true with no callback.
            CanUserGroupColumnsProperty = DependencyProperty.Register(
                "CanUserGroupColumns",
                typeof(bool),
                typeof(ExtendedDataGrid),
                new FrameworkPropertyMetadata(true));

            // Defaults to false; OnCanUserFilterColumnsPropertyChanged handles later changes.
            CanUserFilterColumnsProperty = DependencyProperty.Register(
                "CanUserFilterColumns",
                typeof(bool),
                typeof(ExtendedDataGrid),
                new FrameworkPropertyMetadata(false, OnCanUserFilterColumnsPropertyChanged));
            // Int count that starts at 0; it has no callback.
            RealSelectedItemsCountProperty = DependencyProperty.Register("RealSelectedItemsCount", typeof(int), typeof(ExtendedDataGrid), new UIPropertyMetadata(0));

            // Converter instances created once and shared by every grid through these static
            // members.
            WidthWithColspanConverter = new ExtendedDataGridSynchronizationWidthWithColspanConverter();
            WidthWithoutColspanConverter = new ExtendedDataGridSynchronizationWidthWithoutColspanConverter();
            ColumnVisibilityConverter = new ExtendedDataGridSynchronizationVisibilityConverter();



            // Nullable with a null default. The coerce callback can replace the value before
            // IsCaptionVisiblePropertyChanged runs.
            IsCaptionVisibleProperty = DependencyProperty.Register("IsCaptionVisible", typeof(bool?), typeof(ExtendedDataGrid), new PropertyMetadata(null, new PropertyChangedCallback(IsCaptionVisiblePropertyChanged), new CoerceValueCallback(IsCaptionVisiblePropertyCoerce)));


            // Defaults to false; DisplayAlternatingRow_PropertyChanged reacts when it changes.
            DisplayAlternatingRowProperty = DependencyProperty.Register(
                "DisplayAlternatingRow",
                typeof(bool),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(false, DisplayAlternatingRow_PropertyChanged));

            // MasterDataGrid holds a string, while MasterDataGridObject just below holds an
            // ExtendedDataGrid reference. Each has its own change callback.
            MasterDataGridProperty = DependencyProperty.Register(
                "MasterDataGrid",
                typeof(string),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(null, MasterDataGridPropertyChanged));

            MasterDataGridObjectProperty = DependencyProperty.Register(
                "MasterDataGridObject",
                typeof(ExtendedDataGrid),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(null, MasterDataGridObjectPropertyChanged));

            // Starts at MasterDataGridSynchronizationOptions.None;
            // MasterDataGridOptionsPropertyChanged runs when the options change.
            MasterDataGridOptionsProperty = DependencyProperty.Register(
                "MasterDataGridOptions",
                typeof(MasterDataGridSynchronizationOptions),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(MasterDataGridSynchronizationOptions.None, MasterDataGridOptionsPropertyChanged)
            );


            // Attached double? with a null default, so a column that never had it set reads null
            // rather than a number.
            InternalWidthOnColumnProperty = DependencyProperty.RegisterAttached(
                "InternalWidthOnColumn",
                typeof(double?),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(null, InternalWidthOnColumnPropertyChanged));


            // Attached with default -1, a value that no valid non-negative display index can
            // equal. InternalDisplayIndexOnColumnPropertyChanged fires only when a different value
            // is set.
            InternalDisplayIndexOnColumnProperty = DependencyProperty.RegisterAttached(
                "InternalDisplayIndexOnColumn",
                typeof(int),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(-1, InternalDisplayIndexOnColumnPropertyChanged));

            // The default is written 0.0 because Register requires the default to match the
            // property type exactly; a plain 0 (an int) would throw. The trailing null means no
            // validate callback.
            MasterDataGridFirstColumnDeltaProperty = DependencyProperty.Register("MasterDataGridFirstColumnDelta", typeof(double), typeof(ExtendedDataGrid), new UIPropertyMetadata(0.0), null);

            // Attached int that defaults to 1, so an element without an explicit span reads 1.
            ColumnSpanProperty = DependencyProperty.RegisterAttached(
                "ColumnSpan", typeof(int), typeof(ExtendedDataGrid),
                new UIPropertyMetadata(1));


            // Header and footer descriptions default to null, and each has its own change
            // callback.
            HeaderDescriptionProperty = DependencyProperty.Register(
                "HeaderDescription",
                typeof(ExtendedDataGridHeaderDescription),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(null, HeaderDescriptionPropertyChanged));

            FooterDescriptionProperty = DependencyProperty.Register(
                "FooterDescription",
                typeof(ExtendedDataGridFooterDescription),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(null, FooterDescriptionPropertyChanged));

            // Starts at 0; GroupDescriptionsCountPropertyChanged runs on each change of the stored
            // count.
            GroupDescriptionsCountProperty = DependencyProperty.Register(
                "GroupDescriptionsCount",
                typeof(int),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(0, GroupDescriptionsCountPropertyChanged));

            // Defaults to RightType.Allowed, with ActionsOnGroupsRightTypePropertyChanged reacting
            // to changes.
            ActionsOnGroupsRightTypeProperty = DependencyProperty.Register(
                "ActionsOnGroupsRightType",
                typeof(RightType),
                typeof(ExtendedDataGrid),
                new PropertyMetadata(RightType.Allowed, ActionsOnGroupsRightTypePropertyChanged));

            // DisplayGroupsCounter defaults to true with no callback.
            DisplayGroupsCounterProperty = DependencyProperty.Register(
                "DisplayGroupsCounter",
                typeof(bool),
                typeof(ExtendedDataGrid),
                new FrameworkPropertyMetadata(true));

            // NavigateOnMouseWheel and AutoExpandGroups both default to false with no callbacks.
            NavigateOnMouseWheelProperty = DependencyProperty.Register("NavigateOnMouseWheel", typeof(bool), typeof(ExtendedDataGrid), new UIPropertyMetadata(false));

            AutoExpandGroupsProperty = DependencyProperty.Register("AutoExpandGroups", typeof(bool), typeof(ExtendedDataGrid), new UIPropertyMetadata(false));

            #region Information block associé

            // The default is copied from DataInformationBlock's own registered default, so the
            // grid's default text matches the block's until someone sets it.
            InformationDataChangeButtonTextProperty = DependencyProperty.Register(
                "InformationDataChangeButtonText",
                typeof(string),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(
                    DataInformationBlock.DataChangeButtonTextProperty.DefaultMetadata.DefaultValue));

            // Same pattern for the filter-change button text: the default is taken from
            // DataInformationBlock's default metadata at type initialization.
            InformationFilterChangeButtonTextProperty = DependencyProperty.Register(
                "InformationFilterChangeButtonText",
                typeof(string),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(
                    DataInformationBlock.FilterChangeButtonTextProperty.DefaultMetadata.DefaultValue));




            // The display mode default is likewise read from
            // DataInformationBlock.DisplayModeProperty's default metadata.
            InformationDisplayModeProperty = DependencyProperty.Register(
                "InformationDisplayMode",
                typeof(DataInformationBlockDisplayMode),
                typeof(ExtendedDataGrid),
                new UIPropertyMetadata(
                    DataInformationBlock.DisplayModeProperty.DefaultMetadata.DefaultValue));

            #endregion

            // Static name string assigned once at type initialization.
            SettingActionName = "SettingAction";

            // Registered without metadata, so the default is null and nothing reacts to changes.
            ReadOnlyBackgroundColorProperty = DependencyProperty.Register("ReadOnlyBackgroundColor", typeof(Brush), typeof(ExtendedDataGrid));
            // DataGrid

            Type type = typeof(ExtendedDataGrid);


            // With Local mode, Tab first cycles through tab indexes inside the grid's subtree and
            // then continues past the grid.
            System.Windows.Input.KeyboardNavigation.TabNavigationProperty.OverrideMetadata(typeof(ExtendedDataGrid), new FrameworkPropertyMetadata(KeyboardNavigationMode.Local));

            // Saved before the override just below. That override supplies its own coerce
            // callback, which replaces the inherited one instead of chaining to it, so this is the
            // only remaining reference to the base coercion.
            SelectedItemCoerceValueCallback = Selector.SelectedItemProperty.GetMetadata(type).CoerceValueCallback;

            // Change callbacks from this override are combined with the inherited ones, while
            // SelectedItem_PropertyCoerce becomes the only coerce callback for this type.
            Selector.SelectedItemProperty.OverrideMetadata(
                    type,
                    new FrameworkPropertyMetadata(
                        null,
                        SelectedItem_PropertyChanged,
                        SelectedItem_PropertyCoerce
                    )
                );

            // A class binding applies to every ExtendedDataGrid. OnCanExecuteSelectAll decides
            // availability and OnExecutedSelectAll runs the command.
            CommandManager.RegisterClassCommandBinding(type, new CommandBinding(
                    DataGrid.SelectAllCommand,
                    OnExecutedSelectAll,
                    OnCanExecuteSelectAll
                )
            );

            // Only a coerce callback is set here, so the default value and change callbacks stay
            // as inherited while InternalItemsSourceCoerce can adjust each assigned source.
            ItemsControl.ItemsSourceProperty.OverrideMetadata(
                    type,
                    new FrameworkPropertyMetadata { CoerceValueCallback = InternalItemsSourceCoerce }
                );

            // VisibilityChanged is merged with UIElement's change callback and runs for each
            // visibility change of a grid.
            UIElement.VisibilityProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(new PropertyChangedCallback(VisibilityChanged)));

            // Columns are not generated from the items by default, so a grid without declared
            // columns shows none.
            DataGrid.AutoGenerateColumnsProperty.OverrideMetadata(type, new FrameworkPropertyMetadata { DefaultValue = false });

            // Defaults to true, and IsSynchronizedWithCurrentItemCoerce can change the effective
            // value.
            Selector.IsSynchronizedWithCurrentItemProperty.OverrideMetadata(
                type,
                new FrameworkPropertyMetadata
                {
                    DefaultValue = true,
                    CoerceValueCallback = IsSynchronizedWithCurrentItemCoerce,
                }
            );

            // Captured before the override below, so it holds the inherited SelectionMode
            // metadata. The instance constructor calls its change callback, and the "as" cast
            // yields null if the metadata is not a FrameworkPropertyMetadata.
            SelectionModePropertyMetadata = DataGrid.SelectionModeProperty.GetMetadata(type) as FrameworkPropertyMetadata;

            // The default becomes Single for this type, and SelectionMode_PropertyChanged joins
            // the change callbacks.
            DataGrid.SelectionModeProperty.OverrideMetadata(
                type,
                new FrameworkPropertyMetadata(DataGridSelectionMode.Single, SelectionMode_PropertyChanged));

            // Skipped in the designer. At run time the static handler is attached to the
            // process-wide InputManager once per type, so it sees input for every window, not just
            // one grid.
            if (!DesignModeHelper.IsInDesignMode)
            {
                // The handler is static and never detached here, so it stays attached for the life
                // of the process.
                InputManager.Current.PreProcessInput += new PreProcessInputEventHandler(Current_PreProcessInput);
            }

            // AddOwner lets columns and column groups, which are not FrameworkElements, carry a
            // DataContext value under the same property.
            FrameworkElement.DataContextProperty.AddOwner(typeof(DataGridColumn));
            FrameworkElement.DataContextProperty.AddOwner(typeof(ExtendedDataGridColumnGroup));
            // Inherits makes the grid's DataContext flow to descendants, and OnDataContextChanged
            // runs when it changes.
            FrameworkElement.DataContextProperty.OverrideMetadata(
                typeof(ExtendedDataGrid),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.Inherits,
                    OnDataContextChanged));

            // The new coerce callback replaces the inherited one; the metadata saved earlier still
            // exposes the original.
            DataGrid.IsReadOnlyProperty.OverrideMetadata(typeof(ExtendedDataGrid),
                new FrameworkPropertyMetadata(
                    new PropertyChangedCallback(IsReadOnlyPropertyChangedCallback),
                    new CoerceValueCallback(IsReadOnlyPropertyCoerceCallback)
                    ));

            // Overridden for DataGridCell itself, so the callback runs for every DataGridCell in
            // the application, including cells of grids of other types.
            DataGridCell.ContentProperty.OverrideMetadata(typeof(DataGridCell),
                new FrameworkPropertyMetadata(new PropertyChangedCallback(InternalDataGridCellContentChanged)));

            // Also registered for DataGridCell rather than the grid, so each cell's source
            // read-only changes reach this handler.
            UIElementUtils.SourceIsReadOnlyProperty.OverrideMetadata(typeof(DataGridCell),
                new FrameworkPropertyMetadata(
                    new PropertyChangedCallback(InternalDataGridCellSourceIsReadOnlyChanged)));

            // The grid's read-only helper starts false, with a change callback and a coerce step.
            UIElementUtils.IsReadOnlyHelperProperty.OverrideMetadata(type,
             new FrameworkPropertyMetadata(
                 false,
                 new PropertyChangedCallback(OnIsReadOnlyPropertyChanged),
                 new CoerceValueCallback(OnIsReadOnlyPropertyCoerce)));

            // IsTabStop keeps its true default while the shared UIElementUtils coerce decides the
            // effective value. Columns get the same treatment further down.
            Control.IsTabStopProperty.OverrideMetadata(type,
                new FrameworkPropertyMetadata(
                        true,
                        null,
                        new CoerceValueCallback(UIElementUtils.IsTabStopCoerceUsedInOverideMetadata)
                        )
            );

            // Columns get their own read-only handlers, separate from the grid's, with default
            // false.
            UIElementUtils.IsReadOnlyHelperProperty.OverrideMetadata(typeof(DataGridColumn),
                new FrameworkPropertyMetadata(
                    false,
                    new PropertyChangedCallback(OnIsReadOnlyColumnPropertyChanged),
                    new CoerceValueCallback(OnIsReadOnlyColumnPropertyCoerce)
                    ));

            Control.IsTabStopProperty.OverrideMetadata(typeof(DataGridColumn),
                new FrameworkPropertyMetadata(
                        true,
                        null,
                        new CoerceValueCallback(UIElementUtils.IsTabStopCoerceUsedInOverideMetadata)
                        )
            );

            // Row resizing is off by default, and changes call
            // OnNotifyColumnAndColumnHeaderPropertyChanged.
            DataGrid.CanUserResizeRowsProperty.OverrideMetadata(type,
                new FrameworkPropertyMetadata(false, OnNotifyColumnAndColumnHeaderPropertyChanged));


            // Read from the base DataGrid type, not from this type, so it keeps the base metadata
            // even after the override below.
            _canUserAddRowsPropertyMetadata = DataGrid.CanUserAddRowsProperty.GetMetadata(typeof(Microsoft.Windows.Controls.DataGrid)) as FrameworkPropertyMetadata;

            // Defaults to true here. CanUserAddRows_PropertyCoerce can lower the effective value,
            // and CanUserAddRows_PropertyChanged sees the result.
            DataGrid.CanUserAddRowsProperty.OverrideMetadata(
                type,
                new FrameworkPropertyMetadata(
                        true,
                        new PropertyChangedCallback(CanUserAddRows_PropertyChanged),
                        new CoerceValueCallback(CanUserAddRows_PropertyCoerce)
                    )
            );

            // Scroll offset and frozen column count keep their 0 defaults and gain notification
            // callbacks.
            DataGrid.HorizontalScrollOffsetProperty.OverrideMetadata(type,
                new FrameworkPropertyMetadata(0.0, OnNotifyHorizontalOffsetPropertyChanged));

            DataGrid.FrozenColumnCountProperty.OverrideMetadata(type,
                new FrameworkPropertyMetadata(0, OnNotifyFrozenColumnCountChanged));

            DataGrid.RowHeaderWidthProperty.OverrideMetadata(
                type,
                new FrameworkPropertyMetadata(null, RowHeaderWidth_Coerce));

            // OnIsDevModePropertyChanged runs when the dev-mode flag changes on a grid.
            DevModeHelper.IsDevModeProperty.OverrideMetadata(
                type,
                new FrameworkPropertyMetadata(OnIsDevModePropertyChanged));

            // IsLoadingFormatStateChanged runs when format-state loading starts or ends on a grid.
            FormatStateBehaviorBase.IsLoadingFormatStateProperty.OverrideMetadata(type,
                new UIPropertyMetadata(new PropertyChangedCallback(IsLoadingFormatStateChanged)));


            // For columns, the visibility used with RightType.None defaults to Collapsed.
            FunctionManager.DefaultVisibilityWithRightTypeNoneProperty.OverrideMetadata(typeof(DataGridColumn),
                new FrameworkPropertyMetadata(Visibility.Collapsed));

            // Event handler
            EventManager.RegisterClassHandler(typeof(DataGridCell), UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(HandleDoubleClick), true);
            // The right button goes to the same HandleDoubleClick handler as the left button on
            // the line above. With handledEventsToo set to true, both still run when another
            // handler already marked the event handled.
            EventManager.RegisterClassHandler(typeof(DataGridCell), UIElement.MouseRightButtonDownEvent, new MouseButtonEventHandler(HandleDoubleClick), true);
            // MouseUp reaches OnAnyMouseUpThunk even when it is already handled, for every grid.
            EventManager.RegisterClassHandler(type, UIElement.MouseUpEvent, new MouseButtonEventHandler(OnAnyMouseUpThunk), true);
        } // Constructor

        #endregion Constructor

        #region Private fields

        /// <summary>
        /// Per-instance state; starts true for a newly created grid.
        /// </summary>
        private bool _isFirstTimeLoaded = true;
        /// <summary>
        /// A set, so a row-details element that is added twice is stored once.
        /// </summary>
        private readonly HashSet<FrameworkElement> _rowDetailsLoaded = new HashSet<FrameworkElement>();
        #region _allowUpdateSourceFromFocusedElement

        private bool _allowUpdateSourceFromFocusedElement = true;

        #endregion _allowUpdateSourceFromFocusedElement


        #region _itemsPropertyChanged

        /// <summary>
        /// A list, unlike the sets here, so the same item can appear more than once.
        /// </summary>
        private readonly List<INotifyPropertyChanged> _itemsPropertyChanged = new List<INotifyPropertyChanged>();

        #endregion _itemsPropertyChanged



        #region _needScrollIntoView

        private bool _needScrollIntoView = true;

        #endregion _needScrollIntoView


        /// <summary>
        /// Starts at -1, which no real scroll offset (always 0 or more) can equal.
        /// </summary>
        private double verticalOffset = -1;

        #region _columnsByName

        /// <summary>
        /// Keys must be unique, so adding a second column under an existing name through Add
        /// throws.
        /// </summary>
        private readonly Dictionary<string, DataGridColumn> _columnsByName = new Dictionary<string, DataGridColumn>();

        #endregion _columnsByName



        #region _beginEditStateKeeper

        /// <summary>
        /// Owned by this grid; one keeper per instance.
        /// </summary>
        private readonly BeginEditCellStateKeeper _beginEditStateKeeper = new BeginEditCellStateKeeper();

        #endregion _beginEditStateKeeper


        #region _startNavigateTime

        /// <summary>
        /// Null until a navigation start time is recorded.
        /// </summary>
        private DateTime? _startNavigateTime = null;

        #endregion _startNavigateTime


        #region _realSelectedItems

        /// <summary>
        /// Selected items are held in a set, so items that compare equal through Equals and
        /// GetHashCode count once.
        /// </summary>
        private readonly HashSet<object> _realSelectedItems = new HashSet<object>();

        #endregion _realSelectedItems


        #region _step

        /// <summary>
        /// Starts at 1.
        /// </summary>
        private int _step = 1;

        #endregion _step


        #region _specificStatesOfGroups

        /// <summary>
        /// Keyed by the group object, so a group's stored expansion action is found through that
        /// object's equality.
        /// </summary>
        private readonly Dictionary<object, ExpandedUnitAction> _specificStatesOfGroups = new Dictionary<object, ExpandedUnitAction>();

        #endregion _specificStatesOfGroups


        #region _contextualMenuBuilder

        /// <summary>
        /// One menu builder per grid, created with the instance.
        /// </summary>
        private readonly ContextualMenuBuilder _contextualMenuBuilder = new ContextualMenuBuilder();

        #endregion _contextualMenuBuilder

        #endregion Private fields

        #region Instance constructor

        /// <summary>
        /// Runs after the static constructor, so the captured metadata and the overrides already
        /// exist.
        /// </summary>
        public ExtendedDataGrid()
        {
            // A default changed through OverrideMetadata raises no change notification. So the
            // inherited callback is invoked by hand, with the old value taken from
            // SelectionModeProperty.DefaultMetadata and the new value from this type's default set
            // by the override. This call dereferences the metadata captured in the static
            // constructor.
            SelectionModePropertyMetadata.PropertyChangedCallback(
                this,
                new DependencyPropertyChangedEventArgs(
                    DataGrid.SelectionModeProperty,
                    DataGrid.SelectionModeProperty.DefaultMetadata.DefaultValue,
                    DataGrid.SelectionModeProperty.GetMetadata(this).DefaultValue));

            // The command has no input gestures: an empty array is passed.
            _openSettingCommand = new DelegateCommand(new Action<object>(OpenSettingCommand_Executed), new IExtendedInputGesture[0]);

            // Read through Application.Current.Resources, so the style is found only in
            // application-level resources, not in the grid's own or its ancestors' resources.
            GroupStyle.Add((GroupStyle)Application.Current.Resources["DataGridGroupDescriptionsHeaderStyle"]);

            // Subscribed before the group collections are created, so column changes are already
            // observed at that point.
            Columns.CollectionChanged += new NotifyCollectionChangedEventHandler(Columns_CollectionChanged);

            // All three synchronization modes start off for each new grid.
            _isColumnSynchronisationEnabled = false;
            _isScrollSynchronisationEnabled = false;
            _isCollectionViewSynchronisationEnabled = false;

            // Both collections receive this grid as their owner.
            _groupDescriptions = new ExtendedDataGridGroupDescriptionCollection(this);
            _columnGroups = new ExtendedDataGridColumnGroupCollection(this);

            // Instance-level load handlers, attached once per grid.
            Loaded += new RoutedEventHandler(ExtendedDataGrid_Loaded);
            Unloaded += new RoutedEventHandler(ExtendedDataGrid_Unloaded);

            ((INotifyCollectionChanged)Items.SortDescriptions).CollectionChanged += new NotifyCollectionChangedEventHandler(SortDescription_CollectionChanged);
            // GroupDescriptions raises CollectionChanged publicly. The SortDescriptions event on
            // the line above is reached only through the INotifyCollectionChanged cast.
            Items.GroupDescriptions.CollectionChanged += new NotifyCollectionChangedEventHandler(GroupDescriptions_CollectionChanged);

            // Runs the coerce step for RowHeaderWidth once the instance is set up; otherwise
            // coercion runs only when the value or its sources change.
            CoerceValue(DataGrid.RowHeaderWidthProperty);
        }

        #endregion Instance constructor

    } // DataGrid ExtendedDataGrid class
} 
