/*
 * Builds and maintains a one-row footer grid under an ExtendedDataGrid that shows summary
 * components lined up with the master grid's columns. Cells in Informations are matched to master
 * columns by ColumnName, and runs of master columns without a cell are merged into spanned
 * columns, one of which a label can fill. CreateSummaryLineControl builds the child grid and
 * dereferences DataGridOwner, so SectionOwner must be set first. After that, the component
 * collection calls the Notify methods on each add and remove. RefreshSummaryLineControl then
 * recomputes the layout from CalculateSectionColumns and reorders, resizes or drops columns.
 * _spannedColumns is shared, span-indexed state across these methods.
 */
namespace Lanlavik.Windows.Controls{
using System;
using Lanlavik.Rights;
using System.Collections.Generic;
using System.Windows.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;

using System.Windows.Controls;
using System.Windows.Controls.Primitives;


using System.Linq;

using System.Windows;
using System.Windows.Media;
using System.Windows.Markup;
using Microsoft.Windows.Controls;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;

/// <summary>
/// Markup children of the row are added to Informations, so each one goes through the collection's
/// Add and gets this row as RowOwner.
/// </summary>
[ContentProperty("Informations")]
public class ExtendedDataGridInformationRow:DependencyObject,IBindingOnUIModuleProvider, IComponentFunction
{
    #region Private members
    /// <summary>
    /// Set through SectionOwner; it is the source of DataGridOwner, which most layout methods
    /// dereference.
    /// </summary>
    private ExtendedDataGridInformationSectionDescription _sectionOwner;

    /// <summary>
    /// The footer grid built by CreateSummaryLineControl; it is null until then, and SetBackground,
    /// DisableEvents, EnableEvents and RefreshSummaryLineControl do nothing while it is null.
    /// </summary>
    private ExtendedDataGridChildPart _internalGrid;

    /// <summary>
    /// Created in the constructor with this row as owner, so it is never null.
    /// </summary>
    private readonly ExtendedDataGridInformationComponentCollection _informations;
    /// <summary>
    /// Spanned footer columns in span order: entry i is the column for the i-th run of cell-less
    /// master columns, as numbered by SpanColumnIndex in CalculateSectionColumns.
    /// </summary>
    private readonly List<ExtendedDataGridSectionColumn> _spannedColumns;
    /// <summary>
    /// The label shown in a spanned column; it is set while the footer is built and cleared when
    /// that label is removed from the collection.
    /// </summary>
    private ExtendedDataGridInformationLabel _leftHeader;
    #endregion

    #region Dependency Properties Declaration


    /// <summary>
    /// Defaults to Visible; IComponentFunction.SetDefaultState sets it to Collapsed.
    /// </summary>
    public static readonly DependencyProperty VisibilityProperty =
        DependencyProperty.Register("Visibility", typeof (Visibility), typeof (ExtendedDataGridInformationRow),
                                    new FrameworkPropertyMetadata(Visibility.Visible, VisibilityPropertyChanged));

    /// <summary>
    /// The default is a transparent brush; changes reach the footer grid's RowBackground through
    /// SetBackground.
    /// </summary>
    public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register("Background", typeof(Brush), typeof(ExtendedDataGridInformationRow), new FrameworkPropertyMetadata(new SolidColorBrush(Colors.Transparent), BackgroundPropertyChanged));

    /// <summary>
    /// Holds the single data item of the footer; a change is copied to every component and to the
    /// footer grid.
    /// </summary>
    protected static readonly DependencyProperty DataContextProperty = DependencyProperty.Register("DataContext", typeof(object), typeof(ExtendedDataGridInformationRow), new FrameworkPropertyMetadata(null, DataContextPropertyChanged));
    private string _name;
    #endregion

    #region Public members

    /// <summary>
    /// Only the collections are created here; the footer grid is built later by
    /// CreateSummaryLineControl.
    /// </summary>
    public ExtendedDataGridInformationRow()

    {
        _informations = new ExtendedDataGridInformationComponentCollection(this);
        _spannedColumns = new List<ExtendedDataGridSectionColumn>();
    }
    /// <summary>
    /// Clears the master link that CreateSummaryLineControl sets on the footer grid; EnableEvents
    /// restores it from SectionOwner, so SectionOwner must still be set by then.
    /// </summary>
    public void DisableEvents()
    {
        if (_internalGrid != null)
        {
            _internalGrid.MasterDataGridObject = null;
        }
    }

    public void EnableEvents()
    {
        if (_internalGrid != null)
        {
            _internalGrid.MasterDataGridObject = SectionOwner.DataGridOwner;
        }
    }


    public Visibility Visibility
    {
        get {
            return (Visibility) GetValue(VisibilityProperty);
        }
        set {
            SetValue(VisibilityProperty, value);
        }
    }
    /// <summary>
    /// Only a change to Visible refreshes: while the row is hidden RefreshSummaryLineControl does
    /// nothing, so the layout can be stale and is recomputed when the row shows again.
    /// </summary>
    private static void VisibilityPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        var component = (ExtendedDataGridInformationRow) sender;
        var newVisibility = (Visibility) e.NewValue;
        if (newVisibility == Visibility.Visible)
        {
            component.RefreshSummaryLineControl();
        }
    }

    /// <summary>
    /// Arrière plan par défaut de la ligne
    /// </summary>
    public Brush Background
    {
        get
        {
            return (Brush)GetValue(BackgroundProperty);
        }
        set
        {
            SetValue(BackgroundProperty, value);
        }
    }
    /// <summary>
    /// Senders of another type are ignored; a value that is not a Brush reaches SetBackground as
    /// null.
    /// </summary>
    internal static void BackgroundPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        ExtendedDataGridInformationRow row = sender as ExtendedDataGridInformationRow;
        if (row != null)
        {
            row.SetBackground(e.NewValue as Brush);
        }
    }
    
    protected internal object DataContext
    {
        get
        {
            return GetValue(DataContextProperty);
        }
        set
        {
            SetValue(DataContextProperty, value);
        }
    }
    /// <summary>
    /// Pushes the new value into each component and, once it is built, into the footer grid.
    /// </summary>
    private static void DataContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
        var row = (ExtendedDataGridInformationRow) sender;
        if (row.Informations != null)
        {
            foreach(ExtendedDataGridInformationComponent component in row.Informations)
            {
                component.DataContext = e.NewValue;
            }
        }
        if (row.InternalGrid != null)
        {
            row.InternalGrid.DataContext = e.NewValue;
        }

    }


    public ExtendedDataGridInformationComponentCollection Informations
    {
        get
        {
            return _informations;
        }
    }


    /// <summary>
    /// The setter only stores the grid; CreateSummaryLineControl assigns it before laying out
    /// columns, because CalculateSectionColumns reads it to set frozen counts.
    /// </summary>
    protected internal virtual ExtendedDataGridChildPart InternalGrid
    {
        get
        {
            return _internalGrid;
        }
        set
        {
            _internalGrid = value;
        }
    }
    /// <summary>
    /// Nom de la ligne
    /// </summary>
    public string Name
    {
        get
        {
            return _name;
        }
        set
        {
            _name = value;
        }
    }
    /// <summary>
    /// Section de la ligne
    /// </summary>
    protected internal ExtendedDataGridInformationSectionDescription SectionOwner
    {
        get
        {
            return _sectionOwner;
        }
        // Reinitializes only when the owner really changes, so setting the same section again does
        // not redo the background and resource work.
        internal set
        {
            if (_sectionOwner != value)
            {
                _sectionOwner = value;
                ReinitializeLine();
            }
        }
    }


    /// <summary>
    /// Null while no section is set; CreateSummaryLineControl and the refresh path dereference it
    /// without a check, so they need a section.
    /// </summary>
    protected internal ExtendedDataGrid DataGridOwner
    {
        get
        {
            if (SectionOwner != null)
            {
                return SectionOwner.DataGridOwner;
            }
            return null;
        }
    }
    private List<ExtendedDataGridSectionColumn> SpannedColumns
    {
        get
        {
            return _spannedColumns;
        }
    }
    
    protected internal ExtendedDataGridInformationLabel LeftHeader
    {
        get
        {
            return _leftHeader;
        }
        protected set
        {
            _leftHeader = value;
        }
    }
    #endregion

    #region Protected members

    /// <summary>
    /// Reapplies the background. Each component without its own resource context gets the master
    /// grid's context and reloads its Text resource; components that already have a context keep
    /// it.
    /// </summary>
    protected virtual void ReinitializeLine()
    {
        SetBackground(Background);
        if (Informations != null)
        {
            foreach (ExtendedDataGridInformationComponent information in Informations)
            {
                if (string.IsNullOrEmpty(LocalizedResourceManager.GetResourceContext(information)))
                {
                    if (DataGridOwner != null)
                    {
                        LocalizedResourceManager.SetResourceContext(information,
                                                                    LocalizedResourceManager.GetResourceContext(
                                                                        DataGridOwner));
                        LocalizedResourceManager.RefreshResourceStringFrom(information, "Text");
                    }
                }
            }
            
        }
    }
    protected virtual void SetBackground(Brush background)
    {
        if (_internalGrid != null)
        {
            _internalGrid.RowBackground = background;
        }
    }

    /// <summary>
    /// Style of the footer grid, read from application resources under
    /// "SummaryLineExtendedDataGrid", so Application.Current must exist.
    /// </summary>
    protected virtual Style StyleDataGrid
    {
        get
        {
            return (Style)Application.Current.Resources["SummaryLineExtendedDataGrid"];
        }
    }
   

    /// <summary>
    /// Order matters here. InternalGrid is assigned before CalculateSectionColumns so the frozen
    /// count lands on the new grid. Columns exist before labels are placed into SpannedColumns. The
    /// items source is set before width bindings and the first refresh, and IsInitializing stays
    /// true for the whole build.
    /// </summary>
    protected internal ExtendedDataGrid CreateSummaryLineControl()
    {
        var internalGrid = new ExtendedDataGridChildPart();


        internalGrid.IsInitializing = true;
        // The footer takes no part in selection, current-item tracking or tab navigation.
        internalGrid.CanNotifyIsSelectedInternal = false;
        internalGrid.IsSynchronizedWithCurrentItem = false;
        internalGrid.Name = "PART_Footer";
        internalGrid.Style = StyleDataGrid;
        internalGrid.IsTabStop = false;

        // Scrolls by pixel rather than by item.
        internalGrid.SetValue(ScrollViewer.CanContentScrollProperty, false);
        internalGrid.GridLinesVisibility= DataGridGridLinesVisibility.Vertical;

        // Under the Office2003 theme the vertical grid lines keep the style's brush; other themes
        // use the master grid's border brush.
        if (Themes.ThemeHelper.ThemeMode != Themes.ThemeMode.Office2003)
        {
            internalGrid.VerticalGridLinesBrush = DataGridOwner.BorderBrush;
        }
        InternalGrid = internalGrid;
        List<InternalSectionColumnInformation> listColumns = CalculateSectionColumns();
        // Stays -1 when no spanned column is produced, in which case SuppressExtraSpannedColumns
        // removes every stored spanned column.
        int lastSpannedColumnIndex = -1;




        // Example: master columns A, B, C, D with a cell only for C give span 0 over A and B (span
        // 2), the cell column C, then span 1 over D.
        foreach (var informationColumn in listColumns)
        {



            if (informationColumn.IsSpannedColumn)
            {
                CreateSpannedDataGridColumn(internalGrid, informationColumn.SpanColumnIndex, informationColumn.ColumnSpan);
                lastSpannedColumnIndex = informationColumn.SpanColumnIndex;
            }
            else
            {
                CreateCellInformationDataGridColumn(internalGrid, informationColumn.SummaryInformation);
            }
        }

        SuppressExtraSpannedColumns(lastSpannedColumnIndex);
        // The master link and options are set after the columns exist, so the footer follows the
        // master's column widths, visibility and horizontal scroll.
        internalGrid.MasterDataGridObject = DataGridOwner;
        internalGrid.MasterDataGridOptions = MasterDataGridSynchronizationOptions.ColumnsWidth | MasterDataGridSynchronizationOptions.ColumnsVisibility | MasterDataGridSynchronizationOptions.HorizontalScroll;

        // Each label becomes LeftHeader in turn, so with several labels the last one is kept. Its
        // control fills the spanned column at its ColumnIndex only if that column exists and has
        // no control yet.
        foreach (ExtendedDataGridInformationComponent component in Informations)
        {
            var label = GetReferenceComponent(component) as ExtendedDataGridInformationLabel;
            if (label != null)
            {
                int columnIndex = label.ColumnIndex;
                LeftHeader = label;

                if (SpannedColumns.Count > columnIndex && SpannedColumns[columnIndex].CellControl == null)
                {
                    SpannedColumns[columnIndex].CellControl = component.CreateInformationControl();
                }
                // The left header shows only when the first section is spanned.
                SetLeftHeaderVisibility(listColumns[0].IsSpannedColumn);
               
            }
        }
        // The footer always has exactly one row: the DataContext, or a placeholder object when
        // there is none.
        var dataItems = new List<object>();
        if (DataContext != null)
        {
            dataItems.Add(DataContext);
        }
        else
        {
            dataItems.Add(new object());
        }
        
        internalGrid.ItemsSource = dataItems;
        // Registered through a WeakReference, so the master grid's list does not keep this row
        // alive.
        DataGridOwner.InformationRows.Add(new WeakReference(this));
        ReinitializeLine();
        _internalGrid.CreateWidthBindingOnAllColumns();
        RefreshSummaryLineControl();
        internalGrid.IsInitializing = false;
        return internalGrid;
    }


    /// <summary>
    /// The label stays in place, but its content is hidden when the first footer section is a cell
    /// column.
    /// </summary>
    protected void SetLeftHeaderVisibility(bool isVisible)
    {
        if (LeftHeader != null)
        {
            LeftHeader.IsContentHidden = !isVisible;
        }
    }
    /// <summary>
    /// Adds one footer column named after the cell's ColumnName, which is how
    /// RefreshSummaryLineControl and NotifyInformationRemoving find it later.
    /// </summary>
    protected void CreateCellInformationDataGridColumn(ExtendedDataGrid summaryLineGrid, ExtendedDataGridInformationComponent component)
    {
        var cellComponent = GetReferenceComponent(component) as ExtendedDataGridInformationCell;
        var extendedDataGridColumn = new ExtendedDataGridSectionColumn
                                         {
                                             Name = cellComponent.ColumnName
                                         };
        summaryLineGrid.Columns.Add(extendedDataGridColumn);
        extendedDataGridColumn.CellControl = component.CreateInformationControl();

        var dataGridColumn = DataGridOwner.GetColumnByName(cellComponent.ColumnName) as ExtendedDataGridTextColumn;
        // The master's format is used only when the master column is a text column and the cell
        // has neither its own FormatText nor a binding on it, so an explicit format always wins.
        if (dataGridColumn != null && string.IsNullOrEmpty(cellComponent.FormatText) && BindingOperations.GetBinding(cellComponent, ExtendedDataGridInformationComponent.FormatTextProperty)==null)
        {
            dataGridColumn.InformDefaultPropertiesIfPossible(true);

            //On lie le format de la datagrid directement sur le composant d'information donné de la ligne de résumé avec un mode OneWay (Pour gérer les propriétés hérités. La DataGridTextColumn peut hérité ses valeurs par défaut de la datagrid.)
            var bindingDataGridToInformationComponent = new Binding { Source = dataGridColumn, Mode = BindingMode.OneWay, Path = new PropertyPath(ExtendedDataGridTextColumn.FormatTextProperty) };
            BindingOperations.SetBinding(component, ExtendedDataGridInformationLabel.FormatTextProperty, bindingDataGridToInformationComponent);
        }

    }
    /// <summary>
    /// Names the column after its span position and stores it at that position in SpannedColumns,
    /// appending when the position is past the end.
    /// </summary>
    protected ExtendedDataGridSectionColumn CreateSpannedDataGridColumn(ExtendedDataGrid summaryLineGrid, int spanColumnIndex, int columnSpan)
    {
        var extendedDataGridColumn = new ExtendedDataGridSectionColumn
                                         {
                                             Name = "__SpannedColumn_" + spanColumnIndex
                                         };
        ExtendedDataGrid.SetColumnSpan(extendedDataGridColumn, columnSpan);
        if (spanColumnIndex >= SpannedColumns.Count)
        {
            SpannedColumns.Add((extendedDataGridColumn));
        }
        else
        {
            SpannedColumns.Insert(spanColumnIndex, extendedDataGridColumn);
        }
        summaryLineGrid.Columns.Add(extendedDataGridColumn);

        return extendedDataGridColumn;
    }
    /// <summary>
    /// Does nothing until the footer is built, the master grid is loaded and visible, no format
    /// state is loading and this row is visible; it also does nothing when CalculateSectionColumns
    /// returns null.
    /// </summary>
    protected internal virtual void RefreshSummaryLineControl()
    {
        if (InternalGrid != null && DataGridOwner.IsLoaded && DataGridOwner.IsVisible && !FormatStateBehaviorBase.GetIsLoadingFormatState(DataGridOwner) && Visibility == Visibility.Visible)
        {

            List<InternalSectionColumnInformation> listColumns = CalculateSectionColumns();
            if (listColumns != null)
            {
                // Column synchronization is turned off while display indexes and spans change, and
                // set up again once the layout is final.
                ExtendedDataGrid.DisableColumnsSynchronization(InternalGrid);
                SetLeftHeaderVisibility(listColumns[0].IsSpannedColumn);
                int lastSpannedColumnIndex = -1;
                for (int indexColumn = 0; indexColumn <= listColumns.Count - 1; indexColumn++)
                {

                    var informationColumn = listColumns[indexColumn];
                    if (informationColumn.IsSpannedColumn)
                    {
                        // A span position beyond the stored ones means the master now has more
                        // cell-less runs, so a new spanned column is created and placed at this
                        // display index.
                        if (informationColumn.SpanColumnIndex >= SpannedColumns.Count)
                        {
                            var newColumn = CreateSpannedDataGridColumn(InternalGrid, informationColumn.SpanColumnIndex, informationColumn.ColumnSpan);
                            newColumn.DisplayIndex = indexColumn;
                        }
                        else
                        {
                            // An existing span is reused; only its width in master columns and its
                            // display position change.
                            ExtendedDataGridSectionColumn column = SpannedColumns[informationColumn.SpanColumnIndex];
                            ExtendedDataGrid.SetColumnSpan(column, informationColumn.ColumnSpan);
                            column.DisplayIndex = indexColumn;
                        }
                        lastSpannedColumnIndex = informationColumn.SpanColumnIndex;
                    }
                    else
                    {
                        // Cell columns are found by the master column name that
                        // CreateCellInformationDataGridColumn gave them.
                        DataGridColumn column = InternalGrid.GetColumnByName(informationColumn.ColumnName);
                        column.DisplayIndex = indexColumn;
                    }
                }



                // Dans le cas d'un attribut columnSpan concerne uniquement la colonne d'information plusieurs spands
                // et donc plusieurs colonnes ont été générées. On supprime les colonnes superflux.
                SuppressExtraSpannedColumns(lastSpannedColumnIndex);
                ExtendedDataGrid.InitializeColumnsSynchronization(DataGridOwner, InternalGrid);
            }
        }


    }

    /// <summary>
    /// Removes spanned columns from the end down to lastSpannedColumnIndex + 1. Example: with four
    /// stored spans and a last index of 1, entries 3 and then 2 leave both the footer grid and
    /// SpannedColumns, and going backwards keeps the indexes valid.
    /// </summary>
    private void SuppressExtraSpannedColumns(int lastSpannedColumnIndex)
    {
        int totalNbExistingColumns = SpannedColumns.Count;
        for (int index = totalNbExistingColumns - 1; index >= lastSpannedColumnIndex + 1; index--)
        {
            var column = SpannedColumns[index];
            InternalGrid.Columns.Remove(column);
            SpannedColumns.RemoveAt(index);
        }
    }
    /// <summary>
    /// Runs while the component is still in the collection, so the footer column can still be found
    /// by the cell's ColumnName.
    /// </summary>
    protected internal void NotifyInformationRemoving(ExtendedDataGridInformationComponent information)
    {
        if (information is ExtendedDataGridInformationCell)
        {
            var cell = information as ExtendedDataGridInformationCell;
            if (InternalGrid != null)
            {
                var dataGridColumn = _internalGrid.GetColumnByName(cell.ColumnName);
                if (dataGridColumn != null)
                {
                    InternalGrid.Columns.Remove(dataGridColumn);
                }
            }
        }
        else if (information is ExtendedDataGridInformationLabel)
        {
            // Removing the left header label replaces span 0 with a fresh, empty spanned column of
            // span 1, which the following refresh resizes.
            if (LeftHeader != null && LeftHeader == information)
            {
                InternalGrid.Columns.Remove(SpannedColumns[0]);
                _leftHeader = null;
                SpannedColumns.RemoveAt(0);
                CreateSpannedDataGridColumn(InternalGrid, 0, 1);
            }
        }
    }

    /// <summary>
    /// Called after the component has left the collection, so the refresh lays out only the
    /// remaining components.
    /// </summary>
    protected internal void NotifyInformationRemoved()
    {
        RefreshSummaryLineControl();
    }

    /// <summary>
    /// Only cells get a column here, and only once the footer exists; a label added later gets no
    /// control.
    /// </summary>
    protected internal void NotifyInformationAdding(ExtendedDataGridInformationComponent information)
    {
        if (InternalGrid != null)
        {
            if (information is ExtendedDataGridInformationCell)
            {
                var cell = information as ExtendedDataGridInformationCell;

                if (InternalGrid != null)
                {
                    CreateCellInformationDataGridColumn(InternalGrid, cell);
                }
            }
        }

    }
    /// <summary>
    /// Runs after the component is in the collection, so the refresh already includes it.
    /// </summary>
    protected internal void NotifyInformationAdded(ExtendedDataGridInformationComponent information)
    {
        if (information == null)
        {
            throw new ArgumentNullException("information");
        }

        if (InternalGrid != null)
        {

            RefreshSummaryLineControl();
            information.DataContext = DataContext;
        }
        // Same resource context handling as ReinitializeLine, applied to the new component.
        if (DataGridOwner != null && string.IsNullOrEmpty(LocalizedResourceManager.GetResourceContext(information)))
        {
            LocalizedResourceManager.SetResourceContext(information, LocalizedResourceManager.GetResourceContext(DataGridOwner));
            LocalizedResourceManager.RefreshResourceStringFrom(information, "Text");
        }

        // force refresh des width des datagrid
        if (InternalGrid != null && DataGridOwner != null && DataGridOwner.FooterDescription != null)
        {

            // Each ExtendedDataGrid in the footer panel has its Width multi-binding re-evaluated
            // so the footers take the new column layout into account.
            var panel = DataGridOwner.FooterContent as StackPanel;
            foreach (object summaryLineComponent in panel.Children)
            {
                var grid = summaryLineComponent as ExtendedDataGrid;
                if (grid != null)
                {
                    // On force le refresh sans que ça plante
                    BindingOperations.GetMultiBindingExpression(grid, FrameworkElement.WidthProperty).UpdateTarget();
                }
            }
        }
    }

    /// <summary>
    /// Returns the footer layout in master display order, or null when two master columns share a
    /// DisplayIndex. Each master column maps to its cell by name, and consecutive columns without a
    /// cell merge into one spanned entry whose ColumnSpan counts them. It also resets and recounts
    /// the footer grid's FrozenColumnCount.
    /// </summary>
    private List<InternalSectionColumnInformation> CalculateSectionColumns()
    {
        var listInformationOrderByDisplayIndex = new List<ExtendedDataGridInformationComponent>();
        var listInformationColumn = new List<InternalSectionColumnInformation>();

        // Tri des informations par rapport à l'index d'affichage des colonnes parentes. Il y a autant d'information que de colonne visible dans la datagrid
        int preceededDisplayIndex = -1;
        // A repeated DisplayIndex aborts the whole calculation with null.
        foreach (DataGridColumn dataGridColumn in DataGridOwner.Columns.OrderBy(c => c.DisplayIndex))
        {
            if (dataGridColumn.DisplayIndex == preceededDisplayIndex)
            {
                return null;
            }
            preceededDisplayIndex = dataGridColumn.DisplayIndex;
            // Columns that are not IExtendedDataGridColumn can never get a cell and count as empty
            // positions.
            var visibleColumn = dataGridColumn as IExtendedDataGridColumn;
            if (visibleColumn != null)
            {
                var information = GetCellSummaryInformationByColumnName(visibleColumn.Name);
                if (information != null)
                {
                    listInformationOrderByDisplayIndex.Add(information);
                }
                else
                {
                    listInformationOrderByDisplayIndex.Add(null);
                }
            }
            else
            {
                listInformationOrderByDisplayIndex.Add(null);
            }
        }
        InternalSectionColumnInformation currentFakeColumn = null;

        int spanColumnIndex = 0;

        // On met à jours les FrozenColumnCounts en fonction
        if (InternalGrid != null)
        {
            InternalGrid.FrozenColumnCount = 0;
        }
        // Stays false while the footer grid is not built, so no frozen counting happens then.
        bool columnIsInFrozenColumns = false;

        for (int indexColumn = 0; indexColumn < listInformationOrderByDisplayIndex.Count; indexColumn++)
        {
            if (InternalGrid != null)
            {
                columnIsInFrozenColumns = indexColumn <= DataGridOwner.FrozenColumnCount - 1;
            }
            ExtendedDataGridInformationComponent column = listInformationOrderByDisplayIndex[indexColumn];
            if (IsCellComponent(column))
            {
                // A cell ends the current span; if that span was in the frozen area, it counts as
                // one frozen footer column.
                if (currentFakeColumn != null)
                {
                    currentFakeColumn = null;
                    if (columnIsInFrozenColumns)
                    {
                        InternalGrid.FrozenColumnCount += 1;
                    }

                }
                var cellComponent = GetReferenceComponent(column) as ExtendedDataGridInformationCell;
                var newColumn = new InternalSectionColumnInformation
                                    {
                                        ColumnName = cellComponent.ColumnName,
                                        SummaryInformation = column
                                    };

                listInformationColumn.Add(newColumn);
                if (columnIsInFrozenColumns)
                {
                    InternalGrid.FrozenColumnCount += 1;
                }
            }
            else
            {
                if (currentFakeColumn == null)
                {
                    currentFakeColumn = new InternalSectionColumnInformation
                                            {
                                                SpanColumnIndex = spanColumnIndex
                                            };
                    listInformationColumn.Add(currentFakeColumn);
                    // Span positions are numbered 0, 1, 2 in order of appearance, matching the
                    // indexes of SpannedColumns.
                    spanColumnIndex++;
                }
                else
                {
                    currentFakeColumn.ColumnSpan++;
                }
                // A span is cut at the master's last frozen column so the frozen footer columns
                // line up. Example: a master frozen count of 1 and columns A, B, C with a cell
                // only for C give span 0 over A alone (footer frozen count 1), span 1 over B, then
                // C.
                if (InternalGrid != null)
                {
                    if (indexColumn == DataGridOwner.FrozenColumnCount - 1)
                    {
                        InternalGrid.FrozenColumnCount += 1;
                        currentFakeColumn = null;
                    }
                }
            }
        }
        return listInformationColumn;
    }
    // Récupère l'information envoyé le nom associé à la colonne
    protected virtual ExtendedDataGridInformationComponent GetCellSummaryInformationByColumnName(string name)
    {
        // The first cell whose ColumnName equals name wins; labels are never returned.
        return Informations.Where(i => i is ExtendedDataGridInformationCell && (i as ExtendedDataGridInformationCell).ColumnName == name).FirstOrDefault();
    }

    /// <summary>
    /// Both checks go through GetReferenceComponent, so an override changes how components are
    /// classified.
    /// </summary>
    protected bool IsCellComponent(ExtendedDataGridInformationComponent visualComponent)
    {
        var cell = GetReferenceComponent(visualComponent) as ExtendedDataGridInformationCell;
        return ( cell != null);
    }
    protected bool IsLabelComponent(ExtendedDataGridInformationComponent visualComponent)
    {
        var label = GetReferenceComponent(visualComponent) as ExtendedDataGridInformationLabel;
        return (label != null);
    }
    #endregion

    #region IBindingOnUIModuleProvider Members

    /// <summary>
    /// Delegates to ExtendedDataGridUtils, naming this row's DataContext property as the target.
    /// </summary>
    BindingOnUIModule IBindingOnUIModuleProvider.GetBindingOnUIModule(IBindingLink dataLink, BindingOnUIModuleProviderParams parameters)
    {
        return ExtendedDataGridUtils.GetBindingOnUIModule(dataLink, parameters, "DataContext");
    }

    #endregion

    #region IQueryableBindingExpression Members
    public BindingExpressionBase SetBinding(DependencyProperty dp, Binding proposedBinding)
    {
        return ExtendedDataGridUtils.SetBindingOnUIModule(this, dp, "DataContext", proposedBinding);
    }

    public BindingExpressionBase SetBinding(DependencyProperty dp, string path)
    {
        return ExtendedDataGridUtils.SetBindingOnUIModule(this, dp, "DataContext", path);
    }

    #endregion
    #region ISpecialComponent Members

    /// <summary>
    /// The base returns the component itself; CreateSummaryLineControl,
    /// CreateCellInformationDataGridColumn and CalculateSectionColumns read components through it.
    /// </summary>
    protected virtual ExtendedDataGridInformationComponent GetReferenceComponent(ExtendedDataGridInformationComponent visualComponent)
    {
        return visualComponent;
    }
    #endregion

    #region IComponentRight Members

    /// <summary>
    /// Méthode permettant d'appliquer le comportement par défaut
    /// </summary>
    void IComponentFunction.SetDefaultState()
    {
        // The default state hides the row, which also stops its refreshes.
        Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Méthode permettant de mettre a jour les composants avec le comportement défini dans la sécurité
    /// </summary>
    /// <param name="rightType"></param>
    void IComponentFunction.UpdatedVisualRights(RightType rightType)
    {
    }

    Visibility IComponentFunction.Visibility
    {
        get { return Visibility; }
        set { Visibility = value; }
    }

    #endregion

    /// <summary>
    /// One footer position from CalculateSectionColumns: either a cell column with ColumnName and
    /// SummaryInformation, or a spanned run with SpanColumnIndex and ColumnSpan.
    /// </summary>
    private class InternalSectionColumnInformation
    {
        public InternalSectionColumnInformation()
        {
            ColumnName = null;
            // A new span covers one master column until more are merged; SpanColumnIndex -1 marks
            // a cell entry.
            ColumnSpan = 1;
            SpanColumnIndex = -1;
        }
        public string ColumnName { get; set; }
        /// <summary>
        /// Any entry without a column name is a span.
        /// </summary>
        public bool IsSpannedColumn { get { return string.IsNullOrEmpty(ColumnName); } }

        public int ColumnSpan { get; set; }

        public int SpanColumnIndex { get; set; }

        public ExtendedDataGridInformationComponent SummaryInformation { get; set; }
    }
}

}
