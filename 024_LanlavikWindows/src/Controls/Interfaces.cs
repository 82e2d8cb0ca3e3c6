/*
 * Declares the contracts that controls and data grid columns implement, so that other code can
 * reach them without knowing the concrete type. They cover calculator text access, filter and
 * search resolvers, column metadata, context menu building, filter predicates and key gestures.
 * IDisplayDataColumn and IInternalExtendedDataGridColumn extend IExtendedDataGridColumn, which
 * itself extends IComponentFunction, so an implementer must supply every column member. The
 * internal interfaces stay within this assembly, and the public ones are open to applications.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows.Controls
{
    internal interface ICalculatorTextHandler
    {
        /// <summary>
        /// GetEquation and SetEquation read and replace the equation text as a whole, while
        /// Position, Text and FormatText are read-only.
        /// </summary>
        string GetEquation();

        void SetEquation(string equation);

        bool AcceptsNumbersOnly { get; }

        int Position { get; }

        string Text { get; }

        string FormatText { get; }

        bool IsActive { get; }
    }

    public interface IColumnWithDataTypeForFilter
    {
        DataTypeForFilter DataTypeForFilter { get; set; }
    }

    internal interface IContextMenuInternal
    {
        ContextMenu ContextMenuInternal { get; }

        void CheckBuildContextMenu();
    }

    public interface IDisplayDataColumn : IExtendedDataGridColumn, IComponentFunction
    {
        FrameworkElement PrepareTypeTooltip();
    }

    public interface IExtendedDataGridColumn : IComponentFunction
    {
        bool CanUserDisplay { get; set; }

        bool CanCopyClipboard { get; set; }

        BindingBase CellOverrideRightTypeBinding { get; set; }

        Brush Foreground { get; set; }

        bool IsCellReadOnly { get; set; }

        bool IsColumnTabStop { get; set; }

        bool IsRequired { get; set; }

        string Name { get; set; }

        string LongHeader { get; set; }

        TextWrapping HeaderTextWrapping { get; set; }

        string HeaderImageSource { get; set; }

        HorizontalAlignment HeaderHorizontalAlignment { get; set; }

        object ToolTip { get; set; }

        /// <summary>
        /// Cells are held through WeakReference, so a reader must test IsAlive or a null Target,
        /// because a cell may already have been collected.
        /// </summary>
        Collection<WeakReference> Cells { get; }

        Type ReadOnlyElementType { get; }

        bool IsFrozenReadOnly { get; set; }

        bool CanUserGroup { get; set; }

        bool CanUserSort { get; set; }

        bool IsMarkedAsRequired { get; set; }

        object DisplayHeader { get; set; }

        object ClipboardHeaderContent { get; set; }

        BindingBase ReportContentBinding { get; set; }
    }

    internal interface IExtendedDataGridColumnWithParam
    {
        ExtendedDataGridColumnParam ColumnParam { get; set; }

        void InitializeColumnParam();
    }

    internal interface IExtendedTextBoxBase
    {
        int CaretIndex { get; set; }

        int SelectionLength { get; }

        int TextLength { get; }

        bool AcceptReturn { get; }
    }

    internal interface IFilterPredicateProvider
    {
        Predicate<object> InnerFilterPredicate { get; set; }

        void RefreshFilter();
    }

    public interface IFilterResolver
    {
        /// <summary>
        /// One call yields the filtered items as a sequence and, through the out parameter, an
        /// autocompletion string.
        /// </summary>
        IEnumerable Filter(QueryFilterParams param, QueryFilterOptions options, out string autocompletion);
    }

    public interface IFilterableColumn
    {
        bool CanUserFilter { get; set; }
    }

    public interface IInformationComponentProvider
    {
        FrameworkElement GetRealFocusedElement(FrameworkElement focusedElement);
    }

    internal interface IInternalExtendedDataGridColumn : IExtendedDataGridColumn, IComponentFunction
    {
        bool AuthorizesBeginEdit();

        event EventHandler<ColumnVisibilityChangedEventArgs> VisibilityChanged;

        void OnVisibilityChanged();
    }

    internal interface IItemContainerSubItemsLoadable
    {
        void AsyncLoadSubItems(bool isExpanded);
    }

    public interface ISearchResolver
    {
        /// <summary>
        /// Works like IFilterResolver.Filter, but yields a single object instead of a sequence,
        /// again with an autocompletion string passed out.
        /// </summary>
        object Search(QuerySearchParams param, QuerySearchOptions options, out string autocompletion);
    }

    public interface IValueToTextConverterParametersProvider
    {
        object SelectionPropertySource { get; set; }
    }

    internal interface IViewKeyGesture
    {
        object DataContext { get; }

        /// <summary>
        /// Both methods take the command as an argument, like ICommand's CanExecute and Execute
        /// pair turned around, so a single implementer can answer for several commands.
        /// </summary>
        bool CanDoAction(ICommand command);

        void Action_Execute(ICommand command, object parameter);
    }
}
