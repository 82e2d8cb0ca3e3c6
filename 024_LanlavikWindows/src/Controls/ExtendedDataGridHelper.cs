/*
 * Declares attached dependency properties that give grid columns and cells extra behaviour: header
 * display, clipboard and grouping flags, column names, and a read-only rule for each cell. A
 * cell's IsCellReadOnly is decided in its coerce callback, which weighs the source read-only flag,
 * the column and grid read-only state, frozen read-only columns, visual rights and a per-cell
 * override right. Changing IsFrozenReadOnly re-runs that coercion. Several change callbacks push
 * updates back to the owning ExtendedDataGrid: filters, column groups and notifications.
 * RegisterDependencyProperty lets a column type own these properties and routes its IsReadOnly
 * changes to the grid, and the SetDataLink helpers put a DataLink binding on the property each
 * column kind uses.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Media3D;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Rights;
using Microsoft.Windows.Controls;
using DataGrid = Microsoft.Windows.Controls.DataGrid;
using DataGridBoundColumn = Microsoft.Windows.Controls.DataGridBoundColumn;
using DataGridCell = Microsoft.Windows.Controls.DataGridCell;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;

namespace Lanlavik.Windows.Controls
{
    public static class ExtendedDataGridHelper
    {
        #region LongHeader
        /// <summary>
        /// Get the LongHeader value
        /// Must be one of <see cref="LongHeaderProperty"/>
        /// </summary>
        /// <param name="obj">The DependencyObject</param>
        /// <returns>LongHeader Object Value</returns>
        public static string GetLongHeader(DependencyObject obj)
        {
            // Returns null when nothing was set, because the registered default is null.
            return ((string)(obj.GetValue(LongHeaderProperty)));
        }

        /// <summary>
        /// Set the LongHeader value
        /// Must be one of <see cref="LongHeaderProperty"/> 
        /// </summary>
        /// <param name="obj">The DependencyObject</param>
        /// <param name="value">The LongHeader value to set</param>
        public static void SetLongHeader(DependencyObject obj, string value)
        {
            obj.SetValue(LongHeaderProperty, value);
        }

        /// <summary>
        /// A plain string attached property with default null and no callbacks;
        /// RegisterDependencyProperty also adds it to column types.
        /// </summary>
        public static readonly DependencyProperty LongHeaderProperty =
            DependencyProperty.RegisterAttached(
                "LongHeader",
                typeof(string),
                typeof(ExtendedDataGridHelper),
                new FrameworkPropertyMetadata(null));
        #endregion

        /// <summary>
        /// Représente la possibilité d'afficher le champ par l'utilisateur via l'ihm
        /// </summary>
        /// <remarks>
        /// utiliser Controls:ExtendedDataGridHelper.CanUserDisplay dans le xml + Binding Path=CanUserDisplay ou autre
        /// </remarks>
        public static readonly DependencyProperty CanUserDisplayProperty = DependencyProperty.RegisterAttached(
            "CanUserDisplay",
            typeof(bool),
            typeof(ExtendedDataGridHelper),
            new UIPropertyMetadata(true));

        /// <summary>
        /// Représente la possibilité de grouper le champ par l'utilisateur via l'ihm
        /// </summary>
        /// <remarks>
        /// utiliser Controls:ExtendedDataGridHelper.CanUserGroupProperty dans le xml + Binding Path=CanUserGroup ou autre
        /// </remarks>
        public static readonly DependencyProperty CanUserGroupProperty = DependencyProperty.RegisterAttached(
            "CanUserGroup",
            typeof(bool),
            typeof(ExtendedDataGridHelper),
            new UIPropertyMetadata(true));

        /// <summary>
        /// Représente la possibilité de filtrer la colonne par l'utilisateur via l'IHM
        /// </summary>
        /// <remarks>
        /// Si False, alors l'utilisateur ne pourra pas filtrer la colonne via l'IHM
        /// </remarks>
        public static readonly DependencyProperty CanUserFilterProperty = DependencyProperty.RegisterAttached(
            "CanUserFilter",
            typeof(bool),
            typeof(ExtendedDataGridHelper),
            new UIPropertyMetadata(
                true,
                OnCanUserFilterPropertyChanged));

        /// <summary>
        /// Reapplies the owning grid's column filter parameters whenever CanUserFilter changes on a
        /// column.
        /// </summary>
        private static void OnCanUserFilterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var extendedDataGridColumn = d as DataGridColumn;
            if (extendedDataGridColumn != null)
            {
                // Only an ExtendedDataGrid owner reacts, so a value set while the column has no
                // owner, or a plain DataGrid owner, triggers no reapply here.
                var extendedDataGrid = extendedDataGridColumn.DataGridOwner as ExtendedDataGrid;
                if (extendedDataGrid != null)
                {
                    extendedDataGrid.ApplyColumnParamFilter();
                }
            }
        }

        /// <summary>
        /// Get IsCellReadOnly value.
        /// Must be one of <see cref="IsCellReadOnlyProperty"/>
        /// </summary>
        /// <param name="obj">The DependencyObject</param>
        /// <returns><see langword="true"/> if the cell is IsCellReadOnly; otherwise, <see langword="false"/></returns>
        public static bool GetIsCellReadOnly(this DependencyObject obj)
        {
            // For a cell in a frozen column flagged IsFrozenReadOnly, the answer is true whatever
            // the stored value is. IsFrozen is read live here, so unfreezing the column drops this
            // shortcut at once.
            var cell = obj as DataGridCell;
            if (cell != null)
            {
                var extendedcolumn = cell.Column as IExtendedDataGridColumn;
                if ((cell.Column != null) && cell.Column.IsFrozen && (extendedcolumn != null) && extendedcolumn.IsFrozenReadOnly)
                {
                    return true;
                }
            }

            // Otherwise returns the stored value, which for cells has already passed through
            // IsCellReadOnlyCoerceValueCallback.
            return ((bool)(obj.GetValue(IsCellReadOnlyProperty)));
        }

        /// <summary>
        /// Occurs when propertyChanged IsCellReadOnlyProperty 
        /// </summary>
        /// <param name="d">The DependencyObject</param>
        /// <param name="e">The DependencyPropertyChangedEventArgs</param>
        public static void IsCellReadOnlyPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when the coerced property would be used in preference to the baseValue
        /// </summary>
        /// <param name="d">The DependencyObject</param>
        /// <param name="baseValue">The base value</param>
        /// <returns>The Coerced property</returns>
        public static object IsCellReadOnlyCoerceValueCallback(DependencyObject d, object baseValue)
        {
            // Only cells are coerced; any other object keeps its base value unchanged.
            var cell = d as DataGridCell;
            if (cell != null)
            {
                // Read-only source data wins over everything else, even an explicit base value of
                // false.
                var sourceIsReadOnly = (bool)cell.GetValue(UIElementUtils.SourceIsReadOnlyProperty);
                if (sourceIsReadOnly)
                {
                    return true;
                }

                var column = cell.Column;

                // True when the column is read-only, or when the column inherits its parents'
                // rights and the owning grid is read-only. Example: the grid is read-only, the
                // column is not and the inherit flag is false, so this check does not force true.
                if (column.IsReadOnly || (FunctionManager.GetInheritParentsRights(column) && (column.DataGridOwner != null) && column.DataGridOwner.IsReadOnly))
                {
                    return true;
                }

                // The remaining checks run only when the base value is false. A true base value is
                // returned as is at the end, so coercion can only turn false into true, never the
                // reverse.
                if (!(bool)baseValue)
                {
                    var extendedcolumn = column as IExtendedDataGridColumn;
                    // Here the IsFrozenReadOnly flag alone decides, whether or not the column is
                    // currently frozen.
                    if ((extendedcolumn != null) && extendedcolumn.IsFrozenReadOnly)
                    {
                        return true;
                    }

                    // A null right type means no visual right applies, and the check is skipped.
                    // Any non-null value other than All forces the cell read-only.
                    RightType? rightType = FunctionManager.GetVisualRightTypeMoreRestrictive(cell);
                    if (rightType != null)
                    {
                        if (rightType != RightType.All)
                        {
                            return true;
                        }
                    }

                    // The per-cell override defaults to All, so unless SetCellOverrideRightType
                    // stored something else, this check never forces read-only.
                    var cellOverrideRightType = GetCellOverrideRightType(cell);
                    if (cellOverrideRightType != RightType.All)
                    {
                        return true;
                    }
                }
            }

            return baseValue;
        }

        /// <summary>
        /// Recupère les droits indiqués manuellement
        /// </summary>
        /// <param name="obj">Objet contenant les droits</param>
        /// <returns>Droits forcés</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static RightType GetCellOverrideRightType(DependencyObject obj)
        {
            // Returns All when no override was set on this object.
            return ((RightType)(obj.GetValue(CellOverrideRightTypeProperty)));
        }

        /// <summary>
        /// Défini les droits indiqués manuellement
        /// </summary>
        /// <param name="obj">Objet contenant les droits</param>
        /// <param name="value">Droits forcés</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public static void SetCellOverrideRightType(DependencyObject obj, RightType value)
        {
            obj.SetValue(CellOverrideRightTypeProperty, value);
        }
        
        public static void CellOverrideRightTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Shows the new right type on the cell through ApplyCellRightType. When the override
            // returns to All while the column is read-only, FunctionManager.RefreshComponent is
            // run on the column.
            var cell = d as DataGridCell;
            if (cell != null)
            {
                var rightType = ((RightType)(e.NewValue));
                cell.ApplyCellRightType(rightType);            

                if ((rightType == RightType.All)
                    && cell.Column.IsReadOnly)
                {
                    FunctionManager.RefreshComponent(cell.Column);
                }
            }
        }

        /// <summary>
        /// Default false. The coerce callback runs on every set and on CoerceValue, so a cell can
        /// report true while its local value is false.
        /// </summary>
        public static readonly DependencyProperty IsCellReadOnlyProperty = DependencyProperty.RegisterAttached(
            "IsCellReadOnly",
            typeof(bool),
            typeof(ExtendedDataGridHelper),
            new UIPropertyMetadata(false, IsCellReadOnlyPropertyChangedCallback, IsCellReadOnlyCoerceValueCallback));

        /// <summary>
        /// Internal object slot with default null. RegisterDependencyProperty does not add it to
        /// column types.
        /// </summary>
        internal static readonly DependencyProperty CellContentErrorProperty = DependencyProperty.RegisterAttached(
            "CellContentError",
            typeof(object),
            typeof(ExtendedDataGridHelper),
            new UIPropertyMetadata(null));

        /// <summary>
        /// The default All means no restriction. The change callback fires only when the new value
        /// differs from the current one.
        /// </summary>
        public static readonly DependencyProperty CellOverrideRightTypeProperty = DependencyProperty.RegisterAttached(
            "CellOverrideRightType",
            typeof(RightType),
            typeof(ExtendedDataGridHelper),
            new UIPropertyMetadata(RightType.All, CellOverrideRightTypeChanged));

        #region IsFrozenReadOnly

        public static bool GetIsFrozenReadOnly(DependencyObject obj)
        {
            return ((bool)(obj.GetValue(IsFrozenReadOnlyProperty)));
        }

        public static void SetIsFrozenReadOnly(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFrozenReadOnlyProperty, value);
        }

        private static void IsFrozenReadOnly_PropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Re-runs the IsCellReadOnly coercion on the same object, so toggling the flag on a
            // cell recomputes its read-only state right away. On a non-cell the coerce callback
            // simply returns the base value.
            obj.CoerceValue(IsCellReadOnlyProperty);
        }

        /// <summary>
        /// Default false; the change callback keeps IsCellReadOnly in step with this flag.
        /// </summary>
        public static readonly DependencyProperty IsFrozenReadOnlyProperty = DependencyProperty.RegisterAttached(
          "IsFrozenReadOnly",
          typeof(bool),
          typeof(ExtendedDataGridHelper),
          new UIPropertyMetadata(false, IsFrozenReadOnly_PropertyChanged));
        #endregion +< IsFrozenReadOnly >

        #region Header Property
        public static bool GetHeaderTextWrapping(DependencyObject obj)
        {
            // Stored as TextWrapping but exposed as a bool: Wrap and WrapWithOverflow both read as
            // true, and only NoWrap reads as false.
            return ((TextWrapping)(obj.GetValue(HeaderTextWrappingProperty))) != TextWrapping.NoWrap;
        }

        public static void SetHeaderTextWrapping(DependencyObject obj, bool value)
        {
            // True always stores Wrap, so a WrapWithOverflow value set elsewhere becomes Wrap
            // after a get/set round trip through these accessors.
            obj.SetValue(HeaderTextWrappingProperty, value ? TextWrapping.Wrap : TextWrapping.NoWrap);
        }

        /// <summary>
        /// The default is copied from the default metadata of TextBlock.TextWrappingProperty, so an
        /// unset header wraps like a plain TextBlock.
        /// </summary>
        public static readonly DependencyProperty HeaderTextWrappingProperty =
            DependencyProperty.RegisterAttached(
                "HeaderTextWrapping",
                typeof(TextWrapping),
                typeof(ExtendedDataGridHelper),
                new UIPropertyMetadata(TextBlock.TextWrappingProperty.DefaultMetadata.DefaultValue));

        public static string GetHeaderImageSource(DependencyObject obj)
        {
            return (string)(obj.GetValue(HeaderImageSourceProperty));
        }

        public static void SetHeaderImageSource(DependencyObject obj, string value)
        {
            obj.SetValue(HeaderImageSourceProperty, value);
        }

        /// <summary>
        /// The image source is kept as a string, default null, with no conversion or change
        /// callback.
        /// </summary>
        public static readonly DependencyProperty HeaderImageSourceProperty =
            DependencyProperty.RegisterAttached(
                "HeaderImageSource",
                typeof(string),
                typeof(ExtendedDataGridHelper),
                new UIPropertyMetadata(null));


        public static HorizontalAlignment GetHeaderHorizontalAlignment(DependencyObject obj)
        {
            return ((HorizontalAlignment)(obj.GetValue(HeaderHorizontalAlignmentProperty)));
        }

        public static void SetHeaderHorizontalAlignment(DependencyObject obj, HorizontalAlignment value)
        {
            obj.SetValue(HeaderHorizontalAlignmentProperty, value);
        }

        /// <summary>
        /// Headers are centred unless a column sets another alignment.
        /// </summary>
        public static readonly DependencyProperty HeaderHorizontalAlignmentProperty =
            DependencyProperty.RegisterAttached(
                "HeaderHorizontalAlignment",
                typeof(HorizontalAlignment),
                typeof(ExtendedDataGridHelper),
                new UIPropertyMetadata(HorizontalAlignment.Center));
        #endregion Header Property

        /// <summary>
        /// Représente la possibilité de copier le champ par l'utilisateur via l'IHM
        /// </summary>
        /// <remarks>
        /// Si False, alors l'utilisateur ne pourra pas copier le champ via l'IHM
        /// </remarks>
        public static readonly DependencyProperty CanCopyClipboardProperty = DependencyProperty.RegisterAttached(
            "CanCopyClipboard",
            typeof(bool),
            typeof(ExtendedDataGridHelper),
            new UIPropertyMetadata(true));

        /// <summary>
        /// Default true; no callback, so a change takes effect only where the value is read again.
        /// </summary>
        public static void SetCanCopyClipboard(DependencyObject component, bool value)
        {
            component.SetValue(CanCopyClipboardProperty, value);
        }

        public static bool GetCanCopyClipboard(DependencyObject component)
        {
            return (bool)component.GetValue(CanCopyClipboardProperty);
        }

        #region ClipboardHeaderContent

        /// <summary>
        /// Gets the ClipboardHeaderContent.
        /// </summary>
        /// <param name="obj">The dependency object.</param>
        /// <returns>
        /// The value of the ClipboardHeaderContent property. 
        /// </returns>
        /// <exception cref="System.ArgumentNullException">Thrown if obj is null</exception>
        public static object GetClipboardHeaderContent(DependencyObject obj)
        {
            // Unlike the other accessors here, a null obj raises ArgumentNullException instead of
            // a NullReferenceException from GetValue.
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            return obj.GetValue(ClipboardHeaderContentProperty);
        }

        /// <summary>
        /// Sets the ClipboardHeaderContent.
        /// </summary>
        /// <param name="obj">The dependency object.</param>
        /// <param name="value">The value of the property.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if obj is null</exception>
        public static void SetClipboardHeaderContent(DependencyObject obj, object value)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            obj.SetValue(ClipboardHeaderContentProperty, value);
        }

        /// <summary>
        /// Identifies the ClipboardHeaderContent XAML attached property.
        /// </summary>
        /// <remarks>Defines the name displayed in the clipboard text</remarks>
        public static readonly DependencyProperty ClipboardHeaderContentProperty = DependencyProperty.RegisterAttached(
            "ClipboardHeaderContent",
            typeof(object),
            typeof(ExtendedDataGridHelper),
            new PropertyMetadata(null));
        #endregion ClipboardHeaderContent

        #region IsMarkedAsRequired
        /// <summary>
        /// Identifies the IsMarkedAsRequired XAML attached property.
        /// </summary>
        public static readonly DependencyProperty IsMarkedAsRequiredProperty = DependencyProperty.RegisterAttached(
            "IsMarkedAsRequired",
            typeof(bool),
            typeof(ExtendedDataGridHelper),
            new UIPropertyMetadata(false, OnIsMarkedAsRequiredPropertyChanged));

        /// <summary>
        /// Rebuilds DisplayHeader from Header. It runs only for an object that is both a
        /// DataGridColumn and an IExtendedDataGridColumn.
        /// </summary>
        private static void OnIsMarkedAsRequiredPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var extendedDataGridColumn = d as IExtendedDataGridColumn;
            var dataGridColumn = d as DataGridColumn;
            if ((extendedDataGridColumn != null) && (dataGridColumn != null))
            {
                var headerString = dataGridColumn.Header as string;

                // Reads the column's IsMarkedAsRequired member rather than e.NewValue. Only a
                // non-empty string header gets decorated, e.g. header "Nom" marked required gives
                // RequiredFieldHelper.ConcatAsterisk("Nom").
                if (extendedDataGridColumn.IsMarkedAsRequired && !string.IsNullOrEmpty(headerString))
                {
                    extendedDataGridColumn.DisplayHeader = RequiredFieldHelper.ConcatAsterisk(headerString);
                }
                else
                {
                    // Covers a cleared flag and also non-string or empty headers: these are copied
                    // unchanged even when the column is marked required.
                    extendedDataGridColumn.DisplayHeader = dataGridColumn.Header;
                }
            }
        }

        #endregion IsMarkedAsRequired

        #region DisplayHeader

        /// <summary>
        /// Holds the header actually shown, default null; OnIsMarkedAsRequiredPropertyChanged
        /// writes it.
        /// </summary>
        public static readonly DependencyProperty DisplayHeaderProperty = DependencyProperty.RegisterAttached(
            "DisplayHeader",
            typeof(object),
            typeof(ExtendedDataGridHelper),
            new FrameworkPropertyMetadata(null));

        #endregion DisplayHeader

        /// <summary>
        /// Default empty string, no framework options, change callback NameChangedCallBack, no
        /// coerce callback, and animation prohibited (last argument true). Each new value first
        /// goes through NameValidationCallback; if that returns false, SetValue throws instead of
        /// storing the value.
        /// </summary>
        public static readonly DependencyProperty NameProperty = DependencyProperty.RegisterAttached(
            "Name",
            typeof(string),
            typeof(ExtendedDataGridHelper),
            new FrameworkPropertyMetadata(
                string.Empty,
                FrameworkPropertyMetadataOptions.None,
                NameChangedCallBack,
                null,
                true),
            ExtendedDataGridUtils.NameValidationHelper.NameValidationCallback);

        public static string GetName(DependencyObject obj)
        {
            return (string)(obj.GetValue(NameProperty));
        }

        public static void SetName(DependencyObject obj, string value)
        {
            obj.SetValue(NameProperty, value);
        }

        private static void NameChangedCallBack(
            DependencyObject obj,
            DependencyPropertyChangedEventArgs e)
        {
            // Passes a column rename on to its ExtendedDataGrid: every column group reloads the
            // column, columns over it are refreshed, and the grid raises its extended notification
            // for the Columns target.
            var col = obj as DataGridColumn;
            if (col != null)
            {
                var grid = col.DataGridOwner as ExtendedDataGrid;
                if (grid != null)
                {
                    // Each group item is cast to ExtendedDataGridColumnGroup. ReloadColumn gets
                    // null when the column does not implement IExtendedDataGridColumn.
                    foreach (ExtendedDataGridColumnGroup group in grid.ColumnGroups)
                    {
                        group.ReloadColumn(col as IExtendedDataGridColumn);
                    }

                    // The refresh is skipped until the grid's display index map has been
                    // initialized.
                    if (grid.InternalColumns.DisplayIndexMapInitialized)
                    {
                        ExtendedDataGridUtils.RefreshOverColumns(grid);
                    }

                    grid.ExtendedNotifyPropertyChanged(
                        col,
                        e,
                        NotificationTarget.Columns);
                }
            }
        }

        /// <summary>
        /// Lets ownerType share ToolTip and these attached properties as its own dependency
        /// properties; CanUserFilter, CanCopyClipboard and CellContentError are not added here. The
        /// IsReadOnly metadata override hooks DataGridColumn_IsReadOnlyChanged for ownerType. Call
        /// it at most once per ownerType, since a second OverrideMetadata for the same type throws.
        /// </summary>
        internal static void RegisterDependencyProperty(Type ownerType)
        {
            ToolTipService.ToolTipProperty.AddOwner(ownerType);
            IsCellReadOnlyProperty.AddOwner(ownerType);
            CellOverrideRightTypeProperty.AddOwner(ownerType);
            LongHeaderProperty.AddOwner(ownerType);
            IsFrozenReadOnlyProperty.AddOwner(ownerType);
            HeaderTextWrappingProperty.AddOwner(ownerType);
            HeaderImageSourceProperty.AddOwner(ownerType);
            HeaderHorizontalAlignmentProperty.AddOwner(ownerType);
            NameProperty.AddOwner(ownerType);
            CanUserDisplayProperty.AddOwner(ownerType);
            CanUserGroupProperty.AddOwner(ownerType);
            IsMarkedAsRequiredProperty.AddOwner(ownerType);
            DisplayHeaderProperty.AddOwner(ownerType);
            ClipboardHeaderContentProperty.AddOwner(ownerType);
            DataGridColumn.IsReadOnlyProperty.OverrideMetadata(ownerType, new FrameworkPropertyMetadata(DataGridColumn_IsReadOnlyChanged));
        }

        /// <summary>
        /// Allow to set the binding link between data and a lookup column: the key of the row, or its keys.
        /// </summary>
        /// <param name="column">The lookup column.</param>
        /// <param name="dataLink">The data link.</param>
        /// <param name="propertyBinding">The binding of the column the link sets.</param>
        /// <returns>The Binding.</returns>
        public static BindingBase SetDataLink(this ExtendedDataGridLookupColumn column, DataLink dataLink, LookupColumnPropertyBinding propertyBinding)
        {
            // The binding comes from dataLink.GetBinding for this column. SelectionKeysBinding
            // targets the multi-key property, and any other value targets the single-key one.
            Binding binding = dataLink.GetBinding(column);
            if (propertyBinding == LookupColumnPropertyBinding.SelectionKeysBinding)
            {
                column.SelectedKeysBinding = binding;
            }
            else
            {
                column.SelectedKeyBinding = binding;
            }
            return binding;
        }

        /// <summary>
        /// Allow to set the binding link between data and column.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="dataLink">The data link.</param>
        /// <returns>The Binding.</returns>
        public static BindingBase SetDataLink(this IExtendedDataGridColumn column, DataLink dataLink)
        {
            // Lookup columns must name which key property to bind, so they are sent to the
            // overload that takes a LookupColumnPropertyBinding.
            if (column is ExtendedDataGridLookupColumn)
            {
                throw new NotSupportedException("You have to take the methods with parameter");
            }
            // GetBinding runs before the type checks below. The first type that matches wins:
            // combo box columns bind their selected item, dynamic and bound columns their Binding,
            // and any other type throws NotSupportedException naming that type.
            Binding binding = dataLink.GetBinding((DependencyObject)column);

            var comboBoxColumn = column as ExtendedDataGridComboBoxColumn;
            if (comboBoxColumn != null)
            {
                comboBoxColumn.SelectedItemBinding = binding;
            }
            else
            {
                var dynamicColumn = column as ExtendedDataGridDynamicColumn;
                if (dynamicColumn != null)
                {
                    dynamicColumn.Binding = binding;
                }
                else
                {
                    var boundColumn = column as DataGridBoundColumn;
                    if (boundColumn != null)
                    {
                        boundColumn.Binding = binding;
                    }
                    else
                    {
                        throw new NotSupportedException(
                            string.Format(System.Globalization.CultureInfo.CurrentCulture, "The column of type {0} is not supported", column.GetType()));
                    }
                }
            }

            return binding;
        }

        /// <summary>
        /// Called when IsReadOnly changes on a column of a type passed to
        /// RegisterDependencyProperty.
        /// </summary>
        private static void DataGridColumn_IsReadOnlyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DataGridColumn column = (DataGridColumn)obj;
            var bNewValue = (bool)e.NewValue;

            DataGrid dataGrid = column.DataGridOwner;
            if (column.DataGridOwner != null)
            {
                // True exactly when the column's new value differs from the grid's IsReadOnly.
                // Example: grid false and column set to true, so the grid's IsReadOnly is
                // re-coerced. When the two already agree, nothing happens.
                if ((dataGrid.IsReadOnly == false && bNewValue == true)
                    || (dataGrid.IsReadOnly == true && bNewValue == false))
                {
                    dataGrid.CoerceValue(DataGrid.IsReadOnlyProperty);
                }
            }
        }
    }
}
