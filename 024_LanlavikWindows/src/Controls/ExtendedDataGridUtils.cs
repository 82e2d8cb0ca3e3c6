/*
 * Static helpers that let extended data grid columns read, write and report cell values through
 * their binding paths, and that wire bindings, styles, read-only state, rights and tooltips onto
 * the cells those columns generate. The static constructor registers class-wide tooltip handlers
 * once, so cell and header tooltips are worked out each time one is about to open.
 * InitializeCellElement records each realized cell as a weak reference in its column's cell list
 * and binds its read-only and right-type state. ClearColumnLinksOnCell undoes both, and
 * ApplyStyleIsCellReadOnly walks the same list. Other members locate rows and cells in a
 * virtualized grid, scrolling to realize them, and pick columns for creation, grouping and moving.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.IO;
using Lanlavik.Reflection;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.IO;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Rights;
using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;
using DataGrid = Microsoft.Windows.Controls.DataGrid;
using DataGridBoundColumn = Microsoft.Windows.Controls.DataGridBoundColumn;
using DataGridCell = Microsoft.Windows.Controls.DataGridCell;
using DataGridCellInfo = Microsoft.Windows.Controls.DataGridCellInfo;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;
using DataGridRow = Microsoft.Windows.Controls.DataGridRow;
using DataGridCellsPresenter = Microsoft.Windows.Controls.Primitives.DataGridCellsPresenter;
using DataGridColumnHeader = Microsoft.Windows.Controls.Primitives.DataGridColumnHeader;
using DataGridRowHeader = Microsoft.Windows.Controls.Primitives.DataGridRowHeader;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Utilities for extended datagrid.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    internal static class ExtendedDataGridUtils
    {
        /// <summary>
        /// Cached reflection handle to the non-public, parameterless instance method
        /// InvalidateDataGridCellsPanelMeasureAndArrange of DataGridCellsPresenter. It is looked up
        /// on first use and then reused for every later invocation.
        /// </summary>
        private static MethodInfo _miInvalidateDataGridCellsPanelMeasureAndArrange;
        
        /// <summary>
        /// Initializes the <see cref="ExtendedDataGridUtils"/> class.
        /// </summary>
        static ExtendedDataGridUtils()
        {
            // Class handlers apply to every DataGridCell and DataGridColumnHeader in any grid
            // without per-instance subscription. Because they sit in the static constructor, they
            // are registered exactly once, the first time this class is touched.
            EventManager.RegisterClassHandler(typeof(DataGridCell), FrameworkElement.ToolTipOpeningEvent, new ToolTipEventHandler(OnCellToolTipOpeningThunk));
            // WPF raises ToolTipOpening only for elements whose ToolTip is non-null. An
            // empty-string default for every column header therefore makes the event fire, so
            // OnColumnHeaderToolTipOpeningThunk can decide the text on demand. A metadata override
            // may be made only once per type, and the static constructor guarantees that.
            FrameworkElement.ToolTipProperty.OverrideMetadata(typeof(DataGridColumnHeader), new FrameworkPropertyMetadata(string.Empty));
            EventManager.RegisterClassHandler(typeof(DataGridColumnHeader), FrameworkElement.ToolTipOpeningEvent, new ToolTipEventHandler(OnColumnHeaderToolTipOpeningThunk));
        }
        
        /// <summary>
        /// The report value is the raw value read from the data item along the report binding's
        /// path. It is converted toward string with the binding's converter, parameter and culture,
        /// then formatted with the binding's StringFormat. A null raw value skips both steps and
        /// null is returned. When the column has no usable report binding, NotImplementedException
        /// is the signal; the report callers in this class catch that type and treat it as "no
        /// report value".
        /// </summary>
        public static object GetDataReport(DataGridColumn column, object dataItem)
        {
            var contentBinding = GetReportContentBinding(column);
            if (contentBinding != null)
            {
                var value = PropertyUtils.GetSourceValue(dataItem, contentBinding.Path.Path);
                if (value != null && contentBinding.Converter != null)
                {
                    value = contentBinding.Converter.Convert(value, typeof(string), contentBinding.ConverterParameter, contentBinding.ConverterCulture);
                }

                if (value != null && !string.IsNullOrEmpty(contentBinding.StringFormat))
                {
                    value = value.Format(contentBinding.StringFormat);
                }

                return value;
            }

            throw new NotImplementedException();
        }
        
        /// <summary>
        /// Yields a binding only when the column implements IExtendedDataGridColumn and its
        /// ReportContentBinding is a plain Binding. A MultiBinding or any other BindingBase, or a
        /// non-extended column, gives null. That null sends GetDataReport to its exception and
        /// GetFormattedDataImage to its no-binding branch.
        /// </summary>
        internal static Binding GetReportContentBinding(DataGridColumn column)
        {
            Binding binding = null;
            var extendedColumn = column as IExtendedDataGridColumn;

            if (extendedColumn != null
                && extendedColumn.ReportContentBinding != null)
            {
                var value = extendedColumn.ReportContentBinding as Binding;
                binding = value;
            }

            return binding;
        }
        
        /// <summary>
        /// Produces image bytes for a cell report, or null. A value is taken from the binding path
        /// or the raw data value, and a converter may turn it into a Stream, a file path or a
        /// DrawingImage. An existing .bmp or .png path is loaded into a DrawingImage, a
        /// DrawingImage is rendered as BMP into a temporary file stream, and any Stream is copied
        /// into a byte array. disposeData records ownership: objects created here are disposed in
        /// the final block, while a Stream taken directly from the data stays open. The column must
        /// implement IExtendedDataGridColumn or the cast throws.
        /// </summary>
        internal static object GetFormattedDataImage(DataGridColumn dataGridColumn, object dataValue)
        {
            object formattedData = null;
            var disposeData = true;

            // Gives a path-less bound column the "Value" path when the grid shows primitive items,
            // so the path lookup below has something to read.
            CheckPropertyBinding((IExtendedDataGridColumn)dataGridColumn);

            var binding = GetReportContentBinding(dataGridColumn);
            if (binding != null)
            {
                // A string data value is used as the cell value itself, skipping the property
                // lookup; any other value is read along the binding path. With a binding but no
                // converter, a cell value that is not a Stream or DrawingImage leaves
                // formattedData null, and the method then returns null.
                var cellValue = dataValue as string
                                ?? PropertyUtils.GetSourceValue(dataValue, binding.Path.Path);

                // Only values not already in image form go through the converter, which is asked
                // for a Stream. Streams, DrawingImages and null pass through as they are and are
                // marked as not owned, so a caller's stream is not disposed at the end.
                if (cellValue != null && !(cellValue is Stream) && !(cellValue is DrawingImage))
                {
                    if (binding.Converter != null)
                    {
                        formattedData = binding.Converter.Convert(cellValue, typeof(Stream), binding.ConverterParameter, binding.ConverterCulture);
                    }
                }
                else
                {
                    disposeData = false;
                    formattedData = cellValue;
                }
            }
            else
            {
                // Without a report binding, the raw data value is kept only when it is a path
                // string, a Stream or a DrawingImage. Anything else stays null and the result is
                // null.
                if (dataValue is string)
                {
                    formattedData = dataValue as string;
                }
                else if (dataValue is Stream || dataValue is DrawingImage)
                {
                    formattedData = dataValue;
                }
            }

            var path = formattedData as string;
            if (path != null)
            {
                // A path string is always treated as owned, because whatever replaces it is either
                // a DrawingImage created here or null.
                disposeData = true;
                if (File.Exists(path))
                {
                    // Only files that exist and whose names end with .bmp or .png, ignoring case,
                    // are loaded. For example, an existing "Logo.PNG" is loaded, while "logo.jpg"
                    // or a missing file ends as null.
                    if (path.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase)
                       || path.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
                    {
                        var bitmap = new BitmapImage();
                        // EndInit sits in finally so the BitmapImage initialization is always
                        // closed, even when building the Uri throws. The path is made absolute
                        // first because the one-argument Uri constructor accepts only absolute
                        // URIs.
                        try
                        {
                            bitmap.BeginInit();
                            bitmap.UriSource = new Uri(Path.GetFullPath(path));
                        }
                        finally
                        {
                            bitmap.EndInit();
                        }

                        // The drawing keeps the bitmap's own size. Scaling to the column happens
                        // when it is rendered below.
                        var sourceRect = new Rect(0, 0, bitmap.Width, bitmap.Height);
                        var drawingImage = new DrawingImage(new ImageDrawing(bitmap, sourceRect));
                        formattedData = drawingImage;
                    }
                    else
                    {
                        formattedData = null;
                    }
                }
                else
                {
                    formattedData = null;
                }
            }

            var tempFileName = string.Empty;
            try
            {
                var drawing = formattedData as DrawingImage;
                if (drawing != null)
                {
                    disposeData = true;
                    // The image is rendered into a temporary file rather than memory.
                    // DeleteOnClose removes the file as soon as the stream is disposed in the
                    // final block, and FileShare.None keeps other handles out while it is open.
                    tempFileName = Path.GetTempFileName();
                    var tempStream = new FileStream(tempFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None, 1, FileOptions.DeleteOnClose);
                    // The render rectangle is square, with both sides equal to the column's
                    // displayed width: a column 48 units wide yields a 48 by 48 BMP. If rendering
                    // reports failure, the result becomes null.
                    var imageSize = new Rect(0, 0, dataGridColumn.Width.DisplayValue, dataGridColumn.Width.DisplayValue);
                    if (ImageHelper.SaveDrawingToStream(drawing, imageSize, ImageType.Bmp, tempStream))
                    {
                        formattedData = tempStream;
                    }
                    else
                    {
                        formattedData = null;
                    }
                }
            }
            catch (IOException ex)
            {
                Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "GetFormattedData ({0}):", tempFileName));
                Trace.Write(ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "GetFormattedData ({0}):", tempFileName));
                Trace.Write(ex.Message);
            }

            // Convert Stream to byte[].
            try
            {
                var stream = formattedData as Stream;
                if (stream != null)
                {
                    // Seekable streams are rewound so the whole content is copied, even if a
                    // converter or the renderer left the position at the end. The array is sized
                    // from Length, so the stream must be able to report its length.
                    if (stream.CanSeek)
                    {
                        stream.Seek(0, SeekOrigin.Begin);
                    }

                    var imageBytes = new byte[stream.Length];
                    StreamHelper.CopyTo(stream, imageBytes, 0, stream.Length);
                    return imageBytes;
                }
            }
            finally
            {
                // Runs on every exit, including the return of the byte array, so an owned stream
                // is closed once its bytes are copied; for a rendered image this also deletes the
                // temporary file. Values that are not owned, or not disposable, are left alone.
                if (disposeData
                   && formattedData != null
                   && formattedData is IDisposable)
                {
                    (formattedData as IDisposable).Dispose();
                }

                formattedData = null;
            }

            return null;
        }
        
        /// <summary>
        /// Asks the column for a report value through IDataReportProvider. A
        /// NotImplementedException means the column offers no custom report and gives false with a
        /// null value; any other exception propagates. The column must implement
        /// IDataReportProvider, otherwise the cast throws.
        /// </summary>
        internal static bool TryGetValueByCustomMethod(DataGridColumn column, object item, out object value)
        {
            value = null;
            bool rslt = false;
            try
            {
                value = ((IDataReportProvider)column).GetDataReport(item);
                rslt = true;
            }
            catch (NotImplementedException)
            {
            }

            return rslt;
        }

        /// <summary>
        /// Resolves the column's binding path against the row item. The out values are the
        /// descriptor of the path's final property, the object that owns that property (which can
        /// differ from the row item) and a parameter array.
        /// </summary>
        internal static bool TryGetPropertyInfo(object rowItem, DataGridColumn column, out PropertyDescriptor propertyDescriptor, out object sourceItem, out object[] parameters)
        {
            var path = DataGridColumnHelper.GetBindingPath(column);
            return PropertyUtils.TryGetPropertyDescriptor(rowItem, path, out propertyDescriptor, out sourceItem, out parameters);
        }

        /// <summary>
        /// Gets the source value of the targetted column according to the row item for.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <returns>The source value of the targetted column according to the row item for.</returns>
        public static object GetSourceValue(object rowItem, DataGridColumn column)
        {
            // Reads the value along the column's binding path, starting at the row item.
            // SetSourceValue uses this to detect unchanged values.
            return PropertyUtils.GetSourceValue(rowItem, DataGridColumnHelper.GetBindingPath(column));
        }

        /// <summary>
        /// Sets the source value of the targetted column according to the row item for. Returns true if the value is actually changed.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="newValue">The new value.</param>
        /// <returns>True if the value is actually changed.</returns>
        public static bool SetSourceValue(object rowItem, DataGridColumn column, object newValue)
        {
            // All three arguments must be non-null; in particular a null newValue is rejected, so
            // this method cannot clear a value.
            if (rowItem == null)
            {
                throw new ArgumentNullException("rowItem");
            }

            if (column == null)
            {
                throw new ArgumentNullException("column");
            }

            if (newValue == null)
            {
                throw new ArgumentNullException("newValue");
            }

            // A read-only cell is never written, and the method reports false. IsCellReadOnly may
            // scroll the grid to realize the cell, so calling this can move the view.
            if (IsCellReadOnly(rowItem, column))
            {
                return false;
            }

            PropertyDescriptor propertyDescriptor;
            object sourceItem;
            object[] paramArray;
            // The write goes to sourceItem, the owner of the path's final property, which is not
            // necessarily the row item. When no property resolves, nothing is written and the
            // method still returns true.
            if (TryGetPropertyInfo(rowItem, column, out propertyDescriptor, out sourceItem, out paramArray))
            {
                object row = sourceItem;

                // Check the dataset object is editable.
                var editableObject = row as System.ComponentModel.IEditableObject;
                // The unchanged-value test uses object.Equals on the value read through the full
                // path. Boxed 5 against boxed 5 therefore counts as equal, returns false and opens
                // no edit transaction.
                if (editableObject != null)
                {
                    // Check the value will be changed otherwise we don't call BeginEdit to avoid to break the binding
                    if (object.Equals(GetSourceValue(rowItem, column), newValue))
                    {
                        return false;
                    }

                    editableObject.BeginEdit();
                }

                // Set the new value of the row
                try
                {
                    // Setter exceptions that surface wrapped in TargetInvocationException are
                    // sorted by their inner exception. A warning exception is absorbed and turns
                    // into false; if it carries a message, a row implementing IViewBaseInternal is
                    // also asked to display the violation. Any other inner exception is rethrown.
                    propertyDescriptor.SetValue(row, newValue);
                }
                catch (TargetInvocationException exc)
                {
                    // Set the cell in error (red with message in tooltip)
                    var warningExc = exc.InnerException as IWWarningException;
                    if (warningExc == null)
                    {
                        throw exc.InnerException;
                    }

                    if (!string.IsNullOrEmpty(warningExc.Message))
                    {
                           var itemViewInterface = rowItem as IViewBaseInternal;
                           if (itemViewInterface != null)
                           {
                               itemViewInterface.DisplayViolationNotManagedVisually();
                           }
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Determines whether the cell is read-only according to the row item, the column and the right settings.
        /// </summary>
        /// <param name="rowItem">Row item that contains the cell.</param>
        /// <param name="column">Column that contains the cell.</param>
        /// <returns><see langword="true" /> if the cell is read-only; otherwise, <see langword="false" />.</returns>
        public static bool IsCellReadOnly(object rowItem, DataGridColumn column)
        {
            if (rowItem == null)
            {
                throw new ArgumentNullException("rowItem");
            }

            if (column == null)
            {
                throw new ArgumentNullException("column");
            }

            // Check if the row is editable.
            if (column.DataGridOwner == null
                || (FunctionManager.GetInheritParentsRights(column) && column.DataGridOwner.IsReadOnly
                    || column.IsReadOnly))
            {
                return true;
            }

            // This is the data-layer IEditableObject, not the System.ComponentModel one used in
            // SetSourceValue. A row item that implements it and reports IsReadOnly locks all of
            // its cells.
            var editableObject = rowItem as Lanlavik.Data.IEditableObject;
            if (editableObject != null && editableObject.IsReadOnly)
            {
                return true;
            }

            // Only visible columns consult the realized cell; a hidden column is writable once the
            // checks above pass. If the cell is not realized, the grid scrolls to it and searches
            // again. A cell that still cannot be found, is flagged read-only, or is disabled
            // counts as read-only.
            if (column.Visibility == Visibility.Visible)
            {
                // We try to retrieve cell.
                var cell = column.DataGridOwner.TryFindCell(rowItem, column);
                if (cell == null)
                {
                    column.DataGridOwner.ScrollIntoView(rowItem, column);
                    cell = column.DataGridOwner.TryFindCell(rowItem, column);
                }

                if (cell == null
                    || ExtendedDataGridHelper.GetIsCellReadOnly(cell)
                    || !cell.IsEnabled)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Prepares a generated or reused cell in a fixed order. If the cell already has an editing
        /// element, its violation is cleared and a function change is raised. The cell is then
        /// registered with its column, the column gets a default path if needed, and the cell's
        /// IsReadOnly, read-only, right-type and tooltip state are bound. Each of the last Apply
        /// steps skips itself when its binding already exists, so a recycled cell does not collect
        /// duplicate bindings.
        /// </summary>
        internal static void InitializeCellElement(DataGridCell cell, IExtendedDataGridColumn column)
        {
            if (cell == null)
            {
                throw new ArgumentNullException("cell");
            }

            if (column == null)
            {
                throw new ArgumentNullException("column");
            }

            if (cell.EditingElement != null)
            {
                ValidationManager.RemoveDataGridCellViolation(cell);
                FunctionManager.RaiseFunctionChange(cell.EditingElement);
            }

            ReferenceCell(column.Cells, cell);
            CheckPropertyBinding(column);
            UIElementUtils.CreateIsReadOnlyBinding(cell);
            ApplyCellReadOnly(cell);
            ApplyCellOverrideRightType(cell);
            ApplyToolTipNormal(cell);
        }

        /// <summary>
        /// Editing counterpart of InitializeCellElement. It clears a pending violation, makes sure
        /// the read-only binding exists and switches the tooltip delay to the editing value.
        /// </summary>
        internal static void InitializeCellEditingElement(DataGridCell cell)
        {
            if (cell == null)
            {
                throw new ArgumentNullException("cell");
            }

            if (cell.EditingElement != null)
            {
                ValidationManager.RemoveDataGridCellViolation(cell);
            }

            ApplyCellReadOnly(cell);
            ApplyToolTipEditing(cell);
        }

        /// <summary>
        /// Only DataGridBoundColumn columns whose Binding has no path are changed. When the grid's
        /// source collection implements IListPrimitiveViewInternal, the path becomes "Value". The
        /// cast throws if the column's Binding is some BindingBase other than Binding.
        /// </summary>
        internal static void CheckPropertyBinding(IExtendedDataGridColumn column)
        {
            if (column == null)
            {
                throw new ArgumentNullException("column");
            }

            // Retrieve the property link by default with 'Value'
            var columnBounded = column as DataGridBoundColumn;
            if (columnBounded != null)
            {
                var binding = (Binding)columnBounded.Binding;
                if (binding != null && binding.Path == null)
                {
                    var dataGrid = columnBounded.DataGridOwner;
                    if (dataGrid != null
                        && dataGrid.Items.SourceCollection is IListPrimitiveViewInternal)
                    {
                        binding.Path = new PropertyPath("Value");
                    }
                }
            }
        }
        
        /// <summary>
        /// Adds newCell to the column's weak cell list unless it is already there; cells without a
        /// grid owner are neither registered nor marked. The scan runs from the end so that
        /// RemoveAt on dead references does not shift entries still to be visited. It stops at the
        /// first match, so dead references before that match stay until a later scan. Weak
        /// references let cells the grid discards be garbage collected.
        /// </summary>
        private static void ReferenceCell(Collection<WeakReference> cells, DataGridCell newCell)
        {
            if (newCell.DataGridOwner == null)
            {
                return;
            }

            // The column is stored as the cell's NonVisualParentProperty value. This happens on
            // every call, even when the cell was already registered.
            newCell.SetValue(FunctionManager.NonVisualParentProperty, newCell.Column);

            var found = false;
            for (int i = cells.Count - 1; i >= 0; i--)
            {
                var weakCellRef = cells[i];
                DataGridCell cell = weakCellRef.Target as DataGridCell;
                if (cell == null)
                {
                    cells.RemoveAt(i);
                    continue;
                }

                if (cell.Equals(newCell))
                {
                    found = true;
                    break;
                }
            }

            if (found == false)
            {
                cells.Add(new WeakReference(newCell));
            }
        }

        /// <summary>
        /// Entries are emptied rather than removed, because removing from the collection during
        /// foreach would break the enumeration. The emptied entries are pruned later by
        /// ReferenceCell or ApplyStyleIsCellReadOnly. Every matching entry is cleared, not only the
        /// first.
        /// </summary>
        private static void UnReferenceCell(DataGridCell cell)
        {
            var referencer = cell.Column as IExtendedDataGridColumn;
            if (referencer != null)
            {
                var cells = referencer.Cells;
                if (cells != null)
                {
                    foreach (var mayNullCell in cells)
                    {
                        if (mayNullCell != null)
                        {
                            var c = mayNullCell.Target as DataGridCell;
                            if (c != null && c.Equals(cell))
                            {
                                mayNullCell.Target = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-evaluates the read-only state of the column's live cells after its rights or
        /// read-only flag change, pruning dead references on the way, scanning from the end for the
        /// same reason as ReferenceCell. Only cells that currently hold an editing element are
        /// coerced.
        /// </summary>
        internal static void ApplyStyleIsCellReadOnly(DataGridColumn column)
        {
            var referencer = column as IExtendedDataGridColumn;
            if (referencer != null)
            {
                var cells = referencer.Cells;
                for (int indexCell = cells.Count - 1; indexCell >= 0; indexCell--)
                {
                    var weakCellRef = cells[indexCell];
                    DataGridCell cell = weakCellRef.Target as DataGridCell;
                    if (cell == null)
                    {
                        cells.RemoveAt(indexCell);
                        continue;
                    }

                    if (cell.EditingElement != null)
                    {
                        cell.CoerceValue(ExtendedDataGridHelper.IsCellReadOnlyProperty);
                    }
                }
            }
        }

        private static void ApplyToolTipNormal(DataGridCell cell)
        {
            if (cell == null)
            {
                throw new ArgumentNullException("cell");
            }

            // ToolTip
            if (BindingOperations.GetBinding(cell, ToolTipService.IsEnabledProperty) == null)
            {
                // ToolTip is enabled only if the cell content cannot contains all data.
                var isEnabledBinding = new Binding(FrameworkElement.DataContextProperty.Name)
                {
                    Source = cell,
                    Converter = new ToolTipIsEnabledCellConverter(),
                    ConverterParameter = cell
                };

                cell.SetBinding(ToolTipService.IsEnabledProperty, isEnabledBinding);
            }

            // Normal-mode delay; ApplyToolTipEditing replaces it with the editing delay when the
            // cell enters edit mode.
            ToolTipService.SetInitialShowDelay(cell, ExtendedConst.ToolTipInitialShowDelay);

            // Default value. This operation is used to know if the element has ToolTip. Otherwise, the DataGridCell will call the event ToolTipOpening every time because it'll think that there is no event for the element! So the first call (just the setter) must be called. It's a hack! Dirty code...
            var toolTipBindingExpression = BindingOperations.GetBindingExpression(cell, ToolTipService.ToolTipProperty);
            // The placeholder is set only when neither a binding nor a value exists, so a tooltip
            // supplied by a style or the column is not overwritten.
            if (toolTipBindingExpression == null
                && cell.ToolTip == null)
            {
                cell.ToolTip = string.Empty;
            }
        }

        /// <summary>
        /// Binds the tooltip of a cell or header for its column, in order of precedence. First, a
        /// localized resource string copied by LocalizedResourceManager wins and ends the method.
        /// Next, an existing tooltip binding whose data item is the column is kept. Otherwise the
        /// column's binding on sourceProperty is used, then the Content binding of the column's
        /// ToolTip object, then a new binding to the column's sourceProperty by name. Cells pass
        /// ToolTip as sourceProperty; headers pass the long header property.
        /// </summary>
        private static void ApplyToolTipForColumn(DataGridColumn column, FrameworkElement targetComponent, DependencyProperty sourceProperty)
        {
            if (column == null)
            {
                throw new ArgumentNullException("column");
            }

            if (targetComponent == null)
            {
                throw new ArgumentNullException("targetComponent");
            }

            if (sourceProperty == null)
            {
                throw new ArgumentNullException("sourceProperty");
            }

            if (LocalizedResourceManager.TryCopyResourceString(column, targetComponent, FrameworkElement.ToolTipProperty))
            {
                return;
            }

            var toolTipBindingExpression = BindingOperations.GetBindingExpression(targetComponent, ToolTipService.ToolTipProperty);
            if (toolTipBindingExpression == null || toolTipBindingExpression.DataItem != column)
            {
                // Message level is bind on column explicitly, then we apply it.
                var binding = BindingOperations.GetBinding(column, sourceProperty);
                if (binding == null)
                {
                    // Override the default tooltip.
                    var dependencyObject = column is IExtendedDataGridColumn ? ((IExtendedDataGridColumn)column).ToolTip as DependencyObject : null;
                    if (dependencyObject != null)
                    {
                        binding = BindingOperations.GetBinding(dependencyObject, ContentControl.ContentProperty);
                    }

                    if (binding == null)
                    {
                        binding = new Binding(sourceProperty.Name)
                        {
                            Source = column,
                        };
                    }
                }

                // Header bindings are rebuilt relative to the header: a path P becomes "Column." +
                // P with the header as source, which reaches the column through header.Column.
                // Only mode, converter settings, notifications, string format, update trigger,
                // exception validation and validation rules are copied; the original source is
                // replaced by the header.
                if (binding != null
                    && targetComponent is DataGridColumnHeader)
                {
                    var oldBinding = binding;
                    var newBinding = new Binding("Column." + oldBinding.Path.Path)
                    {
                        Source = targetComponent,
                        Mode = oldBinding.Mode,
                        Converter = oldBinding.Converter,
                        ConverterCulture = oldBinding.ConverterCulture,
                        ConverterParameter = oldBinding.ConverterParameter,
                        NotifyOnSourceUpdated = oldBinding.NotifyOnSourceUpdated,
                        NotifyOnTargetUpdated = oldBinding.NotifyOnTargetUpdated,
                        NotifyOnValidationError = oldBinding.NotifyOnValidationError,
                        StringFormat = oldBinding.StringFormat,
                        UpdateSourceTrigger = oldBinding.UpdateSourceTrigger,
                        ValidatesOnExceptions = oldBinding.ValidatesOnExceptions
                    };

                    foreach (var validationRule in oldBinding.ValidationRules)
                    {
                        newBinding.ValidationRules.Add(validationRule);
                    }

                    binding = newBinding;
                }

                targetComponent.SetBinding(ToolTipService.ToolTipProperty, binding);
            }
        }

        /// <summary>
        /// Runs before any cell tooltip opens. The column's tooltip binding is applied first. If
        /// that yields nothing and the content overflows the cell, the tooltip is filled from the
        /// column's report value. If there is still nothing, the empty placeholder is set and the
        /// event is marked handled, so no empty popup appears.
        /// </summary>
        private static void OnCellToolTipOpeningThunk(object sender, ToolTipEventArgs e)
        {
            var cell = (DataGridCell)sender;
            ApplyToolTipForColumn(cell.Column, cell, FrameworkElement.ToolTipProperty);

            // Adapt dynamically the tooltip to cell if content width is less than cell width.
            if (cell.ToolTip == null
                && cell.Content != null)
            {
                var cellContent = cell.Content as FrameworkElement;
                if (IsContentLargerThanCell(cellContent, cell))
                {
                    FillTooltipOfCell(cell);
                }
            }

            // Default value. This operation is used to know if the element has ToolTip. Otherwise, the DataGridCell will call the event ToolTipOpening every time because it'll think that there is no event for the element! So the first call (just the setter) must be called. It's a hack! Dirty code...
            if (cell.ToolTip == null)
            {
                cell.ToolTip = string.Empty;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Decides whether cell content is cut off. Content inside a DynamicControl is first
        /// replaced by its inner content control, then one of two width comparisons applies.
        /// </summary>
        private static bool IsContentLargerThanCell(FrameworkElement cellContent, DataGridCell cell)
        {
            var isContentLarger = false;
            var dynamicControl = cell.Content as DynamicControl;
            if (dynamicControl != null)
            {
                cellContent = dynamicControl.GetContentControl();
            }

            var contentPresenter = cellContent as ContentPresenter;
            if (contentPresenter != null)
            {
                // For a ContentPresenter, its first FrameworkElement child is compared with the
                // presenter's width: a 140-wide TextBlock in a 100-wide presenter overflows.
                var contentPlaceholder = contentPresenter.FindFirstChild<FrameworkElement>();
                if (contentPlaceholder != null && contentPlaceholder.ActualWidth > contentPresenter.ActualWidth)
                {
                    isContentLarger = true;
                }
            }
            else
            {
                if (cellContent != null)
                {
                    // Otherwise the cell width is compared with the content width minus its right
                    // margin. Content 100 wide with a right margin of 10 gives 90, which overflows
                    // an 80-wide cell but not a 90-wide one. Null content never overflows.
                    if (cell.ActualWidth < cellContent.ActualWidth - cellContent.Margin.Right)
                    {
                        isContentLarger = true;
                    }
                }
            }

            return isContentLarger;
        }

        /// <summary>
        /// Uses the column's report value for the cell's row item as tooltip text. A provider that
        /// throws NotImplementedException leaves the tooltip null, so the caller falls back to the
        /// empty placeholder.
        /// </summary>
        private static void FillTooltipOfCell(DataGridCell cell)
        {
            try
            {
                var dataGetter = cell.Column as IDataReportProvider;
                // A column that is not an IDataReportProvider gets no tooltip.
                if (dataGetter != null)
                    cell.ToolTip = dataGetter.GetDataReport(cell.DataContext);
            }
            catch (NotImplementedException)
            {
            }
        }

        /// <summary>
        /// Runs before any header tooltip opens; headers not attached to a column are left
        /// untouched. The long header binding is applied first. The header's display text is used
        /// only when the header is narrower than its text and image parts need.
        /// </summary>
        private static void OnColumnHeaderToolTipOpeningThunk(object sender, ToolTipEventArgs e)
        {
            var header = (DataGridColumnHeader)sender;
            if (header.Column != null)
            {
                ApplyToolTipForColumn(header.Column, header, ExtendedDataGridHelper.LongHeaderProperty);

                if (header.ToolTip == null
                    && header.Content != null)
                {
                    var textColumn = header.Template.FindName("PART_TextColumnHeader", header) as TextBlock;
                    var imageColumn = header.Template.FindName("PART_ImageColumnHeader", header) as Image;
                    // Required width is the text part's right padding plus its actual width minus
                    // its right margin, plus the image part's width when present. With padding 4,
                    // text 120, margin 6 and image 16, that is 134, so a 100-wide header gets the
                    // column's display header as tooltip. Without a text part no overflow tooltip
                    // is set, even when there is an image.
                    var headerWidth = 0.0;
                    if (textColumn != null)
                    {
                        var padding = textColumn.Padding;
                        headerWidth = padding.Right + textColumn.ActualWidth - textColumn.Margin.Right;
                    }

                    if (imageColumn != null)
                    {
                        headerWidth = imageColumn.ActualWidth + headerWidth;
                    }

                    if (textColumn != null
                        && header.ActualWidth < headerWidth)
                    {
                        header.ToolTip = header.Column.GetValue(ExtendedDataGridHelper.DisplayHeaderProperty);
                    }
                }

                // A tooltip that is null or renders as empty text is reset to the empty
                // placeholder and the event is marked handled, so nothing pops up while later
                // openings still fire.
                if (header.ToolTip == null
                    || string.IsNullOrEmpty(header.ToolTip.ToString()))
                {
                    header.ToolTip = string.Empty;
                    e.Handled = true;
                }
            }
        }

        private static void ApplyToolTipEditing(DataGridCell cell)
        {
            if (cell == null)
            {
                throw new ArgumentNullException("cell");
            }

            ToolTipService.SetInitialShowDelay(cell, ExtendedConst.ToolTipInitialShowDelayCellEditing);
        }

        internal static void SetDefaultStateRight(DataGridColumn column)
        {
            // Starting state before any rights are applied: the column is collapsed.
            column.Visibility = Visibility.Collapsed;
        }

        internal static void UpdatedVisualRights(DataGridColumn column, RightType rightType)
        {
            // Only RightType.All leaves the column editable; every other right type makes it
            // read-only. The live cells are then re-coerced so the change reaches cells currently
            // being edited.
            column.IsReadOnly = !(rightType == RightType.All);
            ApplyStyleIsCellReadOnly(column);
        }

        internal static DataGridColumn CreateDefaultColumn(ItemPropertyInfo itemProperty, DataGrid dataGrid)
        {
            var column = default(DataGridColumn);
            var combobox = null as ExtendedDataGridComboBoxColumn;
            var setHeader = true;
            var type = itemProperty.PropertyType;
            var pd = itemProperty.Descriptor as PropertyDescriptor;

            var propertyIsReadonly = true;
            Type componentType = null;
            if (pd != null)
            {
                propertyIsReadonly = pd.IsReadOnly;
                componentType = pd.ComponentType;
            }
            
            // componentType stays null when the descriptor is not a PropertyDescriptor, and
            // IsAssignableFrom(null) returns false, so such properties take the ordinary
            // type-based branch.
            if (typeof(DynamicRow).IsAssignableFrom(componentType))
            {
                var cellPropertyDescriptor = itemProperty.Descriptor as DynamicCellPropertyDescriptor;
                if (cellPropertyDescriptor != null)
                {
                    setHeader = false;
                    column = new ExtendedDataGridDynamicColumn();
                    var dynamicCell = cellPropertyDescriptor.Cell;
                    // The dynamic column's right type is bound through a data link named after the
                    // property plus "_DynamicCellOverrideRightType": property "Cell3" gives
                    // "Cell3_DynamicCellOverrideRightType". The header is the dynamic cell's
                    // title, so the property name is not used.
                    var rightTypeBinding = new DataLink(itemProperty.Name + "_DynamicCellOverrideRightType");
                    DataLinkOperations.SetBinding(column, ExtendedDataGridHelper.CellOverrideRightTypeProperty, rightTypeBinding);
                    column.Header = dynamicCell.Title;
                }
                else
                {
                    if (itemProperty.Descriptor is DynamicHeaderPropertyDescriptor)
                    {
                        setHeader = false;
                        column = new ExtendedDataGridTextColumn();
                        // The column width is bound two-way to HeaderColumnWidth on the grid's
                        // items source, so resizing writes back to it. As a side effect the grid's
                        // FrozenColumnCount becomes 1, and the column is marked frozen read-only.
                        var dynamicHeaderBinding = new Binding("HeaderColumnWidth") { Source = dataGrid.ItemsSource, Mode = BindingMode.TwoWay };
                        BindingOperations.SetBinding(column, DataGridColumn.WidthProperty, dynamicHeaderBinding);
                        dataGrid.FrozenColumnCount = 1;
                        ((ExtendedDataGridTextColumn)column).IsFrozenReadOnly = true;
                    }
                }
            }
            else
            {
                // Nullable types are unwrapped, so int? is treated as int: it gets a text column
                // and, being IComparable, is sortable.
                if (Nullable.GetUnderlyingType(type) != null)
                {
                    type = Nullable.GetUnderlyingType(type);
                }

                if (type.GetInterface(typeof(IDynamicCellBase).FullName) != null)
                {
                    column = new ExtendedDataGridDynamicColumn();
                    // Dynamic-cell types are forced editable, overriding the descriptor's
                    // read-only flag in the OneWay decision below.
                    propertyIsReadonly = false;
                }
                else
                {
                    if (type.IsEnum)
                    {
                        combobox = new ExtendedDataGridComboBoxColumn();
                        combobox.ItemsSource = Enum.GetValues(type);
                        column = combobox;
                    }
                    else
                    {
                        if (typeof(string).IsAssignableFrom(type))
                        {
                            column = new ExtendedDataGridTextColumn();
                        }
                        else
                        {
                            if (typeof(bool).IsAssignableFrom(type))
                            {
                                column = new ExtendedDataGridCheckBoxColumn();
                            }
                            else
                            {
                                if (typeof(Uri).IsAssignableFrom(type))
                                {
                                    column = new ExtendedDataGridHyperlinkColumn();
                                }
                                else
                                {
                                    column = new ExtendedDataGridTextColumn();
                                }
                            }
                        }
                    }
                }
            }

            if (column != null)
            {
                // Sorting is allowed only for IComparable types. In the dynamic-row branch, type
                // is the declared property type without Nullable unwrapping.
                column.CanUserSort = typeof(IComparable).IsAssignableFrom(type);

                if (setHeader)
                {
                    column.Header = itemProperty.Name;
                }

                var columnBounded = column as DataGridBoundColumn;
                var extendedColumn = column as IExtendedDataGridColumn;
                // Only columns deriving from DataGridBoundColumn and the enum combo box get a data
                // link. The link is applied only when the column also implements
                // IExtendedDataGridColumn.
                if (columnBounded != null || combobox != null)
                {
                    DataLink binding;
                    // Properties of IPrimitiveViewInternal components get a DataLink built without
                    // a property name and an empty header. CheckPropertyBinding later assigns
                    // "Value" to bound columns whose Binding has no path when the source
                    // collection is a primitive list view.
                    if (componentType != null
                        && typeof(IPrimitiveViewInternal).IsAssignableFrom(componentType))
                    {
                        binding = new DataLink();
                        column.Header = string.Empty;
                    }
                    else
                    {
                        binding = new DataLink(itemProperty.Name);
                    }

                    if (extendedColumn != null)
                    {
                        // SetDataLink returns the Binding it applied. When the property cannot be
                        // written, either because the PropertyDescriptor is read-only or because a
                        // reflected PropertyInfo has no setter, that binding becomes OneWay and
                        // the column read-only. A descriptor of any other kind leaves the mode as
                        // created.
                        var bind = (Binding)ExtendedDataGridHelper.SetDataLink(extendedColumn, binding);

                        if (pd != null)
                        {
                            if (propertyIsReadonly)
                            {
                                bind.Mode = BindingMode.OneWay;
                                column.IsReadOnly = true;
                            }
                        }
                        else
                        {
                            System.Reflection.PropertyInfo pdi = itemProperty.Descriptor as System.Reflection.PropertyInfo;

                            if (pdi != null && pdi.CanWrite == false)
                            {
                                bind.Mode = BindingMode.OneWay;
                                column.IsReadOnly = true;
                            }
                        }
                    }
                }
            }

            return column;
        }

        internal static BindingExpressionBase SetBindingOnUIModule(DependencyObject target, DependencyProperty dp, string bindingRoot, Binding proposedBinding)
        {
            // Convenience overload that takes the path from proposedBinding, which must be
            // non-null and carry a Path.
            return SetBindingOnUIModule(target, dp, bindingRoot, proposedBinding.Path.Path);
        }

        /// <summary>
        /// Binds dp on target to "DataContext." plus the path, resolved against the target itself.
        /// Path "Price" therefore reads target.DataContext.Price and follows DataContext changes.
        /// The new binding expression is returned.
        /// </summary>
        internal static BindingExpressionBase SetBindingOnUIModule(DependencyObject target, DependencyProperty dp, string bindingRoot, string path)
        {
            // Force datagrid path binding to have a relative source to the treeview
            var binding = new BindingOnUIModule("DataContext." + path) { RelativeSource = RelativeSource.Self };

            // Set the binding of the desired dependency property
            return BindingOperations.SetBinding(target, dp, binding);
        }
        
        /// <summary>
        /// Builds the binding behind a data link on an extended column, throwing ArgumentException
        /// for any other target. Any dependency property except ToolTip gets a self-relative path
        /// rooted at the target's DataContext, so link path "Price" becomes "DataContext.Price".
        /// ToolTip, or a target property that is not a DependencyProperty, gets the link's path
        /// unchanged with no relative source.
        /// </summary>
        internal static BindingOnUIModule GetBindingOnUIModule(IBindingLink dataLink, BindingOnUIModuleProviderParams parameters)
        {
            if (parameters.TargetObject is IExtendedDataGridColumn == false)
            {
                throw new ArgumentException("The target object is not a ExtendedDataGridColumn.");
            }
            
            BindingOnUIModule createdBinding;
            var targetProperty = parameters.TargetProperty as DependencyProperty;
            if (targetProperty != null
                && targetProperty.Equals(ToolTipService.ToolTipProperty) == false)
            {
                createdBinding = new BindingOnUIModule("DataContext." + dataLink.Path.Path)
                    {
                        RelativeSource = RelativeSource.Self
                    };
            }
            else
            {
                createdBinding = new BindingOnUIModule
                {
                    Path = dataLink.Path
                };
            }
            
            return createdBinding;
        }
        
        /// <summary>
        /// Same as the previous overload, but with a caller-chosen root and no check on the target.
        /// Any dependency-property target gets root + "." + path relative to itself: root
        /// "DataContext.Item" and path "Price" give "DataContext.Item.Price". Other targets get the
        /// bare path, and ToolTip is not special-cased.
        /// </summary>
        internal static BindingOnUIModule GetBindingOnUIModule(IBindingLink dataLink, BindingOnUIModuleProviderParams parameters, string bindingRoot)
        {
            BindingOnUIModule createdBinding;
            var targetProperty = parameters.TargetProperty as DependencyProperty;
            if (targetProperty != null)
            {
                createdBinding = new BindingOnUIModule(bindingRoot + '.' + dataLink.Path.Path)
                    {
                        RelativeSource = RelativeSource.Self
                    };
            }
            else
            {
                createdBinding = new BindingOnUIModule
                {
                    Path = dataLink.Path
                };
            }

            return createdBinding;
        }

        /// <summary>
        /// Applies the binding defined by the column on the target property.
        /// </summary>
        /// <param name="column">Column which contains a binding (can be defined in the binding or editing binding style).</param>
        /// <param name="isEditing">True if the editing style must be used, false if the normal style must be used.</param>
        /// <param name="defaultToElementStyle">True if by default, the normal style must be used instead of the editing style.</param>
        /// <param name="element">FrameworkElement that will be the target of the styling.</param>
        internal static void ApplyStyle(DataGridBoundColumn column, bool isEditing, bool defaultToElementStyle, FrameworkElement element)
        {
            ApplyStyle(column, isEditing, defaultToElementStyle, element, null);
        }

        /// <summary>
        /// Applies the binding defined by the column on the target property.
        /// </summary>
        /// <param name="column">Column which contains a binding (can be defined in the binding or editing binding style).</param>
        /// <param name="isEditing">True if the editing style must be used, false if the normal style must be used.</param>
        /// <param name="defaultToElementStyle">True if by default, the normal style must be used instead of the editing style.</param>
        /// <param name="element">FrameworkElement that will be the target of the styling.</param>
        /// <param name="defaultStyle">Default style used if ElementStyle or Editing style is null.</param>
        internal static void ApplyStyle(DataGridBoundColumn column, bool isEditing, bool defaultToElementStyle, FrameworkElement element, Style defaultStyle)
        {
            // Only a non-null choice is applied, so the element keeps its current style when
            // neither the column nor the caller supplies one.
            var chosenStyle = PickStyle(column, isEditing, defaultToElementStyle, defaultStyle);
            if (chosenStyle != null)
            {
                element.Style = chosenStyle;
            }
        }

        /// <summary>
        /// Starts from defaultStyle and lets the column's style for the current mode replace it. In
        /// editing mode ElementStyle is used only when defaultToElementStyle is set and nothing
        /// else was found, so a non-null defaultStyle takes precedence over ElementStyle. Example:
        /// editing, no EditingElementStyle, no default, defaultToElementStyle true gives
        /// ElementStyle.
        /// </summary>
        private static Style PickStyle(DataGridBoundColumn column, bool isEditing, bool defaultToElementStyle, Style defaultStyle)
        {
            var chosenStyle = defaultStyle;

            // Pick the best Style.
            if (isEditing)
            {
                if (column.EditingElementStyle != null)
                {
                    chosenStyle = column.EditingElementStyle;
                }
            }
            else
            {
                if (column.ElementStyle != null)
                {
                    chosenStyle = column.ElementStyle;
                }
            }

            if (isEditing)
            {
                if (defaultToElementStyle && chosenStyle == null)
                {
                    chosenStyle = column.ElementStyle;
                }
            }

            return chosenStyle;
        }

        /// <summary>
        /// Applies the binding defined by the column on the target property.
        /// </summary>
        /// <param name="column">Column which contains a binding (can be defined in the binding or editing binding style).</param>
        /// <param name="target">Object target of the binding.</param>
        /// <param name="property">Property of the object target.</param>
        internal static void ApplyBinding(DataGridBoundColumn column, DependencyObject target, DependencyProperty property)
        {
            // A column binding that is not a plain Binding, such as a MultiBinding, becomes null
            // here, which clears the target property.
            ApplyBinding(target, property, column.Binding as Binding);
        }

        /// <summary>
        /// Applies the binding on the target property.
        /// </summary>
        /// <param name="target">Object target of the binding.</param>
        /// <param name="property">Property of the object target.</param>
        /// <param name="binding">The source binding.</param>
        internal static void ApplyBinding(DependencyObject target, DependencyProperty property, Binding binding)
        {
            // Attaches the binding behavior to a FrameworkElement target before binding, then
            // subscribes a Loaded handler that creates the IsReadOnly binding. Control_Loaded
            // unsubscribes itself, so each call adds one handler that runs once. A null binding
            // clears any existing binding instead.
            if (binding != null)
            {
                var elementFrameworkElement = target as FrameworkElement;

                if (elementFrameworkElement != null)
                {
                    BindingBehaviorFactory.AttachBehavior(elementFrameworkElement);
                }

                BindingOperations.SetBinding(target, property, binding);

                // Put this to avoid binding missing on nested ComboBox.
                var frameworkElement = target as FrameworkElement;
                if (frameworkElement != null)
                {
                    frameworkElement.Loaded += Control_Loaded;
                }
            }
            else
            {
                BindingOperations.ClearBinding(target, property);
            }
        }

        /// <summary>
        /// Applies the multi binding on the target property.
        /// </summary>
        /// <param name="target">Object target of the binding.</param>
        /// <param name="property">Property of the object target.</param>
        /// <param name="multiBindingbinding">The source multibinding.</param>
        internal static void ApplyMultiBinding(DependencyObject target, DependencyProperty property, MultiBinding multiBindingbinding)
        {
            // Same sequence as ApplyBinding, for a MultiBinding: behavior, binding, one-shot
            // Loaded handler, or clearing when null.
            if (multiBindingbinding != null)
            {
                var elementFrameworkElement = target as FrameworkElement;

                if (elementFrameworkElement != null)
                {
                    BindingBehaviorFactory.AttachBehavior(elementFrameworkElement);
                }

                BindingOperations.SetBinding(target, property, multiBindingbinding);

                // Put this to avoid binding missing on nested ComboBox.
                var frameworkElement = target as FrameworkElement;
                if (frameworkElement != null)
                {
                    frameworkElement.Loaded += Control_Loaded;
                }
            }
            else
            {
                BindingOperations.ClearBinding(target, property);
            }
        }

        /// <summary>
        /// Applies a right type to a cell, in order. A hidden editing element is made visible when
        /// its override visibility is Visible, a pending edit is cancelled, the right type is
        /// stored, and read-only is coerced. For RightType.None the editing element is hidden
        /// again. A null cell does nothing.
        /// </summary>
        internal static void ApplyCellRightType(this DataGridCell cell, RightType rightType)
        {
            if (cell != null)
            {
                // Retrieve the current editingElement if exist and if the visibility is controled by the rights. If the editingElement's visibility is Hidden, then we force it visible otherwise 'CancelEdit' cannot be called.
                if (cell.EditingElement != null)
                {
                    var editingElementOverrideVisibilityProperty = FunctionManager.GetOverrideVisibility(cell.EditingElement);
                    if (editingElementOverrideVisibilityProperty == Visibility.Visible && cell.EditingElement.Visibility != Visibility.Visible)
                    {
                        cell.EditingElement.Visibility = Visibility.Visible;
                    }
                }

                // CancelEdit discards a pending edit before the new right type is stored, so the
                // cell leaves edit mode first.
                if (cell.IsEditing)
                {
                    cell.CancelEdit();
                }

                cell.SetValue(FunctionManager.OverrideRightTypeProperty, rightType);

                // Coerce because not supported when cell is not visible. It could happens if parent's TreeViewItem is collapsed.
                cell.CoerceValue(ExtendedDataGridHelper.IsCellReadOnlyProperty);

                // Re-apply visibility of EditingElement only for none.
                if (rightType == RightType.None && cell.EditingElement != null)
                {
                    // Example: RightType.None on an editing cell makes the editing element
                    // visible, cancels the edit, stores None, coerces read-only, then sets the
                    // editing element to Hidden.
                    cell.EditingElement.Visibility = Visibility.Hidden;
                }
            }
        }

        private static void ApplyCellReadOnly(DataGridCell cell)
        {
            if (cell == null)
            {
                throw new ArgumentNullException("cell");
            }

            // The binding is created only once: an existing expression is kept. Otherwise the
            // column's own binding for IsCellReadOnly is reused, or, failing that, a binding to
            // the column's IsCellReadOnly property. ClearColumnBindings removes it again.
            var binding = BindingOperations.GetBindingExpression(cell, ExtendedDataGridHelper.IsCellReadOnlyProperty);
            if (binding == null)
            {
                // Check if there is no binding and set a default one
                var bindingValue = BindingOperations.GetBinding(cell.Column, ExtendedDataGridHelper.IsCellReadOnlyProperty);
                if (bindingValue == null)
                {
                    bindingValue = new Binding("IsCellReadOnly") { Source = cell.Column };
                }

                cell.SetBinding(ExtendedDataGridHelper.IsCellReadOnlyProperty, bindingValue);
            }
        }

        internal static void ApplyCellOverrideRightType(DataGridCell cell)
        {
            if (cell == null)
            {
                throw new ArgumentNullException("cell");
            }

            var extendedDataGridColumn = cell.Column as IExtendedDataGridColumn;
            // Only columns that provide a CellOverrideRightTypeBinding affect cells, and the
            // binding is applied once per cell. A non-null binding means SetCellBinding never
            // reaches its column-property branches, so the null columnProperty is not consulted.
            if (extendedDataGridColumn != null
                && extendedDataGridColumn.CellOverrideRightTypeBinding != null)
            {
                // Check if there is no binding and set a default one
                var cellOverrideRightTypeExpression = BindingOperations.GetBindingExpressionBase(cell, ExtendedDataGridHelper.CellOverrideRightTypeProperty);
                if (cellOverrideRightTypeExpression == null)
                {
                    SetCellBinding(cell, ExtendedDataGridHelper.CellOverrideRightTypeProperty, extendedDataGridColumn.CellOverrideRightTypeBinding, (DataGridColumn)extendedDataGridColumn, null, true);
                }
            }
        }

        internal static void ClearColumnLinksOnCell(DataGridCell cell)
        {
            // Undoes InitializeCellElement's links: the read-only and right-type bindings are
            // cleared, and the cell's entry in its column's weak list is emptied. The cell must be
            // non-null.
            ClearColumnBindings(cell);
            UnReferenceCell(cell);
        }

        private static void ClearColumnBindings(DataGridCell cell)
        {
            BindingOperations.ClearBinding(cell, ExtendedDataGridHelper.CellOverrideRightTypeProperty);
            BindingOperations.ClearBinding(cell, ExtendedDataGridHelper.IsCellReadOnlyProperty);
        }

        private static void Control_Loaded(object sender, RoutedEventArgs e)
        {
            var frameworkElement = (FrameworkElement)sender;
            // Runs once per subscription: it creates the element's IsReadOnly binding after
            // loading, then detaches itself.
            UIElementUtils.CreateIsReadOnlyBinding(frameworkElement);
            frameworkElement.Loaded -= Control_Loaded;
        }

        internal static bool IsDefaultValue(DependencyObject d, DependencyProperty dp)
        {
            // True when the property's base value comes from its default metadata, meaning no
            // local value, style, template, inheritance or binding supplies it.
            return DependencyPropertyHelper.GetValueSource(d, dp).BaseValueSource == BaseValueSource.Default;
        }

        private static bool IsCoercedValue(DependencyObject d, DependencyProperty dp)
        {
            // True when a coerce callback changed the property's effective value.
            return DependencyPropertyHelper.GetValueSource(d, dp).IsCoerced;
        }

        internal static void SyncColumnProperty(DependencyObject column,
            DependencyObject content,
            DependencyProperty contentProperty,
            DependencyProperty columnProperty)
        {
            // Argument order is swapped on purpose: the column is the source and the content
            // element is the target.
            SyncDependencyObjectProperty(column, columnProperty, content, contentProperty);
        }

        private static void SyncDependencyObjectProperty(
            DependencyObject source,
            DependencyProperty sourceProperty,
            DependencyObject target,
            DependencyProperty targetProperty)
        {
            // Three cases. If the source has only its default, the target is cleared, and coerced
            // again when the source was coerced so the target's own callback runs. If the source
            // is bound, the same Binding object is set on the target and evaluated in the target's
            // context. Otherwise the current value is copied once, with no later synchronization.
            if (IsDefaultValue(source, sourceProperty))
            {
                target.ClearValue(targetProperty);
                if (IsCoercedValue(source, sourceProperty))
                {
                    target.CoerceValue(targetProperty);
                }
            }
            else
            {
                Binding binding = BindingOperations.GetBinding(source, sourceProperty);
                if (binding != null)
                {
                    BindingOperations.SetBinding(target, targetProperty, binding);
                }
                else
                {
                    target.SetValue(targetProperty, source.GetValue(sourceProperty));
                }
            }
        }

        /// <summary>
        /// Binds a content element's property for a cell. A cell binding is applied as given. With
        /// no cell binding, a column property still at its default clears the content property,
        /// coercing it again if the column value was coerced. A bound column property is rebound on
        /// the grid's DataContext, and an unbound one has its current value copied. canApplyBinding
        /// false suppresses only the two binding cases; clearing and copying still happen.
        /// </summary>
        internal static void SetCellBinding(FrameworkElement content, DependencyProperty contentProperty, BindingBase cellBinding, DataGridColumn column, DependencyProperty columnProperty, bool canApplyBinding = true)
        {
            if (cellBinding != null)
            {
                if (canApplyBinding)
                {
                    content.SetBinding(contentProperty, cellBinding);
                }
            }
            else if (IsDefaultValue(column, columnProperty))
            {
                content.ClearValue(contentProperty);
                if (IsCoercedValue(column, columnProperty))
                {
                    content.CoerceValue(contentProperty);
                }
            }
            else
            {
                var binding = BindingOperations.GetBinding(column, columnProperty);
                if (binding != null)
                {
                    if (canApplyBinding)
                    {
                        // Only the last segment of the column binding's path is kept, and the
                        // source becomes the grid's DataContext rather than the column binding's
                        // own source. "Options.IsLocked" gives "IsLocked" read from the grid's
                        // DataContext. The column must have a grid owner.
                        var path = binding.Path.Path;
                        var pathComponents = path.Split('.');
                        var propertyToBind = pathComponents.Last();
                        var newBinding = new Binding(propertyToBind) { Source = column.DataGridOwner.DataContext };
                        content.SetBinding(contentProperty, newBinding);
                    }
                }
                else
                {
                    content.SetValue(contentProperty, column.GetValue(columnProperty));
                }
            }
        }

        internal static void SetTextBoxBinding(TextBox textBox, DataGridBoundColumn column)
        {
            // A BindingOnUIModule column binding is turned into a DataLink carrying its path and
            // mode. The user converter and its parameter are copied only when a user converter
            // exists, so a parameter without a converter is dropped. Any other binding goes
            // through ApplyBinding.
            var onUIModule = column.Binding as BindingOnUIModule;
            if (onUIModule != null)
            {
                var dataLink = new DataLink
                {
                    Path = onUIModule.Path,
                    Mode = onUIModule.Mode
                };

                // Apply the custom user converter
                if (onUIModule.UserConverter != null)
                {
                    dataLink.Converter = onUIModule.UserConverter;
                    dataLink.ConverterParameter = onUIModule.ConverterParameter;
                }

                DataLinkOperations.SetBinding(textBox, TextBox.TextProperty, dataLink);
            }
            else
            {
                ApplyBinding(column, textBox, TextBox.TextProperty);
            }
        }

        internal static void SyncDependencyObjectProperty(DependencyObject source, DependencyObject target, DependencyProperty property)
        {
            SyncDependencyObjectProperty(source, property, target, property);
        }

        internal static void UpdateSource(FrameworkElement element, DependencyProperty dp)
        {
            // A null element or a property without a binding expression does nothing.
            var expr = GetBindingExpression(element, dp);
            if (expr != null)
            {
                expr.UpdateSource();
            }
        }

        internal static BindingExpression GetBindingExpression(FrameworkElement element, DependencyProperty dp)
        {
            if (element != null)
            {
                return element.GetBindingExpression(dp);
            }

            return null;
        }

        internal static void UpdateTarget(FrameworkElement element, DependencyProperty dp)
        {
            // Same guard as UpdateSource: a null element or an unbound property does nothing.
            var expr = GetBindingExpression(element, dp);
            if (expr != null)
            {
                expr.UpdateTarget();
            }
        }

        /// <summary>
        /// Finds the current cell, realizing it if needed, and returns its first descendant of type
        /// TVisual in depth-first order. Returns null when the cell cannot be found.
        /// </summary>
        internal static TVisual GetControlCurrentCell<TVisual>(DataGrid dataGrid) where TVisual : Visual
        {
            var cell = GetCurrentCell(dataGrid);
            if (cell != null)
            {
                return GetVisualChild<TVisual>(cell);
            }

            return default(TVisual);
        }

        private static DataGridCell GetCurrentCell(DataGrid dataGrid)
        {
            // The current cell's item and column are turned into indices. An item not in Items
            // gives -1, and GetRow then returns null.
            return GetCell(dataGrid, dataGrid.Items.IndexOf(dataGrid.CurrentCell.Item), dataGrid.Columns.IndexOf(dataGrid.CurrentCell.Column));
        }

        /// <summary>
        /// Depth-first, pre-order search: each child is tested before its descendants, and later
        /// siblings are visited only after the earlier child's subtree. The first match ends the
        /// search.
        /// </summary>
        private static TVisual GetVisualChild<TVisual>(Visual parent) where TVisual : Visual
        {
            TVisual child = default(TVisual);

            foreach (var dependencyObject in parent.GetChildren())
            {
                var visual = dependencyObject as Visual;
                child = visual as TVisual;
                if (child == null)
                {
                    child = GetVisualChild<TVisual>(visual);
                }

                if (child != null)
                {
                    break;
                }
            }

            return child;
        }

        /// <summary>
        /// Realizes the row by index, finds its cells presenter and asks for the container at the
        /// column index. If no container exists, the row and column are scrolled into view and the
        /// lookup is tried once more.
        /// </summary>
        private static DataGridCell GetCell(DataGrid dataGrid, int row, int column)
        {
            var rowContainer = GetRow(dataGrid, row);
            if (rowContainer != null)
            {
                var presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);
                DataGridCell cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                if (cell == null)
                {
                    dataGrid.ScrollIntoView(rowContainer, dataGrid.Columns[column]);
                    cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as DataGridCell;
                }

                return cell;
            }

            return null;
        }

        /// <summary>
        /// A negative index returns null. Under virtualization only realized rows have containers,
        /// so a loaded grid scrolls to the item and retries. An unloaded grid returns null without
        /// scrolling.
        /// </summary>
        internal static DataGridRow GetRow(DataGrid dataGrid, int index)
        {
            if (index < 0)
            {
                return null;
            }

            // Get the DataGridRow.
            var rowContainer = dataGrid.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
            if (rowContainer == null && dataGrid.IsLoaded)
            {
                // Pre-render all previous rows if the row is not generated.
                dataGrid.ScrollIntoView(dataGrid.Items[index]);
                rowContainer = dataGrid.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
            }

            return rowContainer;
        }

        /// <summary>
        /// Item-based counterpart of the index overload: a null item returns null, and a loaded
        /// grid scrolls to the item once when its row has not been generated.
        /// </summary>
        internal static DataGridRow GetRow(DataGrid dataGrid, object item)
        {
            if (item == null)
            {
                return null;
            }

            // Get the DataGridRow.
            var rowContainer = dataGrid.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
            if (rowContainer == null && dataGrid.IsLoaded)
            {
                // Pre-render all previous rows if the row is not generated.
                dataGrid.ScrollIntoView(item);
                rowContainer = dataGrid.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
            }

            return rowContainer;
        }

        /// <summary>
        /// Finds the first column, in Columns order, whose binding path's last segment equals
        /// propertyName with an exact, case-sensitive comparison: "Customer.Name" matches "Name".
        /// The grid must be an ExtendedDataGrid, otherwise the cast throws. Returns null when the
        /// row, the column or the cells presenter cannot be found after scrolling.
        /// </summary>
        internal static DataGridCell GetCell(DataGrid dataGrid, object item, string propertyName)
        {
            var rowContainer = GetRow(dataGrid, item);
            if (rowContainer != null)
            {
                var presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);

                // Try to found the Column
                DataGridColumn Column = 
                    ((ExtendedDataGrid)dataGrid).Columns.Cast<DataGridColumn>().FirstOrDefault(C =>
                        string.Equals(DataGridColumnHelper.GetBindingPath(C).Split('.').Last(), propertyName));

                // If no container available, force the row to be display
                if (presenter == null)
                {
                    dataGrid.ScrollIntoView(rowContainer, Column);
                    presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);
                }
                
                if (presenter != null && Column != null)
                {
                    int index = dataGrid.Columns.IndexOf(Column);
                    DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(index);

                    // cas où la colonne a changée d'index avant que la ligne soit refreshée:
                    dataGrid.ScrollIntoView(rowContainer, Column);
                    if (cell == null)
                    {
                        cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(index);
                    }

                    return cell;
                }
            }

            return null;
        }

        /// <summary>
        /// Walks two templates by part name: the row header template's content presenter, then that
        /// presenter's content template check box. A row without a header gives null; the header
        /// template must contain the named presenter.
        /// </summary>
        internal static ExtendedDataGridIsSelectedCheckBox GetRowHeaderSelectedCheckBox(this DataGridRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            ExtendedDataGridIsSelectedCheckBox checkBox = null;
            DataGridRowHeader header = row.RowHeader;
            if (header != null)
            {
                var cp = header.Template.FindName("xDataGridRowHeaderContentPresenter", header) as ContentPresenter;
                checkBox = cp.ContentTemplate.FindName("xSelectedCheckBox", cp) as ExtendedDataGridIsSelectedCheckBox;
            }

            return checkBox;
        }

        internal static bool NeedUpdateBindingExpression(FrameworkElement editingElement)
        {
            // True only when BindingBehavior holds tracked expressions for the element and
            // BindingHelper reports that at least one of them needs its source updated.
            var bindings = BindingBehavior.GetBindingExpressions(editingElement);
            if (bindings != null
                && BindingHelper.NeedUpdateSource(bindings))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Visibility property-changed callback. The column is always notified. The grid's rows and
        /// over-columns line are refreshed only when the owner is an ExtendedDataGrid that is not
        /// currently loading a format state.
        /// </summary>
        internal static void VisibilityPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var column = (IInternalExtendedDataGridColumn)d;
            column.OnVisibilityChanged();

            var dataGridOwner = ((DataGridColumn)column).DataGridOwner as ExtendedDataGrid;
            if (dataGridOwner != null
                && FormatStateBehaviorBase.GetIsLoadingFormatState(dataGridOwner) == false)
            {
                dataGridOwner.InvalidateRows();
                ExtendedDataGridUtils.RefreshOverColumns(dataGridOwner);
            }
        }

        /// <summary>
        /// Visible when the most restrictive visual right type is known and is not None. An unknown
        /// (null) right type counts as not visible.
        /// </summary>
        internal static bool IsColumnVisibleByRights(this DataGridColumn column)
        {
            var rightType = FunctionManager.GetVisualRightTypeMoreRestrictive(column);
            if (rightType != null)
            {
                return rightType != RightType.None || rightType == null;
            }

            return false;
        }

        internal static void RefreshOverColumns(ExtendedDataGrid dataGrid)
        {
            // A grid without an over-columns line does nothing.
            var overColumnsRow = dataGrid.OverColumnsContent;
            if (overColumnsRow != null)
            {
                overColumnsRow.RefreshLine();
            }
        }

        internal static void RefreshInformationRows(ExtendedDataGrid dataGrid)
        {
            if (dataGrid.InformationRows != null)
            {
                // Information rows are held weakly. Collected ones are removed while scanning from
                // the end, so removals do not skip entries, and each live row refreshes its
                // summary line.
                for (int i = dataGrid.InformationRows.Count - 1; i >= 0; i--)
                {
                    var weakReferenceRow = dataGrid.InformationRows[i];
                    var informationRow = weakReferenceRow.Target as ExtendedDataGridInformationRow;
                    if (informationRow == null)
                    {
                        dataGrid.InformationRows.RemoveAt(i);
                        continue;
                    }

                    informationRow.RefreshSummaryLineControl();
                }
            }
        }

        private static void InvalidateDataGridCellsPanelMeasureAndArrange(DataGridCellsPresenter presenter)
        {
            // The method is looked up by name, non-public instance binding and empty parameter
            // list, then cached in the static field. Later calls skip the reflection lookup.
            if (_miInvalidateDataGridCellsPanelMeasureAndArrange == null)
            {
                _miInvalidateDataGridCellsPanelMeasureAndArrange = typeof(DataGridCellsPresenter).GetMethod("InvalidateDataGridCellsPanelMeasureAndArrange", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            }

            _miInvalidateDataGridCellsPanelMeasureAndArrange.Invoke(presenter, new object[] { });
        }

        internal static void InvalidateRows(DataGrid dataGrid)
        {
            // Only realized rows, those with a container, are invalidated. An empty grid or one
            // without a container generator does nothing.
            if (dataGrid != null
                && dataGrid.Items.Count > 0
                && dataGrid.ItemContainerGenerator != null)
            {
                foreach (var item in dataGrid.ItemContainerGenerator.Items)
                {
                    var row = dataGrid.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                    if (row != null)
                    {
                        var presenter = row.GetChildByType<DataGridCellsPresenter>();
                        if (presenter != null)
                        {
                            InvalidateDataGridCellsPanelMeasureAndArrange(presenter);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a Binding-typed "TimeBinding" property by reflection and builds a MultiBinding.
        /// Its first input is a copy of the time binding with the Default update trigger; its
        /// second reads the part's "FormatText" property. TimeFormatTextColumnConverter receives
        /// them in that order. Returns null when TimeBinding is missing, null or not a Binding, and
        /// also when FormatText does not exist.
        /// </summary>
        internal static MultiBinding GenerateTimeBindingInternal(object extendedDataGridPart)
        {
            MultiBinding multi = null;
            var type = extendedDataGridPart.GetType();
            var timeBindingProperty = type.GetProperty("TimeBinding");
            if (timeBindingProperty != null)
            {
                var timeBinding = timeBindingProperty.GetValue(extendedDataGridPart, null) as Binding;
                if (timeBinding != null)
                {
                    multi = new MultiBinding() { Converter = new TimeFormatTextColumnConverter() };

                    var timeMultiBinding = BindingHelper.GetCopyBinding(timeBinding);
                    timeMultiBinding.UpdateSourceTrigger = UpdateSourceTrigger.Default;
                    multi.Bindings.Add(timeMultiBinding);

                    var formatTextProperty = type.GetProperty("FormatText");
                    if (formatTextProperty != null)
                    {
                        var formatTextBinding = new Binding(formatTextProperty.Name)
                            {
                                Source = extendedDataGridPart
                            };
                        multi.Bindings.Add(formatTextBinding);

                        return multi;
                    }
                }
            }

            return null;
        }

        internal static object GetConvertedValue(object value, DataGridColumn column, Type valueType)
        {
            // Passes the value through the column binding's converter, with its parameter and
            // culture, toward valueType. Without a binding or converter the value is returned
            // unchanged.
            var columnBinding = column.FindBindingColumn();
            if (columnBinding != null && columnBinding.Converter != null)
            {
                value = columnBinding.Converter.Convert(value, valueType, columnBinding.ConverterParameter, columnBinding.ConverterCulture);
            }

            return value;
        }

        /// <summary>
        /// Scans columns in display order for a SortMemberPath equal to the group name. The first
        /// matching column that implements IExtendedDataGridColumn and allows grouping wins.
        /// Otherwise the first match in display order is kept. Example: display 0 plain "Name",
        /// display 1 groupable "Name" gives the column at display 1.
        /// </summary>
        internal static DataGridColumn FindColumnFromGroupPropertyName(this ExtendedDataGrid dataGrid, string groupPropertyName)
        {
            DataGridColumn groupingColumn = null;

            for (int i = 0; i < dataGrid.Columns.Count; i++)
            {
                var column = dataGrid.GetColumnByDisplayIndex(i);
                if (groupPropertyName.Equals(column.SortMemberPath))
                {
                    var extendedColumn = column as IExtendedDataGridColumn;
                    if (extendedColumn != null && extendedColumn.CanUserGroup)
                    {
                        groupingColumn = column;
                        break;
                    }
                    else
                    {
                        if (groupingColumn == null)
                        {
                            groupingColumn = column;
                        }
                    }
                }
            }

            return groupingColumn;
        }
        
        /// <summary>
        /// Same preference as FindColumnFromGroupPropertyName, but the group description's property
        /// name is compared with each column's binding path instead of its SortMemberPath.
        /// </summary>
        internal static DataGridColumn GetColumnAssociatedToGroupDescription(ExtendedDataGrid dataGrid, PropertyGroupDescription groupPath)
        {
            DataGridColumn groupingColumn = null;
            
            for (int i = 0; i < dataGrid.Columns.Count; i++)
            {
                var column = dataGrid.GetColumnByDisplayIndex(i);
                if (groupPath.PropertyName.Equals(DataGridColumnHelper.GetBindingPath(column)))
                {
                    var extendedColumn = column as IExtendedDataGridColumn;
                    if (extendedColumn != null && extendedColumn.CanUserGroup)
                    {
                        groupingColumn = column;
                        break;
                    }
                    else
                    {
                        if (groupingColumn == null)
                        {
                            groupingColumn = column;
                        }
                    }
                }
            }
            
            return groupingColumn;
        }

        /// <summary>
        /// Find the column used for the grouping from the specified data grid.
        /// </summary>
        /// <param name="dataGrid">Data grid to find from.</param>
        /// <param name="groupPropertyName">Property name used by the grouping.</param>
        /// <returns>Returns the column used for the grouping; otherwise, null.</returns>
        internal static DataGridColumn FindGroupingColumn(DataGrid dataGrid, string groupPropertyName)
        {
            Requires.NotNull(dataGrid, "dataGrid");
            Requires.NotNull(groupPropertyName, "groupPropertyName");

            DataGridColumn groupingColumn = null;

            for (int i = 0; i < dataGrid.Columns.Count; i++)
            {
                var column = (DataGridColumn)dataGrid.Columns[i];
                if (column.SortMemberPath.Equals(groupPropertyName))
                {
                    groupingColumn = column;
                    break;
                }
            }

            return groupingColumn;
        }
        
        /// <summary>
        /// Walks display indices from the left and compares the cell's column with the first
        /// visible column. Returns false when no column is visible.
        /// </summary>
        internal static bool IsFirstColumn(this DataGrid dataGrid, DataGridCellInfo cell)
        {
            for (int i = 0; i < dataGrid.Columns.Count; i++)
            {
                var column = dataGrid.ColumnFromDisplayIndex(i);
                if (column.IsVisible)
                {
                    return column.Equals(cell.Column);
                }
            }

            return false;
        }

        /// <summary>
        /// Mirror of IsFirstColumn: walks display indices from the right and compares with the last
        /// visible column.
        /// </summary>
        internal static bool IsLastColumn(this DataGrid dataGrid, DataGridCellInfo cell)
        {
            for (int i = dataGrid.Columns.Count - 1; i >= 0; i--)
            {
                var column = dataGrid.ColumnFromDisplayIndex(i);
                if (column.IsVisible)
                {
                    return column.Equals(cell.Column);
                }
            }

            return false;
        }

        /// <summary>
        /// A line can move only when there are at least two real items and both the selected and
        /// the target index fall in [0, count). With 5 items, selection 4 and modifier +1, the
        /// target 5 is out of range, so false. No selection (-1) also gives false.
        /// </summary>
        internal static bool CheckIfDataGridLineCanMove(ExtendedDataGrid dataGrid, int indexModifier)
        {
            int itemsCount = GetDataGridItemsCountExcludingNewItemPLaceholder(dataGrid);
            if (itemsCount <= 1)
            {
                return false;
            }

            int selectedIndex = dataGrid.SelectedIndex;
            int targetIndex = selectedIndex + indexModifier;
            if ((Math.Min(selectedIndex, targetIndex) < 0) || (Math.Max(selectedIndex, targetIndex) >= itemsCount))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves the target index one step past a hidden neighbour in the drag direction. Dragging
        /// left (initial 5, target 3) with a hidden left column gives target 2 and true; dragging
        /// right with a hidden right column increments instead. Equal indices never change.
        /// </summary>
        internal static bool CheckIfTargetedColumnMoveIndexNeedToBeUpdate(int draggingColumnInitialDisplayIndex, DataGridColumn leftColumn, DataGridColumn rightColumn, ref int currentTargetedDraggingColumnIndex)
        {
            bool targetedColumnIndexUpdated = false;
            if (draggingColumnInitialDisplayIndex > currentTargetedDraggingColumnIndex && leftColumn != null && !leftColumn.IsVisible)
            {
                currentTargetedDraggingColumnIndex--;
                targetedColumnIndexUpdated = true;
            }
            else if (draggingColumnInitialDisplayIndex < currentTargetedDraggingColumnIndex && rightColumn != null && !rightColumn.IsVisible)
            {
                currentTargetedDraggingColumnIndex++;
                targetedColumnIndexUpdated = true;
            }

            return targetedColumnIndexUpdated;
        }

        /// <summary>
        /// Counts grid items excluding the new-item placeholder row; a null Items collection counts
        /// as 0. With 4 data rows plus the placeholder, the result is 4.
        /// </summary>
        private static int GetDataGridItemsCountExcludingNewItemPLaceholder(ExtendedDataGrid dataGrid)
        {
            ItemCollection itemCollection = dataGrid.Items;
            int count = 0;

            if (itemCollection == null)
            {
                return count;
            }

            count = itemCollection.Count;
            if (itemCollection.Contains(CollectionView.NewItemPlaceholder))
            {
                count--;
            }

            return count;
        }

        /// <summary>
        /// Identifier checks and a validation callback that accepts names shaped like identifiers.
        /// </summary>
        internal static class NameValidationHelper
        {
            /// <summary>
            /// The first character must be a letter of any case, a letter number or '_'. Later
            /// characters may also be combining marks, modifier letters or decimal digits. "_a1"
            /// passes and "1a" fails. An empty string passes because the loop never runs.
            /// </summary>
            internal static bool IsValidIdentifierName(string name)
            {
                for (int i = 0; i < name.Length; ++i)
                {
                    UnicodeCategory charcategory = char.GetUnicodeCategory(name[i]);
                    bool isLetter = charcategory == UnicodeCategory.UppercaseLetter
                                    || charcategory == UnicodeCategory.LowercaseLetter
                                    || charcategory == UnicodeCategory.TitlecaseLetter
                                    || charcategory == UnicodeCategory.OtherLetter
                                    || charcategory == UnicodeCategory.LetterNumber
                                    || name[i] == '_';
                    bool isLetterMetaData = charcategory == UnicodeCategory.NonSpacingMark
                                            || charcategory == UnicodeCategory.SpacingCombiningMark
                                            || charcategory == UnicodeCategory.ModifierLetter
                                            || charcategory == UnicodeCategory.DecimalDigitNumber;

                    if (i == 0)
                    {
                        if (isLetter == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (isLetter == false && isLetterMetaData == false)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }

            /// <summary>
            /// Has the shape of a ValidateValueCallback. Strings are checked with
            /// IsValidIdentifierName, null is accepted, and any other type is rejected.
            /// </summary>
            internal static bool NameValidationCallback(object candidateName)
            {
                var name = candidateName as string;
                if (name != null)
                {
                    return IsValidIdentifierName(name);
                }

                return candidateName == null;
            }
        }
    }
}
