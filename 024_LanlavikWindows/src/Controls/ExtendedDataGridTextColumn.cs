using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using DataGridCell = System.Windows.Controls.DataGridCell;
using DataGridTextColumn = Microsoft.Windows.Controls.DataGridTextColumn;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Text column of the <see cref="ExtendedDataGrid"/>: an <see cref="ExtendedTextBlock"/> shown, an
    /// <see cref="ExtendedTextBox"/> when editing, both typed and formatted by TextType and FormatText;
    /// named, rights-aware, filterable, with an optional total in the grid's footer.
    /// </summary>
    [RuntimeNameProperty("Name")]
    public class ExtendedDataGridTextColumn : DataGridTextColumn, IInternalExtendedDataGridColumn, IExtendedDataGridColumnWithParam, IFilterableColumn, IColumnWithDataTypeForFilter, IDataReportProvider
    {
        #region Dependency properties

        /// <summary>
        /// The kind of value of the cells.
        /// </summary>
        public static readonly DependencyProperty TextTypeProperty =
            ExtendedTextBox.TextTypeProperty.AddOwner(typeof(ExtendedDataGridTextColumn), new FrameworkPropertyMetadata(TextType.Default, CellPropertyChanged));

        /// <summary>
        /// The format of the values shown.
        /// </summary>
        public static readonly DependencyProperty FormatTextProperty =
            ExtendedTextBox.FormatTextProperty.AddOwner(typeof(ExtendedDataGridTextColumn), new FrameworkPropertyMetadata(null, CellPropertyChanged));

        /// <summary>
        /// Whether the editing text box keeps the integer part of the format fixed.
        /// </summary>
        public static readonly DependencyProperty FixedIntegerProperty =
            ExtendedTextBox.FixedIntegerProperty.AddOwner(typeof(ExtendedDataGridTextColumn), new FrameworkPropertyMetadata(false, CellPropertyChanged));

        /// <summary>
        /// Whether the editing text box keeps the decimal part of the format fixed.
        /// </summary>
        public static readonly DependencyProperty FixedDecimalProperty =
            ExtendedTextBox.FixedDecimalProperty.AddOwner(typeof(ExtendedDataGridTextColumn), new FrameworkPropertyMetadata(false, CellPropertyChanged));

        /// <summary>
        /// Whether the editing text box takes Return as a new line.
        /// </summary>
        public static readonly DependencyProperty AcceptsReturnProperty =
            TextBoxBase.AcceptsReturnProperty.AddOwner(typeof(ExtendedDataGridTextColumn), new FrameworkPropertyMetadata(false, CellPropertyChanged));

        /// <summary>
        /// The most characters the editing text box takes (0: no limit).
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty =
            TextBox.MaxLengthProperty.AddOwner(typeof(ExtendedDataGridTextColumn), new FrameworkPropertyMetadata(0, CellPropertyChanged));

        /// <summary>
        /// Whether the grid's footer shows the total of the column.
        /// </summary>
        public static readonly DependencyProperty AutoDisplayTotalProperty =
            DependencyProperty.Register("AutoDisplayTotal", typeof(bool), typeof(ExtendedDataGridTextColumn), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Whether Tab stops on the cells of the column.
        /// </summary>
        public static readonly DependencyProperty IsColumnTabStopProperty =
            DependencyProperty.Register("IsColumnTabStop", typeof(bool), typeof(ExtendedDataGridTextColumn), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Whether the column must stay displayed (the user cannot hide it).
        /// </summary>
        public static readonly DependencyProperty IsRequiredProperty =
            DependencyProperty.Register("IsRequired", typeof(bool), typeof(ExtendedDataGridTextColumn), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// The kind of filter the column offers.
        /// </summary>
        public static readonly DependencyProperty DataTypeForFilterProperty =
            DependencyProperty.Register("DataTypeForFilter", typeof(DataTypeForFilter), typeof(ExtendedDataGridTextColumn), new FrameworkPropertyMetadata(DataTypeForFilter.StringOrList));

        #endregion

        private readonly Collection<WeakReference> _cells = new Collection<WeakReference>();
        private BindingBase _reportContentBinding;
        private BindingBase _cellForegroundBinding;
        private Visibility _lastVisibility = Visibility.Visible;

        static ExtendedDataGridTextColumn()
        {
            Type type = typeof(ExtendedDataGridTextColumn);
            ExtendedDataGridHelper.RegisterDependencyProperty(type);
            VisibilityProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(Visibility.Visible, ExtendedDataGridUtils.VisibilityPropertyChanged));
        }

        #region Events

        /// <summary>
        /// Raised after Visibility changed.
        /// </summary>
        public event EventHandler<ColumnVisibilityChangedEventArgs> VisibilityChanged;

        #endregion

        #region Text properties

        /// <summary>
        /// Gets or sets the kind of value of the cells.
        /// </summary>
        public TextType TextType
        {
            get { return (TextType)GetValue(TextTypeProperty); }
            set { SetValue(TextTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the format of the values shown.
        /// </summary>
        public string FormatText
        {
            get { return (string)GetValue(FormatTextProperty); }
            set { SetValue(FormatTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the editing text box keeps the integer part of the format fixed.
        /// </summary>
        public bool FixedInteger
        {
            get { return (bool)GetValue(FixedIntegerProperty); }
            set { SetValue(FixedIntegerProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the editing text box keeps the decimal part of the format fixed.
        /// </summary>
        public bool FixedDecimal
        {
            get { return (bool)GetValue(FixedDecimalProperty); }
            set { SetValue(FixedDecimalProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the editing text box takes Return as a new line.
        /// </summary>
        public bool AcceptsReturn
        {
            get { return (bool)GetValue(AcceptsReturnProperty); }
            set { SetValue(AcceptsReturnProperty, value); }
        }

        /// <summary>
        /// Gets or sets the most characters the editing text box takes (0: no limit).
        /// </summary>
        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the grid's footer shows the total of the column.
        /// </summary>
        public bool AutoDisplayTotal
        {
            get { return (bool)GetValue(AutoDisplayTotalProperty); }
            set { SetValue(AutoDisplayTotalProperty, value); }
        }

        /// <summary>
        /// Gets or sets the binding, on the row's item, of the cells' foreground (instead of the column's).
        /// </summary>
        public BindingBase CellForegroundBinding
        {
            get { return _cellForegroundBinding; }
            set
            {
                _cellForegroundBinding = value;
                NotifyPropertyChanged("CellForegroundBinding");
            }
        }

        /// <summary>Gets or sets the binding, on the row's item, of the cells' background.</summary>
        public BindingBase CellBackgroundBinding { get; set; }

        /// <summary>Gets or sets the binding, on the row's item, of the cells' font family.</summary>
        public BindingBase CellFontFamilyBinding { get; set; }

        /// <summary>Gets or sets the binding, on the row's item, of the cells' font size.</summary>
        public BindingBase CellFontSizeBinding { get; set; }

        /// <summary>Gets or sets the binding, on the row's item, of the cells' font style.</summary>
        public BindingBase CellFontStyleBinding { get; set; }

        /// <summary>Gets or sets the binding, on the row's item, of the cells' font weight.</summary>
        public BindingBase CellFontWeightBinding { get; set; }

        /// <summary>Gets or sets the binding, on the row's item, of the cells' text alignment.</summary>
        public BindingBase CellTextAlignementBinding { get; set; }

        /// <summary>Gets or sets the binding, on the row's item, of the cells' text decorations.</summary>
        public BindingBase CellTextDecorationsBinding { get; set; }

        /// <summary>
        /// Gets or sets the kind of filter the column offers.
        /// </summary>
        public DataTypeForFilter DataTypeForFilter
        {
            get { return (DataTypeForFilter)GetValue(DataTypeForFilterProperty); }
            set { SetValue(DataTypeForFilterProperty, value); }
        }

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
                Binding = new Binding(_dataPropertyName) { Mode = _bindingMode, UpdateSourceTrigger = _updateSourceTrigger };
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
            get { return typeof(ExtendedTextBlock); }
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

        /// <summary>Gets or sets the binding of the value reports print (the cells' binding by default).</summary>
        public BindingBase ReportContentBinding
        {
            get { return _reportContentBinding ?? Binding; }
            set { _reportContentBinding = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The value reports and cell tooltips show for a row: the value of the column's report binding.
        /// </summary>
        public object GetDataReport(object dataItem)
        {
            return ExtendedDataGridUtils.GetDataReport(this, dataItem);
        }

        /// <summary>
        /// A report value is the data itself.
        /// </summary>
        public object FormatDataReport(object value)
        {
            return value;
        }

        /// <summary>
        /// Puts the column's binding, formatted by FormatText, on a property of an element showing the value.
        /// </summary>
        public void ApplyElementBinding(FrameworkElement element, DependencyProperty property)
        {
            Binding binding = Binding as Binding;
            if (binding != null && !string.IsNullOrEmpty(FormatText) && binding.Converter == null && string.IsNullOrEmpty(binding.StringFormat))
            {
                binding = BindingHelper.GetCopyBinding(binding);
                binding.StringFormat = "{0:" + FormatText + "}";
            }
            ExtendedDataGridUtils.ApplyBinding(element, property, binding);
        }

        /// <summary>
        /// Takes TextType and FormatText from the description of the bound property when the column
        /// sets none (or always when forced).
        /// </summary>
        public void InformDefaultPropertiesIfPossible(bool force)
        {
            IValuePropertyDescriptor descriptor = FindBoundPropertyDescriptor() as IValuePropertyDescriptor;
            if (descriptor == null)
                return;
            if ((force || ExtendedDataGridUtils.IsDefaultValue(this, FormatTextProperty)) && !string.IsNullOrEmpty(descriptor.FormatText))
                SetCurrentValue(FormatTextProperty, descriptor.FormatText);
        }

        /// <summary>
        /// Adds to the grid's footer a cell showing the total of the column.
        /// </summary>
        public void CreateAutoTotal()
        {
            ExtendedDataGrid grid = DataGridOwner as ExtendedDataGrid;
            string path = BoundPath;
            if (grid == null || string.IsNullOrEmpty(Name) || string.IsNullOrEmpty(path))
                return;

            if (grid.FooterDescription == null)
                grid.FooterDescription = new ExtendedDataGridFooterDescription();
            ExtendedDataGridInformationRow row = grid.FooterDescription.SummaryLines.FirstOrDefault(r => r.Name == AutoTotalRowName);
            if (row == null)
            {
                row = new ExtendedDataGridInformationRow { Name = AutoTotalRowName };
                grid.FooterDescription.SummaryLines.Add(row);
            }
            if (row.Informations.OfType<ExtendedDataGridInformationCell>().Any(c => c.ColumnName == Name))
                return;

            var cell = new ExtendedDataGridInformationCell { ColumnName = Name };
            ((IDataTotalManager)cell).InitDataTotalLink(ExtendedDataGridInformationComponent.TextProperty, new DataTotalLink(path) { FormatText = FormatText });
            row.Informations.Add(cell);
        }

        /// <summary>
        /// Builds the filter parameters of the column from its bound path.
        /// </summary>
        public void InitializeColumnParam()
        {
            ExtendedDataGridColumnParam.ValueColumnParam(this, BoundPath);
        }

        /// <summary>
        /// A text cell takes edits.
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
        /// A formatted text block bound to the value.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var textBlock = new ExtendedTextBlock();
            ExtendedDataGridUtils.ApplyStyle(this, false, false, textBlock);
            ApplyElementBinding(textBlock, TextBlock.TextProperty);
            ApplyForeground(textBlock, TextBlock.ForegroundProperty);
            ApplyCellBinding(textBlock, TextBlock.BackgroundProperty, CellBackgroundBinding);
            ApplyCellBinding(textBlock, TextBlock.FontFamilyProperty, CellFontFamilyBinding);
            ApplyCellBinding(textBlock, TextBlock.FontSizeProperty, CellFontSizeBinding);
            ApplyCellBinding(textBlock, TextBlock.FontStyleProperty, CellFontStyleBinding);
            ApplyCellBinding(textBlock, TextBlock.FontWeightProperty, CellFontWeightBinding);
            ApplyCellBinding(textBlock, TextBlock.TextAlignmentProperty, CellTextAlignementBinding);
            ApplyCellBinding(textBlock, TextBlock.TextDecorationsProperty, CellTextDecorationsBinding);
            ExtendedDataGridUtils.InitializeCellElement((Microsoft.Windows.Controls.DataGridCell)cell, this);
            return textBlock;
        }

        /// <summary>
        /// A typed, formatted text box bound to the value.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            var textBox = new ExtendedTextBox();
            ExtendedDataGridUtils.ApplyStyle(this, true, false, textBox);
            ExtendedDataGridUtils.SyncColumnProperty(this, textBox, ExtendedTextBox.TextTypeProperty, TextTypeProperty);
            ExtendedDataGridUtils.SyncColumnProperty(this, textBox, ExtendedTextBox.FormatTextProperty, FormatTextProperty);
            ExtendedDataGridUtils.SyncColumnProperty(this, textBox, ExtendedTextBox.FixedIntegerProperty, FixedIntegerProperty);
            ExtendedDataGridUtils.SyncColumnProperty(this, textBox, ExtendedTextBox.FixedDecimalProperty, FixedDecimalProperty);
            ExtendedDataGridUtils.SyncColumnProperty(this, textBox, TextBoxBase.AcceptsReturnProperty, AcceptsReturnProperty);
            ExtendedDataGridUtils.SyncColumnProperty(this, textBox, TextBox.MaxLengthProperty, MaxLengthProperty);
            ExtendedDataGridUtils.SetTextBoxBinding(textBox, this);
            ApplyForeground(textBox, Control.ForegroundProperty);
            ExtendedDataGridUtils.InitializeCellEditingElement((Microsoft.Windows.Controls.DataGridCell)cell);
            return textBox;
        }

        /// <summary>
        /// Builds the cells again when a property they show changed.
        /// </summary>
        protected override void RefreshCellContent(FrameworkElement element, string propertyName)
        {
            DataGridCell cell = element as DataGridCell;
            if (cell != null && (propertyName == "CellForegroundBinding" || propertyName == TextTypeProperty.Name
                || propertyName == FormatTextProperty.Name || propertyName == AcceptsReturnProperty.Name))
            {
                cell.Content = cell.IsEditing ? GenerateEditingElement(cell, cell.DataContext) : GenerateElement(cell, cell.DataContext);
                return;
            }
            base.RefreshCellContent(element, propertyName);
        }

        private static void ApplyCellBinding(FrameworkElement element, DependencyProperty property, BindingBase binding)
        {
            if (binding != null)
                element.SetBinding(property, binding);
        }

        private void ApplyForeground(FrameworkElement element, DependencyProperty property)
        {
            if (_cellForegroundBinding != null)
                element.SetBinding(property, _cellForegroundBinding);
            else
                ExtendedDataGridUtils.SyncColumnProperty(this, element, property, TextElement.ForegroundProperty);
        }

        private string BoundPath
        {
            get
            {
                if (!string.IsNullOrEmpty(SortMemberPath))
                    return SortMemberPath;
                var binding = Binding as Binding;
                return binding == null || binding.Path == null ? null : binding.Path.Path;
            }
        }

        private PropertyDescriptor FindBoundPropertyDescriptor()
        {
            string path = BoundPath;
            if (DataGridOwner == null || string.IsNullOrEmpty(path) || path.Contains('.'))
                return null;
            var properties = ((IItemProperties)DataGridOwner.Items).ItemProperties;
            ItemPropertyInfo info = properties == null ? null : properties.FirstOrDefault(p => p.Name == path);
            return info == null ? null : info.Descriptor as PropertyDescriptor;
        }

        private static void CellPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ExtendedDataGridTextColumn)d).NotifyPropertyChanged(e.Property.Name);
        }

        private const string AutoTotalRowName = "__AutoTotalRow";

        #endregion
    }
}
