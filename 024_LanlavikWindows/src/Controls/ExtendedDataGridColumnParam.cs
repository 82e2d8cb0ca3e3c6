/*
 * Attaches a filter state to each filterable column of an ExtendedDataGrid and drives that
 * column's filter popup. ValueColumnParam creates the state when the owning grid allows column
 * filtering, picking a Boolean, numeric, date or list filter from the column's declared data type.
 * ShowPopupCommand fills the filter's value list from the grid's items, viewed through a predicate
 * the grid builds for this column, and then shows a single reused form at the clicked element.
 * Transitions of IsOpen call OnShow and OnClose on the filter. FilterCommand sets IsActive, closes
 * the form and asks the grid to reapply column filters, and GetFilterPredicate returns null while
 * IsActive is false.
 */
using System.Windows;
using Microsoft.Windows.Controls;
using Lanlavik.Windows.Input;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using System.ComponentModel;
using System.Collections;
using System;
using System.Linq;
using System.Windows.Data;
using Lanlavik.Reflection;
using Lanlavik.Data.AdvancedFilter;
using FRes = Lanlavik.FrameworkResources;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Param for a column with ExtendedDataGrid
    /// </summary>
    public class ExtendedDataGridColumnParam : DependencyObject
    {
        #region Constructors

        /// <summary>
        /// Goes through the Column setter, so the column is held only through a WeakReference.
        /// </summary>
        public ExtendedDataGridColumnParam(DataGridColumn column)
        {
            Column = column;
        }

        #endregion Constructors

        #region Static Methods

        /// <summary>
        /// Returns without changes for columns that do not implement
        /// IExtendedDataGridColumnWithParam. It clears ColumnParam when the column's owner is not
        /// an ExtendedDataGrid or the grid disallows filtering.
        /// </summary>
        internal static void ValueColumnParam(DataGridColumn column, string path)

        {
            IExtendedDataGridColumnWithParam extendedGridColumn = column as IExtendedDataGridColumnWithParam;
            if (extendedGridColumn == null)
                return;

            ExtendedDataGrid grid = column.DataGridOwner as ExtendedDataGrid;
            if (grid == null)
            {
                extendedGridColumn.ColumnParam = null;
                return;
            }

            if (!grid.CanUserFilterColumns)
            {
                extendedGridColumn.ColumnParam = null;
                return;
            }

            // A param is built only when none exists yet, so a later call with a different path
            // keeps the existing filter as it is.
            if (extendedGridColumn != null && extendedGridColumn.ColumnParam == null)
            {
                extendedGridColumn.ColumnParam = new ExtendedDataGridColumnParam(column);
                // The param is assigned before this check, so an empty or null path leaves
                // ColumnParam null again.
                if (string.IsNullOrEmpty(path))
                {
                    extendedGridColumn.ColumnParam = null;
                    return;
                }

                // Columns that do not declare a data type get a list filter, and any enum value
                // without its own case falls through to the list filter too.
                var dataType = DataTypeForFilter.StringOrList;

                IColumnWithDataTypeForFilter columnWithDataType = column as IColumnWithDataTypeForFilter;
                if (columnWithDataType != null)
                    dataType = columnWithDataType.DataTypeForFilter;

                switch (dataType)
                {
                    case DataTypeForFilter.Boolean:
                        extendedGridColumn.ColumnParam.FilterParam = FilterParamFactory.CreateFilterParam<BooleanFilterParam>(path, extendedGridColumn.ColumnParam);
                        break;
                    case DataTypeForFilter.Numeric:
                        extendedGridColumn.ColumnParam.FilterParam = FilterParamFactory.CreateFilterParam<NumericFilterParam>(path, extendedGridColumn.ColumnParam);
                        break;
                    case DataTypeForFilter.Date:
                        extendedGridColumn.ColumnParam.FilterParam = FilterParamFactory.CreateFilterParam<DateTimeFilterParam>(path, extendedGridColumn.ColumnParam);
                        break;
                    case DataTypeForFilter.StringOrList:
                    default:
                        extendedGridColumn.ColumnParam.FilterParam = FilterParamFactory.CreateFilterParam<ListFilterParam>(path, extendedGridColumn.ColumnParam);
                        break;
                }
            }

        }
        #endregion Static Methods

        #region Fields

        /// <summary>
        /// A WeakReference does not keep the column alive, so Column returns null once the column
        /// has been collected.
        /// </summary>
        private WeakReference _columnRef;

        #endregion Fields

        #region Properties

        public DataGridColumn Column
        {
            get
            {
                if (_columnRef != null)
                    return _columnRef.Target as DataGridColumn;
                return null;
            }
            set
            {
                // A new WeakReference is made only when the target differs. Assigning null
                // therefore stores a reference whose target is null.
                if (_columnRef == null || _columnRef.Target != value)
                    _columnRef = new WeakReference(value);
            }
        }

        /// <summary>
        /// Null when the column is gone or is not owned by an ExtendedDataGrid.
        /// </summary>
        public ExtendedDataGrid DataGridOwner
        {
            get
            {
                if (Column == null)
                    return null;
                return Column.DataGridOwner as ExtendedDataGrid; ;
            }
        }

        #endregion Properties

        #region ShowPopupCommand

        /// <summary>
        /// Created lazily on first access and then reused.
        /// </summary>
        private DelegateCommand<UIElement> _showPopupCommand;
        public DelegateCommand<UIElement> ShowPopupCommand
        {
            get
            {
                if (_showPopupCommand == null)
                    _showPopupCommand = new DelegateCommand<UIElement>("ShowPopupCommand", typeof(ExtendedDataGridColumnParam), ShowPopupCommand_Executed, ShowPopupCommand_CanExecute);
                return _showPopupCommand;
            }
        }

        /// <summary>
        /// Builds one FilterParamElement per displayed item, skipping the new-item placeholder.
        /// Equal values are not merged here. The form is then created on the first call and reused
        /// on later calls, with only its placement target updated.
        /// </summary>
        private void ShowPopupCommand_Executed(UIElement placementTarget)
        {
            if (DataGridOwner.ItemsSource != null)
            {
                var items = new List<FilterParamElement>();
                if (FilterParam != null)
                {
                    FilterParamElement element = null;
                    var lookupColumn = Column as ExtendedDataGridLookupColumn;
                    try
                    {
                        // KeyToItemInCache stays true only while values are read. The finally
                        // block resets it even if reading a value throws.
                        if (lookupColumn != null)
                            lookupColumn.Manager.KeyToItemInCache = true;
                        var boundColumn = Column as DataGridBoundColumn;
                        // FilterParam is non-null inside this block, so the path is
                        // FilterParam.Path.
                        var path = (FilterParam != null) ? FilterParam.Path : (boundColumn != null) ? ((Binding)boundColumn.Binding).Path.Path : string.Empty;

                        var collection = GetItemsToDisplayFromCurrentColumn();

                        var dataReportProvider = Column as IDataReportProvider;
                        foreach (var item in collection)
                        {
                            // Should not compare a string property to 'New' in an external viewmodel !
                            if (item == CollectionView.NewItemPlaceholder)
                                continue;

                            element = new FilterParamElement();
                                // OriginalValue is the raw value at the path. VisualValue is the
                                // data-report text when the column provides one, otherwise the
                                // value's ToString, and an empty string when the report or the
                                // value is null.
                                var value = PropertyUtils.GetSourceValue(item, path);
                                element.OriginalValue = value;
                                // Obtain the wanted representation for the value, (may be missing for a lookupColumn)
                                if (dataReportProvider != null)
                                {
                                    var dataReport = dataReportProvider.GetDataReport(item);
                                    if (dataReport != null)
                                        element.VisualValue = dataReport.ToString();
                                    else
                                        element.VisualValue = string.Empty;
                                }
                                else
                                    element.VisualValue = element.OriginalValue != null ? element.OriginalValue.ToString() : string.Empty;
                            items.Add(element);
                        }

                    }
                    finally
                    {
                        if (lookupColumn != null)
                            lookupColumn.Manager.KeyToItemInCache = false;
                    }
                    // Called even when no items passed the predicate, in which case the list is
                    // empty.
                    FilterParam.SetDataList(items);
                }
            }
            if (placementTarget != null)
            {
                if (_form == null)
                    _form = new ExtendedDataGridColumnParamForm(placementTarget);
                else
                    _form.PlacementTarget = placementTarget;
                // Show receives this param; the form's ParamChanged handler then makes it the
                // form's DataContext.
                _form.Show(this);
            }
        }

        /// <summary>
        /// Wraps ItemsSource in an ExtendedListCollectionView. A source that is not an IList is
        /// first copied into a List&lt;object&gt;. The view's filter drops the new-item placeholder
        /// and applies the grid's predicate for this column.
        /// </summary>
        private ICollectionView GetItemsToDisplayFromCurrentColumn()
        {
            var predicateToApply = DataGridOwner.GetColumnsPredicate(new List<DataGridColumn>() { Column });
            var dataSource = DataGridOwner.ItemsSource as IList;
            if (dataSource == null)
                dataSource = new List<object>(DataGridOwner.ItemsSource.OfType<object>());

            ICollectionView collection = new ExtendedListCollectionView(dataSource);
            collection.Filter = item => item != CollectionView.NewItemPlaceholder && predicateToApply(item);
            return collection;
        }

        /// <summary>
        /// The popup command is always executable.
        /// </summary>
        private bool ShowPopupCommand_CanExecute(UIElement placementTarget)
        {
            return true;
        }

        #endregion ShowPopupCommand

        #region IsActive

        /// <summary>
        /// Set to true by a successful Filter action and to false by Clear. GetFilterPredicate
        /// ignores the filter while this is false.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(ExtendedDataGridColumnParam), new PropertyMetadata(false));

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        #endregion IsActive

        #region IsOpen

        /// <summary>
        /// The popup binds its own IsOpen two-way to this property, so opening and closing the
        /// popup runs the callback below.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(ExtendedDataGridColumnParam), new PropertyMetadata(false, OnIsOpenPropertyChanged));

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// On a false-to-true change it calls OnShow. On a true-to-false change it reads the form's
        /// DialogResult (None when no form exists), moves focus back to the form's first input and
        /// passes the result to OnClose. A Clear action, for example, leaves No for OnClose.
        /// </summary>
        private static void OnIsOpenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGridColumnParam param = (ExtendedDataGridColumnParam)d;
            if (param.FilterParam == null) return;

            bool oldIsOpenValue = (bool)e.OldValue;
            bool newIsOpenValue = (bool)e.NewValue;
            if (!oldIsOpenValue && newIsOpenValue)
                param.FilterParam.OnShow();
            else
            {
                if (oldIsOpenValue && !newIsOpenValue)
                {
                    DialogResult result = DialogResult.None;
                    if (param._form != null)
                        result = param._form.DialogResult;
                    if (param._form != null)
                        param._form.FocusFirstInputElement();
                    param.FilterParam.OnClose(result);
                }
            }
        }

        #endregion IsOpen

        #region FilterParam

        public static readonly DependencyProperty FilterParamProperty = DependencyProperty.Register("FilterParam", typeof(FilterParamBase), typeof(ExtendedDataGridColumnParam), new PropertyMetadata(null, FilterParamChanged));

        public FilterParamBase FilterParam
        {
            get { return (FilterParamBase)GetValue(FilterParamProperty); }
            set { SetValue(FilterParamProperty, value); }
        }

        /// <summary>
        /// A new filter may have a different HasViolation, so the Filter button's enabled state is
        /// re-evaluated.
        /// </summary>
        private static void FilterParamChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGridColumnParam param = (ExtendedDataGridColumnParam)d;
            param.FilterCommand.RaiseCanExecuteChanged();
        }

        #endregion FilterParam

        /// <summary>
        /// A null result means this column does not restrict the grid.
        /// </summary>
        internal Predicate<object> GetFilterPredicate()
        {
            if (!IsActive)
                return null;
            if (FilterParam == null)
                return null;
            return FilterParam.GetFilterPredicate();
        }

        #region FilterCommand

        private DelegateCommand<string> _filterCommand;
        public DelegateCommand<string> FilterCommand
        {
            get
            {
                if (_filterCommand == null)
                    _filterCommand = new DelegateCommand<string>("FilterCommand", typeof(ExtendedDataGridColumnParam), FilterCommand_Executed, FilterCommand_CanExecute);
                return _filterCommand;
            }
        }

        /// <summary>
        /// The Filter check compares case-insensitively, but the switch matches exact case. Any
        /// other string reaches neither case and only closes the form and reapplies the grid
        /// filter.
        /// </summary>
        private void FilterCommand_Executed(string action)
        {
            if (string.Equals(action, "Filter", StringComparison.OrdinalIgnoreCase))
            {
                bool valid = FilterParam.Validate();
                if (!valid)
                    return;
            }
            switch (action)
            {
                case "Filter":
                    IsActive = true;
                    // DialogResult is set before the form is closed, so the close handling can
                    // read Yes or No.
                    _form.DialogResult = Lanlavik.Windows.DialogResult.Yes;
                    break;
                case "Clear":
                    IsActive = false;
                    _form.DialogResult = Lanlavik.Windows.DialogResult.No;
                    // Clear the actuals violations between this filter and the previous validated filter
                    FilterParam.ClearViolations();
                    break;
            }
            if (_form != null) _form.Close();
            if (DataGridOwner != null) DataGridOwner.ApplyColumnParamFilter();
        }

        /// <summary>
        /// Only the Filter action is disabled, and only while the filter reports a violation. Clear
        /// stays enabled.
        /// </summary>
        private bool FilterCommand_CanExecute(string action)
        {
            return !action.Equals("Filter") || !FilterParam.HasViolation;
        }

        #endregion FilterCommand

        /// <summary>
        /// One form per param, created on the first popup request.
        /// </summary>
        private ExtendedDataGridColumnParamForm _form;
    }
}
