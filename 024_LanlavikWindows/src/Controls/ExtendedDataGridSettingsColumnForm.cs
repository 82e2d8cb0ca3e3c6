/*
 * Builds and runs a modal settings window for an ExtendedDataGrid with up to three tabs: which
 * columns are shown and in what visual order, multi-column sorting, and grouping by at most four
 * columns. In OnApplyTemplate the nested SettingExtendedModule loads a SettingExtended entity from
 * the grid's format state, and each tab's internal grid binds to that entity's ColumnsVisibility,
 * SortedColumns or GroupedColumns view. The up and down buttons swap order values between
 * neighbouring rows, and the lookup columns build their choice lists from the same entity. Closing
 * with OK writes the edited values back into the format state and reapplies it to the grid; any
 * other result restores the order values saved at load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Lanlavik.Windows.Controls.Internal;
using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;


using Lanlavik.Data.FormatState;
using Lanlavik.Data.FormatState.Internal;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls.Lookups;
using Lanlavik.Windows.Lookups.LookupKinds;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Rights;

using Base = Lanlavik.ComponentModel;
using Data = Lanlavik.Data;
using Diagnostics = Lanlavik.Diagnostics;
using Input = System.Windows.Input;
using Query = Lanlavik.Data.Query;
using Windows = Lanlavik.Windows;
using WindowsControls = Lanlavik.Windows.Controls;
using WindowsData = Lanlavik.Windows.Data;
using WindowsInput = Lanlavik.Windows.Input;
using DataGridCellInfo = Microsoft.Windows.Controls.DataGridCellInfo;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;
using DataGridLength = Microsoft.Windows.Controls.DataGridLength;
using DataGridLengthUnitType = Microsoft.Windows.Controls.DataGridLengthUnitType;
using DataGridRow = Microsoft.Windows.Controls.DataGridRow;
using DataGridRowDetailsVisibilityMode = Microsoft.Windows.Controls.DataGridRowDetailsVisibilityMode;

namespace Lanlavik.Windows.Controls
{
    #region Class

    /// <summary>
    /// Formulaire de paramètrage des colonnes du DataGrid
    /// </summary>
    internal partial class ExtendedDataGridSettingsColumnForm : Windows.UIFormBase
    {
        #region Fields

        /// <summary>
        /// Upper limit on grouped columns. IsMaxGroupedColumns compares against it to switch the
        /// Append tooltip and to disable the Append command, and
        /// GroupedColumnsProperty_PreviewAddItem refuses a new row once the list already holds this
        /// many.
        /// </summary>
        private const int MaxGroupedColumn = 4;

        /// <summary>
        /// Extra settings shared with the InitSettings and BeforeApplySettings subscribers. They
        /// are built from the module's current entity in OnApplyTemplate, then read and updated
        /// again by the Closed handler when the dialog ends with OK.
        /// </summary>
        private DatagridSettings _userSettings;

        // DataGrid initial 
        private ExtendedDataGrid _extendedDataGridParent;

        // Datagrid ItemsControl
        private readonly ItemsControl _parent;

        // TabControl Principal
        private ExtendedTabControl _xTabControl;

        // Onglet colonnes Affichées
        private ExtendedTabItem _xVisibilityTab;


        // Onglet colonnes triées
        private ExtendedTabItem _xSortingTab;

        // Onglet colonnes regroupées
        private ExtendedTabItem _xGroupTab;

        // DataGrid des colonnes par ordre de tri
        private ExtendedDataGrid _xSortedColumns;

        // DataGrid des colonnes par ordre de regroupement
        private ExtendedDataGrid _xGroupedColumns;

        // DataGrid des colonnes à afficher
        private ExtendedDataGrid _xColumns;

        //format de la datagrille
        private Lanlavik.Data.FormatState.ExtendedDataGridFormatState _datagridformat;

        
        #endregion

        #region Accessors

        /// <summary>
        /// Retourne le comportement par défaut du redimenssionement de la fenêtre
        /// </summary>
        /// <value>
        /// Retourne <c>false</c>
        /// </value>
        public override bool IsScrollableDefault { get { return false; } }

        #endregion

        #region Commands

        /// <summary>
        /// Commande permettant de modifier l'ordre du datagrid actif
        /// </summary>
        /// <value>
        /// Retourne <see cref="UIDelegateCommand{T}"/>
        /// </value>
        private UIDelegateCommand<ExtendedDataGrid> ButtonUpCommand
        {
            // Created on first use and then cached, so every Up button built by
            // NewInternalDockPanel shares this one command. The grid to act on arrives as the
            // command parameter, and CanExecute goes through CheckIfLinesCanSwitch with -1.
            get
            {
                if (_buttonUpCommand == null)
                {
                    _buttonUpCommand = new UIDelegateCommand<ExtendedDataGrid>("ButtonUp", typeof(ExtendedDataGridSettingsColumnForm), ButtonUp_Executed, ButtonUp_CanExecute);
                }
                return _buttonUpCommand;

            }
        }

        private UIDelegateCommand<ExtendedDataGrid> _buttonUpCommand;

        /// <summary>
        /// Commande permettant de modifier l'ordre du datagrid actif
        /// </summary>
        /// <value>
        /// Retourne <see cref="UIDelegateCommand{T}"/>
        /// </value>
        private UIDelegateCommand<ExtendedDataGrid> ButtonDownCommand
        {
          // Same lazy, shared pattern as ButtonUpCommand, using +1 as the index step for both
          // CanExecute and Execute.
          get
          {
              if (_buttonDownCommand == null)
                  _buttonDownCommand = new UIDelegateCommand<ExtendedDataGrid>("ButtonDown", typeof(ExtendedDataGridSettingsColumnForm), ButtonDown_Executed, ButtonDown_CanExecute);
              return _buttonDownCommand;
          }
        }
        private UIDelegateCommand<ExtendedDataGrid> _buttonDownCommand;

        #endregion
        #region Module

        /// <summary>
        /// Creates the module on first access, stores it in the base InternalModule slot and casts
        /// it back. Every member that uses _module goes through this getter, so the module already
        /// exists before OnApplyTemplate calls Load.
        /// </summary>
        private SettingExtendedModule _module
        {
            get
            {
                if (InternalModule == null)
                    InternalModule = new SettingExtendedModule();
                return (SettingExtendedModule)InternalModule;
            }
        }

        /// <summary>
        /// Créé une instance d'un datagrid interne au formulaire
        /// </summary>
        /// <returns><see cref="ExtendedDataGrid"/></returns>
        private static ExtendedDataGrid _newInternalDataGrid()
        {
            // All three internal grids share these settings. Users cannot add, delete or sort rows
            // until a tab turns adding and deleting back on. Row and column virtualization are
            // off, so a row container exists for every item;
            // GetCurrentDataGridInDisplayedColumnsTabBySelectedItem needs those rows to reach each
            // row's details grid.
            ExtendedDataGrid dataGrid = new ExtendedDataGrid
                                            {
                                                Uid = "PART_InternalDataGrid",
                                                HorizontalAlignment = HorizontalAlignment.Stretch,
                                                VerticalAlignment = VerticalAlignment.Stretch,
                                                VerticalScrollBarVisibility = ScrollBarVisibility.Visible,
                                                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                                                CanUserAddRows = false,
                                                CanUserDeleteRows = false,
                                                CanUserResizeRows = false,
                                                CanUserSortColumns = false,
                                                CanUserResizeColumns = true,
                                                MinHeight = 100,
                                                CanDeferredIndexing = false,
                                                EnableColumnVirtualization = false,
                                                EnableRowVirtualization = false
                                            };
            return dataGrid;
        }
        #endregion
        #region Events

        /// <summary>
        /// Raised once in OnApplyTemplate after the module has loaded, so handlers can adjust
        /// _userSettings before Flush runs.
        /// </summary>
        public event EventHandler<SettingsInitializationEventArgs> InitSettings;
        /// <summary>
        /// Raised only on an OK close, between reading _userSettings and updating them, so handler
        /// changes are included in the update.
        /// </summary>
        public event EventHandler<SettingsFormBeforeApplyEventArgs> BeforeApplySettings;
        /// <summary>
        /// Raised only on an OK close, after the new format state has been set on the parent
        /// control.
        /// </summary>
        public event EventHandler<SettingsFormAfterApplyEventArgs> AfterApplySettings;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ExtendedDataGridSettingsColumnForm"/>
        /// </summary>
        /// <param name="parent">Datagrid passé en paramètre nécessaire pour l'initialisation des items</param>
        public ExtendedDataGridSettingsColumnForm(ExtendedDataGrid parent)
        {
            // When the grid sits inside a DisplayDataItemsControl template, the format state is
            // read from, and later written to, that templated parent instead of the grid itself.
            // _extendedDataGridParent always keeps the grid, which is still used for column
            // lookups and flags.
            DisplayDataItemsControl displayVisibilityColumnForm = parent.TemplatedParent as DisplayDataItemsControl;
            if (displayVisibilityColumnForm != null)
                _parent = displayVisibilityColumnForm;
            else
                _parent = parent;

            _extendedDataGridParent = parent;

            // The behavior returned for _parent is cast directly, so the factory must return an
            // ExtendedDataGridFormatState for this control; the Closed handler writes this same
            // object back.
            _datagridformat = (ExtendedDataGridFormatState)FormatStateBehaviorFactory.GetFormatStateBehavior(_parent);

            // The window can be resized but never shrinks below 450 wide by 300 high; it opens at
            // 450 by 445.
            ResizeMode = System.Windows.ResizeMode.CanResize;
            Height = 445;
            Width = 450;
            MinHeight = 300;
            MinWidth = 450;

        }

        #endregion

        #region Overrides

        /// <summary>
        /// Initialise les datagrids des onglets du formulaire
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public override void OnApplyTemplate()
        {
            // The base template must be applied before the content below replaces it.
            base.OnApplyTemplate();

            // Load has to run first: _userSettings is built from _module.Entity.CurrentItem, which
            // Load has just replaced, and every tab below binds to that same entity.
            _module.Load(_extendedDataGridParent, _datagridformat);
            _userSettings = new DatagridSettings(_module.Entity.CurrentItem);

            // The settings are loaded, InitSettings subscribers get a chance to change them, and
            // Flush is called only after those handlers have run.
            _userSettings.Load();
            if (InitSettings != null)
                InitSettings(this, new SettingsInitializationEventArgs() { DatagridSettings = _userSettings });
            _userSettings.Flush();

            // Each tab gets its own grid instance, so the up and down commands can tell the tabs
            // apart by comparing references with these fields.
            _xGroupedColumns = _newInternalDataGrid();
            _xColumns = _newInternalDataGrid();
            _xColumns.NavigateOnMouseWheel = false;
            _xSortedColumns = _newInternalDataGrid();
            _xTabControl = new ExtendedTabControl();
            _xVisibilityTab = new ExtendedTabItem();
            _xSortingTab = new ExtendedTabItem();
            _xGroupTab = new ExtendedTabItem();

            // The Uid values given to the grids and tabs act as stable identifiers for these
            // parts.
            _xColumns.Uid = "xVisibilityGrid";
            _xColumns.RowDetailsVisibilityMode = DataGridRowDetailsVisibilityMode.Visible;
            _xColumns.NavigateOnMouseWheel = false;
            // Rows appear ordered by VisualOrder, so MoveTo can move a row by swapping the
            // VisualOrder values of two rows instead of moving items in the list.
            _xColumns.Items.SortDescriptions.Add(new SortDescription("VisualOrder", ListSortDirection.Ascending));

            //Headers
            ExtendedDataGridTextColumn headerColumn = new ExtendedDataGridTextColumn();
            headerColumn.Name = "xHeader";
            // OneWay because the header text is for display only; the tooltip shows the longer
            // header of the same row.
            headerColumn.Binding = new Binding(ColumnDatasView.HeaderProperty.Name) { Mode = BindingMode.OneWay };
            BindingOperations.SetBinding(headerColumn, ToolTipService.ToolTipProperty, new Binding("LongHeader"));
            headerColumn.Header = FrameworkResources.Instance.GetString("Controls.ExtendedDatagridSettingColumnFormHeader");
            headerColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
            _xColumns.Columns.Add(headerColumn);

            ExtendedDataGridCheckBoxColumn cbColumn = new ExtendedDataGridCheckBoxColumn();
            cbColumn.Name = "xVisible";
            Lanlavik.Windows.Data.DataLink dl_isVisible = new DataLink("IsVisible");

            // The check box edits the row's IsVisible through a DataLink binding created for this
            // column.
            cbColumn.Binding = dl_isVisible.GetBinding(cbColumn);
            cbColumn.Header = FrameworkResources.Instance.GetString("Controls.ExtendedDatagridSettingColumnFormVisible");
            cbColumn.Width = 85;


            //Gestion du locking visuel quand la colonne est obligatoire.
            DataLink requiredColumnDataLink = new DataLink("IsRequired") { Converter = new IsRequiredToRightTypeConverter() };
            // The converter turns the row's IsRequired flag into the cell's right type.
            // ChangeColumnDatasVisibility separately skips required columns, so the bulk menu
            // actions follow the same rule.
            cbColumn.CellOverrideRightTypeBinding = requiredColumnDataLink.GetBinding(cbColumn);
            _xColumns.Columns.Add(cbColumn);

            // Only when the parent grid has column groups do the rows get a details area for their
            // sub-columns; otherwise the visibility grid stays flat.
            if (_module.HasOverColumn)
            {
                BuildSubColumns();
            }
            //Disposition
            _xTabControl.VerticalAlignment = VerticalAlignment.Stretch;
            _xTabControl.HorizontalAlignment = HorizontalAlignment.Stretch;

            // The visibility grid shows the module's ColumnsVisibility view, which the rights
            // filter and the quick-search predicate both filter.
            _xColumns.ItemsSource = _module.CurrentItem.ColumnsVisibility;

            QueryControl quickSearchT1 = new QueryControl();
            // The quick-search box filters the visibility grid it is attached to.
            quickSearchT1.AttachedDataGrid = _xColumns;

            FilterPlugin filterPlugin = new FilterPlugin();
            // The resolver is the form's DataContext when that object implements IFilterResolver,
            // and null otherwise; filtering runs when a search option changes.
            filterPlugin.Resolver = DataContext as IFilterResolver;
            filterPlugin.Trigger = QueryTrigger.OptionChanged;
            filterPlugin.SetColumnDescriptions(new List<QueryColumnDescription>
                                                   {
                                                    new QueryColumnDescription(headerColumn)
                                                   });
            quickSearchT1.AttachPlugin(filterPlugin);
            quickSearchT1.Operator = Lanlavik.Data.Expressions.OperatorType.Contains;

            // Each menu action gets _xColumns as its parameter, but its handler walks
            // _module.CurrentItem.ColumnsVisibility, sub-columns included, rather than using that
            // parameter.
            ContextMenu visibilityColumnsContextMenu = new ContextMenu();
            visibilityColumnsContextMenu.Items.Add(new Input.Action
            {
                Header = FrameworkResources.Instance.GetString("Controls.SelectAll"),
                Command = new DelegateCommand(VisibilityColumns_SelectedAllCommand_Executed),
                CommandParameter = _xColumns,
                Uid = "DisplayColumnsContextMenu_SelectAll"
            });
            visibilityColumnsContextMenu.Items.Add(new Input.Action
            {
                Header = FrameworkResources.Instance.GetString("Controls.UnselectAll"),
                Command = new DelegateCommand(VisibilityColumns_UnselectedAllCommand_Executed),
                CommandParameter = _xColumns,
                Uid = "DisplayColumnsContextMenu_UnselectAll"
            });
            visibilityColumnsContextMenu.Items.Add(new Input.Action
            {
                Header = FrameworkResources.Instance.GetString("Controls.ReverseSelection"),
                Command = new DelegateCommand(VisibilityColumns_ReverseSelectionCommand_Executed),
                CommandParameter = _xColumns,
                Uid = "DisplayColumnsContextMenu_ReverseSelection"
            });

            _xColumns.ContextMenu = visibilityColumnsContextMenu;
            _xVisibilityTab.Header = FrameworkResources.Instance.GetString("Controls.ExtendedDatagridSettingColumnFormColumnVisibility");
            _xVisibilityTab.Uid = "xVisibilityTab";
            // The search box is docked at the top and added first; the grid panel is added last,
            // so with LastChildFill it takes the remaining space.
            DockPanel parentvisibilityPanel = new DockPanel();
            parentvisibilityPanel.VerticalAlignment = VerticalAlignment.Stretch;
            parentvisibilityPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
            quickSearchT1.VerticalAlignment = VerticalAlignment.Top;
            DockPanel.SetDock(quickSearchT1, Dock.Top);
            parentvisibilityPanel.Children.Add(quickSearchT1);
            parentvisibilityPanel.Children.Add(NewInternalDockPanel(_xColumns));
            parentvisibilityPanel.LastChildFill = true;
            _xVisibilityTab.Content = parentvisibilityPanel;
            _xTabControl.Items.Add(_xVisibilityTab);


            // Collects every sortable leaf column: top-level columns without sub-columns, plus the
            // sortable leaves one level down inside column groups. The sorting tab is only built
            // if at least one exists.
            List<ColumnDatas> sortedColumnDatas = _module.CurrentItem.Entity.ColumnsVisibility.FindAll(item => item.SubColumns == null && item.CanUserSort);

            foreach (ColumnDatas columnDatas in _module.CurrentItem.Entity.ColumnsVisibility)
            {
                if (columnDatas.SubColumns != null)
                {
                    sortedColumnDatas.AddRange(columnDatas.SubColumns.FindAll(i => i.SubColumns == null && i.CanUserSort));
                }
            }

            // The tab also needs the parent grid to allow sorting, so a grid with sorting turned
            // off never shows it.
            if (sortedColumnDatas != null && sortedColumnDatas.Count > 0 && _extendedDataGridParent.CanUserSortColumns)
            {
                DockPanel parentsortingPanel = new DockPanel();
                parentsortingPanel.VerticalAlignment = VerticalAlignment.Stretch;
                parentsortingPanel.HorizontalAlignment = HorizontalAlignment.Stretch;
                //Boutons de case à cocher
                Navigator navigator = new Navigator();
                navigator.Uid = "xNavigator";
                navigator.Buttons = NavigatorButtons.Append | NavigatorButtons.Delete;
                navigator.SetValue(DockPanel.DockProperty, Dock.Top);
                Binding navDataContext = new Binding();
                navDataContext.Mode = BindingMode.OneWay;
                navDataContext.Path = new PropertyPath("CurrentItem.SortedColumns");
                navDataContext.Source = _module;
                navigator.SetBinding(DataContextProperty, navDataContext);
                parentsortingPanel.Children.Add(navigator);

                _xSortedColumns.Uid = "xSortingGrid";
                // The criterion column edits the row's Name through a lookup of kind
                // ColumnFormatStateKind; SortedColumnHeaderColumn_Initialize fills its choices.
                ExtendedDataGridLookupColumn sortedColumnHeaderColumn = new ExtendedDataGridLookupColumn();
                sortedColumnHeaderColumn.Name = "xSortedColumnHeaderColumn";
                sortedColumnHeaderColumn.SelectedKeyBinding = new Binding("Name");
                sortedColumnHeaderColumn.Kind = LookupKindsManager.GetKind("ColumnFormatStateKind");
                sortedColumnHeaderColumn.Header = FrameworkResources.Instance.GetString("Controls.ExtendedDatagridSettingColumnFormSortCriteria");
                sortedColumnHeaderColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
                _xSortedColumns.Columns.Add(sortedColumnHeaderColumn);

                ExtendedDataGridLookupColumn sortedColumnDirectionColumn = new ExtendedDataGridLookupColumn();
                sortedColumnDirectionColumn.Name = "xSortedColumnDirectionColumn";
                // The direction column edits the row's Direction through the SortDirectionKind
                // lookup, in a fixed 100-wide column.
                sortedColumnDirectionColumn.SelectedKeyBinding = new Binding("Direction");
                sortedColumnDirectionColumn.Kind = LookupKindsManager.GetKind("SortDirectionKind");
                sortedColumnDirectionColumn.Header = FrameworkResources.Instance.GetString("Controls.ExtendedDatagridSettingColumnFormSortDirection");
                sortedColumnDirectionColumn.Width = 100;
                _xSortedColumns.Columns.Add(sortedColumnDirectionColumn);

                // The ItemsSource is bound by path through the module, not assigned once, so it
                // follows whatever CurrentItem the module exposes.
                Binding sortingDataContext = new Binding();
                sortingDataContext.Mode = BindingMode.OneWay;
                sortingDataContext.Path = new PropertyPath("CurrentItem.SortedColumns");
                sortingDataContext.Source = _module;
                _xSortedColumns.SetBinding(ItemsControl.ItemsSourceProperty, sortingDataContext);

                // Unlike the defaults from _newInternalDataGrid, this grid lets the user add and
                // remove sort rows.
                _xSortedColumns.CanUserAddRows = true;
                _xSortedColumns.CanUserDeleteRows = true;

                // Rows are shown by SortOrder, so swapping SortOrder values in MoveTo reorders
                // them.
                _xSortedColumns.Items.SortDescriptions.Add(new SortDescription("SortOrder", ListSortDirection.Ascending));

                parentsortingPanel.Children.Add(NewInternalDockPanel(_xSortedColumns));
                parentsortingPanel.LastChildFill = true;
                _xSortingTab.Header = FrameworkResources.Instance.GetString("Controls.ExtendedDatagridSettingColumnFormColumnSorting");
                _xSortingTab.Uid = "xSortingTab";
                _xSortingTab.Content = parentsortingPanel;
                _xTabControl.Items.Add(_xSortingTab);

                // Hooks the lookup's Initialize event for this particular column, so each time the
                // lookup opens its list is rebuilt from the current entity by
                // SortedColumnHeaderColumn_Initialize.
                Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<LookupColumnFormatStateModule, ColumnDatas, EntityViewBase<ColumnDatas>, string, LookupColumnsParams, EntityViewBase<LookupColumnsParams>>.LookupEvents[sortedColumnHeaderColumn].Initialize += SortedColumnHeaderColumn_Initialize;
            }

            // Same collection as for sorting, but filtered on CanUserGroup; the grouping tab also
            // needs CanUserGroupColumns on the parent grid.
            List<ColumnDatas> groupedColumnDatas = _module.CurrentItem.Entity.ColumnsVisibility.FindAll(item => item.SubColumns == null && item.CanUserGroup);

            foreach (ColumnDatas columnDatas in _module.CurrentItem.Entity.ColumnsVisibility)
            {
                if (columnDatas.SubColumns != null)
                {
                    groupedColumnDatas.AddRange(columnDatas.SubColumns.FindAll(i => i.SubColumns == null && i.CanUserGroup));
                }
            }

            if (groupedColumnDatas != null && groupedColumnDatas.Count > 0 && _extendedDataGridParent.CanUserGroupColumns)
            {
                DockPanel parentGroupPanel = new DockPanel();
                parentGroupPanel.VerticalAlignment = VerticalAlignment.Stretch;
                parentGroupPanel.HorizontalAlignment = HorizontalAlignment.Stretch;

                //Boutons de case à cocher
                Navigator navigator = new Navigator();
                navigator.Buttons = NavigatorButtons.Append | NavigatorButtons.Delete;

                // The Append tooltip follows AppendToolTip on the module's current item, which
                // switches to the maximum-reached message once four columns are grouped.
                DataLink appendDataLink = new DataLink("CurrentItem.AppendToolTip");
                appendDataLink.Source = _module;
                Lanlavik.Windows.Data.DataLinkOperations.SetBinding(navigator, Navigator.AppendToolTipProperty, appendDataLink);
                navigator.SetValue(DockPanel.DockProperty, Dock.Top);
                Binding navDataContext = new Binding();
                navDataContext.Mode = BindingMode.OneWay;
                navDataContext.Path = new PropertyPath("CurrentItem.GroupedColumns");
                navDataContext.Source = _module;
                navigator.SetBinding(DataContextProperty, navDataContext);
                parentGroupPanel.Children.Add(navigator);

                _xGroupedColumns.Uid = "xGroupGrid";
                ExtendedDataGridLookupColumn groupedColumnHeaderColumn = new ExtendedDataGridLookupColumn();
                groupedColumnHeaderColumn.Name = "xGroupedColumnHeaderColumn";
                groupedColumnHeaderColumn.SelectedKeyBinding = new Binding("Name");
                groupedColumnHeaderColumn.Kind = LookupKindsManager.GetKind("ColumnFormatStateKind");
                groupedColumnHeaderColumn.Header = FrameworkResources.Instance.GetString("Controls.ExtendedDatagridSettingColumnFormGroupCriteria");
                groupedColumnHeaderColumn.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
                // The criterion cell shows the row's LongHeader as a tooltip;
                // GroupedColumnView.NameProperty_Changed keeps that value in step with the chosen
                // column.
                BindingOperations.SetBinding(groupedColumnHeaderColumn, ToolTipService.ToolTipProperty, new Binding("LongHeader"));
                _xGroupedColumns.Columns.Add(groupedColumnHeaderColumn);

                Binding groupingDataContext = new Binding();
                groupingDataContext.Mode = BindingMode.OneWay;
                groupingDataContext.Path = new PropertyPath("CurrentItem.GroupedColumns");
                groupingDataContext.Source = _module;
                _xGroupedColumns.SetBinding(ItemsControl.ItemsSourceProperty, groupingDataContext);

                _xGroupedColumns.CanUserAddRows = true;
                _xGroupedColumns.CanUserDeleteRows = true;

                // Rows are shown by Order, which MoveTo swaps and which the Closed handler
                // follows, through Items, when it rebuilds the group descriptions.
                _xGroupedColumns.Items.SortDescriptions.Add(new SortDescription("Order", ListSortDirection.Ascending));

                parentGroupPanel.Children.Add(NewInternalDockPanel(_xGroupedColumns));
                parentGroupPanel.LastChildFill = true;
                _xGroupTab.Header = FrameworkResources.Instance.GetString("Controls.ExtendedDatagridSettingColumnFormColumnGroup");
                _xGroupTab.Uid = "xGroupTab";
                _xGroupTab.Content = parentGroupPanel;
                _xTabControl.Items.Add(_xGroupTab);

                // As for sorting, the lookup's choice list is built on each Initialize by
                // GroupedColumnHeaderColumn_Initialize.
                Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<LookupColumnFormatStateModule, ColumnDatas, EntityViewBase<ColumnDatas>, string, LookupColumnsParams, EntityViewBase<LookupColumnsParams>>.LookupEvents[groupedColumnHeaderColumn].Initialize += GroupedColumnHeaderColumn_Initialize;
            }

            Title = FrameworkResources.Instance.GetString("Controls.ExtendedDatagridSettingColumnFormTitle");
            // The tab control replaces the template content, and the window shows only the tabs
            // built above.
            Content = _xTabControl;

            // The close handlers are attached here rather than in the constructor, so they exist
            // only once the template has been applied and the grids are built.
            Closing += ExtendedDatagridSettingColumnForm_Closing;
            Closed += ExtendedDatagridSettingColumnForm_Closed;

            // Subscribed last, after every tab has been added, and removed again at the start of
            // the Closed handler.
            _xTabControl.SelectionChanged += _xTabControl_SelectionChanged;
        }

        /// <summary>
        /// Runs before the window closes. Only an OK result is checked, so Cancel always closes.
        /// </summary>
        private void ExtendedDatagridSettingColumnForm_Closing(object sender, CancelEventArgs e)
        {
            if (DialogResult == Windows.DialogResult.OK)
            {
                // When no column would remain visible, the close is cancelled and the module
                // reports the error, which keeps the window open for a fix.
                bool hasNoDisplayedColumn = IsThereNoDisplayedColumn();
                e.Cancel = hasNoDisplayedColumn;

                if (hasNoDisplayedColumn)
                    _module.RaiseNoCheckedColumnError();
            }
        }

        /// <summary>
        /// Applique les changements de paramètres et lis les propriétées à la fin du ClosingWindow
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void ExtendedDatagridSettingColumnForm_Closed(object sender, EventArgs e)
        {
            // Unsubscribed first so that changes to the tab control while it is being torn down no
            // longer move focus.
            _xTabControl.SelectionChanged -= _xTabControl_SelectionChanged;
            if (DialogResult == Windows.DialogResult.OK)
            {
                // Kept in a local variable because the sort update below reads SortedColumns from
                // this view's entity.
                SettingExtendedView settingExtendedView = _module.CurrentItem;

                // Read, then BeforeApplySettings, then Update: handlers see the values just read,
                // and their changes are part of the update.
                _userSettings.Read();
                if (BeforeApplySettings != null)
                    BeforeApplySettings(this, new SettingsFormBeforeApplyEventArgs() { DatagridSettings = _userSettings });
                _userSettings.Update();

                //Mise a jour de l'ordre et de la visibilite
                int subColumnCounter = 0;

                // Writes the final column order by walking top-level columns in VisualOrder and
                // flattening column groups. Example: A(0), group P(1) with sub-columns at visual
                // orders 0, 1 and 2, then B(2). A gets 0; the sub-columns get 0+1+0, 1+1+0 and
                // 2+1+0, that is 1, 2 and 3; the counter then grows by 2; B gets 2+2 = 4.
                foreach (ColumnDatasView currentColumn in _module.CurrentItem.ColumnsVisibility.OrderBy(c => c.VisualOrder))
                {
                    if (currentColumn.SubColumns != null)
                    {
                        foreach (ColumnDatasView subColumn in currentColumn.SubColumns.OrderBy(c => c.VisualOrder))
                        {
                            // Each column needs a format state; one missing for a name is created
                            // with width NaN and added, so the orders and visibilities set here
                            // are always stored.
                            ExtendedDataGridColumnFormatState formatState = _datagridformat.ColumnFormatStates.FirstOrDefault(f => string.Equals(f.Name, subColumn.Name));
                            if (formatState == null)
                            {
                                formatState = new ExtendedDataGridColumnFormatState();
                                formatState.Name = subColumn.Name;
                                formatState.Width = double.NaN;
                                _datagridformat.ColumnFormatStates.Add(formatState);
                            }
                            // Order = index de la colonne + index d'imbrication des colonnes + le compteur des colonnes enfants précédentes qui ont été rencontré
                            formatState.Order = subColumn.VisualOrder + currentColumn.VisualOrder + subColumnCounter;
                            formatState.IsVisible = subColumn.IsVisible;
                        }
                        // La colonne mère prend la plage d'index de ses colonnes filles.
                        // Pour gérer la plage d'index on incrémente le compteur de la taille de la collection des enfants (sauf le premier élément de la plage).

                        if (currentColumn.SubColumns.Count > 1)
                            subColumnCounter += currentColumn.SubColumns.Count - 1;
                    }
                    else
                    {
                        // Same find-or-create step for an ungrouped column; the counter shifts it
                        // past the extra slots taken by earlier groups.
                        ExtendedDataGridColumnFormatState formatState = _datagridformat.ColumnFormatStates.FirstOrDefault(f => string.Equals(f.Name, currentColumn.Name));
                        if (formatState == null)
                        {
                            formatState = new ExtendedDataGridColumnFormatState();
                            formatState.Name = currentColumn.Name;
                            formatState.Width = double.NaN;
                            _datagridformat.ColumnFormatStates.Add(formatState);
                        }
                        formatState.IsVisible = currentColumn.IsVisible;
                        formatState.Order = currentColumn.VisualOrder + subColumnCounter;
                    }
                }

                //Mise à jour du tri 
                foreach (ExtendedDataGridColumnFormatState formatState in _datagridformat.ColumnFormatStates)
                {
                    // Each format state is matched by name against the edited sort list. A match
                    // takes its direction and SortOrder; any other column loses its sort
                    // direction.
                    SortedColumn sortedColumn = settingExtendedView.Entity.SortedColumns.Find(Item => string.Equals(Item.Name, formatState.Name));
                    if (sortedColumn != null)
                    {
                        // The Ascending value maps to Ascending, and every other value maps to
                        // Descending.
                        ListSortDirection? direction = sortedColumn.Direction == Lanlavik.Data.FormatState.SortDirection.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;
                        formatState.SortDirection = direction;
                        formatState.SortOrder = sortedColumn.SortOrder;
                    }
                    else
                    {
                        // SortOrder is left as it was; only the direction is cleared, and a null
                        // direction is what marks the column as unsorted.
                        formatState.SortDirection = null;
                    }
                }

                // Ends the module's edit once the sort and order values have been read from it.
                _module.EndEdit();

                //Mise à jour du regroupement
                if (_datagridformat.GroupDescriptions == null || _xGroupedColumns.Tag != null ||
                    (_xGroupedColumns.ItemsSource != null && ((IListViewInternal)_xGroupedColumns.ItemsSource).IsModified))
                {
                    // The group descriptions are rebuilt only when there were none, the grouping
                    // grid's Tag is set, or its view reports changes; otherwise the existing list
                    // is kept as it was.
                    _datagridformat.GroupDescriptions = new List<string>();
                    List<string> sortingDescriptions = _datagridformat.GroupDescriptions;
                    // Walks Items rather than the source list, so the descriptions follow the
                    // displayed Order sort.
                    for (int i = 0; i < _xGroupedColumns.Items.Count; i++)
                    {
                        GroupedColumnView groupedColumn = _xGroupedColumns.Items[i] as GroupedColumnView;
                        if (groupedColumn != null)
                        {
                            string groupedColumnName = groupedColumn.Entity.Name;
                            if (groupedColumnName != null)
                            {
                                // The stored description is the parent column's SortMemberPath,
                                // not the column name; GenerateGroupedColumnsListFromFormatStates
                                // maps it back on the next load. An empty path throws.
                                DataGridColumn groupedDataGridColumn = _extendedDataGridParent.GetColumnByName(groupedColumnName);
                                string sortMemberPath = groupedDataGridColumn.SortMemberPath;
                                if (!string.IsNullOrEmpty(sortMemberPath))
                                    sortingDescriptions.Add(sortMemberPath);
                                else
                                    throw new Exception("Binding of " + groupedColumnName + " column must be informed");
                            }
                        }
                    }
                }

                // Hands the edited format state back to the control it came from in the
                // constructor, which may be the templated parent rather than the grid.
                FormatStateBehaviorFactory.SetFormatStateBehavior(_parent, _datagridformat);

                if (AfterApplySettings != null)
                    AfterApplySettings(this, new SettingsFormAfterApplyEventArgs());

                // The flag stays true until the dispatcher reaches Background priority, which
                // comes after input, layout and render work, so the reload that applies the new
                // format sees it set.
                _extendedDataGridParent.IsDataGridReloadingToApplyNewSettingsColumnFormat = true;

                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
                   {
                       _extendedDataGridParent.IsDataGridReloadingToApplyNewSettingsColumnFormat = false;
                   }), System.Windows.Threading.DispatcherPriority.Background);
            }
            else
            {
                // Cancel path: sort orders and column orders are restored from the values recorded
                // in Load. Only columns that had a sort direction at load have a saved SortOrder.
                foreach (ExtendedDataGridColumnFormatState formatState in _datagridformat.ColumnFormatStates)
                {
                    if (_module.InitialColumnSortOrder.ContainsKey(formatState.Name))
                    {
                        formatState.SortOrder = _module.InitialColumnSortOrder[formatState.Name];
                    }

                    // GenerateSortedColumnListFromFormatStates recorded an Order for each format
                    // state it saw in Load, sorted or not, so each name loaded there can be looked
                    // up.
                    formatState.Order = _module.InitialColumnOrder[formatState.Name];
                }
            }

            // Runs on both paths: the handler is attached to a static property event in the module
            // constructor, so without this it would keep running after the form has closed.
            _module.DetachColumnsVisibilityFilter();
        }


        #endregion


        /// <summary>
        /// Construit les sous colonnes.
        /// </summary>
        private void BuildSubColumns()
        {
            // Lets the sub-column grids shown in the row details share behavior with _xColumns;
            // the up and down commands search those details grids.
            _xColumns.IsDataGridInRowDetailAndParentShareCommonBehavior = true;
            // The details template comes from the theme resources; the cast yields null when the
            // resource is not a DataTemplate.
            _xColumns.RowDetailsTemplate = Lanlavik.Windows.Themes.ThemeHelper.FindResource("ExtendedDataGridSettingsRowDetailsTemplate") as DataTemplate;

            foreach (ColumnDatasView columnData in _module.CurrentItem.ColumnsVisibility)
            {
                if (columnData.SubColumns != null)
                {
                }
            }
        }

        #region Private methods

        /// <summary>
        /// Créé une instance d'un DockPanel essentiel pour les onglet affichés et trier
        /// </summary>
        /// <param name="dataGrid">Datagrid correspondant au type de tri et à l'onglet</param>
        /// <returns><see cref="DockPanel"/></returns>
        private DockPanel NewInternalDockPanel(ExtendedDataGrid dataGrid)
        {
            // Wraps a grid with a column of Up and Down buttons on its right. Both buttons carry
            // the grid as their parameter, so one pair of shared commands serves all tabs.
            DockPanel panel = new DockPanel();

            StackPanel buttonStackPanel = new StackPanel
                                              {
                                                  Margin = new Thickness(5, 5, 0, 5),
                                                  VerticalAlignment = VerticalAlignment.Center,
                                                  HorizontalAlignment = HorizontalAlignment.Center
                                              };

            // Not focusable, so clicking it keeps keyboard focus in the grid;
            // GetCurrentDataGridInDisplayedColumnsTab reads that focus to find the grid to move
            // in.
            ExtendedButton buttonMoveBottom = new ExtendedButton
                                                  {
                                                      Icon = (ImageSource)Application.Current.FindResource("IconeDeplacerOngletVersBas"),
                                                      Command = ButtonDownCommand,
                                                      CommandParameter = dataGrid,
                                                      Margin = new Thickness(0, 2, 0, 0),
                                                      Focusable = false,
                                                      ToolTip = FrameworkResources.Instance.GetString("Controls.MoveDown"),
                                                      Uid = "PART_ButtonDown"
                                                  };

            ExtendedButton buttonMoveTop = new ExtendedButton
                                               {
                                                   Icon = (ImageSource)Application.Current.FindResource("IconeDeplacerOngletVersHaut"),
                                                   CommandParameter = dataGrid,
                                                   Command = ButtonUpCommand,
                                                   Margin = new Thickness(0, 0, 0, 2),
                                                   Focusable = false,
                                                   ToolTip = FrameworkResources.Instance.GetString("Controls.MoveUp"),
                                                   Uid = "PART_ButtonUp"
                                               };
            
            // Up is added before Down, so it sits on top.
            buttonStackPanel.Children.Add(buttonMoveTop);
            buttonStackPanel.Children.Add(buttonMoveBottom);
            panel.Children.Add(buttonStackPanel);
            panel.Children.Add(dataGrid);

            // The buttons dock right; the grid is the last child, so LastChildFill stretches it
            // over the remaining space despite its Bottom dock.
            buttonStackPanel.SetValue(DockPanel.DockProperty, Dock.Right);
            dataGrid.SetValue(DockPanel.DockProperty, Dock.Bottom);
            panel.LastChildFill = true;
            return panel;
        }

        /// <summary>
        /// Cette méthode permet d'éviter que l'on puisse sélectionner le header
        /// du TabControl qui prend le focus, donc que les touches 
        /// directionnelles changent de tab pendant les MoveLeft et MoveRight
        /// </summary>
        /// <param name="sender"><see cref="object"/></param>
        /// <param name="e"><see cref="SelectionChangedEventArgs"/></param>
        private void _xTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from the selectors inside the tabs, such as the grids,
            // so only changes raised by the tab control itself count as tab switches.
            ExtendedTabControl extendedtabcontrol = (ExtendedTabControl)sender;
            if (extendedtabcontrol.Equals(e.OriginalSource))
            {
                // Choosing the visibility tab moves focus into its grid, so the arrow keys act on
                // the grid instead of switching tabs.
                if (_xVisibilityTab.Equals(e.AddedItems[0]))
                {
                    _xColumns.Focus();
                }
            }
        }

        #endregion

        #region Checkbox column

        /// <summary>
        /// Selectionne toutes les checkbox
        /// </summary>
        /// <param name="parameter"></param>
        private void VisibilityColumns_SelectedAllCommand_Executed(object parameter)
        {
            // Top-level columns without sub-columns are changed directly; a group row is never
            // changed itself, only its sub-columns.
            foreach (ColumnDatasView columnData in _module.CurrentItem.ColumnsVisibility)
            {
                if (columnData.SubColumns == null)
                {
                    ChangeColumnDatasVisibility(columnData, true);
                }
                else
                {
                    foreach (ColumnDatasView columnSubData in columnData.SubColumns)
                    {
                        ChangeColumnDatasVisibility(columnSubData, true);
                    }
                }
            }
        }

        /// <summary>
        /// Deselectionne toutes les checkbox
        /// </summary>
        /// <param name="parameter"></param>
        private void VisibilityColumns_UnselectedAllCommand_Executed(object parameter)
        {
            // Same walk as Select All, hiding every column that ChangeColumnDatasVisibility allows
            // to change.
            foreach (ColumnDatasView columnData in _module.CurrentItem.ColumnsVisibility)
            {
                if (columnData.SubColumns == null)
                {
                    ChangeColumnDatasVisibility(columnData, false);
                }
                else
                {
                    foreach (ColumnDatasView columnSubData in columnData.SubColumns)
                    {
                        ChangeColumnDatasVisibility(columnSubData, false);
                    }
                }
            }
        }

        /// <summary>
        /// Inverse le choix de selection des checkbox
        /// </summary>
        /// <param name="parameter"></param>
        private void VisibilityColumns_ReverseSelectionCommand_Executed(object parameter)
        {
            // Toggles each column on its own value, so a mixed selection is inverted column by
            // column rather than set uniformly.
            foreach (ColumnDatasView columnData in _module.CurrentItem.ColumnsVisibility)
            {
                if (columnData.SubColumns == null)
                {
                    ChangeColumnDatasVisibility(columnData, !columnData.IsVisible);
                }
                else
                {
                    foreach (ColumnDatasView columnSubData in columnData.SubColumns)
                    {
                        ChangeColumnDatasVisibility(columnSubData, !columnSubData.IsVisible);
                    }
                }
            }
        }

        private static void ChangeColumnDatasVisibility(ColumnDatasView columnData, bool isVisible)
        {
            // Required columns, columns that cannot be displayed, and columns with right type None
            // keep their current visibility; the others are changed inside a BeginEdit/EndEdit
            // pair.
            if (!columnData.IsRequired && columnData.CanDisplay && !columnData.IsRightTypeNone)
            { 
                columnData.BeginEdit();
                columnData.IsVisible = isVisible;
                columnData.EndEdit();
            }
        }

        #endregion

        #region Commands button

        /// <summary>
        /// Up is allowed when the selected row can trade places with the row above.
        /// </summary>
        private bool ButtonUp_CanExecute(ExtendedDataGrid dataGrid)
        {
            return CheckIfLinesCanSwitch(dataGrid, -1);
        }

        private void ButtonUp_Executed(ExtendedDataGrid dataGrid)
        {
            MoveTo(dataGrid, -1);
        }

        /// <summary>
        /// Down is allowed when the selected row can trade places with the row below.
        /// </summary>
        private bool ButtonDown_CanExecute(ExtendedDataGrid dataGrid)
        {
            return CheckIfLinesCanSwitch(dataGrid, 1);
        }

        private void ButtonDown_Executed(ExtendedDataGrid dataGrid)
        {
            MoveTo(dataGrid, 1);
        }

        /// <summary>
        /// Detecte si deux lignes peuvent inter-changer
        /// </summary>
        /// <param name="dataGrid">Datagrid des lignes concerné</param>
        /// <param name="indexModifier">-1 pour le changement au dessus, 1 pour le changement en dessous</param>
        /// <returns>Si les deux lignes peuvent inter-changer</returns>
        private bool CheckIfLinesCanSwitch(ExtendedDataGrid dataGrid, int indexModifier)
        {
            // A command with no grid parameter is never enabled.
            if (dataGrid == null) return false;

            // For the visibility tab the row may be in a sub-column grid inside row details, so
            // the actual grid is resolved first.
            ExtendedDataGrid dataGridOperational = GetCurrentDataGrid(dataGrid);

            if (!ExtendedDataGridUtils.CheckIfDataGridLineCanMove(dataGridOperational, indexModifier))
                return false;

            // In the sort and group tabs any move that the general line check allows is accepted,
            // since their order values are free.
            if (dataGridOperational == _xSortedColumns || dataGridOperational == _xGroupedColumns)
            {
                return true;
            }

            // For column grids, whether the move is possible is decided by ColumnDatasHelper from
            // the moved column and its two new neighbours.
            ColumnDatasView currentColumnDatasView = dataGridOperational.SelectedItem as ColumnDatasView;

            ColumnDatas previousColumn, nextColumn;
            GetPreviousAndNextColumnDatasViewForColumnMoveFromDataGridSettingsForm(dataGridOperational, indexModifier, out previousColumn, out nextColumn);

            return ColumnDatasHelper.CheckIfColumnMoveIsPossible(_extendedDataGridParent, currentColumnDatasView.Entity, previousColumn, nextColumn);
        }

        /// <summary>
        /// Retourne les 2 colonnes précédente et suivante d'une colonne donnée
        /// </summary>
        /// Attention: Nous sommes sur les ColumnDatasViews à partir d'ici
        private void GetPreviousAndNextColumnDatasViewForColumnMoveFromDataGridSettingsForm(ExtendedDataGrid currentDataGrid, int indexModifier, out ColumnDatas targetPreviousColumn, out ColumnDatas targetNextColumn)
        {
            // Both outputs start null, so a side with no neighbour stays null.
            targetPreviousColumn = null;
            targetNextColumn = null;
            int currentDataGridSelectedIndex = currentDataGrid.SelectedIndex;

            //C'est l'entity ColumnDatas qu'il nous faut pour la logique métier
            ColumnDatas targetColumn = (currentDataGrid.Items[currentDataGridSelectedIndex + indexModifier] as ColumnDatasView).Entity;

            // The target row becomes a neighbour of the moved column, and the other neighbour is
            // found by entity Order, not VisualOrder. Example: moving up onto a target with Order
            // 5 makes the target the next column and the column with Order 4 the previous one;
            // moving down onto Order 5 makes it the previous one and the column with Order 6 the
            // next.
            if (indexModifier < 0)
            {
                targetNextColumn = targetColumn;
                targetPreviousColumn = _module.CurrentEntity.ColumnsVisibility.Where(c => c.Order == targetColumn.Order - 1).FirstOrDefault();
            }
            else if (indexModifier > 0)
            {
                targetPreviousColumn = targetColumn;
                targetNextColumn = _module.CurrentEntity.ColumnsVisibility.Where(c =>c.Order == targetColumn.Order + 1).FirstOrDefault();
            }
        }

        /// <summary>
        /// Décalle une ligne d'un datagrid vers un interval donnée
        /// </summary>
        /// <param name="dataGrid">Le datagrid sélectionné</param>
        /// <param name="indexModifier">-1 pour monter, 1 descendre</param>
        private void MoveTo(ExtendedDataGrid dataGrid, int indexModifier)
        {
            // Swaps an order value between the selected row and the one indexModifier away,
            // picking the field by tab: SortOrder, Order, or VisualOrder for column grids. Nothing
            // happens when no grid can be resolved.
            ExtendedDataGrid dataGridOperational = GetCurrentDataGrid(dataGrid);
            if (dataGridOperational != null)
            {
                // The current cell is captured before the swap, because the swap re-sorts the
                // rows; focus returns to this cell afterwards.
                DataGridCellInfo currentCellInfo = dataGridOperational.CurrentCell;

                if (dataGridOperational == _xSortedColumns)
                {
                    // Both the selected index and the target must lie in range. Example:
                    // SelectedIndex 0 with -1 gives a minimum of -1 and is refused; with no
                    // selection, -1 plus 1 gives a minimum of -1 as well.
                    if (Math.Min(dataGridOperational.SelectedIndex, dataGridOperational.SelectedIndex + indexModifier) >= 0
                      && Math.Max(dataGridOperational.SelectedIndex, dataGridOperational.SelectedIndex + indexModifier) < dataGridOperational.Items.Count)
                    {
                        SortedColumnView currentSortedColumn = dataGridOperational.SelectedItem as SortedColumnView;
                        if (currentSortedColumn != null)
                        {
                            SortedColumnView targetSortedColumn = dataGridOperational.Items[dataGridOperational.SelectedIndex + indexModifier] as SortedColumnView;

                            if (targetSortedColumn != null)
                            {
                                // Both rows are opened for editing before either value changes,
                                // and both edits end only after the swap is done.
                                currentSortedColumn.BeginEdit();
                                targetSortedColumn.BeginEdit();

                                int currentColumnOrder = currentSortedColumn.SortOrder;

                                currentSortedColumn.SortOrder = targetSortedColumn.SortOrder;
                                targetSortedColumn.SortOrder = currentColumnOrder;

                                currentSortedColumn.EndEdit();
                                targetSortedColumn.EndEdit();
                            }
                        }
                    }
                }
                else if (dataGridOperational == _xGroupedColumns)
                {
                    if (Math.Min(dataGridOperational.SelectedIndex, dataGridOperational.SelectedIndex + indexModifier) >= 0 &&
                        Math.Max(dataGridOperational.SelectedIndex, dataGridOperational.SelectedIndex + indexModifier) < dataGridOperational.Items.Count)
                    {
                        GroupedColumnView currentGroupedColumn = dataGridOperational.SelectedItem as GroupedColumnView;
                        if (currentGroupedColumn != null)
                        {
                            GroupedColumnView targetGroupedColumn = dataGridOperational.Items[dataGridOperational.SelectedIndex + indexModifier] as GroupedColumnView;

                            if (targetGroupedColumn != null)
                            {
                                currentGroupedColumn.BeginEdit();
                                targetGroupedColumn.BeginEdit();
                                int currentColumnOrder = currentGroupedColumn.Order;

                                currentGroupedColumn.Order = targetGroupedColumn.Order;
                                targetGroupedColumn.Order = currentColumnOrder;
                                currentGroupedColumn.EndEdit();
                                targetGroupedColumn.EndEdit();
                            }
                        }
                    }
                }
                else
                {
                    // Column grids are only handled when their source is a ListView of
                    // ColumnDatasView; for any other source nothing is swapped.
                    ListView<ColumnDatasView> source = dataGridOperational.ItemsSource as ListView<ColumnDatasView>;

                    if (source != null)
                    {
                        int currentSelectedIndex = dataGridOperational.SelectedIndex;
                        int targetIndex = currentSelectedIndex + indexModifier;
                        // The explicit bounds check against source.Count serves the same purpose
                        // as the Min/Max tests of the other branches.
                        if (currentSelectedIndex >= 0 && targetIndex >= 0 && currentSelectedIndex < source.Count && targetIndex < source.Count)
                        {
                            ColumnDatasView currentColumn = dataGridOperational.SelectedItem as ColumnDatasView;
                            if (currentColumn != null)
                            {
                                ColumnDatasView targetColumn = dataGridOperational.Items[targetIndex] as ColumnDatasView;
                                // Deferred indexing is turned off on the source before the swap;
                                // the rows follow VisualOrder through the sort set on the grid.
                                source.CanDeferredIndexing = false;
                                currentColumn.BeginEdit();
                                targetColumn.BeginEdit();

                                int currentColumnOrder = currentColumn.VisualOrder;

                                currentColumn.VisualOrder = targetColumn.VisualOrder;
                                targetColumn.VisualOrder = currentColumnOrder;

                                currentColumn.EndEdit();
                                targetColumn.EndEdit();
                                // The Tag on the grid records that a visual-order swap has
                                // happened in it.
                                dataGridOperational.Tag = true;
                            }
                        }
                    }
                }

                // Focus goes back to the cell captured before the swap, which follows the moved
                // item rather than its old position.
                UIFocusManager.SetFocusOnCell(dataGridOperational, currentCellInfo.Item, currentCellInfo.Column);

                // Scrolls the grid passed to the command, which for the visibility tab is
                // _xColumns even when the swap happened in a sub-column grid.
                dataGrid.ScrollIntoSelectedItem();
            }
        }

        /// <summary>
        /// Only the visibility tab needs resolving; the sort and group grids act on themselves.
        /// </summary>
        private ExtendedDataGrid GetCurrentDataGrid(ExtendedDataGrid dataGrid)
        {
            ExtendedDataGrid dataGridOperational = dataGrid;
            if (dataGrid == _xColumns)
            {
                dataGridOperational = GetCurrentDataGridInDisplayedColumnsTab();
            }
            return dataGridOperational;
        }

        private ExtendedDataGrid GetCurrentDataGridInDisplayedColumnsTab()
        {
            ExtendedDataGrid dataGridOperational = null;
            // The grid that owns the keyboard-focused element is the first choice; it may be a
            // sub-column grid inside a row's details.
            DependencyObject visibilityDataGridFocusedElementAsDependencyObject = System.Windows.Input.Keyboard.FocusedElement as DependencyObject;
            if (visibilityDataGridFocusedElementAsDependencyObject != null)
            {
                dataGridOperational = ExtendedVisualTreeHelper.GetParentByType(typeof(ExtendedDataGrid), visibilityDataGridFocusedElementAsDependencyObject) as ExtendedDataGrid;
            }

            if (dataGridOperational == null)
            {
                // When focus gives no grid, for example because it sits outside any grid, the
                // choice falls back to the selection.
                dataGridOperational = GetCurrentDataGridInDisplayedColumnsTabBySelectedItem();
            }
            return dataGridOperational;
        }

        /// <summary>
        /// Returns _xColumns when it has a selected row; otherwise the first row-details grid with
        /// a selection; and _xColumns again when none has one.
        /// </summary>
        private ExtendedDataGrid GetCurrentDataGridInDisplayedColumnsTabBySelectedItem()
        {
            ExtendedDataGrid dataGridOperational = _xColumns;
            if (_xColumns.SelectedItem == null)
            {
                ListView<ColumnDatasView> itemSources = _xColumns.ItemsSource as ListView<ColumnDatasView>;

                // Rows are looked up per item, which works because the grids are created with row
                // virtualization turned off.
                foreach (ColumnDatasView itemSource in itemSources)
                {
                    DataGridRow row = _xColumns.GetDataGridRow(itemSource);
                    if (row != null && row.DetailsPresenter != null)
                    {
                        ExtendedDataGrid subExtendedDataGrid = row.DetailsPresenter.DetailsElement as ExtendedDataGrid;
                        if (subExtendedDataGrid != null && subExtendedDataGrid.SelectedItem != null)
                        {
                            dataGridOperational = subExtendedDataGrid;
                            break;
                        }
                    }
                }
            }
            return dataGridOperational;
        }

        #endregion Commands button


        #region Lookup management

        #region Sorting

        /// <summary>
        /// Méthode permettant d'initialiser les méthodes du Lookup de la DataGrid des colonnes à trier
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">InitializeLookupModuleEventArgs&lt;LookupColumnsParams&gt;</param>
        private void SortedColumnHeaderColumn_Initialize(object sender, InitializeLookupModuleEventArgs<LookupColumnsParams> e)
        {
            //Initialise la liste à partir de l'entité
            e.Params.ColumnList = new List<ColumnDatas>();

            // Offers only leaf columns that are sortable and whose right type is not None; a group
            // row is never offered, only its qualifying sub-columns.
            foreach (ColumnDatas columnData in _module.CurrentItem.Entity.ColumnsVisibility)
            {
                if (columnData.SubColumns == null && columnData.CanUserSort && !columnData.IsRightTypeNone)
                    e.Params.ColumnList.Add(columnData);
                else if (columnData.SubColumns != null)
                {
                    foreach (ColumnDatas subColumnData in columnData.SubColumns)
                    {
                        if (subColumnData.CanUserSort && !subColumnData.IsRightTypeNone)
                            e.Params.ColumnList.Add(subColumnData);
                    }
                }
            }

            //Trie la liste par libellé
            e.Params.ColumnList.Sort(ColumnDatas.classementAlphabetique);

            //Les noms de colonnes selectionnées
            e.Params.SelectedColumnNames = new List<string>();
            // Names already in the sort list are passed as selected, read from the entity being
            // updated so rows added in this session are included.
            foreach (SortedColumn column in _module.CurrentItem.UpdatingEntity.SortedColumns)
            {
                e.Params.SelectedColumnNames.Add(column.Name);
            }
        }

        #endregion sorting

        #region Grouping

        /// <summary>
        /// Méthode permettant d'initialiser les méthodes du Lookup du groupement des colonnes
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">InitializeLookupModuleEventArgs&lt;LookupColumnsParams&gt;</param>
        private void GroupedColumnHeaderColumn_Initialize(object sender, InitializeLookupModuleEventArgs<LookupColumnsParams> e)
        {
            //Initialise la liste à partir de l'entité
            e.Params.ColumnList = new List<ColumnDatas>();

            // Same selection as for sorting, filtered on CanUserGroup instead of CanUserSort.
            foreach (ColumnDatas columnData in _module.CurrentItem.Entity.ColumnsVisibility)
            {
                if (columnData.SubColumns == null && columnData.CanUserGroup && !columnData.IsRightTypeNone)
                    e.Params.ColumnList.Add(columnData);
                else if (columnData.SubColumns != null)
                {
                    foreach (ColumnDatas subColumnData in columnData.SubColumns)
                    {
                        if (subColumnData.CanUserGroup && !subColumnData.IsRightTypeNone)
                            e.Params.ColumnList.Add(subColumnData);
                    }
                }
            }

            //Trie la liste par libellé
            e.Params.ColumnList.Sort(ColumnDatas.classementAlphabetique);

            //Les noms de colonnes selectionnées
            e.Params.SelectedColumnNames = new List<string>();
            // Names already grouped in the entity being updated are passed as selected.
            foreach (GroupedColumn column in _module.CurrentItem.UpdatingEntity.GroupedColumns)
            {
                e.Params.SelectedColumnNames.Add(column.Name);
            }
        }

        #endregion grouping

        #endregion


        /// <summary>
        /// Indique si il n'y a aucune colonne affichée
        /// </summary>
        /// <returns></returns>
        private bool IsThereNoDisplayedColumn()
        {
            // Consulted by the Closing handler on OK to keep at least one column visible.
            return !HasOneOrMoreDisplayedColumns(_module.CurrentItem.ColumnsVisibility);
        }

        /// <summary>
        /// Stops at the first displayed column. A group row counts through its sub-columns only;
        /// when none of them is displayed the search moves on and the group row itself is never
        /// tested.
        /// </summary>
        private static bool HasOneOrMoreDisplayedColumns(ListView<ColumnDatasView> columns)
        {
            bool hasOneOrMoreDisplayedColumns = false;
            foreach (ColumnDatasView item in columns)
            {
                if (item.SubColumns != null)
                {
                    hasOneOrMoreDisplayedColumns = HasOneOrMoreDisplayedColumns(item.SubColumns);
                    if (!hasOneOrMoreDisplayedColumns)
                        continue; //passe au suivant. Une 'colonne' avec des sous colonnes ne peut pas s'afficher.

                    break;
                }

                if (IsDisplayed(item))
                {
                    hasOneOrMoreDisplayedColumns = true;
                    break;
                }
            }
            return hasOneOrMoreDisplayedColumns;
        }

        private static bool IsDisplayed(ColumnDatasView column)
        {
            // A column counts as displayed when it is checked visible and its right type is not
            // None.
            return column.IsVisible && !column.IsRightTypeNone;
        }

        #region DataView class

        /// <summary>
        /// Classe de SettingextendedView
        /// </summary>
        private class SettingExtendedView : EntityViewBase<SettingExtended>
        {
            #region Constructors

            public SettingExtendedView() { }

            /// <summary>
            /// The static handlers are registered once for the type, and they run for every
            /// SettingExtendedView, in every form.
            /// </summary>
            static SettingExtendedView()
            {
                GroupedColumnsProperty.PreviewAddItem += GroupedColumnsProperty_PreviewAddItem;
                SortedColumnsProperty.PreviewAddItem += SortedColumnsProperty_PreviewAddItem;
                ColumnsVisibilityProperty.PreviewFilter += ColumnsVisibilityProperty_PreviewFilter;
            }

            #endregion

            #region Properties Descriptions

            /// <summary>
            /// Descriptor linking this view type to the SettingExtended entity.
            /// </summary>
            public static readonly EntityInstanceProperty<SettingExtended, SettingExtendedView> SettingExtendedViewInstance = new EntityInstanceProperty<SettingExtended, SettingExtendedView>();

            #endregion

            #region Properties

            /// <summary>
            /// Colonnes affichables pour la source du datagrille
            /// </summary>
            public ListView<ColumnDatasView> ColumnsVisibility { get { return GetValue(ColumnsVisibilityProperty); } }
            /// <summary>
            /// List descriptors map each entity list to a view list; the static constructor hooks
            /// the filter and preview-add events on them.
            /// </summary>
            public static readonly EntityListProperty<SettingExtended, SettingExtendedView, ColumnDatas, ColumnDatasView> ColumnsVisibilityProperty =
                new EntityListProperty<SettingExtended, SettingExtendedView, ColumnDatas, ColumnDatasView>("ColumnsVisibility");

            /// <summary>
            /// Colonnes triées pour la source du datagrille
            /// </summary>
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public ListView<SortedColumnView> SortedColumns { get { return GetValue(SortedColumnsProperty); } }
            public static readonly EntityListProperty<SettingExtended, SettingExtendedView, SortedColumn, SortedColumnView> SortedColumnsProperty =
                new EntityListProperty<SettingExtended, SettingExtendedView, SortedColumn, SortedColumnView>("SortedColumns");

            /// <summary>
            /// Colonnes groupées pour la source du datagrille
            /// </summary>
            public ListView<GroupedColumnView> GroupedColumns { get { return GetValue(GroupedColumnsProperty); } }
            public static readonly EntityListProperty<SettingExtended, SettingExtendedView, GroupedColumn, GroupedColumnView> GroupedColumnsProperty =
                new EntityListProperty<SettingExtended, SettingExtendedView, GroupedColumn, GroupedColumnView>("GroupedColumns");

            /// <summary>
            /// Le nombre maximum de colonnes dans le regroupement
            /// </summary>
            [Lanlavik.Data.DependOn("GroupedColumns.Count")]
            public bool IsMaxGroupedColumns { get { return GroupedColumns.Count == MaxGroupedColumn; } }

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            [Lanlavik.Data.DependOn("IsMaxGroupedColumns")]
            public string AppendToolTip
            {
                get
                {
                    // Picks the resource key for the Append tooltip: the maximum-reached message
                    // when four columns are grouped, the normal Append text otherwise.
                    string textKey = IsMaxGroupedColumns ? "Controls.ExtendedDatagridSettingColumnFormMaxGroup" : "Controls.NavigatorAppend";
                    return FrameworkResources.Instance.GetString(textKey);
                }
            }
            #endregion

            #region Overrides

            /// <summary>
            /// Rights filter for the visibility list: a column is shown when it can be displayed
            /// and its right type is not None, and a group row additionally needs at least one
            /// sub-column that meets both tests. With a null entity, Accept keeps its incoming
            /// value.
            /// </summary>
            private static void ColumnsVisibilityProperty_PreviewFilter(object sender, PreviewFilterEventArgs<ColumnDatasView> e)
            {
                ColumnDatas entity = e.EntityView.Entity;
                if( entity != null)
                {
                    e.Accept = entity.CanDisplay && !entity.IsRightTypeNone && (entity.SubColumns == null || entity.SubColumns.Any(c => c.CanDisplay && !c.IsRightTypeNone));
                }
            }

            private static void SortedColumnsProperty_PreviewAddItem(object sender, PreviewAddItemEventArgs<SortedColumnView> e)
            {
                // The first row can always be added.
                if (e.ListView.Count == 0)
                    return;

                // Marks the add as handled while some existing row still has no column name, so
                // empty sort rows cannot pile up.
                e.Handled = e.ListView.Any(item => item.Entity.Name == null);
            }


            private static void GroupedColumnsProperty_PreviewAddItem(object sender, PreviewAddItemEventArgs<GroupedColumnView> e)
            {
                if (e.ListView.Count == 0)
                    return;

                // As for sorting, and also once MaxGroupedColumn rows exist: with four groups the
                // add is marked handled.
                e.Handled = e.ListView.Any(item => item.Entity.Name == null) || e.ListView.Count >= MaxGroupedColumn;
            }

            #endregion
        }

        /// <summary>
        /// Classe de SortedColumnView
        /// </summary>
        private class SortedColumnView : EntityViewBase<SortedColumn>
        {
            #region Constructors

            public SortedColumnView() { }

            #endregion

            #region Properties Descriptions

            public static readonly EntityInstanceProperty<SortedColumn, SortedColumnView> SortedColumnViewInstance = new EntityInstanceProperty<SortedColumn, SortedColumnView>();

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static readonly EntityValueProperty<SortedColumn, SortedColumnView, String> NameProperty = new EntityValueProperty<SortedColumn, SortedColumnView, String> ("Name");

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static readonly EntityValueProperty<SortedColumn, SortedColumnView, Lanlavik.Data.FormatState.SortDirection> DirectionProperty = new EntityValueProperty<SortedColumn, SortedColumnView, Lanlavik.Data.FormatState.SortDirection>("Direction");

            /// <summary>
            /// SortOrder is the value swapped by MoveTo and the one the sort grid's rows are
            /// ordered by.
            /// </summary>
            public static readonly EntityValueProperty<SortedColumn, SortedColumnView, int> SortOrderProperty = new EntityValueProperty<SortedColumn, SortedColumnView, int>("SortOrder");

            #endregion

            #region Properties

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public String Name { get { return GetValue(NameProperty); } set { SetValue(NameProperty, value); } }

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public Lanlavik.Data.FormatState.SortDirection Direction { get { return GetValue(DirectionProperty); } set { SetValue(DirectionProperty, value); } }

            public int SortOrder { get { return GetValue(SortOrderProperty); } set { SetValue(SortOrderProperty, value); } }

            #endregion

            #region Overrides

            static SortedColumnView()
            {
                // A sort row must name a column; Name is declared non-nullable.
                NameProperty.IsNullable = false;

                // New sort rows get their SortOrder from
                // SortedColumnViewInstance_SetDefaultValues.
                SortedColumnViewInstance.SetDefaultValues += SortedColumnViewInstance_SetDefaultValues;
            }

            private static void SortedColumnViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<SortedColumn, SortedColumnView> e)
            {
                //Assignation de la valeur SortOrder automatique à partir d'un index séquentiel cohérent
                IList collectionView = e.EntityView.Owner as IList;
                // A new row takes the owning list's count as its SortOrder; with rows 0 and 1
                // present, the next one gets 2. When the owner is not an IList the default is left
                // alone.
                if (collectionView != null)
                    e.NewEntity.SortOrder = collectionView.Count;
            }

            #endregion
        }

        /// <summary>
        /// Classe de GroupedColumnView
        /// </summary>
        private class GroupedColumnView : EntityViewBase<GroupedColumn>
        {
            #region Constructors

            public GroupedColumnView() { }

            #endregion

            #region Properties Descriptions

            public static readonly EntityInstanceProperty<GroupedColumn, GroupedColumnView> GroupedColumnViewInstance = new EntityInstanceProperty<GroupedColumn, GroupedColumnView>();

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static readonly EntityValueProperty<GroupedColumn, GroupedColumnView, String> NameProperty = new EntityValueProperty<GroupedColumn, GroupedColumnView, String>("Name");

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public static readonly EntityViewBase<GroupedColumn>.EntityValueProperty<GroupedColumnView, Object> LongHeaderProperty = new EntityViewBase<GroupedColumn>.EntityValueProperty<GroupedColumnView, Object>("LongHeader");

            /// <summary>
            /// Order is the value swapped by MoveTo and the one the grouping grid sorts on.
            /// </summary>
            public static readonly EntityValueProperty<GroupedColumn, GroupedColumnView, Int32> OrderProperty = new EntityValueProperty<GroupedColumn, GroupedColumnView, Int32>("Order");

            #endregion

            #region Properties

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public String Name { get { return GetValue(NameProperty); } set { SetValue(NameProperty, value); } }

            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            public Object LongHeader { get { return GetValue(LongHeaderProperty); } set { SetValue(LongHeaderProperty, value); } }

            public int Order { get { return GetValue(OrderProperty); } set { SetValue(OrderProperty, value); } }

            #endregion

            #region Overrides

            /// <summary>
            /// Registers the grouped-row rules once per type: a required Name, a default Order, and
            /// refreshing LongHeader when Name changes.
            /// </summary>
            static GroupedColumnView()
            {
                NameProperty.IsNullable = false;

                GroupedColumnViewInstance.SetDefaultValues += GroupedColumnViewInstance_SetDefaultValues;
                NameProperty.Changed += NameProperty_Changed;
            }

            /// <summary>
            /// When a grouped row gets a column name, copies that column's LongHeader into the row
            /// for its tooltip; an empty name is ignored.
            /// </summary>
            private static void NameProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<GroupedColumn, GroupedColumnView, string> e)
            {
                if (!string.IsNullOrEmpty(e.CurrentValue))
                {
                    //Recherche le SettingView pour récupérer la collection
                    SettingExtendedView settingsExtended = null;
                    Lanlavik.Data.OwnedBindableObjectBase current = e.EntityView;
                    // Climbs the Owner chain from the row until it reaches a SettingExtendedView,
                    // or runs out of owners.
                    while (settingsExtended == null && current != null)
                    {
                        current = current.Owner;
                        settingsExtended = current as SettingExtendedView;
                    }

                    if (settingsExtended != null)
                    {
                        // The row is opened for editing before LongHeader is set on it.
                        e.EntityView.BeginEdit();
                        ListView<ColumnDatasView> columns = settingsExtended.ColumnsVisibility;
                        // Top-level columns are searched first, then the sub-columns of each
                        // group, stopping at the first name match.
                        ColumnDatasView columnData = columns.FirstOrDefault(c => string.Equals(c.Name, e.EntityView.Name));
                        if (columnData == null)
                        {
                            foreach (ColumnDatasView parent in settingsExtended.ColumnsVisibility)
                            {
                                if (parent.SubColumns != null)
                                {
                                    ListView<ColumnDatasView> subColumns = parent.SubColumns;
                                    columnData = subColumns.FirstOrDefault(c => string.Equals(c.Name, e.EntityView.Name));
                                }

                                if (columnData != null)
                                    break;
                            }
                        }
                        e.EntityView.LongHeader = columnData.LongHeader;
                    }
                }
            }

            private static void GroupedColumnViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<GroupedColumn, GroupedColumnView> e)
            {
                //Assignation de la valeur Order automatique à partir d'un index séquentiel cohérent
                if (e.EntityView.Owner != null)
                {
                    // Like sort rows, a new group row takes the owning list's count as its Order;
                    // when the owner is not an IList a trace message is written and Order keeps
                    // its default.
                    IList collectionView = e.EntityView.Owner as IList;
                    if (collectionView != null)
                        e.NewEntity.Order = collectionView.Count;
                    else
                        Lanlavik.Diagnostics.Trace.WriteLine("Impossible de d'assigner un index a la colonne car le cast est invalide, cela peut entrainer des dysfonctionnements dans les paramètres des colonnes");
                }
            }
            #endregion
        }

        /// <summary>
        /// Module contenant les différentes DataGridCollections nécessaires pour l'écran de paramètrage de colonnes
        /// Note : module équivalent au SettingExtendedModule de ExtendedDataGrid
        /// </summary>
        private partial class SettingExtendedModule : UIItemModule<SettingExtended, SettingExtendedView>, IFilterResolver, IFilterPredicateProvider
        {

            #region Fields

            /// <summary>
            /// Column Order values taken from the format state at load, keyed by column name; the
            /// Closed handler restores them on cancel. Created on first access.
            /// </summary>
            private Dictionary<string, int> _initialColumnOrder;
            internal Dictionary<string, int> InitialColumnOrder
            {
                get
                {
                    if (_initialColumnOrder == null)
                        _initialColumnOrder = new Dictionary<string, int>();

                    return _initialColumnOrder;
                }
            }

            /// <summary>
            /// SortOrder values at load for the columns that had a sort direction, keyed by name,
            /// used for the same restore.
            /// </summary>
            private Dictionary<string, int> _initialColumnSortOrder;
            internal Dictionary<string, int> InitialColumnSortOrder
            {
                get
                {
                    if (_initialColumnSortOrder == null)
                        _initialColumnSortOrder = new Dictionary<string, int>();

                    return _initialColumnSortOrder;
                }
            }

            /// <summary>
            /// True when the parent grid has column groups at load; this decides whether sub-column
            /// row details are built.
            /// </summary>
            private bool _hasOverColumn;

            public bool HasOverColumn
            {
                get
                {
                    return _hasOverColumn;
                }
            }

            #endregion

            /// <summary>
            /// The module is created with the NotNotifyEditing and ReadOnly base options.
            /// </summary>
            public SettingExtendedModule() :
                base(UIModuleBaseOptions.NotNotifyEditing, UIModuleBaseOptions.ReadOnly)
            {
                // Touching this static field runs SettingExtendedView's static constructor first,
                // so the rights filter handler is registered before this one. This subscription
                // lasts until DetachColumnsVisibilityFilter.
                SettingExtendedView.ColumnsVisibilityProperty.PreviewFilter += ColumnsVisibilityProperty_PreviewFilter;
                // Used to disable Append on the grouping list once it is full.
                Manager.PreviewCommandCanExecute += Manager_PreviewCommandCanExecute;
            }

            #region Public methods

            /// <summary>
            /// Replaces the current entity with a fresh SettingExtended and fills it from the
            /// format state. With a null format the entity stays empty.
            /// </summary>
            public void Load(ExtendedDataGrid parent, Lanlavik.Data.FormatState.ExtendedDataGridFormatState format)
            {
                CurrentEntity = new SettingExtended();

                if (format != null)
                {
                    if (format.ColumnFormatStates != null)
                    {
                        // Column groups are detected only when format states exist; otherwise
                        // HasOverColumn keeps its previous value.
                        _hasOverColumn = parent.ColumnGroups.Any();

                        // Columns are generated in format-state Order, so the visibility list
                        // starts in the grid's current column order.
                        CurrentEntity.ColumnsVisibility = ColumnDatasFactory.GenerateColumnsDatasListFromFormatStates(
                            parent, format.ColumnFormatStates.OrderBy(x => x.Order).ToList());

                        // Sort rows come from the format states in SortOrder order, and building
                        // them also records InitialColumnOrder for every state.
                        CurrentEntity.SortedColumns.AddRange(
                            GenerateSortedColumnListFromFormatStates(parent, format.ColumnFormatStates.OrderBy(Item => Item.SortOrder)));
                    }

                    // Group descriptions hold SortMemberPath values; each one is matched back to a
                    // parent column below.
                    List<string> sortDescriptions = format.GroupDescriptions;
                    if (sortDescriptions != null)
                        CurrentEntity.GroupedColumns.AddRange(
                            GenerateGroupedColumnsListFromFormatStates(parent, sortDescriptions));
                }
            }

            #endregion

            #region Private methods

            /// <summary>
            /// Builds the sort rows and records restore data on the way. Every format state records
            /// its Order; a duplicate name makes Dictionary.Add throw.
            /// </summary>
            private List<Lanlavik.Data.FormatState.SortedColumn> GenerateSortedColumnListFromFormatStates(ExtendedDataGrid parent, IEnumerable<Lanlavik.Data.FormatState.ExtendedDataGridColumnFormatState> formatStates)
            {
                List<Lanlavik.Data.FormatState.SortedColumn> sortedColumns = new List<Lanlavik.Data.FormatState.SortedColumn>();
                int index = 0;
                foreach (ExtendedDataGridColumnFormatState formatItem in formatStates)
                {
                    InitialColumnOrder.Add(formatItem.Name, formatItem.Order);

                    // Each format state must match a parent column by name, or First throws.
                    DataGridColumn dataGridColumn = (DataGridColumn)parent.Columns.First(col => string.Equals(((IExtendedDataGridColumn)col).Name, formatItem.Name));

                    // L'utilisateur ne peut pas changer l'ordre d'une colonne bloqué
                    RightType? rightType = dataGridColumn.GetValue(FunctionManager.OverrideRightTypeProperty) as RightType?;
                    // A column whose right type is None cannot be sorted here; a column with no
                    // right type set counts as allowed.
                    if (rightType == null || rightType != RightType.None)
                    {
                        if (dataGridColumn.CanUserSort)
                        {
                            if (formatItem.SortDirection != null)
                            {
                                // Sort rows are renumbered 0, 1, 2 in the incoming SortOrder
                                // order. Example: states with SortOrder 2 and 5 become rows 0 and
                                // 1, while InitialColumnSortOrder keeps 2 and 5 for a cancel.
                                sortedColumns.Add(
                                    new Lanlavik.Data.FormatState.SortedColumn()
                                        {
                                            Name = formatItem.Name,
                                            Direction = (formatItem.SortDirection == ListSortDirection.Ascending) ? Lanlavik.Data.FormatState.SortDirection.Ascending : Lanlavik.Data.FormatState.SortDirection.Descending,
                                            SortOrder = index
                                        });
                                InitialColumnSortOrder.Add(formatItem.Name, formatItem.SortOrder);
                                index += 1;
                            }
                        }
                    }
                }
                return sortedColumns;
            }

            [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
            private static List<Lanlavik.Data.FormatState.GroupedColumn> GenerateGroupedColumnsListFromFormatStates(ExtendedDataGrid parent, List<string> formatGroupDescriptions)
            {
                // Builds group rows in the order of the group descriptions, numbering Order 0, 1,
                // 2 as matches are found; a description that matches no column adds nothing.
                List<Lanlavik.Data.FormatState.GroupedColumn> groupedColumns = new List<Lanlavik.Data.FormatState.GroupedColumn>();
                int index = 0;
                foreach (string sortDescription in formatGroupDescriptions)
                {
                    foreach (DataGridColumn dataGridColumn in parent.Columns)
                    {
                        IExtendedDataGridColumn extendedColumn = (IExtendedDataGridColumn)dataGridColumn;

                        // Only groupable columns whose right type is not None are compared with
                        // the description.
                        if (extendedColumn.CanUserGroup)
                        {
                            // L'utilisateur ne peut pas grouper une colonne bloqué
                            RightType? rightType = dataGridColumn.GetValue(FunctionManager.OverrideRightTypeProperty) as RightType?;
                            if (rightType == null || rightType != RightType.None)
                            {
                                // The description is compared with the column's SortMemberPath,
                                // the same value the Closed handler stores.
                                string columnName = dataGridColumn.SortMemberPath;
                                if (!string.IsNullOrEmpty(columnName))
                                {
                                    if (!string.Equals(columnName, sortDescription))
                                        continue;

                                    groupedColumns.Add(new Lanlavik.Data.FormatState.GroupedColumn()
                                        {
                                            Name = extendedColumn.Name,
                                            Order = index,
                                            LongHeader = extendedColumn.LongHeader
                                        });
                                    index += 1;
                                    // Stops at the first matching column, so each description
                                    // yields at most one row.
                                    break;
                                }
                                // Reached when a groupable, allowed column has an empty
                                // SortMemberPath before any match is found; loading then throws.
                                throw new Exception("Binding of " + extendedColumn.Name + " column must be informed");
                            }
                        }
                    }
                }
                return groupedColumns;
            }

            /// <summary>
            /// Adds the quick-search test on top of the rights filter: a column stays shown only if
            /// it passed that filter and the predicate accepts it.
            /// </summary>
            private void ColumnsVisibilityProperty_PreviewFilter(object sender, PreviewFilterEventArgs<ColumnDatasView> e)
            {
                if (_innerFilterPredicate != null)
                {
                    e.Accept = e.Accept && _innerFilterPredicate(e.EntityView);
                }

                else
                {
                    // Without a quick-search predicate the rights filter result stands.
                }
            }

            private void Manager_PreviewCommandCanExecute(object sender, PreviewCommandEventArgs e)
            {
                // Append on the grouping list is disabled once it holds the maximum number of
                // columns; every other command keeps its state.
                if (e.Command == UIModuleManager.AppendCommand && e.Parameter.Equals(CurrentItem.GroupedColumns) && CurrentItem.IsMaxGroupedColumns)
                    e.CanExecute = false;
            }

            #endregion

            #region IFilter

            /// <summary>
            /// Predicate set through IFilterPredicateProvider by the quick-search filter; null
            /// means no search is active.
            /// </summary>
            private Predicate<object> _innerFilterPredicate;

            Predicate<object> IFilterPredicateProvider.InnerFilterPredicate
            {
                get => _innerFilterPredicate;
                set => _innerFilterPredicate = value;
            }

            /// <summary>
            /// Ends the pending edit on the visibility list and then reapplies its filter, so a new
            /// predicate takes effect.
            /// </summary>
            void IFilterPredicateProvider.RefreshFilter()
            {

                CurrentItem.ColumnsVisibility.EndEdit();
                CurrentItem.ColumnsVisibility.UpdateFilterOnCollectionView();
            }

            /// <summary>
            /// The explicit interface member forwards to the module's own Filter method.
            /// </summary>
            IEnumerable IFilterResolver.Filter(Lanlavik.Data.Query.QueryFilterParams param, Lanlavik.Data.Query.QueryFilterOptions options, out string autocompletion)
            {
                return Filter(param, options, out autocompletion);
            }

            #endregion IFilter

            internal void RaiseNoCheckedColumnError()
            {
                Lanlavik.Data.BusinessResult businessResult = new Lanlavik.Data.BusinessResult();
                // A single error with code 0 carrying the no-column message, passed to
                // CheckBusinessResult.
                businessResult.AddError(0, FrameworkResources.Instance.GetString("Controls.ExtendedDatagridSettingColumnFormNoColumnMessage"));
                CheckBusinessResult(businessResult);
            }

            internal void DetachColumnsVisibilityFilter()
            {
                // Removes the handler added in the constructor from the static property event.
                SettingExtendedView.ColumnsVisibilityProperty.PreviewFilter -= ColumnsVisibilityProperty_PreviewFilter;
            }
        }

        #endregion
    }
        #endregion
}
