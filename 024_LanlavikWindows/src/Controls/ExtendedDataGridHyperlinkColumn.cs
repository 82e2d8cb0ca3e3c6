using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;
using DataGridCell = System.Windows.Controls.DataGridCell;
using DataGridHyperlinkColumn = Microsoft.Windows.Controls.DataGridHyperlinkColumn;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Hyperlink column of the <see cref="ExtendedDataGrid"/>: named, rights-aware, filterable.
    /// </summary>
    [RuntimeNameProperty("Name")]
    public class ExtendedDataGridHyperlinkColumn : DataGridHyperlinkColumn, IInternalExtendedDataGridColumn, IExtendedDataGridColumnWithParam, IFilterableColumn, IColumnWithDataTypeForFilter, IDataReportProvider
    {
        #region Dependency properties

        /// <summary>
        /// Whether Tab stops on the cells of the column.
        /// </summary>
        public static readonly DependencyProperty IsColumnTabStopProperty =
            ExtendedDataGridTextColumn.IsColumnTabStopProperty.AddOwner(typeof(ExtendedDataGridHyperlinkColumn), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Whether the column must stay displayed (the user cannot hide it).
        /// </summary>
        public static readonly DependencyProperty IsRequiredProperty =
            ExtendedDataGridTextColumn.IsRequiredProperty.AddOwner(typeof(ExtendedDataGridHyperlinkColumn), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// The kind of filter the column offers.
        /// </summary>
        public static readonly DependencyProperty DataTypeForFilterProperty =
            ExtendedDataGridTextColumn.DataTypeForFilterProperty.AddOwner(typeof(ExtendedDataGridHyperlinkColumn), new FrameworkPropertyMetadata(DataTypeForFilter.StringOrList));

        #endregion

        private readonly Collection<WeakReference> _cells = new Collection<WeakReference>();
        private BindingBase _reportContentBinding;
        private Visibility _lastVisibility = Visibility.Visible;

        static ExtendedDataGridHyperlinkColumn()
        {
            Type type = typeof(ExtendedDataGridHyperlinkColumn);
            ExtendedDataGridHelper.RegisterDependencyProperty(type);
            VisibilityProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(Visibility.Visible, ExtendedDataGridUtils.VisibilityPropertyChanged));
        }

        #region Events

        /// <summary>
        /// Raised after Visibility changed.
        /// </summary>
        public event EventHandler<ColumnVisibilityChangedEventArgs> VisibilityChanged;

        #endregion

        #region Filter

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
            get { return typeof(TextBlock); }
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
        /// Builds the filter parameters of the column from its bound path.
        /// </summary>
        public void InitializeColumnParam()
        {
            var binding = Binding as Binding;
            string path = !string.IsNullOrEmpty(SortMemberPath) ? SortMemberPath
                : binding == null || binding.Path == null ? null : binding.Path.Path;
            ExtendedDataGridColumnParam.ValueColumnParam(this, path);
        }

        /// <summary>
        /// A link cell takes edits.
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
        /// The link of the toolkit column, styled and registered on the cell.
        /// </summary>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            FrameworkElement element = base.GenerateElement(cell, dataItem);
            ExtendedDataGridUtils.ApplyStyle(this, false, false, element);
            ExtendedDataGridUtils.InitializeCellElement((Microsoft.Windows.Controls.DataGridCell)cell, this);
            return element;
        }

        /// <summary>
        /// The editing text box of the toolkit column, styled.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            FrameworkElement element = base.GenerateEditingElement(cell, dataItem);
            ExtendedDataGridUtils.ApplyStyle(this, true, true, element);
            ExtendedDataGridUtils.InitializeCellEditingElement((Microsoft.Windows.Controls.DataGridCell)cell);
            return element;
        }

        #endregion
    }
}
