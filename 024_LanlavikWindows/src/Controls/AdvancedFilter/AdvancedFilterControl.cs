/*
 * Lets the user edit a filter held as a list of FilterElementView rows, where each row carries
 * either a single condition (Filter) or a parenthesised group (Group) whose Filters list holds
 * further rows. Assigning the Filter property subscribes this control to property and collection
 * changes at every nesting level. Relevant changes recompute the read-only FilterExpression text
 * through FilterLiteralExpressionAdapter. Commands add or delete rows, append a group joined by
 * Or, delete the following group, erase everything and pick extra fields. Services are resolved
 * through InstanceFor, which uses the context of the nearest IObjectProviderOwner found above the
 * control, or else a private ObjectContext.
 */
namespace Lanlavik.Windows.Controls.AdvancedFilter
{
  #region Using Directives

  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Documents;
  using Lanlavik.Windows.Lookups.Internal;
  using Lanlavik.ComponentModel;
  using Lanlavik.Data;
  using Lanlavik.Data.AdvancedFilter;
  using Lanlavik.Windows.Data;
  using Lanlavik.Windows.Lookups;
  using Lanlavik.Windows.Input;
  using System.Collections.Specialized;
  using Lanlavik.Rights;

  #endregion

	// Avant de régler quelque chose ici, assurez-vous de bien comprendre toutes les pièces du puzzle. Reportez-vous à la documentation «Lookups et UILookup».
	public partial class AdvancedFilterControl : UIControl, IObjectProviderOwner, INotifyPropertyChanged
	{
		/// <summary>
		/// Each command field below stays null until its property is first read; it is then created
		/// and reused, so every binding to the same property shares one instance.
		/// </summary>
		private UIDelegateCommand _deleteFilterElementCommand;
		private UIDelegateCommand _addFilterElementCommand;
		private DelegateCommand _EraseFilterCommand;
		private DelegateCommand _OtherFieldsCommand;
		private UIDelegateCommand _AddGroupCommand;
		private DelegateCommand _deleteNextGroupCommand;
		/// <summary>
		/// Cached result of the EditableModule ancestor search; it may stay null when no owner is
		/// found.
		/// </summary>
		private IObjectProviderOwner _editableModule;
		/// <summary>
		/// Set once the ancestor search has run, whether or not it found anything, so the search is
		/// never repeated.
		/// </summary>
		private bool _editableModuleInitialized;
		/// <summary>
		/// Fallback context, used only when EditableModule is null.
		/// </summary>
		private ObjectContext _context;

		/// <summary>
		/// Every FilterElementView, at any nesting depth, that NotifyPropertyChanged is attached
		/// to, so UnplugListViewOfFilterElementViews can detach all of them without walking the
		/// tree again. Condition views are not stored here; they are reached through their row.
		/// </summary>
		private List<INotifyPropertyChanged> _itemsPropertyChanged = new List<INotifyPropertyChanged>();

		/// <summary>
		/// Maps a condition view to its criterion lookup while this control waits for the view's
		/// CriterionRightType to become WRITING. Being a key also guards against subscribing twice
		/// to the same view.
		/// </summary>
		private Dictionary<FilterView, Lookup> _filterViewEventPropertyChangedRegistered = new Dictionary<FilterView,Lookup>();

		/// <summary>
		/// Constructeur de <see cref="AdvancedFilterControl"/>.
		/// </summary>
		public AdvancedFilterControl()
		{
			this.InitializeComponent();
			// Created after InitializeComponent; InstanceFor falls back to it when no owning
			// module is found above the control.
			_context = new ObjectContext(this);
		}

		#region ViewModel

		/// <summary>
		/// Root list of the filter; Filter_Changed moves the event subscriptions from the old list
		/// to the new one.
		/// </summary>
		public static readonly DependencyProperty FilterProperty = DependencyProperty.Register("Filter", typeof(ListView<FilterElementView>), typeof(AdvancedFilterControl),
			new FrameworkPropertyMetadata((ListView<FilterElementView>)null, Filter_Changed));

		/// <summary>
		/// Données du contrôle.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "La liste doit conserver son Set")]
		public ListView<FilterElementView> Filter
		{
			get { return (ListView<FilterElementView>)GetValue(FilterProperty); }
			set { SetValue(FilterProperty, value); }
		}

		/// <summary>
		/// Runs on every new reference assigned to Filter: it detaches from the old list, seeds an
		/// empty list, then attaches to the new one and refreshes the expression.
		/// </summary>
		static void Filter_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (e.OldValue != null)
			{
				(d as AdvancedFilterControl).UnplugListViewOfFilterElementViews(e.OldValue);
			}

			ListView<FilterElementView> filterElements = e.NewValue as ListView<FilterElementView>;

			if (filterElements != null)
			{
				// An empty list gets one empty group, so there is always a first row; IsRemovable
				// never lets that row of the main filter be deleted. This changes the caller's
				// list.
				if (filterElements.Count == 0)
				{
					filterElements.AddEntity(AdvancedFilterHelper.GenerateEmptyGroup());
				}

				(d as AdvancedFilterControl).PlugListViewOfFilterElementViews(filterElements);
			}
		}

		/// <summary>
		/// Its change callback runs only when a new list reference is assigned, not when items are
		/// added to the current list.
		/// </summary>
		public static readonly DependencyProperty AllowedFieldsProperty = DependencyProperty.Register("AllowedFields",
			typeof(List<FilterField>), typeof(AdvancedFilterControl),
			new FrameworkPropertyMetadata((List<FilterField>)null, AllowedFieldsProperty_Changed));

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "La liste doit conserver son Set")]
		public List<FilterField> AllowedFields
		{
			get { return (List<FilterField>)GetValue(AllowedFieldsProperty); }
			set { SetValue(AllowedFieldsProperty, value); }
		}

		/// <summary>
		/// Replaces the FilterFieldBusinessDataProvider cache with the new list (emptied, then
		/// refilled); assigning null leaves the cache unchanged.
		/// </summary>
		static void AllowedFieldsProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != null)
			{
				AdvancedFilterControl advancedFilter = (d as AdvancedFilterControl);
				advancedFilter.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).CacheEmpty();
				advancedFilter.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).AddRange(e.NewValue as List<FilterField>);
			}
		}

		/// <summary>
		/// Only this class and its assembly hold the key, so FilterExpression can be set only
		/// through MajFilterExpression.
		/// </summary>
		internal static readonly DependencyPropertyKey FilterExpressionPropertyKey = DependencyProperty.RegisterReadOnly("FilterExpression",
			typeof(string), typeof(AdvancedFilterControl), new PropertyMetadata());

		public static readonly DependencyProperty FilterExpressionProperty = FilterExpressionPropertyKey.DependencyProperty;

		public string FilterExpression
		{
			get { return (string)GetValue(FilterExpressionProperty); }
		}

		/// <summary>
		/// The property is registered under the name "EnableEraseButton" and defaults to true.
		/// </summary>
		public static readonly DependencyProperty DisableEraseButtonProperty = DependencyProperty.Register("EnableEraseButton",
			typeof(bool), typeof(AdvancedFilterControl),
			new FrameworkPropertyMetadata(true));

		/// <summary>
		/// The setter also raises this control's own PropertyChanged. WPF bindings and styles write
		/// the dependency property directly, so in that case only the dependency property
		/// notification fires; the same holds for the setters below.
		/// </summary>
		public bool EnableEraseButton
		{
			get { return (bool)GetValue(DisableEraseButtonProperty); }
			set
			{
				SetValue(DisableEraseButtonProperty, value);
				RaisePropertyChanged("EnableEraseButton");
			}
		}

		public static readonly DependencyProperty EnableMultiGroupsProperty = DependencyProperty.Register("EnableMultiGroups",
			typeof(bool), typeof(AdvancedFilterControl),
			new FrameworkPropertyMetadata(true));

		public bool EnableMultiGroups
		{
			get { return (bool)GetValue(EnableMultiGroupsProperty); }
			set
			{
				SetValue(EnableMultiGroupsProperty, value);
				RaisePropertyChanged("EnableMultiGroups");
			}
		}

		/// <summary>
		/// Defaults to null, and null makes OtherFieldsCommand open the modal field lookup instead
		/// of invoking this delegate.
		/// </summary>
		public static readonly DependencyProperty OtherFieldsChoiceProperty = DependencyProperty.Register("OtherFieldsChoice",
			typeof(OtherFieldsChoice), typeof(AdvancedFilterControl),
			new FrameworkPropertyMetadata(null));

		public OtherFieldsChoice OtherFieldsChoice
		{
			get { return (OtherFieldsChoice)GetValue(OtherFieldsChoiceProperty); }
			set
			{
				SetValue(OtherFieldsChoiceProperty, value);
				RaisePropertyChanged("OtherFieldsChoice");
			}
		}

		public static readonly DependencyProperty IsOtherFieldsVisibleProperty = DependencyProperty.Register("IsOtherFieldsVisible",
			typeof(bool), typeof(AdvancedFilterControl),
			new FrameworkPropertyMetadata(true));

		public bool IsOtherFieldsVisible
		{
			get { return (bool)GetValue(IsOtherFieldsVisibleProperty); }
			set
			{
				SetValue(IsOtherFieldsVisibleProperty, value);
				RaisePropertyChanged("IsOtherFieldsVisible");
			}
		}

		/// <summary>
		/// Passed on to the field lookup parameters by both FilterFieldLookup_InitializeCombo and
		/// FilterFieldLookup_InitializeModal.
		/// </summary>
		public static readonly DependencyProperty UseDefaultSortingOnFilterFieldsProperty = DependencyProperty.Register("UseDefaultSortingOnFilterFields",
			typeof(bool), typeof(AdvancedFilterControl),
			new FrameworkPropertyMetadata(true));

		public bool UseDefaultSortingOnFilterFields
		{
			get { return (bool)GetValue(UseDefaultSortingOnFilterFieldsProperty); }
			set
			{
				SetValue(UseDefaultSortingOnFilterFieldsProperty, value);
				RaisePropertyChanged("UseDefaultSortingOnFilterFields");
			}
		}

		#endregion

		#region FilterField

		/// <summary>
		/// Finds the field lookup module registered for the loaded Lookup and subscribes to its
		/// Initialize event, so the lookup's parameters are filled from this control; it then
		/// scrolls the lookup into view.
		/// </summary>
		private void FilterFieldLookup_Loaded(object sender, RoutedEventArgs e)
		{
			var currentLookup = sender as Lookup;

			if (currentLookup != null)
			{
				var filterLookupModule = FilterFieldsLookupModule.LookupEvents[sender as Lookup];
				filterLookupModule.Initialize += new EventHandler<InitializeLookupModuleEventArgs<FilterFieldsLookupParams>>(FilterFieldLookup_InitializeCombo);
				currentLookup.BringIntoView();
			}
		}

		/// <summary>
		/// Gives the field combo only the AllowedFields entries with IsComboField set.
		/// AllowedFields must be non-null here, because LINQ throws on a null source.
		/// </summary>
		private void FilterFieldLookup_InitializeCombo(object sender, InitializeLookupModuleEventArgs<FilterFieldsLookupParams> e)
		{
			var response = from fields in AllowedFields
						   where fields.IsComboField
						   select fields;
			e.Params.AllowedFields = new List<FilterField>(response);
			e.Params.IsOtherFieldsVisible = this.IsOtherFieldsVisible;
			e.Params.UseDefaultSortingOnFilterFields = this.UseDefaultSortingOnFilterFields;
		}

		#endregion

		#region Criterion

		/// <summary>
		/// Subscribes to the criterion lookup module's Initialize event for the loaded Lookup, with
		/// no null check on the cast.
		/// </summary>
		private void CriterionLookup_Loaded(object sender, RoutedEventArgs e)
		{
			var criterionLookupModule = CriterionLookupModule.LookupEvents[sender as Lookup];
			criterionLookupModule.Initialize += new EventHandler<InitializeLookupModuleEventArgs<CriterionLookupParams>>(CriterionLookup_Initialize);
		}

		/// <summary>
		/// The sender is the condition view being edited. Its FilterFieldId (null is treated as an
		/// empty string) is resolved to a FilterField, and the criteria offered are narrowed to
		/// those allowed for that field; an unknown id leaves the criteria untouched.
		/// </summary>
		private void CriterionLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CriterionLookupParams> e)
		{
			var filterView = sender as FilterView;

			if (filterView != null)
			{
				FilterField filterField = this.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(filterView.FilterFieldId ?? string.Empty);
				if (filterField != null)
				{
					e.Params.AllowedCriteria = FilterFieldHelper.GetAllowedCriteria(filterField);
				}
				// When the event comes from a LookupManagerBase whose control is a Lookup, the
				// view is watched once for CriterionRightType so that lookup can receive focus
				// later.
				var manager = e.EventProvider as LookupManagerBase;
				if (manager != null)
				{
					var lookup = manager.Control as Lookup;
					if (!_filterViewEventPropertyChangedRegistered.ContainsKey(filterView) && lookup != null)
					{
						filterView.PropertyChanged += new PropertyChangedEventHandler(MyFilterView_PropertyChanged);
						_filterViewEventPropertyChangedRegistered.Add(filterView, lookup);
					}
				}
			}
		}

		/// <summary>
		/// Acts only on a CriterionRightType change to WRITING for a registered view. It queues
		/// focus on the matching lookup, then removes both the subscription and the dictionary
		/// entry, so focus is given once per registration.
		/// </summary>
		private void MyFilterView_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CriterionRightType")
			{
				var filterView = sender as FilterView;

				if (filterView != null && filterView.CriterionRightType == RightType.WRITING && _filterViewEventPropertyChangedRegistered.ContainsKey(filterView))
				{
					Lookup lookup = _filterViewEventPropertyChangedRegistered[filterView];
					FrameworkElement fe = lookup as FrameworkElement;
					if (fe != null)
					{
						// Focus is queued at Loaded priority rather than set at once, so it runs
						// after the dispatcher has processed pending layout work; the lookup is
						// passed as FocusAction's argument.
						fe.Dispatcher.BeginInvoke(FocusAction, System.Windows.Threading.DispatcherPriority.Loaded, lookup);
					}
					// A new delegate over the same instance method compares equal to the one added
					// earlier, so this does remove the existing subscription.
					filterView.PropertyChanged -= new PropertyChangedEventHandler(MyFilterView_PropertyChanged);
					_filterViewEventPropertyChangedRegistered.Remove(filterView);
				}
			}
		}
		#endregion

		#region DeleteFilterCommand

		/// <summary>
		/// Obtient la commande permettant de supprimer un filtre.
		/// </summary>
		/// <remarks>
		/// Le paramètre attendu est un <see cref="FilterElementView"/> (le paramètre est celui de la ligne du filtre où se place la commande).
		/// </remarks>
		public UIDelegateCommand DeleteFilterElementCommand
		{
			get
			{
				if (_deleteFilterElementCommand == null)
				{
					_deleteFilterElementCommand = new UIDelegateCommand("DeleteFilterElementCommand", typeof(AdvancedFilterControl), new Action<object>(DeleteFilterCommand_Execute), new Func<object, bool>(DeleteFilterCommand_CanExecute));
				}
				return _deleteFilterElementCommand;
			}
		}

		/// <summary>
		/// Méthode d'exécution de la commande <see cref="DeleteFilterElementCommand"/>.
		/// </summary>
		/// <param name="parameter">Paramètre de la commande.</param>
		private void DeleteFilterCommand_Execute(object parameter)
		{
			this.RemoveElementFilter(parameter as FilterElementView);
		}

		/// <summary>
		/// Méthode de validation de la commande <see cref="DeleteFilterElementCommand"/>.
		/// </summary>
		/// <param name="parameter">Paramètre de la commande.</param>
		/// <returns><c>true</c> si la commande peut s'exécuter.</returns>
		private bool DeleteFilterCommand_CanExecute(object parameter)
		{
			return this.IsRemovable(parameter as FilterElementView);
		}


		/// <summary>
		/// Changes only rows that belong to a nested list, not to the main Filter list. Removing a
		/// row other than the last is a plain removal. Removing the last row also reloads the view
		/// from the owning group's UpdatingEntity.Filters after RemoveUnnecessaryOperators has
		/// processed them. A list emptied this way gets one fresh empty condition. The expression
		/// is refreshed in every case, including a null argument.
		/// </summary>
		private void RemoveElementFilter(FilterElementView filterElementView)
		{
			if (filterElementView != null)
			{
				ListView<FilterElementView> filtersView = filterElementView.Owner as ListView<FilterElementView>;

				// le filtre à supprimer n'appartient pas au filtre principal
				if (filtersView != this.Filter)
				{
					if (filterElementView != filtersView[filtersView.Count -1])
					{
						filtersView.Remove(filterElementView);
					}
					else
					{
						filtersView.Remove(filterElementView);
						var editableEntityAdapterBase = filtersView.Owner as EditableAdapterBase<FilterGroup>;

						if (editableEntityAdapterBase != null)
						{
							List<FilterElement> listTmp = editableEntityAdapterBase.UpdatingEntity.Filters;
							AdvancedFilterHelper.RemoveUnnecessaryOperators(listTmp);
							filtersView.SetValues(listTmp, true);
						}
					}
					if (filtersView.Count == 0)
					{
						filtersView.AddEntity(new FilterElement { Filter = AdvancedFilterHelper.CreateFilter() });
					}
				}
			}
			this.MajFilterExpression();
		}
		/// <summary>
		/// Vérifie l'état du bouton <see cref="DeleteFilterElementCommand"/>.
		/// </summary>
		/// <param name="filterElementView">Element à supprimer.</param>
		/// <returns><c>True</c> si l'etat est autorisé.</returns>
		private bool IsRemovable(FilterElementView filterElementView)
		{
			bool isRemovable = false;

			if (filterElementView != null)
			{
				ListView<FilterElementView> filtersView = filterElementView.Owner as ListView<FilterElementView>;

				if (filtersView != null)
				{
					int pos = filtersView.IndexOf(filterElementView);

					// La première ligne du filtre principal ne peut pas être supprimée
					if (pos == 0 && filtersView == this.Filter)
					{
						isRemovable = false;
					}
					else
					{
                        isRemovable = true;
					}
				}
			}

			return isRemovable;
		}

		#endregion

		#region AddFilterElementCommand

		/// <summary>
		/// Obtient la commande permettant d'ajouter un critère de filtre.
		/// </summary>
		/// <remarks>
		/// Le paramètre attendu est un <see cref="FilterElementView"/> (le paramètre est celui de la ligne du filtre sur laquelle se trouve la commande).
		/// </remarks>
		public UIDelegateCommand AddFilterElementCommand
		{
			get
			{
				if (_addFilterElementCommand == null)
				{
					_addFilterElementCommand = new UIDelegateCommand("AddFilterElementCommand", typeof(AdvancedFilterControl), new Action<object>(AddFilterElementCommand_Execute), new Func<object, bool>(AddFilterElementCommand_CanExecute));
				}
				return _addFilterElementCommand;
			}
		}

		/// <summary>
		/// Méthode d'exécution de la commande <see cref="AddFilterElementCommand"/>.
		/// </summary>
		/// <param name="parameter">Paramètre de la commande.</param>
		private void AddFilterElementCommand_Execute(object parameter)
		{
			var oldFilterElementView = parameter as FilterElementView;

			if (oldFilterElementView != null)
			{
				ListView<FilterElementView> filtersView = oldFilterElementView.Owner as ListView<FilterElementView>;

				if (filtersView != null)
				{
					// on vient de valider la ligne: on notifie le changement de l'opérateur (ET)
					oldFilterElementView.BeginEdit();
					oldFilterElementView.Operator = Operator.And;
					filtersView.AddEntity(new FilterElement { Filter = AdvancedFilterHelper.CreateFilter() });
				}
			}
		}

		/// <summary>
		/// Méthode de validation de la commande <see cref="AddFilterElementCommand"/>.
		/// </summary>
		/// <param name="parameter">Paramètre de la commande.</param>
		/// <returns><c>true</c> si la commande peut s'exécuter.</returns>
		private bool AddFilterElementCommand_CanExecute(object parameter)
		{
			bool canAdd = false;
			var filterElementView = parameter as FilterElementView;

			if (filterElementView != null)
			{
				// Commande ajouter opérateur (+) active si et seulement si la ligne est validée
				if (filterElementView.IsValid())
				{
					canAdd = true;
				}
			}

			return canAdd;
		}

		#endregion

		#region EraseFilterCommand

		/// <summary>
		/// Created without a can-execute function.
		/// </summary>
		public DelegateCommand EraseFilterCommand
		{
			get
			{
				if (_EraseFilterCommand == null)
				{
					_EraseFilterCommand = new DelegateCommand("EraseFilterCommand", typeof(AdvancedFilterControl), new Action<object>(EraseFilterCommand_Execute));
				}
				return _EraseFilterCommand;
			}
		}

		/// <summary>
		/// Méthode d'execution de la commande d'effacement du filtre
		/// </summary>
		/// <param name="parameter">paramètre de la commande</param>
		private void EraseFilterCommand_Execute(object parameter)
		{
			Filter.Clear();
			Filter.AddEntity(AdvancedFilterHelper.GenerateEmptyGroup());
			this.MajFilterExpression();
		}
		#endregion

		#region OtherFieldsChoice

		public DelegateCommand OtherFieldsCommand
		{
			get
			{
				if (_OtherFieldsCommand == null)
				{
					_OtherFieldsCommand = new DelegateCommand("OtherFieldsCommand", typeof(AdvancedFilterControl), new Action<object>(OtherFieldsCommandExecuted));
				}
				return _OtherFieldsCommand;
			}
		}

		/// <summary>
		/// Méthode d'execution de la touche dans la grille permettant l'ajout des champs à la liste des champs existants
		/// </summary>
		/// <param name="parameter">paramètre de la commande</param>
		private void OtherFieldsCommandExecuted(object parameter)
		{
			if (this.OtherFieldsChoice != null)
			{
				//On ajoute le filtre à la liste des "Allowed Fields" 
				BusinessResult<FilterField> brFilterField = this.OtherFieldsChoice();

				if (brFilterField.IsSuccess)
				{
					if (brFilterField.Value != null)
					{
						// AllowedFields must be non-null here. Adding to the existing list does
						// not run AllowedFieldsProperty_Changed, which is why the provider is
						// updated on its own below.
						if (AllowedFields.Find(af => af.Id == brFilterField.Value.Id) == null)
						{
							AllowedFields.Add(brFilterField.Value);
						}
						// Everything below runs only when the command parameter is the Lookup of
						// the row.
						Lookup lookup = parameter as Lookup;
						if (lookup != null)
						{
							var filterElementView = lookup.DataContext as FilterElementView;
							if (filterElementView != null)
							{
								// The following line must be included in order that the lookup editable mode is activated after one has pressed the other fields button
								if (filterElementView.Filter != null)
								{
									filterElementView.Filter.BeginEdit();
								}
							}
							// Adds the field to the provider cache only if it is missing, so
							// GetFilterFieldFromId and the lookup can resolve the new key.
							if (this.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).GetFilterFieldFromId(brFilterField.Value.Id) == null)
							{
								this.InstanceFor<FilterFieldBusinessDataProvider>(FilterFieldBusinessDataProvider.DefaultDescription).AddRange(new List<FilterField>(new FilterField[] { brFilterField.Value }));
							}
							// Setting SelectedKey in code and then calling UpdateSource pushes the
							// new key to the row's bound property at once, before the list is
							// closed.
							lookup.SelectedKey = brFilterField.Value.Id;
							var bindExp = System.Windows.Data.BindingOperations.GetBindingExpression(lookup, Lookup.SelectedKeyProperty);
							bindExp.UpdateSource();
							// Fermeture de la LookUpList
							Lookup.CloseLookupCommand.Execute(lookup);
						}
					}
				}
			}
			else
			{
				// Sélection dans la lookup existante des champs à ajouter dans la première colonne
				LookupHelper helper = LookupHelper.CreateHelper(this);
				// A single-selection modal lookup of this kind; its parameters get only the
				// sorting flag from FilterFieldLookup_InitializeModal.
				helper.KindId = "AdvancedFilter.FilterFields";
				helper.IsMultiSelection = false;
				var filterLookupModule = FilterFieldsLookupModule.LookupEvents[helper];
				filterLookupModule.Initialize += new EventHandler<InitializeLookupModuleEventArgs<FilterFieldsLookupParams>>(FilterFieldLookup_InitializeModal);
				if (helper.ShowDialog() == DialogResult.OK)
				{
					Lookup lookup = parameter as Lookup;
					if (lookup != null)
					{
						var filterElementView = lookup.DataContext as FilterElementView;
						if (filterElementView != null)
						{
							// The following line must be included in order that the lookup editable mode is activated after one has pressed the other fields button
							if (filterElementView.Filter != null)
							{
								filterElementView.Filter.BeginEdit();
							}
						}
						// If the user confirms without a selection, the key is left unchanged, but
						// the binding is still pushed and the list closed.
						if (helper.SelectedKeys.Count > 0)
						{
							lookup.SelectedKey = helper.SelectedKeys[0];
						}
						var bindExp = System.Windows.Data.BindingOperations.GetBindingExpression(lookup, Lookup.SelectedKeyProperty);
						bindExp.UpdateSource();
						// Fermeture de la LookUpList
						Lookup.CloseLookupCommand.Execute(lookup);
					}
				}
			}
		}

		/// <summary>
		/// Unlike the combo initialiser, this sets no AllowedFields and no IsOtherFieldsVisible, so
		/// the modal lookup is not narrowed to the allowed fields.
		/// </summary>
		private void FilterFieldLookup_InitializeModal(object sender, InitializeLookupModuleEventArgs<FilterFieldsLookupParams> e)
		{
			e.Params.UseDefaultSortingOnFilterFields = this.UseDefaultSortingOnFilterFields;
		}
		#endregion

		#region AddGroupCommand

		/// <summary>
		/// Obtient la commande permettant d'ajouter un groupe de filtres (niveau parenthèse).
		/// </summary>
		/// <remarks>
		/// Le paramètre doit être la référence au <see cref="FilterElementView"/> du dernier élément du filtre
		/// </remarks>
		public UIDelegateCommand AddGroupCommand
		{
			get
			{
				if (_AddGroupCommand == null)
				{
					_AddGroupCommand = new UIDelegateCommand("AddGroupCommand", typeof(AdvancedFilterControl), new Action<object>(AddGroupCommand_Execute), new Func<object, bool>(AddGroupCommand_CanExecute));
				}
				return _AddGroupCommand;
			}
		}

		/// <summary>
		/// Méthode d'exécution de la commande <see cref="AddGroupCommand"/>.
		/// </summary>
		/// <param name="parameter">Paramètre de la commande.</param>
		private void AddGroupCommand_Execute(object parameter)
		{
			FilterElementView filterElementView = this.Filter[this.Filter.Count - 1]; //Le dernier élément du filtre pour qui l'AddGroupCommand est exécutée

			//Ajout d'un nouveau groupe vide
			this.Filter.AddEntity(AdvancedFilterHelper.GenerateEmptyGroup());

			//On passe l'opérateur à Or et on confirme l'élément. Du coup on notifie le changement de l'opérateur.
			filterElementView.BeginEdit();
			filterElementView.Operator = Operator.Or;
			// Contrairement aux autres commandes, on a pas trouvé de moyen de notifier le changement de right type depuis le onpropertychanged. Je force donc l'appel ici
			filterElementView.RaiseGroupBlocRightType();
		}

		/// <summary>
		/// Méthode de validation de la commande <see cref="AddGroupCommand"/>.
		/// </summary>
		/// <param name="parameter">Paramètre de la commande.</param>
		/// <returns><c>true</c> si la commande peut s'exécuter.</returns>
		private bool AddGroupCommand_CanExecute(object parameter)
		{
			bool canAdd = true;
			if (this.Filter != null)
			{
				if (this.Filter.Count > 0)
				{
					FilterElementView dernierFiltre = this.Filter[this.Filter.Count - 1];
					//Commande ajouter une parenthèse active si et seulement si le dernier groupe est valide
					if (dernierFiltre.Group == null || dernierFiltre.Group.Filters == null || dernierFiltre.Group != null && !dernierFiltre.IsGroupValid())
					{
						canAdd = false;
					}
				}
				else
				{
					canAdd = false;
				}
			}
			return canAdd;
		}

		#endregion

		#region DeleteNextGroupCommand

		/// <summary>
		/// Obtient la commande permettant de supprimer le groupe de filtres suivant.
		/// </summary>
		/// <remarks>
		/// Le paramètre doit être la référence au <see cref="FilterElementView"/> de la ligne du filtre où se trouve la commande.
		/// </remarks>
		public DelegateCommand DeleteNextGroupCommand
		{
			get
			{
				if (_deleteNextGroupCommand == null)
				{
					_deleteNextGroupCommand = new DelegateCommand("DeleteNextGroupCommand", typeof(AdvancedFilterControl), new Action<object>(DeleteNextGroupCommand_Execute));
				}
				return _deleteNextGroupCommand;
			}
		}

		/// <summary>
		/// Méthode d'exécution de la commande <see cref="DeleteNextGroupCommand"/>.
		/// </summary>
		/// <param name="parameter">Paramètre de la commande.</param>
		private void DeleteNextGroupCommand_Execute(object parameter)
		{
			FilterElementView parameterFilterElementView = parameter as FilterElementView;
			if (parameterFilterElementView != null)
			{
				ListView<FilterElementView> filtersView = parameterFilterElementView.Owner as ListView<FilterElementView>;
				if (filtersView != null)
				{
					int pos = filtersView.IndexOf(parameterFilterElementView);
					if (pos < filtersView.Count - 1)
					{
						filtersView.RemoveAt(pos + 1);
					}

				}
				parameterFilterElementView.RaiseGroupBlocRightType();
				this.MajFilterExpression();
			}
		}
		#endregion

		/// <summary>
		/// Returns a deep copy of the main filter's entities, cleaned by CleanFilters, so cleaning
		/// never touches the rows being edited. Filter must be non-null.
		/// </summary>
		public IList<FilterElement> UserFilters()
		{
			IList<FilterElement> filterElements = CloneableManager.DeepCopy(Filter.Entity as IList<FilterElement>);
			AdvancedFilterHelper.CleanFilters(filterElements);
			return filterElements;
		}

		#region plugs

		/// <summary>
		/// Subscribes every row of the root list, with nested groups handled recursively by
		/// PlugFilterElementPropertyChanged, then watches the root list itself and refreshes the
		/// expression.
		/// </summary>
		private void PlugListViewOfFilterElementViews(object newValue)
		{
			if (newValue != null)
			{
				foreach (FilterElementView item in (ListView<FilterElementView>)newValue)
				{
					PlugFilterElementPropertyChanged(item);
				}

				((ListView<FilterElementView>)newValue).CollectionChanged += FilterElements_CollectionChanged;
			}

			this.MajFilterExpression();
		}

		/// <summary>
		/// Detaches from every tracked row at any depth, from its condition and from its group's
		/// Filters list, then empties the tracking list. The argument is only used to detach the
		/// root list's CollectionChanged.
		/// </summary>
		private void UnplugListViewOfFilterElementViews(object oldValue)
		{
			foreach (INotifyPropertyChanged item in _itemsPropertyChanged)
			{
				item.PropertyChanged -= NotifyPropertyChanged;

				if (((FilterElementView)item).Filter != null)
				{
					UnPlugFilterPropertyChanged((FilterView)((FilterElementView)item).Filter);
				}

				if (((FilterElementView)item).Group != null)
				{
					((FilterGroupView)((FilterElementView)item).Group).Filters.CollectionChanged -= FilterElements_CollectionChanged;
				}
			}

			_itemsPropertyChanged.Clear();

			if (oldValue != null)
			{
				((ListView<FilterElementView>)oldValue).CollectionChanged -= FilterElements_CollectionChanged;
			}

			this.MajFilterExpression();
		}

		/// <summary>
		/// Shared by the root list and every nested group list. Added rows are subscribed and
		/// removed rows unsubscribed, with their subtrees. Move needs nothing, because
		/// subscriptions do not depend on position.
		/// </summary>
		private void FilterElements_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					{
						foreach (INotifyPropertyChanged item in e.NewItems)
						{
							PlugFilterElementPropertyChanged(item);
						}
						break;
					}
				case NotifyCollectionChangedAction.Remove:
					{
						foreach (INotifyPropertyChanged item in e.OldItems)
						{
							UnPlugFilterElementPropertyChanged(item);
						}
						break;
					}
				case NotifyCollectionChangedAction.Replace:
					{
						foreach (INotifyPropertyChanged item in e.OldItems)
						{
							UnPlugFilterElementPropertyChanged(item);
						}

						foreach (INotifyPropertyChanged item in e.NewItems)
						{
							PlugFilterElementPropertyChanged(item);
						}
						break;
					}
				case NotifyCollectionChangedAction.Move:
					{
						break;
					}
				// A reset gives no old items to unsubscribe, so everything is rebuilt from the
				// root Filter, even when the sender is a nested list.
				case NotifyCollectionChangedAction.Reset:
					{
						UnplugListViewOfFilterElementViews(Filter);
						PlugListViewOfFilterElementViews(Filter);
						break;
					}
			}
		}

		/// <summary>
		/// Subscribes the row, its condition if any (and refreshes the row's add button
		/// visibility), and its group recursively. It then records the row for later unplugging;
		/// nested rows are recorded by the recursive calls.
		/// </summary>
		private void PlugFilterElementPropertyChanged(INotifyPropertyChanged item)
		{
			item.PropertyChanged += NotifyPropertyChanged;

			if (((FilterElementView)item).Filter != null)
			{
				PlugFilterPropertyChanged((FilterView)((FilterElementView)item).Filter);
				((FilterElementView)item).RaiseAddNewFilterElementVisibility();
			}

			if (((FilterElementView)item).Group != null)
			{
				PlugGroupPropertyChanged((FilterGroupView)((FilterElementView)item).Group);
			}

			_itemsPropertyChanged.Add(item);
		}

		private void PlugFilterPropertyChanged(INotifyPropertyChanged item)
		{
			item.PropertyChanged += NotifyPropertyChanged;
		}

		/// <summary>
		/// Watches the group's own list for later additions and removals, then subscribes each row
		/// already in it.
		/// </summary>
		private void PlugGroupPropertyChanged(INotifyPropertyChanged item)
		{
			((FilterGroupView)item).Filters.CollectionChanged += FilterElements_CollectionChanged;

			foreach (FilterElementView filterElementView in ((FilterGroupView)item).Filters)
			{
				PlugFilterElementPropertyChanged(filterElementView);
			}
		}

		#endregion

		#region UnPlugs

		private void UnPlugFilterPropertyChanged(INotifyPropertyChanged item)
		{
			item.PropertyChanged -= NotifyPropertyChanged;
		}

		/// <summary>
		/// Mirror of PlugGroupPropertyChanged: it stops watching the group's list and unsubscribes
		/// each of its rows, recursively.
		/// </summary>
		private void UnPlugGroupPropertyChanged(INotifyPropertyChanged item)
		{
			((FilterGroupView)item).Filters.CollectionChanged -= FilterElements_CollectionChanged;

			foreach (FilterElementView filterElementView in ((FilterGroupView)item).Filters)
			{
				UnPlugFilterElementPropertyChanged(filterElementView);
			}
		}

		/// <summary>
		/// Reverses PlugFilterElementPropertyChanged for one row and its subtree, then drops the
		/// row from the tracking list.
		/// </summary>
		private void UnPlugFilterElementPropertyChanged(INotifyPropertyChanged item)
		{
			item.PropertyChanged -= NotifyPropertyChanged;

			if (((FilterElementView)item).Filter != null)
			{
				UnPlugFilterPropertyChanged((FilterView)((FilterElementView)item).Filter);
			}

			if (((FilterElementView)item).Group != null)
			{
				UnPlugGroupPropertyChanged((FilterGroupView)((FilterElementView)item).Group);
			}

			_itemsPropertyChanged.Remove(item);
		}

		#endregion

		/// <summary>
		/// Shared handler for rows and conditions. Changes that alter the text of the filter
		/// refresh the expression straight away.
		/// </summary>
		private void NotifyPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "Operator":
				case "FilterFieldId":
				case "Criterion":
				case "Value":
				case "ValueList":
				case "ToBeDefined":
					{
						this.MajFilterExpression();
						break;
					}
				// A row whose condition or group object was replaced leaves subscriptions on the
				// old objects. All of them are detached now, and the tree is reattached later from
				// the current root at Loaded priority. The reattachment skips a Filter that has
				// become null and refreshes the expression itself.
				case "Filter":
				case "Group":
					{
						this.UnplugListViewOfFilterElementViews(Filter);

						this.Dispatcher.BeginInvoke(new System.Action(delegate
						{
							if (Filter != null)
							{
								PlugListViewOfFilterElementViews(Filter);
							}
						}), System.Windows.Threading.DispatcherPriority.Loaded);
						break;
					}
			}
		}

		/// <summary>
		/// Stores the text from GetLiteralExpression in the read-only FilterExpression property;
		/// every structural or value change above ends here.
		/// </summary>
		private void MajFilterExpression()
		{
			SetValue(FilterExpressionPropertyKey, this.GetLiteralExpression);
		}

		#region GetLiteralExpression

		/// <summary>
		/// Obtient un texte littéral décrivant la condition de filtrage.
		/// </summary>
		public string GetLiteralExpression
		{
			get
			{
				// Both the filter and the field list are needed to build the text; otherwise the
				// result is an empty string.
				if (Filter != null && AllowedFields != null)
				{
					FilterLiteralExpressionAdapter littralAdapter = this.InstanceFor<FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description);
					return littralAdapter.GetLiteralExpression(Filter, AllowedFields);
				}
				return string.Empty;
			}
		}
		#endregion

		/// <summary>
		/// Walks upward from Parent, stopping at the first IObjectProviderOwner. An
		/// OwnedEditableObjectBase leads to its Owner. A FrameworkElement leads to its DataContext
		/// when that is set, otherwise to its Parent. Any other object ends the search. The finally
		/// block marks the search as done even if it throws, so the result, null included, is fixed
		/// from the first read on. A read made before the control has a parent therefore keeps the
		/// private context for good.
		/// </summary>
		private IObjectProviderOwner EditableModule
		{
			get
			{
				if (!_editableModuleInitialized)
				{
					try
					{
						object parent = this.Parent;
						while (parent != null)
						{
							_editableModule = parent as IObjectProviderOwner;

							if (_editableModule != null)
								break;

							if (parent is Lanlavik.Data.OwnedEditableObjectBase)
							{
								parent = (parent as Lanlavik.Data.OwnedEditableObjectBase).Owner;
							}
							else
							{
								if (parent is FrameworkElement)
								{
									if ((parent as FrameworkElement).DataContext == null)
										parent = (parent as FrameworkElement).Parent;
									else
										parent = (parent as FrameworkElement).DataContext;
								}
								else
									break; // Nothing found, return to default context
							}
						}
					}
					finally
					{
						_editableModuleInitialized = true;
					}
				}

				return _editableModule;
			}
		}

		#region Implementation IObjectProviderOwner + Proxy

		/// <summary>
		/// Services come from the owning module's context when one was found, so they are shared
		/// with it; otherwise they come from this control's own context.
		/// </summary>
		Lanlavik.ComponentModel.ObjectContext IObjectProviderOwner.Context
		{
			get { return EditableModule != null ? EditableModule.Context : _context; }
		}

		protected Lanlavik.ComponentModel.ObjectContext Context
		{
			get { return (this as IObjectProviderOwner).Context; }
		}

		/// <summary>
		/// Every provider and adapter used above is obtained here, so all of them come from the
		/// same context that Context resolves.
		/// </summary>
		public TDescriptableObject InstanceFor<TDescriptableObject>(IObjectDescription<TDescriptableObject> description) where TDescriptableObject : class
		{
			return (this as IObjectProviderOwner).Context.InstanceFor<TDescriptableObject>(description);
		}

		public void TranslateFor(IObjectDescription refDescription, IObjectDescription bindedDescription)
		{
			(this as IObjectProviderOwner).Context.TranslateFor(refDescription, bindedDescription);
		}

		#endregion Implementation IObjectProviderOwner + Proxy


		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raised only by the CLR setters of the view-model properties.
		/// </summary>
		private void RaisePropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		/// <summary>
		/// Static so that a single delegate serves every queued focus request; the argument is
		/// null-checked before Focus is called.
		/// </summary>
		private static readonly Action<IInputElement> FocusAction = (t) =>
		{
			if(t != null)
			{
			  t.Focus();
			}
		};
	}
}
