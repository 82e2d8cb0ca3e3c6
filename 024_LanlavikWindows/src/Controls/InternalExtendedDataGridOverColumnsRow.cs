namespace Lanlavik.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Media;

    using Lanlavik.Windows.Themes;
    using Microsoft.Windows.Controls;

    /// <summary>
    /// Cette classe permet de coder la ligne de colonne de niveau supérieur
    /// </summary>
    public class InternalExtendedDataGridOverColumnsRow : ExtendedDataGrid
    {
        /// <summary>
        /// The _data grid owner
        /// </summary>
        private ExtendedDataGrid _dataGridOwner;

        /// <summary>
        /// The _spanned columns
        /// </summary>
        private readonly List<ExtendedDataGridSectionColumn> _spannedColumns;

        /// <summary>
        /// The _groups columns
        /// </summary>
        private readonly Dictionary<ExtendedDataGridColumnGroup, ExtendedDataGridSectionColumn> _groupsColumns;

        /// <summary>
        /// Initializes static members of the <see cref="InternalExtendedDataGridOverColumnsRow"/> class.
        /// </summary>
        static InternalExtendedDataGridOverColumnsRow()
        {
            // Without this override the control would take the ExtendedDataGrid style, so the
            // theme must define a style keyed on this exact type.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(InternalExtendedDataGridOverColumnsRow), new FrameworkPropertyMetadata(typeof(InternalExtendedDataGridOverColumnsRow)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalExtendedDataGridOverColumnsRow"/> class.
        /// </summary>
        public InternalExtendedDataGridOverColumnsRow()
        {
            // Spanned columns are kept in span-index order, and CreateSpannedDataGridColumn relies
            // on that when it inserts by index.
            _spannedColumns = new List<ExtendedDataGridSectionColumn>();
            // Keyed by group so that a group is only ever given one header column;
            // CreateGroupDataGridColumn skips a group that is already a key.
            _groupsColumns = new Dictionary<ExtendedDataGridColumnGroup, ExtendedDataGridSectionColumn>();
        }

        /// <summary>
        /// Gets the spanned columns.
        /// </summary>
        /// <value>
        /// The spanned columns.
        /// </value>
        private List<ExtendedDataGridSectionColumn> SpannedColumns
        {
            get { return _spannedColumns; }
        }

        /// <summary>
        /// Gets the group columns.
        /// </summary>
        /// <value>
        /// The group columns.
        /// </value>
        private Dictionary<ExtendedDataGridColumnGroup, ExtendedDataGridSectionColumn> GroupColumns
        {
            get { return _groupsColumns; }
        }

        /// <summary>
        /// Gets the data grid owner.
        /// </summary>
        /// <value>
        /// The data grid owner.
        /// </value>
        protected internal ExtendedDataGrid DataGridOwner
        {
            get
            {
                return _dataGridOwner;
            }

            internal set
            {
                // Assigning the same owner again does nothing, so the line is built and the
                // owner's events are subscribed once per new owner.
                if (_dataGridOwner != value)
                {
                    _dataGridOwner = value;

                    // InitializeLine reads DataGridOwner and subscribes to its events, so the
                    // backing field has to be set before this call.
                    InitializeLine();
                }
            }
        }

        /// <summary>
        /// Rafraichit cette ligne.
        /// </summary>
        internal void RefreshLine()
        {
            // Désactivation de la synchro
            ExtendedDataGrid.DisableColumnsSynchronization(this);

            // Rafraichissement des colonnes
            Columns.Clear();
            // The group map is cleared along with Columns, or CreateGroupDataGridColumn would
            // treat every group as existing and skip it.
            GroupColumns.Clear();
            // Rebuilding happens while synchronization is off, so the half-built set of columns is
            // never matched against the owner's columns.
            CreateColumns();
            
            // Activation de la synchro
            ExtendedDataGrid.InitializeColumnsSynchronization(DataGridOwner, this);
        }

        /// <summary>
        /// Initialises the line.
        /// </summary>
        protected internal virtual void InitializeLine()
        {
            // A resource context set on this row is kept; the owner's context is copied only when
            // none is set, and only when an owner exists.
            if (string.IsNullOrEmpty(LocalizedResourceManager.GetResourceContext(this)) && DataGridOwner != null)
            {
                LocalizedResourceManager.SetResourceContext(this, LocalizedResourceManager.GetResourceContext(DataGridOwner));
                LocalizedResourceManager.RefreshResourceStringFrom(this, "Header");
            }

            // Creation des colonnes
            CreateColumns();

            // Synchro
            MasterDataGridObject = DataGridOwner;

            // Only width, visibility and horizontal scroll follow the owner, so the header row
            // stays aligned with the columns beneath it.
            MasterDataGridOptions = MasterDataGridSynchronizationOptions.ColumnsWidth | 
                                    MasterDataGridSynchronizationOptions.ColumnsVisibility | 
                                    MasterDataGridSynchronizationOptions.HorizontalScroll;

            // Masquer l'entête
            HeadersVisibility = Microsoft.Windows.Controls.DataGridHeadersVisibility.None;

            // désactiver les scrollbars.
            HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            // The owner grid does the scrolling, and this row follows it through the
            // HorizontalScroll option.
            VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;

            // Ajoute un item pour la ligne... sans elle, rien ne s'affiche...
            List<object> items = new List<object>();
            // One placeholder item gives the grid a single row, and each section column draws its
            // CellControl in that row.
            items.Add(new object());
            ItemsSource = items;

            // These handlers are attached again whenever the owner changes and never detached from
            // a previous owner.
            DataGridOwner.ColumnReordering += DataGridOwner_ColumnReordering;
            DataGridOwner.ColumnReordered += DataGridOwner_ColumnReordered;

            // Any add, remove or move in the owner's columns causes a full rebuild of this row.
            DataGridOwner.Columns.CollectionChanged += Columns_CollectionChanged;
        }

        /// <summary>
        /// Cela permet de rafraichir la ligne des colonnes supérieure lorsqu'une colonne 
        /// est modifée (group, visibilité...)
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
        private void Columns_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // This rebuild also runs while columns are being added one by one, so each added
            // column rebuilds the whole line.
            RefreshLine();
        }

        /// <summary>
        /// Creates the columns.
        /// </summary>
        private void CreateColumns()
        {
            // Calculer le nombre de colonnes spannée nécessaire
            int numberOfColumnFrozen = 0;
            // Stays 0 until the header columns cover the owner's frozen columns; then it becomes
            // the number of header columns that cover them.
            int frozenColumnCount = 0;
            List<InternalOverColumnColumnInformation> overColumnInformations = CalculateColumns();
            // CalculateColumns returns null when two columns share a DisplayIndex; the line is
            // then left with no columns.
            if (overColumnInformations == null)
            {
                return;
            }

            // Création des colonnes
            for (int i = 0; i <= overColumnInformations.Count - 1; i++)
            {
                InternalOverColumnColumnInformation overColumnInformation = overColumnInformations[i];

                // Header columns are counted until their spans reach the owner's frozen count.
                // With frozen count 3 and spans 2, 2, the second column reaches 4 >= 3, so the
                // first 2 header columns are frozen.
                if (DataGridOwner.FrozenColumnCount > 0 && frozenColumnCount == 0)
                {
                    numberOfColumnFrozen += overColumnInformation.ColumnSpan;

                    if (numberOfColumnFrozen >= DataGridOwner.FrozenColumnCount)
                    {
                        frozenColumnCount = i + 1;
                    }
                }

                if (overColumnInformation.IsSpannedColumn)
                {
                    CreateSpannedDataGridColumn(overColumnInformation.SpanColumnIndex, overColumnInformation.ColumnSpan);
                }
                else if (overColumnInformation.IsGroupColumn)
                {
                    CreateGroupDataGridColumn(overColumnInformation.Group, overColumnInformation.SpanColumnIndex, overColumnInformation.ColumnSpan);
                }
            }

            // If a group straddles the frozen boundary, the whole group header is frozen, which
            // can freeze more cells than the owner does.
            FrozenColumnCount = frozenColumnCount;
        }

        private int _reorderingColumnOriginalDisplayIndex = 0;

        /// <summary>
        /// Datas the grid owner_ column reordering.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Microsoft.Windows.Controls.DataGridColumnReorderingEventArgs"/> instance containing the event data.</param>
        private void DataGridOwner_ColumnReordering(object sender, Microsoft.Windows.Controls.DataGridColumnReorderingEventArgs e)
        {
            // Saved so that a forbidden move can be undone and so the move distance can be
            // measured once the drop is done.
            _reorderingColumnOriginalDisplayIndex = e.Column.DisplayIndex;
        }

        /// <summary>
        /// Datas the grid owner_ column reordered.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Microsoft.Windows.Controls.DataGridColumnEventArgs"/> instance containing the event data.</param>
        private void DataGridOwner_ColumnReordered(object sender, Microsoft.Windows.Controls.DataGridColumnEventArgs e)
        {
            Microsoft.Windows.Controls.DataGridColumn columnBeforeColumnToMove = null;
            // The dragged column is left out here because it already sits at its new DisplayIndex.
            columnBeforeColumnToMove = (Microsoft.Windows.Controls.DataGridColumn)DataGridOwner.Columns.Where(c => c.DisplayIndex == e.Column.DisplayIndex - 1 && c != e.Column).FirstOrDefault();

            Microsoft.Windows.Controls.DataGridColumn columnAfterColumnToMove = null;
            columnAfterColumnToMove = (Microsoft.Windows.Controls.DataGridColumn)DataGridOwner.Columns.Where(c => c.DisplayIndex == e.Column.DisplayIndex + 1).FirstOrDefault();

            ColumnDatas dragColumnDatas = ColumnDatasHelper.GetColumnDatasForDraggedColumn(DataGridOwner, e.Column, columnBeforeColumnToMove, columnAfterColumnToMove);
            ColumnDatas dataBeforeColumnToMoveColumnDatas = columnBeforeColumnToMove != null ? ColumnDatasFactory.CreateColumnDatasBasedOnDataGridColumn(columnBeforeColumnToMove) : null;
            ColumnDatas dataAfterColumnToMoveColumnDatas = columnAfterColumnToMove != null ? ColumnDatasFactory.CreateColumnDatasBasedOnDataGridColumn(columnAfterColumnToMove) : null;

            // A move that would split a group or land inside another group is undone by restoring
            // the saved index.
            if (!ColumnDatasHelper.CheckIfColumnMoveIsPossible(DataGridOwner, dragColumnDatas, dataBeforeColumnToMoveColumnDatas, dataAfterColumnToMoveColumnDatas))
            {
                e.Column.DisplayIndex = _reorderingColumnOriginalDisplayIndex;
                return;
            }

            // SubColumns is only set when the dragged column belongs to a group; the other columns
            // of that group are then moved next to it.
            if (dragColumnDatas.SubColumns != null)
            {
                ExtendedDataGridColumnGroup groupOfDragColumn = DataGridOwner.GetGroupOfColumn((IExtendedDataGridColumn)e.Column);

                // A negative value means the column moved left, a positive value means it moved
                // right.
                int displayIndexDifference = e.Column.DisplayIndex - _reorderingColumnOriginalDisplayIndex;
                int orderNumber = 0;
                int visibleNumber = 0;

                foreach (Microsoft.Windows.Controls.DataGridColumn column in DataGridOwner.Columns)
                {
                    if (e.Column != column)
                    {
                        ExtendedDataGridColumnGroup groupOfColumn = DataGridOwner.GetGroupOfColumn((IExtendedDataGridColumn)column);

                        if (groupOfColumn == groupOfDragColumn)
                        {
                            // Group members left of the old position go just before the dragged
                            // column, and the rest are placed one by one after it.
                            if (displayIndexDifference < 0) // We drag a column backward
                            {
                                if (column.DisplayIndex - 1 < _reorderingColumnOriginalDisplayIndex)
                                {
                                    column.DisplayIndex = e.Column.DisplayIndex;
                                }
                                else
                                {
                                    column.DisplayIndex = e.Column.DisplayIndex + visibleNumber + 1;
                                    visibleNumber++;
                                }
                            }
                            else
                            { // We drag a column forward
                                // orderNumber counts the members already moved, because each move
                                // shifts the display indices of the columns after it.
                                if (column.DisplayIndex + orderNumber < _reorderingColumnOriginalDisplayIndex)
                                {
                                    column.DisplayIndex = e.Column.DisplayIndex - 1;
                                }
                                else
                                {
                                    column.DisplayIndex = e.Column.DisplayIndex + visibleNumber;
                                    visibleNumber++;
                                }
                            }
                            orderNumber++;
                        }
                    }
                }
            }

            // Display indices have changed, so the header cells are rebuilt to match the new
            // order.
            RefreshLine();
        }

        /// <summary>
        /// Creates the group data grid column.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="columnId">The column id.</param>
        /// <param name="columnSpan">The column span.</param>
        protected void CreateGroupDataGridColumn(ExtendedDataGridColumnGroup group, int columnId, int columnSpan)
        {
            // One header column per group; the second request for the same group is dropped.
            if (GroupColumns.Keys.Contains(group))
            {
                return;
            }

            ExtendedDataGridSectionColumn groupDataGrid = new ExtendedDataGridSectionColumn();
            // The name is built from the group's running index, which is unique among group
            // columns.
            groupDataGrid.Name = "__GroupColumn_" + columnId;

            ExtendedDataGrid.SetColumnSpan(groupDataGrid, columnSpan);

            GroupColumns.Add(group, groupDataGrid);

            Grid groupDataGridGrid = new Grid() { HorizontalAlignment = System.Windows.HorizontalAlignment.Center };

            // The icon column sizes to the image and the label column takes the remaining width;
            // with Auto or Star the MaxValue figure has no effect on size.
            ColumnDefinition imageColumnDefinition = new ColumnDefinition() { Width = new GridLength(double.MaxValue, GridUnitType.Auto) };
            ColumnDefinition labelColumnDefinition = new ColumnDefinition() { Width = new GridLength(double.MaxValue, GridUnitType.Star) };
            groupDataGridGrid.ColumnDefinitions.Add(imageColumnDefinition);
            groupDataGridGrid.ColumnDefinitions.Add(labelColumnDefinition);

            // A bound image source is handled apart from a plain value, because the group's
            // binding path is written relative to the grid's DataContext.
            BindingExpression imageSourceBindingExpression = BindingOperations.GetBindingExpression(group, ExtendedDataGridColumnGroup.HeaderImageSourceProperty);
            if (group.HeaderImageSource != null || imageSourceBindingExpression != null)
            {
                Image headerImage = buildIcon();
                if (imageSourceBindingExpression != null)
                {
                    const string Prefix = "DataContext.";
                    string path = imageSourceBindingExpression.ParentBinding.Path.Path;
                    // A leading "DataContext." is cut off because the image inherits the border's
                    // DataContext, which is bound to this row's DataContext. "DataContext.Icon"
                    // becomes "Icon".
                    if (!string.IsNullOrEmpty(path) && path.IndexOf(Prefix, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        path = path.Substring(Prefix.Length);
                    }

                    Binding binding = new Binding(path);
                    binding.Converter = new ImageSourceConverter();
                    BindingOperations.SetBinding(headerImage, Image.SourceProperty, binding);
                }
                else
                {
                    // A plain HeaderImageSource is a resource key and is looked up in the theme; a
                    // key that is not an ImageSource gives no image.
                    headerImage.Source = ThemeHelper.FindResource(group.HeaderImageSource) as ImageSource;
                }

                groupDataGridGrid.Children.Add(headerImage);
                Grid.SetColumn(headerImage, 0);
            }

            // Nom du groupe => colonne label
            TextBlock groupDataGridHeaderLabel = new TextBlock();
            groupDataGridHeaderLabel.DataContext = group;
            groupDataGridHeaderLabel.TextAlignment = TextAlignment.Center;
            groupDataGridHeaderLabel.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            // The header text is copied once here, so later changes to the group's Header need a
            // refresh of the line.
            groupDataGridHeaderLabel.Text = group.Header;
            // The group keeps a reference to this label, and a rebuild replaces it.
            group.InformationControl = groupDataGridHeaderLabel;
            groupDataGridGrid.Children.Add(groupDataGridHeaderLabel);
            Grid.SetColumn(groupDataGridHeaderLabel, 1);

            // Grid Content
            Border border = new Border() { Style = (Style)ThemeHelper.FindResource("OverColumnsBorderStyle"), Child = groupDataGridGrid };

            // DataContext
            Binding binding1 = new Binding();
            binding1.Path = new PropertyPath("DataContext");
            binding1.Source = this;
            // The DataContext comes from this row and not from the group, so the icon binding
            // resolves against the grid's data.
            BindingOperations.SetBinding(border, FrameworkElement.DataContextProperty, binding1);

            // ToolTip
            Binding binding2 = new Binding();
            binding2.Path = new PropertyPath("ToolTip");
            binding2.Source = group;
            BindingOperations.SetBinding(border, FrameworkElement.ToolTipProperty, binding2);

            groupDataGrid.CellControl = border;

            Columns.Add(groupDataGrid);
        }

        /// <summary>
        /// Builds the icon.
        /// </summary>
        /// <returns></returns>
        private static Image buildIcon()
        {
            Image img = new Image();
            // This cast throws if the theme has no "Size6" resource or if that resource is not a
            // double.
            double size6 = (double)ThemeHelper.FindResource("Size6");  
            img.MaxHeight = size6;
            img.MaxWidth = size6;
            img.Margin = new Thickness(0, 0, 4, 0);
            return img;
        }

        /// <summary>
        /// Creates the spanned data grid column.
        /// </summary>
        /// <param name="spanColumnIndex">Index of the span column.</param>
        /// <param name="columnSpan">The column span.</param>
        /// <returns>
        /// Le ExtendedDataGridColumnSection créé.
        /// </returns>
        protected ExtendedDataGridSectionColumn CreateSpannedDataGridColumn(int spanColumnIndex, int columnSpan)
        {
            ExtendedDataGridSectionColumn spannedColumn = new ExtendedDataGridSectionColumn();
            spannedColumn.Name = "__SpannedColumn_" + spanColumnIndex;

            ExtendedDataGrid.SetColumnSpan(spannedColumn, columnSpan);

            // An index past the end is appended; otherwise the column is inserted at the index,
            // which pushes later entries along.
            if (spanColumnIndex >= SpannedColumns.Count)
            {
                SpannedColumns.Add(spannedColumn);
            }
            else
            {
                SpannedColumns.Insert(spanColumnIndex, spannedColumn);
            }

            Columns.Add(spannedColumn);

            // The cell is Hidden and not Collapsed, so it still takes up its span and the columns
            // stay lined up.
            spannedColumn.CellControl = new Border() { Visibility = Visibility.Hidden }; // Juste une bordure pour l'égalisation des colonnes de la grid
            return spannedColumn;
        }

        /// <summary>
        /// Calcul les spans entre les colonnes contenant chacune un groupe.
        /// </summary>
        /// <returns>
        /// Une liste d'OverColumnColumnInformation.
        /// </returns>
        private List<InternalOverColumnColumnInformation> CalculateColumns()
        {
            List<InternalOverColumnColumnInformation> overColumnColumnInfo = new List<InternalOverColumnColumnInformation>();

            //the group for which the builder is currently building a header cell
            int currentDisplayIndex = -1;
            // Spanned and group columns each get their own index counter, so the same index can
            // appear in both kinds.
            int spanId = 0;
            int groupId = 0;
            ExtendedDataGridColumnGroup currentGroup = null;
            InternalOverColumnColumnInformation currentOverColumnColumnInfo = null;
            HashSet<ExtendedDataGridColumnGroup> processedGroups = new HashSet<ExtendedDataGridColumnGroup>();

            //iterate over all columns in displayOrder in the DataGrid to create an HeaderCell for every set of grouped Columns
            var sortedColumns = DataGridOwner.Columns.OrderBy(c => c.DisplayIndex);
            foreach (var column in sortedColumns)
            {
                // Two columns with the same DisplayIndex mean the owner is partway through a
                // reorder; null tells the caller to skip this pass.
                if (column.DisplayIndex == currentDisplayIndex)
                {
                    // to handle covered column after frozen column management
                    return null;
                }

                currentDisplayIndex = column.DisplayIndex;
                // This is a direct cast, so a column that is not an IExtendedDataGridColumn throws
                // here, and the null test below only catches null columns.
                var extendedColumn = (IExtendedDataGridColumn)column;
                if (extendedColumn != null)
                {
                    // A collapsed column still counts toward a span so that spans keep lining up
                    // with the owner's DisplayIndex positions.
                    if (column.Visibility == Visibility.Collapsed)
                    {
                        if (currentOverColumnColumnInfo != null)
                        {
                            currentOverColumnColumnInfo.ColumnSpan += 1;
                        }

                        // we need to add an OverColumn to span over the hidden column if the previous OverColumn is not being built
                        if (currentOverColumnColumnInfo == null)
                        {
                            // A new one-column span is added but not kept as current, so the next
                            // column starts its own span.
                            currentOverColumnColumnInfo = new InternalOverColumnColumnInformation();
                            currentOverColumnColumnInfo.SpanColumnIndex = spanId;
                            spanId++;
                            overColumnColumnInfo.Add(currentOverColumnColumnInfo);
                            currentOverColumnColumnInfo = null;
                        }
                    }
                    else
                    {
                        ExtendedDataGridColumnGroup group = DataGridOwner.GetGroupOfColumn(extendedColumn);
                        // When a group continues past the frozen boundary, it is split there so
                        // the frozen and scrolling parts get separate header cells.
                        if (currentDisplayIndex == DataGridOwner.FrozenColumnCount && group != null && group == currentGroup)
                        {
                            // End of "frozen group"
                            currentGroup = null;
                        }

                        if (group == null)
                        {
                            if (currentOverColumnColumnInfo == null)
                            {
                                // New OverColumn for spanned column
                                currentOverColumnColumnInfo = new InternalOverColumnColumnInformation();
                                currentOverColumnColumnInfo.SpanColumnIndex = spanId;
                                spanId++;
                                overColumnColumnInfo.Add(currentOverColumnColumnInfo);
                                currentOverColumnColumnInfo = null;
                            }
                            else if (currentGroup == null)
                            {
                                // Inside spanned column
                                currentOverColumnColumnInfo.ColumnSpan += 1;
                            }
                            else
                            {
                                // New OverColumn for spanned column
                                currentOverColumnColumnInfo = new InternalOverColumnColumnInformation();
                                currentOverColumnColumnInfo.SpanColumnIndex = spanId;
                                spanId++;
                                overColumnColumnInfo.Add(currentOverColumnColumnInfo);
                            }
                            currentGroup = null;
                        }
                        else if (group == currentGroup)
                        {
                            // A column in the same group widens the current group cell by one.
                            currentOverColumnColumnInfo.ColumnSpan += 1;
                        }
                        else
                        {
                            ExtendedDataGridColumnGroup subgroup;

                            // The group was already given a cell earlier, so its columns are not
                            // next to each other; a second cell is needed for this part.
                            if (processedGroups.Contains(group))
                            {
                                // Groups with equal ColumnNames are treated as the same group, so
                                // the current cell just widens.
                                if (currentGroup != null && string.Equals(currentGroup.ColumnNames, group.ColumnNames))
                                {
                                    // Keep current subgroup
                                    subgroup = currentGroup;
                                    currentOverColumnColumnInfo.ColumnSpan += 1;
                                    continue;
                                }
                                else
                                {
                                    // need to create a virtual subgroup because the one we are on
                                    // contains columns that are fragmented in the DataGrid
                                    subgroup = new ExtendedDataGridColumnGroup();
                                    subgroup.ColumnNames = group.ColumnNames;
                                    // The copy takes its DataContext and Header from the real
                                    // group, so both header cells show the same name.
                                    ExtendedDataGridUtils.SyncDependencyObjectProperty(group, subgroup, FrameworkElement.DataContextProperty);
                                    subgroup.DataGridOwner = group.DataGridOwner;

                                    // Pour que le nom soit synchrinisé
                                    ExtendedDataGridUtils.SyncDependencyObjectProperty(group, subgroup, ExtendedDataGridColumnGroup.HeaderProperty);
                                }
                            }
                            else
                            {
                                subgroup = group;
                            }

                            currentOverColumnColumnInfo = new InternalOverColumnColumnInformation();
                            currentOverColumnColumnInfo.Group = subgroup;
                            currentOverColumnColumnInfo.SpanColumnIndex = groupId;
                            groupId++;
                            overColumnColumnInfo.Add(currentOverColumnColumnInfo);

                            currentGroup = subgroup;

                            // keep track of already processed groups
                            processedGroups.Add(subgroup);
                        }
                    }
                }
            }

            // The spans across all entries add up to the number of owner columns, counting
            // collapsed columns as well.
            return overColumnColumnInfo;
        }

        /// <summary>
        /// Cette classe permet de représenter les informations nécessaires au calcul de l'over colonne
        /// </summary>
        private class InternalOverColumnColumnInformation
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="InternalOverColumnColumnInformation"/> class.
            /// </summary>
            public InternalOverColumnColumnInformation()
            {
                Group = null;
                // Each entry covers one column at first and widens as adjacent columns are added
                // to it.
                ColumnSpan = 1;
                SpanColumnIndex = -1;
            }

            #region Properties

            /// <summary>
            /// Gets or sets the group.
            /// </summary>
            /// <value>
            /// The group.
            /// </value>
            public ExtendedDataGridColumnGroup Group { get; set; }

            /// <summary>
            /// Gets a value indicating whether this instance is spanned column.
            /// </summary>
            /// <value>
            /// 	<c>true</c> if this instance is spanned column; otherwise, <c>false</c>.
            /// </value>
            public bool IsSpannedColumn
            {
                // Exactly one of IsSpannedColumn and IsGroupColumn is true, depending only on
                // whether Group is set.
                get { return Group == null; }
            }

            /// <summary>
            /// Gets a value indicating whether this instance is group column.
            /// </summary>
            /// <value>
            /// 	<c>true</c> if this instance is group column; otherwise, <c>false</c>.
            /// </value>
            public bool IsGroupColumn
            {
                get { return Group != null; }
            }

            /// <summary>
            /// Gets or sets the column span.
            /// </summary>
            /// <value>
            /// The column span.
            /// </value>
            public int ColumnSpan { get; set; }

            /// <summary>
            /// Gets or sets the index of the span column.
            /// </summary>
            /// <value>
            /// The index of the span column.
            /// </value>
            public int SpanColumnIndex { get; set; }
            #endregion
        }
    }
}
