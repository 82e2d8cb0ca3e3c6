/*
 * Extends the base data grid with column bookkeeping and custom mouse handling. When the Columns
 * collection changes, added columns are indexed by name, given the grid's DataContext, localized,
 * matched against the current sort and hooked for visibility changes that may re-coerce
 * IsReadOnly. Removed columns are unhooked and cleared, and column groups are told of every
 * change. A static pre-process input handler turns Enter into a simulated Tab inside editing cells
 * of grids with EnterLikeTab set. The mouse overrides suspend CanUserAddRows during a multi-row
 * drag selection and restore it afterwards. OnPreviewMouseLeftButtonDown climbs the visual tree
 * from the click target to decide whether to commit the current edit, refuse the move, force a
 * selection or focus the clicked cell, reading two private members of the base grid through cached
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Input;
using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;
using Lanlavik.ComponentModel;
using Lanlavik.Resources;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Rights;
using DataGridCell = Microsoft.Windows.Controls.DataGridCell;
using DataGridCellInfo = Microsoft.Windows.Controls.DataGridCellInfo;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;
using DataGridRow = Microsoft.Windows.Controls.DataGridRow;
using DataGridSelectionMode = Microsoft.Windows.Controls.DataGridSelectionMode;
using DataGridCellsPresenter = Microsoft.Windows.Controls.Primitives.DataGridCellsPresenter;
using DataGridColumnHeader = Microsoft.Windows.Controls.Primitives.DataGridColumnHeader;
using DataGridDetailsPresenter = Microsoft.Windows.Controls.Primitives.DataGridDetailsPresenter;
using DataGridRowHeader = Microsoft.Windows.Controls.Primitives.DataGridRowHeader;
using IEditableObject = Lanlavik.Data.IEditableObject;
using DR = System.Diagnostics.Debug;
using CM = System.Diagnostics.Contracts.Contract;
using Action = System.Action;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Represents a .NET 4.5 control that displays data in customizable grid.
    /// </summary>
    public partial class ExtendedDataGrid : Microsoft.Windows.Controls.DataGrid, IComponentFunction, ICommandSourceList, IContextMenuInternal
    {
        #region Selection persistée
        /// <summary>
        /// Evenement déclenché à l'approche du drag
        /// </summary>
        public event EventHandler<ExtendedDragEventArgs> DragRows
        {
            // Handlers are kept in the _myDragAndDrop delegate field. Delegate.Combine on a null
            // field returns the added handler, and Delegate.Remove of the last handler returns
            // null, so the field is null whenever nobody is subscribed.
            add { _myDragAndDrop = (EventHandler<ExtendedDragEventArgs>)System.Delegate.Combine(_myDragAndDrop, value); }
            remove { _myDragAndDrop = (EventHandler<ExtendedDragEventArgs>)System.Delegate.Remove(_myDragAndDrop, value); }
        }
        #endregion

        #region Column Lock
        /// <summary>
        /// Méthode de gestion du changement de la collection de colonnes
        /// </summary>
        private void Columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add, Remove and Reset are handled here; other actions such as Move or Replace
            // skip the switch and go straight to the column-group notification below.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // NewItems holds every column inserted by this one notification, so each is
                    // processed in turn with the same steps.
                    int count = e.NewItems.Count;
                    for (int i = 0; i < count; i++)
                    {
                        DataGridColumn newColumn = (DataGridColumn)e.NewItems[i];
                        // _columnsByName maps a column name to its column so lookups by name avoid
                        // scanning Columns; unnamed columns and columns that are not
                        // IExtendedDataGridColumn are not indexed.
                        if (newColumn is IExtendedDataGridColumn extColumn && !string.IsNullOrEmpty(extColumn.Name))
                            _columnsByName.Add(extColumn.Name, newColumn);
                        // A column is not part of the visual tree, so it does not inherit the
                        // grid's DataContext; setting it here lets bindings declared on the column
                        // resolve against the grid's data. The Remove branch clears it again.
                        newColumn.SetValue(FrameworkElement.DataContextProperty, DataContext);

                        // A column with no resource context of its own takes the owner grid's
                        // context, and then its Header, LongHeader and settings display-name
                        // strings are reloaded from that context. A column that already has a
                        // context gets only LongHeader refreshed.
                        if (string.IsNullOrEmpty(LocalizedResourceManager.GetResourceContext(newColumn)))
                        {
                            LocalizedResourceManager.SetResourceContext(newColumn, LocalizedResourceManager.GetResourceContext(newColumn.DataGridOwner));
                            LocalizedResourceManager.RefreshResourceStringFrom(newColumn, "Header");
                            LocalizedResourceManager.RefreshResourceStringFrom(newColumn, "LongHeader");
                            LocalizedResourceManager.RefreshResourceStringFrom(newColumn, UIFormatStateManager.SettingsColumnDisplayNameProperty.Name);
                        }
                        else
                        {
                            LocalizedResourceManager.RefreshResourceStringFrom(newColumn, "LongHeader");
                        }

                        // A column that carries no sort direction is passed to
                        // ApplySortDescription with the view's current SortDescriptions; a column
                        // that already has a direction keeps it.
                        if (newColumn.SortDirection == null)
                            ApplySortDescription(Items.SortDescriptions, newColumn);

                        // Subscribes to visibility changes and raises a rights update for the
                        // column, then sets up column parameters; columns that do not implement
                        // IExtendedDataGridColumnWithParam are passed as null.
                        UpdateIsReadOnlyStateWithNewColumn(newColumn);
                        InitializeColumnParam(newColumn as IExtendedDataGridColumnWithParam);
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                    // OldItems lists every column taken out by this notification.
                    for (int i = 0; i < e.OldItems.Count; i++)
                    {
                        DataGridColumn oldColumn = (DataGridColumn)e.OldItems[i];
                        // Detaches the visibility handler added on insertion, so the grid stops
                        // re-evaluating IsReadOnly for a column it no longer holds.
                        UpdateIsReadOnlyStateWithRemovedColumn(oldColumn);
                        
                        // On efface le DataContext pour supprimer le binding sur ce dernier. Si on ne fait pas cela
                        // on a un plantage la prochaine fois que le DataContext change
                        // exception levée "DataContext cannot be changed on a 'System.Windows.Controls.DataGridTextColumn' when the column is part of a DataGrid's Columns collection."
                        oldColumn.SetValue(FrameworkElement.DataContextProperty, null);
                        // Clearing SortDirection means that if the column is added back later, the
                        // Add branch sees a null direction and takes the sort from the view's
                        // descriptions again.
                        oldColumn.SortDirection = null;

                        if (oldColumn is IExtendedDataGridColumn extColumn && !string.IsNullOrEmpty(extColumn.Name))
                            _columnsByName.Remove(extColumn.Name);
                        // InitializeColumnParam is called on removal just as on insertion, with
                        // null for columns without parameters.
                        InitializeColumnParam(oldColumn as IExtendedDataGridColumnWithParam);
                    }
                    break;
                    
                // Reset carries no item lists, so the name index is rebuilt from scratch by
                // scanning the current Columns collection. The DataContext, localization, sort and
                // visibility steps of the Add branch are not redone in this branch.
                case NotifyCollectionChangedAction.Reset:
                    _columnsByName.Clear();
                    foreach (DataGridColumn col in Columns)
                    {
                        if (col is IExtendedDataGridColumn extColumn && !string.IsNullOrEmpty(extColumn.Name))
                            _columnsByName.Add(extColumn.Name, col);
                        InitializeColumnParam(col as IExtendedDataGridColumnWithParam);
                    }
                    break;
            }

            // Each column group receives the raw event arguments and reacts to them on its own;
            // the Count test just skips the loop when no groups are defined.
            if (ColumnGroups.Count > 0)
            {
                foreach (ExtendedDataGridColumnGroup columnGroup in ColumnGroups)
                    columnGroup.ColumnsCollectionChanged(e);
            }
        }

        /// <summary>
        /// Hooks VisibilityChanged on IInternalExtendedDataGridColumn columns so later visibility
        /// changes go through EvaluateIsReadOnlyForDataGrid, then passes every added column,
        /// extended or not, to UpdateRightsOnAddedColumn.
        /// </summary>
        private void UpdateIsReadOnlyStateWithNewColumn(DataGridColumn column)
        {
            IInternalExtendedDataGridColumn internalExtendedDataGridColumn = column as IInternalExtendedDataGridColumn;
            if (internalExtendedDataGridColumn != null)
                internalExtendedDataGridColumn.VisibilityChanged += InternalExtendedDataGridColumn_VisibilityChanged;

            UpdateRightsOnAddedColumn(column);
        }

        /// <summary>
        /// Update des rights au moment de l'ajout de la colonne
        /// </summary>
        /// <param name="column"></param>
        protected virtual void UpdateRightsOnAddedColumn(DataGridColumn column)
        {
            // Asks FunctionManager to re-evaluate rights for the new column; derived grids can
            // override this method to extend or replace that step.
            FunctionManager.RaiseFunctionChange(column);
        }

        /// <summary>
        /// Counterpart of UpdateIsReadOnlyStateWithNewColumn: it detaches the same handler so a
        /// removed column no longer calls into this grid. No rights update is raised on removal.
        /// </summary>
        private void UpdateIsReadOnlyStateWithRemovedColumn(DataGridColumn column)
        {
            IInternalExtendedDataGridColumn internalExtendedDataGridColumn = column as IInternalExtendedDataGridColumn;
            if (internalExtendedDataGridColumn != null)
                internalExtendedDataGridColumn.VisibilityChanged -= InternalExtendedDataGridColumn_VisibilityChanged;
        }

        /// <summary>
        /// Changement de la visibilité de la colonne
        /// </summary>
        private void InternalExtendedDataGridColumn_VisibilityChanged(object sender, ColumnVisibilityChangedEventArgs e)
        {
            // The sender is the column whose visibility changed; the cast relies on this handler
            // being attached only to columns in UpdateIsReadOnlyStateWithNewColumn.
            var c = (DataGridColumn)sender;
            EvaluateIsReadOnlyForDataGrid(c);
        }

        private void EvaluateIsReadOnlyForDataGrid(DataGridColumn column)
        {
            // && binds tighter than ||, so coercion runs only when the column's visibility
            // disagrees with the current state. Example: IsReadOnly true and the column just
            // became Visible triggers CoerceValue; IsReadOnly false and the column became
            // Collapsed does too. The two matching cases are skipped. The resulting value comes
            // from the coerce callback registered for IsReadOnlyProperty.
            if (IsReadOnly && column.Visibility == Visibility.Visible || !IsReadOnly && column.Visibility != Visibility.Visible)
                CoerceValue(IsReadOnlyProperty);
        }

        #endregion

        /// <summary>
        /// Gère la touche Entrée comme la touche Tab dans les cellules en édition
        /// </summary>
        private static void Current_PreProcessInput(object sender, PreProcessInputEventArgs e)
        {
            // Win32 message id for a key press; other keyboard messages, such as key release, are
            // ignored.
            const int WM_KEYDOWN = 0x0100;
            // ComponentDispatcher exposes the Win32 message being processed on this thread; its
            // wParam holds the virtual-key code of the pressed key.
            MSG message = ComponentDispatcher.CurrentKeyboardMessage;
            if (message.message == WM_KEYDOWN)
            {
                // Converts the virtual-key code into a WPF Key so Enter can be recognized.
                Key key = KeyInterop.KeyFromVirtualKey((int)message.wParam);
                if (key == Key.Enter)
                {
                    // Starting from the element holding keyboard focus, usually the editor inside
                    // a cell, the loop climbs visual parents until it finds the enclosing
                    // DataGridCell or runs out of parents.
                    if (e.InputManager.PrimaryKeyboardDevice.FocusedElement is DependencyObject focusedElement)
                    {
                        DataGridCell cell = focusedElement as DataGridCell;
                        while (focusedElement != null && cell == null)
                        {
                            focusedElement = (DependencyObject)VisualTreeHelper.GetParent(focusedElement);
                            cell = focusedElement as DataGridCell;
                        }
                        // The handler acts only on the PreviewKeyDown stage of a keyboard input
                        // item, so the same Enter press is not acted on again as it moves through
                        // its other routed events.
                        if (cell != null && e.StagingItem.Input.Device is KeyboardDevice && e.StagingItem.Input.RoutedEvent == Keyboard.PreviewKeyDownEvent)
                        {
                            ExtendedDataGrid dataGrid = cell.DataGridOwner as ExtendedDataGrid;
                            // The setting is read from the grid that owns the cell; because this
                            // handler is static and sees all input, grids without EnterLikeTab
                            // keep the default Enter behavior.
                            if (dataGrid != null && dataGrid.EnterLikeTab)
                            {
                                // A text editor whose AcceptReturn is set keeps Enter for itself,
                                // for example to insert a line break.
                                IExtendedTextBoxBase textBox = cell.EditingElement as IExtendedTextBoxBase;
                                if (textBox != null && textBox.AcceptReturn)
                                    // AcceptReturn managed
                                    return;
                                else
                                {
                                    // Marking the staged input handled stops Enter from reaching
                                    // the cell, where the grid would commit and move down a row;
                                    // SimulateTab moves to the next cell instead.
                                    e.StagingItem.Input.Handled = true;
                                    SimulateTab();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retourne ou définit si la prévisualisation du groupe est active
        /// </summary>
        public bool IsGroupDescriptionPreviewEnabled
        {
            get { return (bool)GetValue(IsGroupDescriptionPreviewEnabledProperty); }
            set { SetValue(IsGroupDescriptionPreviewEnabledProperty, value); }
        }

        /// <summary>
        /// Retourne ou définit si la touche Entrée est géré comme la touche TAB 
        /// </summary>
        public bool EnterLikeTab
        {
            // Read by the static Current_PreProcessInput through the cell's owning grid; the
            // wrapper adds no logic, so setting the dependency property directly behaves the same.
            get { return (bool)GetValue(EnterLikeTabProperty); }
            set { SetValue(EnterLikeTabProperty, value); }
        }

        /// <summary>
        /// Retourne ou définit si les flèches haut & bas permettent de naviguer dans les entetes de colonne
        /// </summary>
        public bool CanNavigateColumnsHeaders
        {
            get { return (bool)GetValue(CanNavigateColumnsHeadersProperty); }
            set { SetValue(CanNavigateColumnsHeadersProperty, value); }
        }

        /// <summary>
        /// Shows or hides certain DataGrid columns in autogenerated mode.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnAutoGeneratingColumn(Microsoft.Windows.Controls.DataGridAutoGeneratingColumnEventArgs e)
        {
            // ok decides whether a column is generated for this property; header, when a resource
            // is found, replaces the header the base class would set.
            bool ok = true;
            string header = null;
            if (e.PropertyDescriptor is PropertyDescriptor propertyDescriptor)
            {
                // ComponentType is the type declaring the property, compared below with the item
                // types the grid expects.
                Type itemType = propertyDescriptor.ComponentType;

                // With a view type set, a property is kept only when declared on a subclass of the
                // view type, on the entity type or on a subclass of it. Without a view type, a
                // source that is an IListPrimitiveViewInternal keeps only properties declared on
                // IPrimitiveViewInternal types; other sources keep everything.
                if (_itemsViewType != null)
                {
                    // On a affaire à une gestion des Itemsview
                    if (!itemType.IsSubclassOf(_itemsViewType) && !itemType.Equals(_itemsEntityType) && !itemType.IsSubclassOf(_itemsEntityType))
                    {
                        ok = false;
                    }
                    else
                    {
                        // On n'accède pas aux propriétés virtual de l'entité (propriétés de navigation)
                        PropertyInfo propertyInfo = itemType.GetProperty(e.PropertyName);
                        // A property whose first accessor is virtual and that also exists on the
                        // view type is skipped. Example: a virtual navigation property on the
                        // entity with a same-named property on the view generates no column.
                        if (propertyInfo != null && propertyInfo.GetAccessors()[0].IsVirtual && _itemsViewType.GetProperty(e.PropertyName) != null)
                            ok = false;
                    }
                }
                else if (Items != null && ((ICollectionView)Items).SourceCollection is IListPrimitiveViewInternal)
                    ok = typeof(IPrimitiveViewInternal).IsAssignableFrom(propertyDescriptor.ComponentType);

                // Header text can come from a ColumnHeaderResourceAttribute on the property; only
                // a FastPropertyDescriptor exposes the PropertyInfo needed to read it, so other
                // descriptors keep the default header.
                if (propertyDescriptor is FastPropertyDescriptor fastPropertyDescriptor)
                {
                    PropertyInfo propertyInfo = fastPropertyDescriptor.PropertyInfo;
                    if (propertyInfo != null)
                    {
                        // Passing false means attributes declared on an overridden base property
                        // are not found; when several are present, the first is used.
                        object[] attributes = propertyInfo.GetCustomAttributes(typeof(ColumnHeaderResourceAttribute), false);
                        if (attributes != null && attributes.Length > 0)
                        {
                            ColumnHeaderResourceAttribute hra = (ColumnHeaderResourceAttribute)attributes[0];
                            // Any other HeaderResourceSource value leaves header null, and the
                            // default header stays.
                            switch (hra.HeaderResourceSource)
                            {
                                case ResourcesSource.ApplicationResources:
                                    header = ApplicationResources.Instance.GetString(hra.HeaderResource);
                                    break;
                                case ResourcesSource.FrameworkResources:
                                    header = FrameworkResources.Instance.GetString(hra.HeaderResource);
                                    break;
                            }
                        }
                    }
                }
            }

            if (ok)
            {
                // The column is built by ExtendedDataGridUtils instead of the base class, so
                // generated columns are of the extended kinds; a null result cancels generation
                // for this property.
                ItemPropertyInfo dataProperty = new ItemPropertyInfo(e.PropertyName, e.PropertyType, e.PropertyDescriptor);
                e.Column = ExtendedDataGridUtils.CreateDefaultColumn(dataProperty, this);

                if (e.Column != null)
                {
                    // The base call runs after e.Column is set, so AutoGeneratingColumn handlers
                    // see the extended column. The resource header is applied afterwards and
                    // therefore replaces any header a handler assigned.
                    base.OnAutoGeneratingColumn(e);
                    if (header != null) e.Column.Header = header;
                }
                else
                    e.Cancel = true;
            }
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Update CellSelected on first columns added
        /// </summary>
        protected override void OnAutoGeneratedColumns(EventArgs e)
        {
            base.OnAutoGeneratedColumns(e);
            ForceUpdateCellsSelected();
        }

        /// <summary>
        /// Created on first access. Entries are weak references, which do not keep their targets
        /// alive, so readers have to check each reference for a collected target.
        /// </summary>
        internal List<WeakReference> InformationRows
		{
			get
			{
                if (_informationRows == null)
                    _informationRows = new List<WeakReference>();
                return _informationRows;
			}
		}

        /// <summary>
        /// Supprime les rows de tri pour toutes les colonnes lors d'un changement d'index d'une colonne 
        /// </summary>
        protected internal override void OnColumnDisplayIndexChanged(Microsoft.Windows.Controls.DataGridColumnEventArgs e)
        {
            // Reordering changes which column sits at each position, so information rows are
            // rebuilt once the base has updated display indexes.
            base.OnColumnDisplayIndexChanged(e);
            ExtendedDataGridUtils.RefreshInformationRows(this);
        }

        #region Drag and Drop selection with mouse and CanUserAddRows
        /// <summary>
        /// OnMouseMove
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // While IsSelectionLocked is set, the base move handling, which extends a drag
            // selection, is skipped; the CanUserAddRows bookkeeping runs either way.
            if (!IsSelectionLocked)
                // comportement désactivé en IsSelectionLocked
                base.OnMouseMove(e);

            ManageDraggingSelectionMouse();
        }

        /// <summary>
        /// OnMouseUp
        /// </summary>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            // Releasing the button ends the base drag selection, after which
            // ManageDraggingSelectionMouse sees IsDraggingSelection false and restores
            // CanUserAddRows.
            base.OnMouseUp(e);
            ManageDraggingSelectionMouse();
        }

        /// <summary>
        /// Two-state switch driven by _isDraggingSelectionInternal. The outer test lets it run
        /// while suspended, or while idle with CanUserAddRows on; an idle grid where adding rows is
        /// already off has nothing to suspend.
        /// </summary>
        void ManageDraggingSelectionMouse()
        {
            // CanAddRows & Drag selection management for mouse : 
            // => when starting drag selection (anywhere) 
            //         if multi-selection move, canuseradds rows = false.
            // => when drag selection is finished (on mouseup)
            //         canuseraddrows = true;

            if (_isDraggingSelectionInternal || (!_isDraggingSelectionInternal && CanUserAddRows))
            {
                // Entering the suspended state needs four things: not already suspended, the base
                // grid dragging, more than one item selected and the left button still down.
                // Example: pressing on row 3 and dragging to row 5 selects three rows, so
                // CanUserAddRows is turned off for the rest of the drag.
                if (!_isDraggingSelectionInternal && IsDraggingSelection && SelectedItems.Count > 1 && Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    // While a new item is being added, the placeholder row is removed from the
                    // selection and CanUserAddRows is left as it is for this move.
                    if (ItemsSourceAsListCollectionView != null && ItemsSourceAsListCollectionView.IsAddingNew)
                    {
                        // Le code suivant a été écrit suite a un changement de comportement de la DataGrid WPF sur le NewItem
                        // Auparavant, lorsque l'on sélectionné avec la souris une range (drag selection) qui incluait le NewItem (en bas),
                        // la sélection continuait de s'effectuer jusqu'au dernier enregistrement (sans le NewItem)
                        // Aujourd'hui, lorsque l'on étend une sélection qui passe au dela de la dernière ligne de l'ItemSource,
                        // le NewItem n'est plus inclus dans la sélection
                        // Erreur sur axe =
                        // 1 - Ouvrir le client
                        // 2 - Aller sur la liste des comptes bancaires
                        // 3 - Sélectionner la ligne contenant le NewItem, descendre sourish enfoncé de manière a sélectionner au moins 2 lignes. La ligne du NewItem doit rester dans la sélection et cela ne doit pas prendre en compte le NewItem
                        // Si le NewItem est sélectionné et ne doit plus l'être (ce qui est le cas dans le scénario décrit), il faut le désélectionner manuellement.
                        SelectedItems.Remove(CollectionView.NewItemPlaceholder);
                        return;
                    }

                    // On effectue ce test pour un binding CanUserAddRow, dans ce cas on gère quand même l'expansion
                    if (BindingOperations.GetBinding(this, CanUserAddRowsProperty) != null)
                        _backupCanUserAddRowDraggingSelection = BindingOperations.GetBinding(this, CanUserAddRowsProperty);
                    else
                        _backupCanUserAddRowDraggingSelection = CanUserAddRows;

                    // The previous value was saved as either the Binding or the plain bool, so the
                    // restore branch can reattach a binding instead of freezing the property;
                    // setting the property locally here replaces that binding until the drag ends.
                    CanUserAddRows = false;
                    // Marks the suspended state; from now on the outer test passes even though
                    // CanUserAddRows is false.
                    _isDraggingSelectionInternal = true;
                }
                else if (_isDraggingSelectionInternal && !IsDraggingSelection)
                {
                    // Restores whichever form was saved: a Binding is set again, otherwise the
                    // bool is written back.
                    if (_backupCanUserAddRowDraggingSelection is System.Windows.Data.Binding binding)
                        SetBinding(CanUserAddRowsProperty, binding);
                    else
                        CanUserAddRows = (bool)_backupCanUserAddRowDraggingSelection;
                    // Back to idle, so the next multi-row drag can suspend CanUserAddRows again.
                    _isDraggingSelectionInternal = false;
                }
            }
        }

        bool IsDraggingSelection
        {
            get
            {
                if (_fiIsDraggingSelection == null)
                {
                    // The base grid's private _isDraggingSelection field is looked up once and
                    // cached in _fiIsDraggingSelection; each call then reads its current value on
                    // this instance.
                    _fiIsDraggingSelection = typeof(Microsoft.Windows.Controls.DataGrid).GetField("_isDraggingSelection", BindingFlags.Instance | BindingFlags.NonPublic);
                }
                return (bool)_fiIsDraggingSelection.GetValue(this);
            }
        }
        #endregion

        #region Scroll mouse + press ctrl + CheckBoxHeader
        internal bool IsSelectedCheckBoxHeaderClickDown
        {
            get { return _isSelectedCheckBoxHeaderClickDown; }
            set { _isSelectedCheckBoxHeaderClickDown = value; }
        }

        /// <summary>
        /// Retourne la case à cocher regroupant la sélection/désélection de tous les éléments
        /// </summary>
        CheckBox CheckBoxSelectedAll
        {
            get
            {
                // Resolved lazily from the internal scroll viewer's template and cached; while the
                // scroll viewer or the part is not available the getter returns null and tries
                // again on the next access.
                if (_checkBoxSelectedAll == null && InternalScrollViewer != null)
                    _checkBoxSelectedAll = InternalScrollViewer.Template.FindName("PART_CheckBoxSelectedAll", InternalScrollViewer) as CheckBox;
                return _checkBoxSelectedAll;
            }
        }
        #endregion

        internal bool IsCellToggleButtonPressed
        {
            get { return _isCellToggleButtonPressed; }
            set { _isCellToggleButtonPressed = value; }
        }

        /// <summary>
        /// A plain click, without Ctrl or Shift, on a toggle button inside an editable cell of this
        /// grid selects the row, makes the cell current and starts editing in one step.
        /// </summary>
        void OnTogglePreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control && (Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift)
            {
                // GetRealComponent maps the original source to a FrameworkElement so content
                // elements can be traced back to their cell.
                FrameworkElement eOriginalSource = ExtendedVisualTreeHelper.GetRealComponent(e.OriginalSource as IFrameworkInputElement);
                DataGridCell cell = FindCell(eOriginalSource);
                // Cells owned by another grid, cells already editing and read-only cells are left
                // to default handling.
                if (cell != null && Equals(cell.DataGridOwner) && !cell.IsEditing && !ExtendedDataGridUtils.IsCellReadOnly(cell.RowDataItem, cell.Column))
                {
                    ToggleButton toggleButton = ExtendedVisualTreeHelper.GetParentByType<ToggleButton>(eOriginalSource);
                    if (toggleButton != null)
                    {
                        // The new-item placeholder row has no data object, so its toggle click is
                        // not taken over.
                        if (cell.RowDataItem == CollectionView.NewItemPlaceholder)
                            return;

                        // IsCellToggleButtonPressed stays true during the selection and BeginEdit
                        // calls so other grid code can tell this path apart; the finally resets it
                        // even if those calls throw.
                        IsCellToggleButtonPressed = true;
                        try
                        {
                            SelectedItem = cell.RowDataItem;
                            FocusedCell = cell;
                            if (!cell.IsEditing)
                                cell.BeginEdit(e);
                        }
                        finally
                        {
                            IsCellToggleButtonPressed = false;
                        }

                        // Handling the event keeps later mouse-down processing from changing the
                        // selection made above.
                        e.Handled = true;
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // _inPreviewMouseLeftButtonDown is true for the whole body, including every early
            // return, and is reset in the finally.
            _inPreviewMouseLeftButtonDown = true;
            try
            {
                // With the selection locked, Ctrl and Shift clicks are marked handled so base
                // processing cannot extend or toggle the selection; the rest of the method still
                // runs.
                if (IsSelectionLocked && ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control || (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift))
                    e.Handled = true; // Empeche les modifications de sélection !

                // Reset at every press and recomputed after the base call further down.
                _canPersistedSelection = false;

                DependencyObject originalSource = (DependencyObject)e.OriginalSource;
                // A press on the cells presenter itself, outside any cell, while focus is already
                // inside the grid is swallowed so the selection does not change.
                if (IsKeyboardFocusWithin && originalSource is DataGridCellsPresenter)
                {
                    // On ne claque pas la sélection au mouseDown sur les cellules.
                    e.Handled = true;
                    return;
                }

                DataGridCell cell = originalSource as DataGridCell;
                DataGridRow row = originalSource as DataGridRow;
                DataGridRowHeader rowHeader = null;
                _isSelectedCheckBoxHeaderClickDown = false;

                // Content elements are not Visuals, so they are mapped to their hosting element
                // before the visual tree walk.
                if (originalSource is FrameworkContentElement)
                    originalSource = ExtendedVisualTreeHelper.GetRealComponent(originalSource as IFrameworkInputElement);

                if (originalSource is Visual)
                {
                    Action selectionAction = null;
                    DataGridColumnHeader columnHeader = null;
                    CheckBox checkBox = null;
                    ExtendedDataGridIsSelectedCheckBoxBase isSelectedCheckBox = originalSource as ExtendedDataGridIsSelectedCheckBoxBase;
                    // Climbs visual parents until a row is found or the root is passed, stopping
                    // early at the select-all check box, a row header (taking its row), a Thumb or
                    // a column header. The first DataGridCell and the first selection check box
                    // met on the way are remembered.
                    while (originalSource != null && row == null)
                    {
                        originalSource = VisualTreeHelper.GetParent(originalSource);
                        if (isSelectedCheckBox == null)
                        {
                            isSelectedCheckBox = originalSource as ExtendedDataGridIsSelectedCheckBoxBase;
                            if (isSelectedCheckBox != null)
                            {
                                _isSelectedCheckBoxHeaderClickDown = true;
                                // continue skips the remaining tests for the selection check box's
                                // own level.
                                continue;
                            }
                        }

                        checkBox = originalSource as CheckBox;
                        if (checkBox != null)
                        {
                            // Sélection de tous les éléments via ctrl+click sur la case à coché (IsSelectedCheckBox)
                            // ou en click gauche sur la case à cocher dans l'entête ou au milieu (l'anomalie consiste en ce qu'au premier click le
                            // focusedRowIndex est décalé de -1 (j'ignore pourquoi ...))
                            if (string.Equals(checkBox.Name, "PART_CheckBoxSelectedAll", StringComparison.Ordinal))
                                break;
                            // Any check box other than the select-all one is forgotten and the
                            // climb goes on.
                            checkBox = null;
                        }

                        rowHeader = originalSource as DataGridRowHeader;
                        if (rowHeader != null)
                        {
                            // A row-header press resolves to its row, so the rest of the method
                            // treats it like a row press.
                            row = rowHeader.ParentRow;
                            break;
                        }

                        if (cell == null)
                            cell = originalSource as DataGridCell;

                        Thumb thumb = originalSource as Thumb;
                        // A Thumb, such as a resize gripper, stops the walk with row still null,
                        // so no row selection starts from it.
                        if (thumb != null)
                            break;

                        columnHeader = originalSource as DataGridColumnHeader;
                        if (columnHeader != null)
                            // Stop en passant sur une column header pour ne pas lancer de sélection quand
                            // le click de souris n'est pas dans le clippinglayer
                            break;

                        row = originalSource as DataGridRow;
                    }

                    // The row belongs to another grid shown in row details; base handling takes
                    // over entirely so this grid does not act on it.
                    if (RowDetailsTemplate != null && row != null && !Equals(row.DataGridOwner))
                    {
                        base.OnPreviewMouseLeftButtonDown(e);
                        return;
                    }

                    // Gestion CheckBoxHeader
                    if (!_isSelectedCheckBoxHeaderClickDown && checkBox == null)
                    {
                        // Check-box presses skip drag-and-drop; OnDragAndDrop can claim the press
                        // by setting Handled.
                        OnDragAndDrop(e, row);
                        if (e.Handled)
                            return;
                    }

                    // Gestion changement Cell ou Row avec bUpdateSourceOnColumnHeaderSelection
                    if (_dispatcherOnPreviewMouseLeftButtonDown == null &&
                        (CurrentCellContainerFromBase != null && CurrentCellContainerFromBase.RowOwner != null && CurrentCellContainerFromBase.RowOwner.IsEditing) &&
                        (checkBox != null || (rowHeader != null && rowHeader.ParentRow.Item != CurrentCellContainerFromBase.RowDataItem)))
                    {
                        // Reached when no deferred selection is pending, the current row is being
                        // edited, and the press is on the select-all check box or on another row's
                        // header. An item that is not an IEditableObject, or one still editing,
                        // goes through the commit path below.
                        DataGridCellInfo currentCell = CurrentCell;
                        IEditableObject editableObject = currentCell.Item as IEditableObject;
                        if (editableObject == null || editableObject.IsEditing)
                        {
                            UpdatableObjectBase updatableObject = SelectedItem as UpdatableObjectBase;

                            // An item being added that is not yet recordable is cancelled before
                            // the current item is left.
                            if (updatableObject != null && updatableObject.IsAdding && !updatableObject.IsRecordable)
                                updatableObject.CancelEdit();

                            // If leaving the current item is refused, the press is swallowed and
                            // nothing moves.
                            if (!OKToChangeCurrent())
                            {
                                e.Handled = true;
                                return;
                            }

                            if (rowHeader != null && _isSelectedCheckBoxHeaderClickDown)
                                e.Handled = true;

                            // Commit and selection are deferred to Loaded priority so they run
                            // after the base press handling. The operation is kept in
                            // _dispatcherOnPreviewMouseLeftButtonDown so another press before it
                            // runs queues nothing, and the callback clears it first. A row-header
                            // press selects the row's item; a selection check box forces selection
                            // of its ISelectableObject.
                            _dispatcherOnPreviewMouseLeftButtonDown = Dispatcher.BeginInvoke(selectionAction ?? (selectionAction = delegate
                            {
                                _dispatcherOnPreviewMouseLeftButtonDown = null;
                                if (CurrentCellContainerFromBase != null && CurrentCellContainerFromBase.IsEditing)
                                    CurrentCellContainerFromBase.CommitEdit();

                                if (rowHeader != null)
                                {
                                    object item = rowHeader.ParentRow.Item;
                                    if (!_isSelectedCheckBoxHeaderClickDown)
                                        SelectedItem = item;
                                    else
                                        ForceSelectionItem((ISelectableObject)isSelectedCheckBox.Item);
                                }
                            }), DispatcherPriority.Loaded);
                        }
                    }

                    // Gestion ctrl + mouse click
                    if (((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control) && row != null)
                    {
                        // With several items selected, Ctrl+click on a row whose item is an
                        // ISelectableObject goes to ForceSelectionItem and ends processing, so the
                        // base grid does not replace the multi-selection.
                        if (SelectedItems.Count > 1)
                        {
                            if (row.Item is ISelectableObject selectedRow)
                            {
                                ForceSelectionItem(selectedRow);
                                e.Handled = true;
                                // Besoin de synchroniser le currentCell sinon après avoir sélectionner plusieurs lignes (par exemple avec la souris tout en cliquant ctrl gauche)
                                // le focusedBorder est désynchronisé et reste sur un ancien row (non sélectionnée). Il serai possible d'écrire
                                // du code qui ne synchronise que le FocusedBorder mais j'ai pas envie (risque de side effect).
                                SynchronizeCurrentCell();
                                return;
                            }
                        }
                        else if (SelectedItems.Count == 1 && row.Item == SelectedItem)
                        {
                            // Ctrl+click on the sole selected row goes to ForceSelectionItem in
                            // Extended mode when its item is an ISelectableObject, and the press
                            // is handled in every mode so the base grid does not unselect it.
                            if (SelectionMode == DataGridSelectionMode.Extended)
                            {
                                if (!RealSelectedItems.Contains(SelectedItem))
                                {
                                    if (SelectedItem is ISelectableObject selectedRow)
                                        ForceSelectionItem(selectedRow);
                                }
                                else
                                {
                                    if (SelectedItem is ISelectableObject selectedRow)
                                        ForceSelectionItem(selectedRow);
                                }
                            }

                            e.Handled = true;
                            return;
                        }
                    }

                    // On ne sort pas de la criteria row 
                    if (IsSelectionLocked && columnHeader != null)
                        return;

                    // Gestion the scrollintoview avec clavier
                    if ((row != null && row.Item != SelectedItem) || (rowHeader != null && rowHeader.ParentRow.Item != SelectedItem || columnHeader != null))
                    {
                        // Moving to another row, a row header or a column header first pushes
                        // focused edits to the source and then asks OKToChangeCurrent; either
                        // refusal swallows the press. _needScrollIntoView is turned off for this
                        // mouse-driven move.
                        _needScrollIntoView = false;

                        IUpdatableObject updatableObject = SelectedItem as IUpdatableObject;
                        if (!UpdateSourceFromFocusedElement())
                        {
                            e.Handled = true;
                            return;
                        }

                        // An item that is being added and not modified skips the OKToChangeCurrent
                        // check.
                        if (updatableObject == null || !updatableObject.IsAdding || updatableObject.IsModifying)
                        {
                            if (!OKToChangeCurrent())
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                }

                // Base handling runs only when no branch above returned early.
                base.OnPreviewMouseLeftButtonDown(e);
                // Records a press on a row or row header that the base did not handle;
                // _mouseLeftButtonDownRow keeps the row for that press and is null otherwise.
                _isMouseLeftButtonDown = (row != null || rowHeader != null) && !e.Handled;
                _mouseLeftButtonDownRow = (row != null || rowHeader != null) && !e.Handled ? row : null;

                // && binds tighter than ||: once true for this press it stays true, otherwise it
                // becomes true when the press was recorded on a row and RealSelectedItems already
                // holds something.
                _canPersistedSelection = _canPersistedSelection || _isMouseLeftButtonDown && RealSelectedItems.Count > 0;

                // Gestion focus cell + selection de la row proprement
                if (cell != null && Equals(cell.DataGridOwner))
                {
                    // A cell that already holds keyboard focus needs no refocusing.
                    bool isInRow = cell.IsKeyboardFocusWithin;
                    // Not manage focus for ctrl + clic gauche
                    bool beginControlClick = ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control);

                    // Only a plain, unhandled press on a cell of this grid that is not editing
                    // moves currency and focus by hand.
                    if (!isInRow && !beginControlClick && !e.Handled && !cell.IsEditing)
                    {
                        bool isCurrent = cell.RowDataItem.Equals(SelectedItem);
                        // _previewMouseLeftButtonDownCellFocusing marks the focus change below as
                        // click-driven; the finally clears it even on an early return.
                        _previewMouseLeftButtonDownCellFocusing = true;
                        try
                        {
                            if (!isCurrent)
                            {
                                UpdatableObjectBase statedBusinessObject = SelectedItem as UpdatableObjectBase;
                                if (statedBusinessObject != null && statedBusinessObject.IsAdding && !statedBusinessObject.IsRecordable)
                                    statedBusinessObject.CancelEdit();

                                // If the view refuses to move to the clicked item the press is
                                // swallowed, unless the item is the new-item placeholder, which
                                // goes on to the focus step.
                                if (!((CollectionView)Items).MoveCurrentTo(cell.RowDataItem) && cell.RowDataItem != CollectionView.NewItemPlaceholder)
                                {
                                    e.Handled = true;
                                    return;
                                }

                                // When the button is already released, the press is marked handled
                                // but the cell is still focused below.
                                if (e.ButtonState == MouseButtonState.Released)
                                    e.Handled = true;
                            }

                            // If Focus returns false, the press is swallowed and selection is not
                            // applied.
                            if (!(cell).Focus())
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                        finally 
                        {
                            _previewMouseLeftButtonDownCellFocusing = false;
                        }

                        // Gestion selection d'un row details (Patch of BUG in RecordSelectorControl)
                        if (cell.DataGridOwner != null)
                        {
                            // When this grid sits inside a row details presenter, the outer grid's
                            // row is selected too, after pushing edits and asking the outer grid's
                            // OKToChangeCurrent, and scrolled to first column when it is not the
                            // outer current item.
                            DataGridDetailsPresenter dataGridDetails = cell.DataGridOwner.TemplatedParent as DataGridDetailsPresenter;
                            if (dataGridDetails != null)
                            {
                                DataGridRow rowDetails = dataGridDetails.DataGridRowOwner;
                                // rowDetails can be null, in which case grid is null and the block
                                // below is skipped.
                                ExtendedDataGrid grid = (ExtendedDataGrid)rowDetails?.DataGridOwner;
                                if (grid != null && rowDetails != null && !rowDetails.IsSelected)
                                {
                                    _needScrollIntoView = false;

                                    IUpdatableObject statedBusinessObject = grid.SelectedItem as IUpdatableObject;
                                    if (!UpdateSourceFromFocusedElement())
                                    {
                                        e.Handled = true;
                                        return;
                                    }
                                    if (statedBusinessObject == null || !statedBusinessObject.IsAdding || statedBusinessObject.IsModifying)
                                    {
                                        if (!grid.OKToChangeCurrent())
                                        {
                                            e.Handled = true;
                                            return;
                                        }
                                    }

                                    if (grid.CurrentCell.Item != rowDetails.Item)
                                        grid.ScrollIntoView(rowDetails.Item, grid.ColumnFromDisplayIndex(0));

                                    grid.HandleSelectionForRowHeaderAndDetailsInput(rowDetails, Mouse.Captured == null);
                                }
                            }
                        }
                        // Selection for the clicked cell is applied through the base cell-input
                        // logic, passing whether the mouse is uncaptured.
                        base.HandleSelectionForCellInput(cell, Mouse.Captured == null, true, true);
                    }
                }
            }
            finally
            {
                _inPreviewMouseLeftButtonDown = false;
            }

            // Reached only when the try block did not return early, and after the finally, so
            // toggle handling runs with _inPreviewMouseLeftButtonDown false.
            OnTogglePreviewMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Calls the base grid's non-public MakeFullRowSelection by reflection; the MethodInfo is
        /// looked up once and cached in _miMakeFullRowSelection, and the arguments are passed in
        /// declared order, with the two bools boxed into the array.
        /// </summary>
        void MakeFullRowSelection(object dataItem, bool allowsExtendSelect, bool allowsMinimalSelect)
        {
            if (_miMakeFullRowSelection == null)
            {
                _miMakeFullRowSelection = typeof(Microsoft.Windows.Controls.DataGrid).GetMethod("MakeFullRowSelection", BindingFlags.NonPublic | BindingFlags.Instance);
            }
            _miMakeFullRowSelection.Invoke(this, new object[]
            {
                dataItem,
                allowsExtendSelect,
                allowsMinimalSelect
            });
        }
    }
}
