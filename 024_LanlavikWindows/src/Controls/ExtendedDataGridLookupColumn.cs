using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Lanlavik.Rights;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Lookups.Internal.Events.Providers;
using Lanlavik.Windows.Lookups.Internal.LookupKinds;
using Lanlavik.Windows.Lookups.Managers;
using DataGridCell = System.Windows.Controls.DataGridCell;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Lookup column of the <see cref="ExtendedDataGrid"/>: the cells show the text of the key of the row, edited
    /// through a <see cref="Lookup"/> of the column's kind. The column holds one manager for all its cells.
    /// </summary>
    [RuntimeNameProperty("Name")]
    public class ExtendedDataGridLookupColumn : Microsoft.Windows.Controls.DataGridColumn, IInternalExtendedDataGridColumn, IExtendedDataGridColumnWithParam, IFilterableColumn, ILookupEventsProvider
    {
        #region Dependency properties

        /// <summary>
        /// The kind of lookup of the column.
        /// </summary>
        public static readonly DependencyProperty KindProperty =
            Lookup.KindProperty.AddOwner(typeof(ExtendedDataGridLookupColumn), new FrameworkPropertyMetadata(null, OnKindPropertyChanged));

        /// <summary>
        /// Whether Tab stops on the cells of the column.
        /// </summary>
        public static readonly DependencyProperty IsColumnTabStopProperty =
            ExtendedDataGridTextColumn.IsColumnTabStopProperty.AddOwner(typeof(ExtendedDataGridLookupColumn), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Whether the column must stay displayed (the user cannot hide it).
        /// </summary>
        public static readonly DependencyProperty IsRequiredProperty =
            ExtendedDataGridTextColumn.IsRequiredProperty.AddOwner(typeof(ExtendedDataGridLookupColumn), new FrameworkPropertyMetadata(false));

        #endregion

        private readonly Collection<WeakReference> _cells = new Collection<WeakReference>();
        private BindingBase _reportContentBinding;
        private Binding _selectedKeyBinding;
        private Binding _selectedKeysBinding;
        private LookupManagerBase _manager;
        private Lookup _currentEditingLookup;
        private Visibility _lastVisibility = Visibility.Visible;

        static ExtendedDataGridLookupColumn()
        {
            Type type = typeof(ExtendedDataGridLookupColumn);
            ExtendedDataGridHelper.RegisterDependencyProperty(type);
            VisibilityProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(Visibility.Visible, ExtendedDataGridUtils.VisibilityPropertyChanged));
        }

        #region Events

        /// <summary>
        /// Raised after Visibility changed.
        /// </summary>
        public event EventHandler<ColumnVisibilityChangedEventArgs> VisibilityChanged;

        #endregion

        #region Lookup

        /// <summary>
        /// Gets or sets the kind of lookup of the column.
        /// </summary>
        [TypeConverter(typeof(LookupKindConverter))]
        public LookupKindBase Kind
        {
            get { return (LookupKindBase)GetValue(KindProperty); }
            set { SetValue(KindProperty, value); }
        }

        /// <summary>
        /// Gets or sets the binding of the key of the row.
        /// </summary>
        public Binding SelectedKeyBinding
        {
            get { return _selectedKeyBinding; }
            set
            {
                if (_selectedKeyBinding != value)
                {
                    _selectedKeyBinding = value;
                    NotifyPropertyChanged("SelectedKeyBinding");
                }
            }
        }

        /// <summary>
        /// The binding of the key of the row under the name the forms' markup gives it (<see cref="SelectedKeyBinding"/>).
        /// </summary>
        public Binding Binding
        {
            get { return SelectedKeyBinding; }
            set { SelectedKeyBinding = value; }
        }

        /// <summary>
        /// The binding of the key of the row under the other name the forms' markup gives it (<see cref="SelectedKeyBinding"/>).
        /// </summary>
        public Binding SelectedValueBinding
        {
            get { return SelectedKeyBinding; }
            set { SelectedKeyBinding = value; }
        }

        /// <summary>
        /// Gets or sets the binding of the keys of the row (a lookup choosing several keys).
        /// </summary>
        public Binding SelectedKeysBinding
        {
            get { return _selectedKeysBinding; }
            set
            {
                if (_selectedKeysBinding != value)
                {
                    _selectedKeysBinding = value;
                    NotifyPropertyChanged("SelectedKeysBinding");
                }
            }
        }

        /// <summary>
        /// The manager of the kind, made at the first call; it converts the keys of the cells to their text and runs
        /// the lookup of the cell being edited.
        /// </summary>
        internal LookupManagerBase Manager
        {
            get
            {
                if (_manager == null && Kind != null)
                {
                    _manager = LookupManagerHelper.GetManager(Kind, LookupManagerHelper.GetEditableModule(DataGridOwner));
                    _manager.SetColumn(this);
                    _manager.SelectionPropertySourceChooser = manager => SelectionPropertySource ?? (_currentEditingLookup != null ? _currentEditingLookup.DataContext : null);
                }

                return _manager;
            }
        }

        /// <summary>
        /// The lookup of the cell being edited, or null.
        /// </summary>
        internal IInputElement CurrentEditingLookup
        {
            get { return _currentEditingLookup; }
        }

        /// <summary>
        /// The row whose key is read (the sort sets it while it translates a key), else the row being edited.
        /// </summary>
        internal object SelectionPropertySource { get; set; }

        private static void OnKindPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ExtendedDataGridLookupColumn)d)._manager = null;
        }

        #endregion

        #region Filter

        /// <summary>
        /// Gets or sets whether the user may filter the column.
        /// </summary>
        public bool CanUserFilter
        {
            get { return (bool)GetValue(ExtendedDataGridHelper.CanUserFilterProperty); }
            set { SetValue(ExtendedDataGridHelper.CanUserFilterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the filter parameters of the column.
        /// </summary>
        public ExtendedDataGridColumnParam ColumnParam { get; set; }

        #endregion

        #region IExtendedDataGridColumn

        /// <summary>Gets or sets whether the user may display the column.</summary>
        public bool CanUserDisplay
        {
            get { return (bool)GetValue(ExtendedDataGridHelper.CanUserDisplayProperty); }
            set { SetValue(ExtendedDataGridHelper.CanUserDisplayProperty, value); }
        }

        /// <summary>Gets or sets whether the cells are copied to the clipboard.</summary>
        public bool CanCopyClipboard
        {
            get { return ExtendedDataGridHelper.GetCanCopyClipboard(this); }
            set { ExtendedDataGridHelper.SetCanCopyClipboard(this, value); }
        }

        /// <summary>Gets or sets the binding of the right forced on the cells.</summary>
        public BindingBase CellOverrideRightTypeBinding
        {
            get { return BindingOperations.GetBindingBase(this, ExtendedDataGridHelper.CellOverrideRightTypeProperty); }
            set
            {
                if (value == null)
                    BindingOperations.ClearBinding(this, ExtendedDataGridHelper.CellOverrideRightTypeProperty);
                else
                    BindingOperations.SetBinding(this, ExtendedDataGridHelper.CellOverrideRightTypeProperty, value);
            }
        }

        /// <summary>Gets or sets the foreground of the cells.</summary>
        public Brush Foreground
        {
            get { return (Brush)GetValue(TextElement.ForegroundProperty); }
            set { SetValue(TextElement.ForegroundProperty, value); }
        }

        /// <summary>Gets or sets whether the cells are read-only.</summary>
        public bool IsCellReadOnly
        {
            get { return (bool)GetValue(ExtendedDataGridHelper.IsCellReadOnlyProperty); }
            set { SetValue(ExtendedDataGridHelper.IsCellReadOnlyProperty, value); }
        }

        /// <summary>Gets or sets whether Tab stops on the cells.</summary>
        public bool IsColumnTabStop
        {
            get { return (bool)GetValue(IsColumnTabStopProperty); }
            set { SetValue(IsColumnTabStopProperty, value); }
        }

        /// <summary>Gets or sets whether the column must stay displayed.</summary>
        public bool IsRequired
        {
            get { return (bool)GetValue(IsRequiredProperty); }
            set { SetValue(IsRequiredProperty, value); }
        }

        /// <summary>Gets or sets whether the column must stay displayed, under the name the forms' markup gives it (<see cref="IsRequired"/>).</summary>
        public bool IsRequiredElement
        {
            get { return IsRequired; }
            set { IsRequired = value; }
        }

        private string _dataPropertyName;
        private BindingMode _bindingMode = BindingMode.Default;
        private UpdateSourceTrigger _updateSourceTrigger = UpdateSourceTrigger.Default;

        /// <summary>Gets or sets the property of the row the column shows: the column binds to it (with <see cref="BindingMode"/> and <see cref="UpdateSourceTrigger"/>).</summary>
        public string DataPropertyName
        {
            get { return _dataPropertyName; }
            set { _dataPropertyName = value; ApplyDataPropertyName(); }
        }

        /// <summary>Gets or sets the mode of the binding made from <see cref="DataPropertyName"/>.</summary>
        public BindingMode BindingMode
        {
            get { return _bindingMode; }
            set { _bindingMode = value; ApplyDataPropertyName(); }
        }

        /// <summary>Gets or sets when the binding made from <see cref="DataPropertyName"/> updates the row.</summary>
        public UpdateSourceTrigger UpdateSourceTrigger
        {
            get { return _updateSourceTrigger; }
            set { _updateSourceTrigger = value; ApplyDataPropertyName(); }
        }

        private void ApplyDataPropertyName()
        {
            if (!string.IsNullOrEmpty(_dataPropertyName))
            {
                SelectedKeyBinding = new Binding(_dataPropertyName) { Mode = _bindingMode, UpdateSourceTrigger = _updateSourceTrigger };
            }
        }

        /// <summary>Gets or sets the name of the column in its grid.</summary>
        public string Name
        {
            get { return (string)GetValue(ExtendedDataGridHelper.NameProperty); }
            set { SetValue(ExtendedDataGridHelper.NameProperty, value); }
        }

        /// <summary>Gets or sets the long header (column settings, tooltips).</summary>
        public string LongHeader
        {
            get { return ExtendedDataGridHelper.GetLongHeader(this); }
            set { ExtendedDataGridHelper.SetLongHeader(this, value); }
        }

        /// <summary>Gets or sets whether the header text wraps.</summary>
        public TextWrapping HeaderTextWrapping
        {
            get { return ExtendedDataGridHelper.GetHeaderTextWrapping(this) ? TextWrapping.Wrap : TextWrapping.NoWrap; }
            set { ExtendedDataGridHelper.SetHeaderTextWrapping(this, value != TextWrapping.NoWrap); }
        }

        /// <summary>Gets or sets the image of the header.</summary>
        public string HeaderImageSource
        {
            get { return ExtendedDataGridHelper.GetHeaderImageSource(this); }
            set { ExtendedDataGridHelper.SetHeaderImageSource(this, value); }
        }

        /// <summary>Gets or sets the alignment of the header.</summary>
        public HorizontalAlignment HeaderHorizontalAlignment
        {
            get { return ExtendedDataGridHelper.GetHeaderHorizontalAlignment(this); }
            set { ExtendedDataGridHelper.SetHeaderHorizontalAlignment(this, value); }
        }

        /// <summary>Gets or sets the tooltip of the cells.</summary>
        public object ToolTip
        {
            get { return GetValue(ToolTipService.ToolTipProperty); }
            set { SetValue(ToolTipService.ToolTipProperty, value); }
        }

        /// <summary>Gets the cells of the column built so far.</summary>
        public Collection<WeakReference> Cells
        {
            get { return _cells; }
        }

        /// <summary>Gets the type of the element shown when the cell is read-only.</summary>
        public Type ReadOnlyElementType
        {
            get { return typeof(LookupTextBlock); }
        }

        /// <summary>Gets or sets whether the cells are read-only while the column is frozen.</summary>
        public bool IsFrozenReadOnly
        {
            get { return ExtendedDataGridHelper.GetIsFrozenReadOnly(this); }
            set { ExtendedDataGridHelper.SetIsFrozenReadOnly(this, value); }
        }

        /// <summary>Gets or sets whether the user may group on the column.</summary>
        public bool CanUserGroup
        {
            get { return (bool)GetValue(ExtendedDataGridHelper.CanUserGroupProperty); }
            set { SetValue(ExtendedDataGridHelper.CanUserGroupProperty, value); }
        }

        /// <summary>Gets or sets whether the header marks the column as required.</summary>
        public bool IsMarkedAsRequired
        {
            get { return (bool)GetValue(ExtendedDataGridHelper.IsMarkedAsRequiredProperty); }
            set { SetValue(ExtendedDataGridHelper.IsMarkedAsRequiredProperty, value); }
        }

        /// <summary>Gets or sets what the header displays.</summary>
        public object DisplayHeader
        {
            get { return GetValue(ExtendedDataGridHelper.DisplayHeaderProperty); }
            set { SetValue(ExtendedDataGridHelper.DisplayHeaderProperty, value); }
        }

        /// <summary>Gets or sets the header copied to the clipboard.</summary>
        public object ClipboardHeaderContent
        {
            get { return ExtendedDataGridHelper.GetClipboardHeaderContent(this); }
            set { ExtendedDataGridHelper.SetClipboardHeaderContent(this, value); }
        }

        /// <summary>Gets or sets the binding of the value reports print (the key's binding by default).</summary>
        public BindingBase ReportContentBinding
        {
            get { return _reportContentBinding ?? _selectedKeyBinding; }
            set { _reportContentBinding = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the filter parameters of the column from the path of the key.
        /// </summary>
        public void InitializeColumnParam()
        {
            string path = !string.IsNullOrEmpty(SortMemberPath) ? SortMemberPath
                : _selectedKeyBinding == null || _selectedKeyBinding.Path == null ? null : _selectedKeyBinding.Path.Path;
            ExtendedDataGridColumnParam.ValueColumnParam(this, path);
        }

        /// <summary>
        /// A lookup cell takes edits.
        /// </summary>
        public bool AuthorizesBeginEdit()
        {
            return true;
        }

        /// <summary>
        /// Raises VisibilityChanged.
        /// </summary>
        public void OnVisibilityChanged()
        {
            Visibility oldVisibility = _lastVisibility;
            _lastVisibility = Visibility;
            EventHandler<ColumnVisibilityChangedEventArgs> handler = VisibilityChanged;
            if (handler != null)
                handler(this, new ColumnVisibilityChangedEventArgs(oldVisibility, _lastVisibility));
        }

        /// <summary>
        /// Hides the column until rights are given.
        /// </summary>
        public void SetDefaultState()
        {
            ExtendedDataGridUtils.SetDefaultStateRight(this);
        }

        /// <summary>
        /// Makes the column read-only for any right but Write.
        /// </summary>
        public void UpdatedVisualRights(RightType rightType)
        {
            ExtendedDataGridUtils.UpdatedVisualRights(this, rightType);
        }

        /// <summary>
        /// A text block showing the text the manager gives for the key of the row.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            LookupTextBlock textBlock = new LookupTextBlock();
            if (_selectedKeyBinding != null)
            {
                BindingOperations.SetBinding(textBlock, TextBlock.TextProperty, new Binding
                {
                    Path = _selectedKeyBinding.Path,
                    Mode = BindingMode.OneWay,
                    Converter = Manager
                });
            }
            ExtendedDataGridUtils.InitializeCellElement((Microsoft.Windows.Controls.DataGridCell)cell, this);
            return textBlock;
        }

        /// <summary>
        /// A lookup of the column's kind on the key of the row, run by the column's manager.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            if (_currentEditingLookup != null)
            {
                _currentEditingLookup.Manager = null;
            }

            Lookup lookup = new Lookup();
            lookup.Kind = Kind;
            if (_selectedKeyBinding != null)
            {
                BindingOperations.SetBinding(lookup, Lookup.SelectedKeyProperty, _selectedKeyBinding);
            }
            if (_selectedKeysBinding != null)
            {
                BindingOperations.SetBinding(lookup, Lookup.SelectedKeysProperty, _selectedKeysBinding);
            }
            _currentEditingLookup = lookup;
            lookup.Manager = Manager;
            ExtendedDataGridUtils.InitializeCellEditingElement((Microsoft.Windows.Controls.DataGridCell)cell);
            return lookup;
        }

        /// <summary>
        /// Gives the focus to the lookup and returns the key before the edit.
        /// </summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            Lookup lookup = editingElement as Lookup;
            if (lookup == null)
            {
                return null;
            }
            lookup.Focus();
            return lookup.SelectedKey;
        }

        /// <summary>
        /// Puts the key back when the edit is cancelled.
        /// </summary>
        protected override void CancelCellEdit(FrameworkElement editingElement, object uneditedValue)
        {
            Lookup lookup = editingElement as Lookup;
            if (lookup != null)
            {
                lookup.SelectedKey = uneditedValue;
            }
        }

        /// <summary>
        /// Pushes the key chosen to the row.
        /// </summary>
        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            Lookup lookup = editingElement as Lookup;
            BindingExpression expression = lookup == null ? null : lookup.GetBindingExpression(Lookup.SelectedKeyProperty);
            if (expression != null)
            {
                expression.UpdateSource();
                return !Validation.GetHasError(lookup);
            }
            return true;
        }

        #endregion

        #region ILookupEventsProvider

        void ILookupEventsProvider.RegisterEvents(Type lookupModuleType, ILookupEventsManager events)
        {
            ((ILookupEventsProvider)Manager).RegisterEvents(lookupModuleType, events);
        }

        void ILookupEventsProvider.UnregisterEvents(Type lookupModuleType)
        {
            ((ILookupEventsProvider)Manager).UnregisterEvents(lookupModuleType);
        }

        ILookupEventsManager ILookupEventsProvider.GetEvents(Type lookupModuleType)
        {
            return ((ILookupEventsProvider)Manager).GetEvents(lookupModuleType);
        }

        #endregion
    }
}
