/*
 * Extends the toolkit DataGrid with group expansion tracking, composed column filters,
 * rights-driven editing, a contextual menu and a toolbar action list. Group expanders register
 * through weak references, and IsGroupExpanded resolves each group's state from a per-group
 * record, then the last expand-all or collapse-all action, then a caller default. Mass actions set
 * isMassActionExecuting, and RegisterItemExpandedState ignores expander changes while it is set.
 * Column filters are rebuilt by ApplyColumnParamFilter, which ANDs each filterable column's
 * predicate and pushes the result to an IFilteredColumnSource items source. The contextual menu is
 * built lazily by CheckBuildContextMenu and reset whenever the group-action right changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Themes;
using Microsoft.Windows.Controls;
using Action = Lanlavik.Windows.Input.Action;
using ActionBase = Lanlavik.Windows.Input.Primitives.ActionBase;
using DataGridCell = Microsoft.Windows.Controls.DataGridCell;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;
using DataGridRow = Microsoft.Windows.Controls.DataGridRow;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// Extension du DataGrid Microsoft Toolkit
	/// </summary>
	/// <example>
    /// <code lang="xaml">
    /// &lt;bellatro:ExtendedDataGrid
    ///         FrozenColumnCount="1"
    ///         ExtendedColumnHeaderMode="TowLines"
    ///         ColumnsSettingsVisibility="Visible"
    ///         AutoGenerateColumns="False"&gt;
    ///     &lt;bellatro:ExtendedDataGrid.ItemsSource&gt;
    ///         &lt;bellatro:DataTableView DataTable="{Binding DataTable}" /&gt;
    ///     &lt;/bellatro:ExtendedDataGrid.ItemsSource&gt;
    ///     &lt;bellatro:ExtendedDataGrid.Columns&gt;
    ///         &lt;bellatro:ExtendedDataGridTextColumn Binding="{Binding Path=[Id]}" Header="Column 1" SortMemberPath="Id" ColumnType="Medium" /&gt;
    ///         &lt;bellatro:ExtendedDataGridTextColumn Binding="{Binding Path=[Title]}" Header="Column 2" SortMemberPath="Title" ColumnType="Large" /&gt;
    ///         &lt;bellatro:ExtendedDataGridTextColumn Binding="{Binding Path=[Author]}" Header="Column 3" SortMemberPath="Author" ColumnType="Medium" /&gt;
    ///         &lt;bellatro:ExtendedDataGridTextColumn Binding="{Binding Path=[Genre]}" Header="Column 4" SortMemberPath="Genre" ColumnType="Medium" /&gt;
    ///         &lt;bellatro:ExtendedDataGridTextColumn Binding="{Binding Path=[Price]}" Header="Column 5" SortMemberPath="Price" ColumnType="Medium" /&gt;
    ///     &lt;/bellatro:ExtendedDataGrid.Columns&gt;
    ///     &lt;bellatro:ExtendedDataGrid.RowDetailsTemplate&gt;
    ///         &lt;DataTemplate&gt;
    ///             &lt;Border Padding="5"
    ///                     CornerRadius="5"
    ///                     Background="#FFE5E5E5"&gt;
    ///                 &lt;Grid&gt;
    ///                     &lt;Grid.ColumnDefinitions&gt;
    ///                         &lt;ColumnDefinition Width="20" /&gt;
    ///                         &lt;ColumnDefinition Width="*" /&gt;
    ///                     &lt;/Grid.ColumnDefinitions&gt;
    ///                     &lt;TextBlock Text="AC" FontSize="12" FontWeight="Bold" Grid.Column="0" Margin="10,0,10,0" /&gt;
    ///                     &lt;Expander Grid.Column="1" Header="Blabla" IsExpanded="True"&gt;
    ///                         &lt;ScrollViewer VerticalScrollBarVisibility="Auto" Height="200"&gt;
    ///                             &lt;TextBlock TextWrapping="Wrap"&gt;
    ///                                 &lt;Run Text="I like the icing on the cake there, good idea, good idea. " /&gt;
    ///                             &lt;/TextBlock&gt;
    ///                         &lt;/ScrollViewer&gt;
    ///                     &lt;/Expander&gt;
    ///                 &lt;/Grid&gt;
    ///             &lt;/Border&gt;
    ///         &lt;/DataTemplate&gt;
    ///     &lt;/bellatro:ExtendedDataGrid.RowDetailsTemplate&gt;
    /// &lt;/bellatro:ExtendedDataGrid&gt;
    /// </code>
    /// </example>
	public partial class ExtendedDataGrid : Microsoft.Windows.Controls.DataGrid, IComponentFunction, ICommandSourceList, IContextMenuInternal
    {
        #region Propriétés

        public ExtendedDataGridHeaderDescription HeaderDescription
        {
            get
            {
                object value = GetValue(HeaderDescriptionProperty);
                return ((ExtendedDataGridHeaderDescription)value); 
            }
            set
            {
                SetValue(HeaderDescriptionProperty, value);
            }
        }

        /// <summary>
        /// Detaches the previous header description, then attaches the new one to this grid only if
        /// HeaderContent already exists; with no header content yet, the new description stays
        /// unattached here.
        /// </summary>
        private static void HeaderDescriptionPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var dataGrid = sender as ExtendedDataGrid;
            if (e.OldValue != null)
            {
                (e.OldValue as ExtendedDataGridHeaderDescription).Detach();
            }

            if (dataGrid != null && e.NewValue != null)
            {
                ExtendedDataGridHeaderDescription headerdescription = e.NewValue as ExtendedDataGridHeaderDescription;
                if(dataGrid.HeaderContent != null)
                {
                    headerdescription.DataGridOwner = dataGrid;
                }
            }
        }

        public ExtendedDataGridFooterDescription FooterDescription
        {
            get
            {
                object value = GetValue(FooterDescriptionProperty);
                return ((ExtendedDataGridFooterDescription)value); 
            }
            set
            {
                SetValue(FooterDescriptionProperty, value);
            }
        }

        /// <summary>
        /// Same flow as the header handler: the old footer description is detached, and the new one
        /// gets this grid as owner only when FooterContent is non-null.
        /// </summary>
        private static void FooterDescriptionPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var dataGrid = (ExtendedDataGrid)sender;
            if (e.OldValue != null)
            {
                (e.OldValue as ExtendedDataGridFooterDescription).Detach();
            }

            if (e.NewValue != null && dataGrid.FooterContent != null)
            {
                var footerdescription = e.NewValue as ExtendedDataGridFooterDescription;
                footerdescription.DataGridOwner = dataGrid;
            }
        }

        public ExtendedDataGridGroupDescriptionCollection GroupDescriptions
        {
            get { return _groupDescriptions; }
        }

        public int GroupDescriptionsCount
        {
            get { return (int)GetValue(GroupDescriptionsCountProperty); }
            set { SetValue(GroupDescriptionsCountProperty, value); }
        }

        /// <summary>
        /// Derives the group-action right from the group count, but only when
        /// ActionsOnGroupsRightType has no binding, so a binding always wins; for example, a count
        /// of 2 gives RightType.All and a count of 0 gives RightType.None.
        /// </summary>
        internal static void GroupDescriptionsCountPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var instance = (ExtendedDataGrid)sender;            
            int newCount = (int)e.NewValue;
            var binding = BindingOperations.GetBinding(instance, ActionsOnGroupsRightTypeProperty);
            if (binding == null)
            {
                if (newCount > 0)
                {
                    instance.ActionsOnGroupsRightType = RightType.All;
                }
                else
                {
                    instance.ActionsOnGroupsRightType = RightType.None;
                }
            }
        }

        public RightType ActionsOnGroupsRightType
        {
            get { return (RightType)GetValue(ActionsOnGroupsRightTypeProperty); }
            set { SetValue(ActionsOnGroupsRightTypeProperty, value); }
        }

        /// <summary>
        /// Any change of the group-action right resets the contextual menu builder, which
        /// CheckBuildContextMenu consults through HasAlreadyBuild before building the menu.
        /// </summary>
        private static void ActionsOnGroupsRightTypePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var instance = sender as ExtendedDataGrid;
            instance._contextualMenuBuilder.Reset();
        }
        public bool DisplayGroupsCounter
        {
            get { return (bool)GetValue(DisplayGroupsCounterProperty); }
            set { SetValue(DisplayGroupsCounterProperty, value); }
        }

        /// <summary>
        /// Created on first access; holds weak references so registered expanders are not kept
        /// alive by the grid, and ApplyExpandedStateOnAllDisplayedExpanders prunes the dead
        /// entries.
        /// </summary>
        internal List<WeakReference> Expanders
        {
            get
            {
                if (_expanders == null)
                {
                    _expanders = new List<WeakReference>();
                }
                return _expanders;
            }
        }

        private bool HasGroups()
        {
            return GroupDescriptionsCount > 0;
        }

        public ExtendedDataGridColumnGroupCollection ColumnGroups
        {
            get { return _columnGroups; }
        }

        internal bool NavigateOnMouseWheel
        {
            get { return (bool)GetValue(NavigateOnMouseWheelProperty); }
            set { SetValue(NavigateOnMouseWheelProperty, value); }
        }

        public bool AutoExpandGroups
        {
            get
            {
                object value = GetValue(AutoExpandGroupsProperty);
                return ((bool)value);
            }
            set
            {
                SetValue(AutoExpandGroupsProperty, value);
            }
        }

		/// <summary>
		/// Keeper of state for BeginEditCell Command
		/// Prevent new command to be executed when it is already executing
		/// Keep track of CurrentCell and DataItem value in edition
		/// </summary>
		private class BeginEditCellStateKeeper
		{
			private bool _isExecutingBeginEdit = false;
			private DataGridColumn _columInBeginEdit;
			private object _rowDataItemInEdition;

			/// <summary>
			/// Records that a begin-edit is running, together with the column and row data item of
			/// the given cell; Release clears all three values.
			/// </summary>
			internal void	Keep(DataGridCell cell)
			{
				_isExecutingBeginEdit = true;
				_columInBeginEdit = cell.Column;
				_rowDataItemInEdition = cell.RowDataItem;
			}

			internal void Release()
			{
				_isExecutingBeginEdit = false;
				_columInBeginEdit = null;
				_rowDataItemInEdition = null;
			}

			/// <summary>
			/// True only while a begin-edit is recorded and either the recorded item is the given
			/// one or the recorded item is the new-item placeholder, so any item matches while the
			/// new row is being edited.
			/// </summary>
			internal bool IsInBeginEdit(object dataItem)
			{
				return (_isExecutingBeginEdit && (_rowDataItemInEdition == dataItem || _rowDataItemInEdition == System.Windows.Data.CollectionView.NewItemPlaceholder));
			}

			internal DataGridColumn GetColumn()
			{
				return _columInBeginEdit;
			}
		}

		/// <summary>
		/// Pour RecupRetourneAControlesAvantInitialisationP, doit être initialisé dans ce controle à false.
		/// </summary>
		internal bool IsInitializing
		{
			get
			{
				return _isInitialising;
			}
			set
			{
				_isInitialising = value;
			}
		}

		/// <summary>
		/// Propriété Button pour afficher la boite de dialogue
		/// </summary>
		public string InformationDataChangeButtonText
		{
			get { return (string) GetValue(InformationDataChangeButtonTextProperty); }
			set { SetValue(InformationDataChangeButtonTextProperty, value); }
		}

		/// <summary>
		/// Propriété Button pour afficher la boite de dialogue
		/// </summary>
		public string InformationFilterChangeButtonText
		{
			get { return (string)GetValue(InformationFilterChangeButtonTextProperty); }
			set { SetValue(InformationFilterChangeButtonTextProperty, value); }
		}

		/// <summary>
		/// Propriété indiquant le mode d'affichage des information de changements.
		/// </summary>
		public DataInformationBlockDisplayMode InformationDisplayMode
		{
			get { return (DataInformationBlockDisplayMode) GetValue(InformationDisplayModeProperty); }
			set { SetValue(InformationDisplayModeProperty, value); }
		}

		#region ColumnFilterCommandExecuted

		/// <summary>
		/// Backing delegate for ColumnFilterCommandExecuted; the explicit add and remove accessors
		/// combine handlers into it.
		/// </summary>
		private EventHandler<EventArgs> nd;
		internal event EventHandler<EventArgs> ColumnFilterCommandExecuted
		{
			add { nd += value; }
			remove { nd -= value; }
		}

		/// <summary>
		/// Raised at the end of each ApplyColumnParamFilter call, including when the items source
		/// does not support column filtering.
		/// </summary>
		private void OnColumnFilterCommandExecuted()
		{
			if (nd != null)
			{
				nd(this, new EventArgs());
			}
		}

		#endregion

		#endregion

        #region Méthodes

        /// <summary>
        /// Obtient la description de groupe d'apres son index. 
        /// </summary>
        /// <param name="groupDescription">Description de groupe</param>        
        /// <returns>Index du goupe dans la collection des groupes</returns>
        protected internal int GetGroupDescriptionIndex(GroupDescription groupDescription)
        {
            // Items is cast to CollectionView to reach its GroupDescriptions; IndexOf gives -1
            // when the description is not in the grid's view.
            return ((System.Windows.Data.CollectionView)this.Items).GroupDescriptions.IndexOf(groupDescription);
        }

	    /// <summary>
		/// Retourne une colonne d'après son index, au prêt du paramètre [useDisplayIndex ou non].
		/// </summary>
		/// <param name="index">Index à chercher.</param>
		/// <param name="useDisplayIndex">
		/// Indicateur, si égal à true alors cherche la colonne via le index de l'interface
		/// Si false, cherche via l'index réel des colonnes dans le datagrid.
		/// </param>
		/// <returns>
		/// La colonne est trouvée, sinon retourne null.
		/// </returns>
		private DataGridColumn GetColumnByIndex(int index, bool useDisplayIndex)
		{
            // With useDisplayIndex the lookup follows the on-screen order; otherwise it reads the
            // position in the Columns collection directly.
            if (useDisplayIndex)
            {
                return GetColumnByDisplayIndex(index);
            }

            return (DataGridColumn)this.Columns[index];
		}

	    /// <summary>
	    /// Retourne une colonne d'après son index d'affichage
	    /// </summary>
	    /// <param name="displayIndex">Index d'affichage à chercher.</param>
	    /// <returns>
	    /// La colonne est trouvée, sinon retourne null.
	    /// </returns>
	    public DataGridColumn GetColumnByDisplayIndex(int displayIndex)
	    {
            return this.ColumnFromDisplayIndex(displayIndex);
        }

		public ExtendedDataGridColumnGroup GetGroupOfColumn(IExtendedDataGridColumn column)
		{
			if (column != null)
			{
				// A null column returns null without scanning; otherwise the first column group
				// whose HasColumn accepts the column is returned, or null if none does.
				return ColumnGroups.Where(g => g.HasColumn(column)).FirstOrDefault();
			}
			return null;
		}

        /// <summary>
        /// Resolution order is the recorded state of this group, keyed by the expander's
        /// DataContext, then the last mass action, then defaultValue; for example, after
        /// CollapseAllGroups with no per-group record the result is false whatever the default.
        /// </summary>
        internal bool IsGroupExpanded(ExtendedDataGridExpander item, bool defaultValue)
        {
            // D'abord, on regarde si on a enregistre un etat pour cet element
            ExpandedUnitAction specificStateOfGroup;
            bool res = defaultValue;
            // Per-group records only exist when RegisterItemExpandedState stored them, which
            // requires virtualization and content scrolling.
            bool isExpandSpecificStateOfGroupDefined = _specificStatesOfGroups.TryGetValue(item.DataContext, out specificStateOfGroup);
            if (isExpandSpecificStateOfGroupDefined)
            {
                // Dans un etat specifique de l'element trouve, on prend l'info de l'etat de l'element
                res = specificStateOfGroup._isExpanded;
            }
            else
            {
                // Si non, on regarde si l'action de masse a deja defini une action
                bool? actionIsExpanded = FindExpandedStateOnMassAction();
                if (actionIsExpanded.HasValue)
                {
                    // Si l'action de masse a deja defini une action, on prend cette action
                    res = actionIsExpanded.Value;
                }
            }
            return res;
        }

	    /// <summary>
	    /// Returns null when no expand-all or collapse-all has run yet, letting IsGroupExpanded
	    /// fall back to its default value.
	    /// </summary>
	    private bool? FindExpandedStateOnMassAction()
        {
            bool? actionIsExpanded;
            if (_massGroupAction != null)
            {
                actionIsExpanded = (bool)_massGroupAction._isExpandingNodes;
            }
            else
            {
                actionIsExpanded = null;
            }
            return actionIsExpanded;
        }

        /// <summary>
        /// Changes reported while a mass action runs are ignored so they cannot override the mass
        /// action state.
        /// </summary>
        internal void RegisterItemExpandedState(object source, bool isExpanded)
        {
            if (!this.isMassActionExecuting)
            {
                // A per-group state is stored only when row or column virtualization is on and the
                // internal scroll viewer exists and scrolls by content; in any other case nothing
                // is recorded.
                if ((this.EnableRowVirtualization || this.EnableColumnVirtualization) && InternalScrollViewer != null)
                {
                    if (this.InternalScrollViewer.CanContentScroll)
                    {
                        ExpandedUnitAction previousState;
                        // An existing record is removed before adding, because Dictionary.Add
                        // throws on a duplicate key; the new record replaces the old one.
                        if (_specificStatesOfGroups.TryGetValue(source, out previousState))
                        {
                            _specificStatesOfGroups.Remove(source);

                        }
                        _specificStatesOfGroups.Add(source, new ExpandedUnitAction(isExpanded, false));
                    }
                }
            }
         }

        internal bool IsGroupsExpansionStateCanBeModified()
        {
            return !this.isMassActionExecuting;
        }

        /// <summary>
        /// After expanding, the selected item is scrolled into view, since expansion can move its
        /// row.
        /// </summary>
        public void ExpandAllGroups()
        {
            AllGroupsAction(true);
            ScrollIntoSelectedItem();
        }

        public void CollapseAllGroups()
        {
            AllGroupsAction(false);
        }

        /// <summary>
        /// Clears every per-group record so the new mass action becomes the only source of state
        /// for groups without a fresh record.
        /// </summary>
        private void AllGroupsAction(bool isExpand)
        {
            this.isMassActionExecuting = true;
            try
            {
                _specificStatesOfGroups.Clear();
                this._massGroupAction = new ExpandedMassAction(isExpand);
                ApplyExpandedStateOnAllDisplayedExpanders(isExpand);
            }
            finally
            {
                // The flag is reset through the dispatcher at Loaded priority instead of inline,
                // so expander changes produced by the queued layout and binding work that follows
                // the mass action are still ignored by RegisterItemExpandedState.
                this.Dispatcher.BeginInvoke((System.Action)(() => { this.isMassActionExecuting = false; }), DispatcherPriority.Loaded);
            }
        }

	    /// <summary>
	    /// Acts only on expanders that have registered and are still alive; groups without a live
	    /// expander get their state later through IsGroupExpanded and the stored mass action.
	    /// </summary>
	    private void ApplyExpandedStateOnAllDisplayedExpanders(bool isExpand)
        {
            if (_expanders != null)
            {
                // Iterates backwards so RemoveAt on a dead reference does not shift the entries
                // still to be visited.
                for (int i = _expanders.Count - 1; i >= 0; i--)
                {
                    WeakReference reference = _expanders[i];
                    // Cast item to Expander and check if it is alive otherwise remove the item.
                    if (!(reference.Target is ExtendedDataGridExpander expander))
                    {
                        _expanders.RemoveAt(i);
                    }
                    else
                    {
                        // Expanders not yet bound to a CollectionViewGroup are left untouched.
                        if (expander.CollectionViewGroup != null)
                        {
                            expander.DoActionOnGroup(isExpand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the user filters and disables user filtering.
        /// </summary>
        public void DisableUserFilters()
        {
            // Keeps each column's parameter but marks it inactive, then the shared helper
            // reapplies the filters once.
            this.ApplyOnEachFilterColumn(delegate(IExtendedDataGridColumnWithParam colWithParam)
            {
                colWithParam.ColumnParam.IsActive = false;
            });
        }

        /// <summary>
        /// Clears user filters
        /// </summary>
        private void ClearUserFilters()
        {
            // Replaces each column parameter with a freshly initialised one rather than just
            // deactivating it.
            this.ApplyOnEachFilterColumn(delegate(IExtendedDataGridColumnWithParam colWithParam)
            {
                colWithParam.ColumnParam = null;
                colWithParam.InitializeColumnParam();
            });
        }

        /// <summary>
        /// Only columns that implement IExtendedDataGridColumnWithParam and already have a
        /// parameter receive the action; the filter is then reapplied once for all columns, even if
        /// no column matched.
        /// </summary>
        private void ApplyOnEachFilterColumn(Action<IExtendedDataGridColumnWithParam> action)
        {
            IExtendedDataGridColumnWithParam columnWithParam = null;
            foreach (DataGridColumn column in this.Columns)
            {
                columnWithParam = column as IExtendedDataGridColumnWithParam;
                if (columnWithParam != null && columnWithParam.ColumnParam != null)
                {
                    action(columnWithParam);
                }
            }
            // Reapplying here means callers never need a separate refresh after changing column
            // parameters through this helper.
            this.ApplyColumnParamFilter();
        }

        void IComponentFunction.SetDefaultState()
        {
        }

        /// <summary>
        /// Methode de mise à jour de la visibilité selon les droits
        /// </summary>
        /// <param name="rightType">Type de droit appliqué</param>
        void IComponentFunction.UpdatedVisualRights(RightType rightType)
        {
            // Any right other than RightType.All makes the grid read-only.
            this.IsReadOnly = rightType != RightType.All;
            if (InternalScrollViewer != null)
            {
                FrameworkElement dataPresenter = InternalScrollViewer.Content as FrameworkElement;
                if (dataPresenter != null)
                {
                    // SelectionMode is coerced again only once the template is applied and the
                    // scroll viewer content is a FrameworkElement.
                    this.CoerceValue(SelectionModeProperty);
                }
            }
        }
        /// <summary>
        /// En bloquant le function manager, on empêche l'accessibilité du composant, mais pas sa visibilité.
        /// </summary>
        Visibility IComponentFunction.Visibility
        {
            get { return Visibility; }
            set { Visibility = value; }
        }

        /// <summary>
        /// Détermine l'index de la première colonne que l'on peut placer en mode édition, ou nouvelle ligne.
        /// Seul les index de colonnes nécessitant d'être en mode édition sont concernés.
        /// </summary>
        /// <returns>
        /// Retourne l'indexe -1 si aucune colonne ne sera girée en mode édition, sinon retourne l'index de la première colonne de la liste. 
        /// </returns>
        protected override int GetIndexFirstFocusableColumn()
        {
            // Walks Columns in collection order, skipping hidden columns and frozen columns marked
            // IsFrozenReadOnly; for example, a hidden column, then a frozen read-only column, then
            // a normal one gives 2, and a grid whose columns are all skipped gives -1.
            bool colFound = false;
            int index = 0;
            foreach (DataGridColumn column in this.Columns)
            {
                if (!column.IsVisible)
                {
                    index++;
                }
                else
                {
                    IExtendedDataGridColumn extendedColumn = column as IExtendedDataGridColumn;
                    if (extendedColumn != null && column.IsFrozen && extendedColumn.IsFrozenReadOnly)
                    {
                        index++;
                        continue;
                    }
                    else
                    {
                        colFound = true;
                        break;
                    }
                }
            }

            if (colFound)
            {
                return index;
            }

            return -1;
        }

	    internal DataGridRow GetDataGridRow(int index)
	    {
			return ExtendedDataGridUtils.GetRow(this, index);
		}

		internal DataGridRow GetDataGridRow(object item)
		{
			return ExtendedDataGridUtils.GetRow(this, item);
		}

		/// <summary>
		/// Adds a row only when the items source implements IListViewBase; any other source is left
		/// unchanged.
		/// </summary>
		internal void AddNewLine()
		{
			IListViewBase view = this.ItemsSource as IListViewBase;
			if (view != null)
			{
				view.Add();
			}
		}

		#region Filtre Param

		/// <summary>
		/// Applique les filtres sur les colonnes disposants d'un paramètre.
		/// </summary>
		internal void ApplyColumnParamFilter()
		{
			// The flag marks the whole operation and is cleared in finally, so it is reset even if
			// building the predicate or refreshing throws.
			_isApplyingColumnParamFilter = true;
			try
			{
				// Filtering only reaches sources implementing IFilteredColumnSource; with any
				// other source the predicate is not applied, but the event is still raised.
				var extCol = this.ItemsSource as IFilteredColumnSource;
                if (extCol != null)
                {
                    extCol.ColumnFilter = this.GetColumnsPredicate();
                    // Before the grid is loaded the predicate is only stored; the refresh that
                    // applies it is skipped.
                    if (this.IsLoaded)
                    {
                        extCol.Refresh();
                    }
                }
				OnColumnFilterCommandExecuted();
			}
			finally
			{
				_isApplyingColumnParamFilter = false;
			}
		}

		/// <summary>
		/// Retourne les prédicats liés aux filtres.
		/// </summary>
        /// <param name="columnsToExclude">A ne pas appliquer</param>
		internal Predicate<object> GetColumnsPredicate(IList<DataGridColumn> columnsToExclude = null)
		{
			List<Predicate<object>> predicates = new List<Predicate<object>>();
			IExtendedDataGridColumnWithParam extCol = null;
            // Excluded columns are removed first, then columns that are IFilterableColumn with
            // CanUserFilter false are dropped; columns not implementing IFilterableColumn are
            // kept.
            var columns = (columnsToExclude != null ? this.Columns.Except(columnsToExclude) : this.Columns)
                .Where(column =>
                {
                    var f = column as IFilterableColumn;
                    return f == null || f.CanUserFilter;
                });
            foreach (DataGridColumn column in columns)
			{
				extCol = column as IExtendedDataGridColumnWithParam;
				if (extCol != null && extCol.ColumnParam != null)
				{
					// A column parameter that returns a null predicate adds no condition for its
					// column.
					Predicate<object> predicate = extCol.ColumnParam.GetFilterPredicate();
					if (predicate != null)
					{
						predicates.Add(predicate);
					}
				}
			}

			// The returned predicate is the AND of the collected predicates and stops at the first
			// one that fails; with no predicates every item passes, and with two predicates an
			// item passing the first but failing the second is rejected.
			return delegate(object item)
			{
				if (predicates == null)
				{
					return true;
				}
				foreach (Predicate<object> predicate in predicates)
				{
					if (predicate != null && !predicate(item))
					{
						return false;
					}
				}
				return true;
			};
		}

        #endregion

        #region ContextMEnu

	    /// <summary>
	    /// Adds the expand-all and collapse-all entries to the internal context menu; each entry's
	    /// right comes from a binding to FunctionManager.OverrideRightTypeProperty.
	    /// </summary>
	    internal virtual void BuildContextualActionsOfMyOwn()
	    {
			Lanlavik.Windows.Input.Action openGroup = new Lanlavik.Windows.Input.Action()
			{
				Header = FrameworkResources.Instance.GetString("Controls.ExpandAllGroups"),
				Command = this.ExpandAllGroupsCommand,
				Uid = "x_iActionDG_1"
			};
            // The expand-all right combines ActionsOnGroupsRightType and CanOpenAllGroups through
            // the converter, while collapse-all below depends only on ActionsOnGroupsRightType.
            MultiBinding binding = new MultiBinding();
            binding.Converter = new ExtendedDataGridOpenAllGroupsConverter();
            binding.Bindings.Add(new Binding("ActionsOnGroupsRightType") { Source = this });
            binding.Bindings.Add(new Binding("CanOpenAllGroups") { Source = this });
            BindingOperations.SetBinding(openGroup, FunctionManager.OverrideRightTypeProperty, binding);
			_contextMenuInternal.Items.Add(openGroup);

			Lanlavik.Windows.Input.Action closeGroup = new Lanlavik.Windows.Input.Action()
			{
				Header = FrameworkResources.Instance.GetString("Controls.CollapseAllGroups"),
				Command  = this.CollapseAllGroupsCommand,
                Uid = "x_iActionDG_2"
			};
			BindingOperations.SetBinding(closeGroup, FunctionManager.OverrideRightTypeProperty, new Binding("ActionsOnGroupsRightType") { Source = this });
			_contextMenuInternal.Items.Add(closeGroup);
	    }

	    /// <summary>
	    /// Builds at most once until the builder is reset; the builder receives the current
	    /// ContextMenu and ContextMenuInternal, and its result replaces ContextMenu.
	    /// </summary>
	    internal void CheckBuildContextMenu()
        {
            if (_contextualMenuBuilder.HasAlreadyBuild())
            {
                return;
            }

            this.ContextMenu = _contextualMenuBuilder.BuildContextMenu(this.ContextMenu, this.ContextMenuInternal);
        }

        void IContextMenuInternal.CheckBuildContextMenu()
	    {
	        this.CheckBuildContextMenu();
	    }

        #endregion

        #endregion

        /// <summary>
        /// Coalesces repeated calls: a pending invalidation is aborted and one new operation is
        /// queued at Render priority, so a burst of calls invalidates the rows once.
        /// </summary>
        internal void InvalidateRows()
        {
            if (_invalidateRowsDispatcher != null)
            {
                _invalidateRowsDispatcher.Abort();
            }
            // The pending operation clears its own reference before running, so a later call does
            // not try to abort an operation that has already run.
            _invalidateRowsDispatcher = Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() =>
            {
                _invalidateRowsDispatcher = null;
                ExtendedDataGridUtils.InvalidateRows(this);
            }), DispatcherPriority.Render);
        }

        /// <summary>
        /// Created on first access; every change to this collection rebuilds InternalActions.
        /// </summary>
        public ObservableCollection<ActionBase> Actions
        {
            get
            {
                if (_actions == null)
                {
                    _actions = new ObservableCollection<ActionBase>();
                    _actions.CollectionChanged += new NotifyCollectionChangedEventHandler(_actions_CollectionChanged);
                }
                return _actions;
            }
        }

        private void _actions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.BuildInternalActions();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ObservableCollection<ActionBase> InternalActions
        {
            get
            {
                if (_internalActions == null)
                {
                    _internalActions = new ObservableCollection<ActionBase>();
                }
                return _internalActions;
            }
        }

        /// <summary>
        /// Clears and refills the list each time, so it holds no duplicates; the order is the
        /// settings action, then the caption action, then the user actions.
        /// </summary>
        private void BuildInternalActions()
        {
            this.InternalActions.Clear();

            // The settings action is shown only when ColumnsSettingsVisibility is Visible.
            if (this.ColumnsSettingsVisibility == Visibility.Visible)
            {
                this.InternalActions.Add(this.SettingAction);
            }

            // IsCaptionVisible is nullable, and both null and false leave the caption action out.
            if (this.IsCaptionVisible.HasValue && this.IsCaptionVisible.Value)
            {
                this.InternalActions.Add(this.CaptionAction);
            }

            foreach (ActionBase action in this.Actions)
            {
                this.InternalActions.Add(action);
            }
        }

        /// <summary>
        /// Created once and then reused, so each rebuild of InternalActions adds the same instance.
        /// </summary>
        private Action SettingAction
        {
            get
            {
                if (this._settingAction == null)
                {
                    this._settingAction = new Action
                                              {
                                                  Icon = ThemeHelper.FindResource("Icone-3D0B383"),
                                                  Command = this.OpenSettingCommand,
                                                  Name = SettingActionName
                                              };
                    this._settingAction.Header = FrameworkResources.Instance.GetString("//ExtendedDataGrid.ColumnSettingLabel");
                }

                return this._settingAction;
            }
        }

        private Action CaptionAction
        {
            get
            {
                if (this._captionAction == null)
                {
                    this._captionAction = new Action
                    {
                        Icon = ThemeHelper.FindResource("IconeLegende"),
                        Header = FrameworkResources.Instance.GetString("//ExtendedDataGrid.CaptionLabel"),
                        Command = this.OpenCaptionCommand,
                    };
                }
                return this._captionAction;
            }
        }

        internal DelegateCommand OpenCaptionCommand
        {
            get
            {
                if (this._openCaptionCommand == null)
                {
                    this._openCaptionCommand = new DelegateCommand(this.OpenCaptionCommand_Executed);
                }
                return this._openCaptionCommand;
            }
        }

        /// <summary>
        /// Looks up the bOpenSetting toggle button in the internal scroll viewer template; if it is
        /// found, it is unchecked and the caption popup opens from it, and if it is not found
        /// nothing happens.
        /// </summary>
        private void OpenCaptionCommand_Executed(object obj)
        {
            var button = this.InternalScrollViewer.Template.FindName("bOpenSetting", this.InternalScrollViewer) as ExtendedDataGridSettingToggleButton;

            if (button != null)
            {
                button.IsChecked = false;

                ExtendedDataGridCaptionControl.ShowPopup(button, this);
            }
        }

        #region Gestion des focus de cellule

	    internal bool NeedFocusInFirstCell
	    {
		    get
		    {
			    return _needFocusInFirstCell;
		    }
		    set
		    {
			    _needFocusInFirstCell = value;
		    }
	    }
        #endregion

		/// <summary>
		/// Retourne le nombre d'item présent sans prendre en compte l'item placeholder (nouvelle ligne)
		/// </summary>
		internal int CountItemsWithoutPlaceHolder()
		{
			// Items.Count includes the new-row placeholder when one is shown; for example, 11
			// items with the placeholder present give 10.
			int nbItems = this.Items.Count;
			if (this.ItemsFast.Contains(System.Windows.Data.CollectionView.NewItemPlaceholder))
				nbItems--;

			return nbItems;
		}

		#region ReadOnlyBackground

		/// <summary>
		/// Property which specifies cell's background color when datagrid is active but its row is in read-only mode.
		/// </summary>
		public Brush ReadOnlyBackgroundColor
		{
			get { return (Brush)GetValue(ReadOnlyBackgroundColorProperty); }
			set { SetValue(ReadOnlyBackgroundColorProperty, value); }
		}

		#endregion

        /// <summary>
        /// Flag values combine, for example Above | Left = 5; Over is 0, so it means that no other
        /// flag is set rather than being a bit of its own.
        /// </summary>
        [Flags()]
        private enum RelativeMousePositions
        {
            Over = 0,
            Above = 1,
            Below = 2,
            Left = 4,
            Right = 8
        }

        /// <summary>
        /// Retourne un itérateur sur l'ensemble des colonnes du datagrid.
        /// </summary>
	    private IEnumerable<DataGridColumn> DataGridColumns
	    {
	        // Yields columns in display order by looking up each display index from 0 to
	        // Columns.Count - 1, rather than in the order of the Columns collection.
	        get
	        {
	            for (var i = 0; i < Columns.Count; i++)
	            {
	                yield return GetColumnByDisplayIndex(i);
	            }
	        }
        }
    }
}
