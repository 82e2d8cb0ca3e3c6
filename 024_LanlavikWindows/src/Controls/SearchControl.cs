/*
 * A WPF search control built on QueryControl that looks for rows in an attached DataGrid,
 * optionally incrementally while the user types. It lazily creates a SearchPlugin whose operator,
 * trigger, orientation and auto-completion are bound to this control's properties, and attaches it
 * on the first Loaded event. The plugin calls back through ISearchResolver.Search, which runs
 * QueryHelper.Search over the grid items. When no column descriptions exist at attach time, the
 * searched columns follow the grid's visible columns and are rebuilt whenever columns are added,
 * removed or change visibility. WithIncrementalSearch drives coercion of the trigger,
 * auto-completion and search-button visibility so all three stay in step with it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data.Expressions;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls.Internal;
using Microsoft.Windows.Controls;
using DataGrid = Microsoft.Windows.Controls.DataGrid;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;
using System.Collections.Specialized;
using Lanlavik.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Control de recherche qui optionnellement effectue une recherche incrémentale
    /// </summary>
    public class SearchControl : QueryControl, ISearchResolver
    {
        /// <summary>
        /// Propriété de dépendance associé à <see cref="DisplayMessageWhenEndSearchReached"/>
        /// </summary>
        public static readonly DependencyProperty DisplayMessageWhenEndSearchReachedProperty =
            DependencyProperty.Register("DisplayMessageWhenEndSearchReached", typeof(bool), typeof(SearchControl), new UIPropertyMetadata(false));
        /// <summary>
        /// Null until the SearchPlugin getter first runs; InitSearchPlugin then creates it and
        /// binds it to this control.
        /// </summary>
        private SearchPlugin _searchPlugin;

        /// <summary>
        /// Propriété de dépendance associé à <see cref="SearchOperator"/>
        /// </summary>
        public static readonly DependencyProperty SearchOperatorProperty =
            DependencyProperty.Register("SearchOperator", typeof(SearchOperatorType), typeof(SearchControl),
            new UIPropertyMetadata((SearchOperatorType)OperatorProperty.DefaultMetadata.DefaultValue, new PropertyChangedCallback(SearchOperatorChanged)));

        /// <summary>
        /// Propriété de dépendance associé à <see cref="Orientation"/>
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(SearchOrientation), typeof(SearchControl),
            new UIPropertyMetadata(SearchOrientation.LineWithLast));

        /// <summary>
        /// Propriété de dépendance associé à <see cref="WithIncrementalSearch"/>
        /// </summary>
        public static readonly DependencyProperty WithIncrementalSearchProperty =
            DependencyProperty.Register("WithIncrementalSearch", typeof(bool), typeof(SearchControl), new UIPropertyMetadata(true, WithIncrementalSearch_Changed));

        /// <summary>
        /// Defaults to Collapsed and has no change callback; its coercion forces Visible whenever
        /// incremental search is off, so the default only holds in incremental mode.
        /// </summary>
        internal static readonly DependencyProperty SearchButtonsVisibilityInternalProperty =
            DependencyProperty.Register("SearchButtonsVisibilityInternal", typeof(Visibility), typeof(SearchControl),
            new UIPropertyMetadata(Visibility.Collapsed, null, SearchButtonsVisibilityInternalCoerce));

        /// <summary>
        /// Propriété de dépendance associé à <see cref="MaxLength"/>
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty =
            DependencyProperty.Register("MaxLength", typeof(int), typeof(SearchControl), new PropertyMetadata(0));

        /// <summary>
        /// Propriété de dépendance associé à <see cref="DisableInternalMargin"/>
        /// </summary>
        public static readonly DependencyProperty DisableInternalMarginProperty =
            DependencyProperty.Register("DisableInternalMargin", typeof(bool), typeof(SearchControl), new PropertyMetadata(false));

        /// <summary>
        /// Overrides inherited QueryControl metadata for this type only: the default style, a
        /// change callback on the attached grid, coercion of AutoCompletion and Trigger, and new
        /// defaults for ExecuteNoActionOnNotFound and Operator.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static SearchControl()
        {
            Type type = typeof(SearchControl);
            DefaultStyleKeyProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(type));

            // This callback is what links the searched columns and the column event handlers to
            // the grid.
            AttachedDataGridProperty.OverrideMetadata(type, new UIPropertyMetadata(null, AttachedDataGrid_Changed));
            // The coercion ignores any assigned value and returns WithIncrementalSearch, so
            // auto-completion is on exactly when incremental search is on.
            AutoCompletionProperty.OverrideMetadata(type, new UIPropertyMetadata(false, null, AutoCompletionPropertyCoerce));
            // ButtonClicked is only the declared default; while incremental search is on, the
            // coercion replaces any trigger with OptionChanged.
            TriggerProperty.OverrideMetadata(type, new UIPropertyMetadata(QueryTrigger.ButtonClicked, null, TriggerPropertyCoerce));
            ExecuteNoActionOnNotFoundProperty.OverrideMetadata(type, new UIPropertyMetadata(true));
            OperatorProperty.OverrideMetadata(type, new UIPropertyMetadata(OperatorType.Like));
        }

        /// <summary>
        /// Constructeur standard.
        /// </summary>
        public SearchControl()
        {
#pragma warning disable 612,618
            // Enter runs the shared execute command; warnings 612 and 618 are the obsolete-member
            // warnings, switched off around this one use.
            InputBindings.Add(new KeyBinding(QueryManager.ExecuteCommand, new KeyGesture(Key.Enter)));
#pragma warning restore 612,618
            // The handler unsubscribes itself, so the plugin is attached on the first load only.
            Loaded += SearchControl_Loaded;
        }

        /// <summary>
        /// baseValue is never used: setting AutoCompletion directly is overridden, and the value is
        /// only recomputed when WithIncrementalSearch_Changed calls CoerceValue.
        /// </summary>
        private static object AutoCompletionPropertyCoerce(DependencyObject component, object baseValue)
        {
            var ctrl = (SearchControl)component;
            bool autoComplete = ctrl.WithIncrementalSearch;
            return autoComplete;
        }

        /// <summary>
        /// With incremental search on, ButtonClicked becomes OptionChanged, so each option change
        /// runs the query; with it off, the assigned trigger is kept unchanged.
        /// </summary>
        private static object TriggerPropertyCoerce(DependencyObject component, object baseValue)
        {
            var ctrl = (SearchControl)component;
            var value = (QueryTrigger)baseValue;
            if (ctrl.WithIncrementalSearch && value != QueryTrigger.OptionChanged)
            {
                value = QueryTrigger.OptionChanged;
            }
            return value;
        }
        /// <summary>
        /// Obtient ou définit une valeur qui indique si un message est affiché lors d'une fin de recherche.
        /// </summary>
        public bool DisplayMessageWhenEndSearchReached
        {
            get { return (bool)GetValue(DisplayMessageWhenEndSearchReachedProperty); }
            set { SetValue(DisplayMessageWhenEndSearchReachedProperty, value); }
        }

        /// <summary>
        /// Lazy getter: the first caller, whether ColumnDescriptions, the Loaded handler or Search,
        /// triggers creation.
        /// </summary>
        private SearchPlugin SearchPlugin 
        {
            get
            {
                if (_searchPlugin == null)
                {
                    InitSearchPlugin();
                }
                return _searchPlugin;
            }
        }

        private void InitSearchPlugin()
        {
            _searchPlugin = new SearchPlugin { Resolver = this };
            // Each binding uses this control as source, so later changes to Operator, Trigger,
            // Orientation or AutoCompletion flow to the plugin without further code.
            _searchPlugin.SetBinding(QueryPlugin.DefaultOperatorProperty, new Binding(OperatorProperty.Name) { Source = this });
            _searchPlugin.SetBinding(QueryPlugin.TriggerProperty, new Binding(TriggerProperty.Name) { Source = this });
            _searchPlugin.SetBinding(QueryPlugin.OrientationProperty, new Binding(OrientationProperty.Name) { Source = this });
            _searchPlugin.SetBinding(QueryPlugin.AutoCompletionProperty, new Binding(AutoCompletionProperty.Name) { Source = this });
        }

        /// <summary>
        /// Obtient ou définit l'opérateur de recherche.
        /// </summary>
        /// <value>
        /// Opérateur de recherche.
        /// </value>
        public SearchOperatorType SearchOperator
        {
            get { return (SearchOperatorType)GetValue(SearchOperatorProperty); }
            set { SetValue(SearchOperatorProperty, value); }
        }

        /// <summary>
        /// The cast relies on SearchOperatorType and OperatorType sharing numeric values; the new
        /// Operator then reaches the plugin's DefaultOperator through its binding.
        /// </summary>
        private static void SearchOperatorChanged(DependencyObject component,DependencyPropertyChangedEventArgs e)
        {
            var control = (SearchControl)component;
            control.Operator = (OperatorType)control.SearchOperator;
        }
        /// <summary>
        ///  Descriptions des colonnes sur lesquelles s'effectue la recherche.
        /// </summary>
        public ObservableCollection<QueryColumnDescription> ColumnDescriptions
        {
            // Reading this property creates the plugin if it does not exist yet, because the
            // collection is owned by the plugin.
            get { return SearchPlugin.ColumnDescriptions; }
        }

        /// <summary>
        /// Obtient ou définit l'orientation de la recherche vis à vis de la ligne sur laquelle on se trouve.
        /// </summary>
        /// <value>
        /// Orientation de la recherche.
        /// </value>
        public SearchOrientation Orientation
        {
            get { return (SearchOrientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// Définit l'orientation si <see cref="GridControl.Orientation"/> n'est pas null ou si parameter est de type <see cref="Orientation"/>.
        /// Dans le cas contraire <see cref="SearchControl.Orientation"/> pour déduire l'orientation.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns>
        /// Valeur de l'orientation.
        /// </returns>
        protected override SearchOrientation? DefineOrientation(object parameter)
        {
            // The base result wins; the deduced orientation is only used when the base returns
            // null.
            return base.DefineOrientation(parameter) ?? DeductOrientation(parameter);
        }

        private SearchOrientation DeductOrientation(object parameter)
        {
            // Example: Orientation LineWithLast with parameter Before yields LineWithFirst; any
            // other parameter, null included, yields Orientation unchanged.
            SearchOrientation result = Orientation;
            // On inverse le sens de la recherche si on s'aperçoit que le paramètre est d'une valeur négative
            if (parameter is NavigationRelativeToSearchOrientation && (NavigationRelativeToSearchOrientation) parameter == NavigationRelativeToSearchOrientation.Before)
            {
                result = ReverseOrientation(Orientation);
            }
            return result;
        }

        private static SearchOrientation ReverseOrientation(SearchOrientation orientation)
        {
            // A value outside the four handled cases comes back as default(SearchOrientation)
            // rather than unchanged.
            SearchOrientation result = default(SearchOrientation);
            switch (orientation)
            {
                case SearchOrientation.LineWithFirst:
                    result = SearchOrientation.LineWithLast;
                    break;
                case SearchOrientation.LineWithLast:
                    result = SearchOrientation.LineWithFirst;
                    break;
                case SearchOrientation.FirstLine:
                    result = SearchOrientation.LastLine;
                    break;
                case SearchOrientation.LastLine:
                    result = SearchOrientation.FirstLine;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Obtient ou définit une valeur qui indique si la recherche effectue une recherche incrémentale.
        /// </summary>
        /// <value>
        /// Si <c>true</c> alors la recherche est incrémentale sinon elle ne l'est pas.
        /// </value>
        public bool WithIncrementalSearch
        {
            get { return (bool)GetValue(WithIncrementalSearchProperty); }
            set { SetValue(WithIncrementalSearchProperty, value); }
        }

        private static void WithIncrementalSearch_Changed(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var searchControl = (SearchControl)element;
            // All three coercions read WithIncrementalSearch, so they must be re-run here for the
            // dependent values to follow the new setting.
            searchControl.CoerceValue(TriggerProperty);//On coerce le trigger lorsque l'incrémental change
            searchControl.CoerceValue(SearchButtonsVisibilityInternalProperty);
            searchControl.CoerceValue(AutoCompletionProperty);
        }

        private Visibility SearchButtonsVisibilityInternal
        {
            get { return (Visibility)GetValue(SearchButtonsVisibilityInternalProperty); }
            set { SetValue(SearchButtonsVisibilityInternalProperty, value); }
        }

        private static object SearchButtonsVisibilityInternalCoerce(DependencyObject component, object baseValue)
        {
            var control = (SearchControl)component;
            // Outside incremental mode no search runs while typing, so the buttons are the only
            // way to search and must stay visible.
            var value = (Visibility)baseValue;
            //On s'assure qu'hors incrémental, les boutons de recherche soient toujours visibles
            if (!control.WithIncrementalSearch)
            {
                value = Visibility.Visible;
            }
            return value;
        }

        /// <summary>
        /// Obtient ou définit le nombre de caractères  maximum que l'on peut saisir.
        /// </summary>
        /// <value>
        /// Le nombre de caractères.
        /// </value>
        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        /// <summary>
        /// Permet de supprimer les marges internes (l'espace entre les boutons de sélection et le texte)
        /// </summary>
        public bool DisableInternalMargin
        {
            get { return (bool)GetValue(DisableInternalMarginProperty); }
            set { SetValue(DisableInternalMarginProperty, value); }
        }

        /// <summary>
        /// Rebuilds the list from scratch: it ends with one description per visible column of the
        /// attached grid, or empty when no grid is attached.
        /// </summary>
        private void DefineColumnsToSearch()
        {
            // ObservableCollection.Clear raises a Reset notification even when empty, so the check
            // avoids a needless notification.
            if (ColumnDescriptions.Any())
            {
                ColumnDescriptions.Clear();
            }
            if (AttachedDataGrid != null)
            {
                foreach (DataGridColumn column in AttachedDataGrid.Columns)
                {
                    // Hidden columns are left out, so text that appears only in hidden columns is
                    // not searched.
                    if (column.Visibility == Visibility.Visible)
                    {
                        ColumnDescriptions.Add(new QueryColumnDescription(column));
                    }
                }
            }
        }

        /// <summary>
        /// Returns null with an empty auto-completion when there are no criteria or the grid has no
        /// real rows; otherwise it returns what QueryHelper.Search finds.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        protected object Search(QuerySearchParams param, QuerySearchOptions options, out string autocompletion)
        {
            object result = null;
            autocompletion = string.Empty;

            if (param.Criteria != null && DataGridHasItems())
            {
                // The end-of-search handler is subscribed only for this call, and only when the
                // message is wanted.
                if (DisplayMessageWhenEndSearchReached)
                {
                    QueryHelper.PreviewRestartSearchFromBeginning += QueryHelper_PreviewRestartSearchFromBeginning;
                }
                try
                {
                    // The filler returns a param with functions set from this control, and the
                    // search uses that returned param, not the original.
                    var filler = new SearchControlFunctionFiller(this);
                    param = filler.SetFunctionInParam(param);

                    // Auto-completion text is requested only when the options ask for it;
                    // otherwise it keeps the empty string set above.
                    result = QueryHelper.Search(AttachedDataGrid.Items, param,options.WithAutoCompletion, out autocompletion);
                }
                finally
                {
                    // Unsubscribing in finally keeps the handler from outliving this call even if
                    // the search throws.
                    if (DisplayMessageWhenEndSearchReached)
                    {
                        QueryHelper.PreviewRestartSearchFromBeginning -= QueryHelper_PreviewRestartSearchFromBeginning;
                    }
                }
            }

            return result; 
        }

        private bool DataGridHasItems()
        {
            // WPF uses a NamedObject as placeholder item (for example the new-row placeholder), so
            // a grid whose first item is such a placeholder counts as empty.
            return AttachedDataGrid.Items.Count > 0 && !AttachedDataGrid.Items[0].GetType().Name.Equals("NamedObject");
        }

        protected override void ExecuteRequestCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Null or empty criteria disable execution outright; only otherwise does the base get
            // to decide.
            e.CanExecute = !String.IsNullOrEmpty(Criteria);
            if (e.CanExecute)
            {
                base.ExecuteRequestCanExecute(sender, e);
            }
        }

        internal override bool CanExecuteRequestTrigger(QueryTrigger? trigger)
        {
            bool result = base.CanExecuteRequestTrigger(trigger);
            // When the base refuses and no trigger was given, execution is still allowed in
            // OptionChanged mode, which the trigger coercion selects whenever incremental search
            // is on.
            if (!result && !trigger.HasValue)
            {
                result = Trigger == QueryTrigger.OptionChanged;
            }
            return result;
        }

        private void SearchControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler first means a later Loaded, for example after the control is
            // re-parented, does not attach the plugin again.
            Loaded -= SearchControl_Loaded;
            AttachPlugin(SearchPlugin);
        }

        private void QueryHelper_PreviewRestartSearchFromBeginning(object sender, CancelWeakEventArgs e)
        {
            // The message comes from the application resources under the key shown; afterwards the
            // event args are marked cancelled.
            DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Controls.SearchControlEndSearchReached"), MessageBoxButton.OK);
            e.Cancel = true;
        }

        #region AttachedDataGrid

        /// <summary>
        /// Two cases: with no column descriptions yet, the list is rebuilt from the new grid and
        /// the column handlers move from the old grid to the new one; with descriptions already
        /// set, they are kept and only unresolved ones are matched against the new grid.
        /// </summary>
        private static void AttachedDataGrid_Changed(object sender, DependencyPropertyChangedEventArgs e)
        {
            var searchControl = (SearchControl)sender;
            var formerDataGrid = (DataGrid)e.OldValue;
            var newDataGrid = (DataGrid)e.NewValue;

            if (searchControl.ColumnDescriptions.IsEmpty())
            {
                // By the time this callback runs, AttachedDataGrid already holds the new grid, so
                // the rebuild reads its columns.
                searchControl.DefineColumnsToSearch();
                if (formerDataGrid != null)
                {
                    formerDataGrid.Columns.CollectionChanged -= searchControl.DataGrid_Columns_CollectionChanged;
                    foreach (DataGridColumn column in formerDataGrid.Columns)
                    {
                        // Only columns that implement this interface report visibility changes;
                        // visibility changes on other columns do not trigger a rebuild.
                        var extended = column as IInternalExtendedDataGridColumn;
                        if (extended != null)
                        {
                            extended.VisibilityChanged -= searchControl.Column_VisibilityChanged;
                        }
                    }
                }
                if (newDataGrid != null)
                {
                    // Watching the column collection lets added and removed columns get their
                    // visibility handlers and trigger a rebuild.
                    newDataGrid.Columns.CollectionChanged += searchControl.DataGrid_Columns_CollectionChanged;
                    foreach (DataGridColumn column in newDataGrid.Columns)
                    {
                        var extended = column as IInternalExtendedDataGridColumn;
                        if (extended != null)
                        {
                            extended.VisibilityChanged += searchControl.Column_VisibilityChanged;
                        }
                    }
                }
            }
            else
            {
                // In this branch no handlers are added, so the preset descriptions are not rebuilt
                // when the grid's columns change later.
                if (newDataGrid != null)
                {
                    foreach (var cc in searchControl.ColumnDescriptions)
                    {
                        // Descriptions that already point to a column are left untouched; only
                        // those without one are looked up in the new grid.
                        if(cc.Column == null)
                        {
                            QueryColumnDescriptionHelper.TryToFindColumn(newDataGrid,cc);
                        }
                    }
                }
            }
        }

        private void Column_VisibilityChanged(object sender, ColumnVisibilityChangedEventArgs e)
        {
            // Any visibility change rebuilds the whole list, not just the entry for the changed
            // column.
            DefineColumnsToSearch();
        }

        private void DataGrid_Columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handlers are removed from columns leaving the grid before they are added to new
            // ones, and the rebuild then reflects both changes.
            if (e.OldItems != null)
            {
                foreach (var dataGridColumn in e.OldItems)
                {
                    var extended = dataGridColumn as IInternalExtendedDataGridColumn;
                    if (extended != null)
                    {
                        extended.VisibilityChanged -= Column_VisibilityChanged;
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (var dataGridColumn in e.NewItems)
                {
                    var extended = dataGridColumn as IInternalExtendedDataGridColumn;
                    if (extended != null)
                    {
                        extended.VisibilityChanged += Column_VisibilityChanged;
                    }
                }
            }
            DefineColumnsToSearch();
        }
        #endregion

        #region ISearchResolver Membres

        /// <summary>
        /// Explicit implementation: the plugin, whose Resolver is this control, reaches the
        /// protected Search through this entry point.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        object ISearchResolver.Search(QuerySearchParams param, QuerySearchOptions options, out string autocompletion)
        {
            return Search(param, options, out autocompletion);
        }

        #endregion
    }
}
