/*
 * A generic list-input module for health treatments that keeps a breeding and a health preference
 * context per module and exposes production-unit settings read from them, recomputed when a
 * context or the production unit changes. Filter-module events first ask the manager to save and
 * then either empty or reload the list. Notifications that a third party, health reason or
 * veterinary product was added write its id into the current row, except while the preload state
 * is active. The preload and scheduled-treatment commands get new rows from overridable forms,
 * look up breeder register numbers and product names for sorting, order the rows by the list's
 * sort descriptions, and append them after the existing rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Health.Inputs
{
  /// <summary>
  /// Manage an input health treatment list module
  /// </summary>
	public class InputHealthTreatmentModule<TEntity, TEntityView> : POInputListModule<TEntity, TEntityView>
    where TEntity : HealthTreatment
    where TEntityView : ViewBase<TEntity>, IHealthTreatmentView
  {

    #region initialization
    
    /// <summary>
    /// Initializes a new instance of the Input Health Treatment Module class.
    /// </summary>
    public InputHealthTreatmentModule()
      : base(POModuleOptions.EnableNavigation)
    {
    }

    /// <summary>
    /// Registers the handlers of the context properties.
    /// </summary>
    static InputHealthTreatmentModule()
    {
      // Static fields of a generic class exist once for each closed generic type, so these two
      // handlers are attached once for each TEntity/TEntityView pair, when that pair's type is
      // first used.
      _breedingPreferenceContextProperty.Changed += BreedingPreferenceContextProperty_Changed;
      _healthPreferenceContextProperty.Changed += HealthPreferenceContextProperty_Changed;
    }
		#endregion

		#region BreedingPreferenceContext property
    /// <summary>
    /// The BreedingPreferenceContext property input value
    /// </summary>
		private static readonly UIContextValueProperty<ListOfEntities<TEntity>, InputHealthTreatmentModule<TEntity, TEntityView>, BreedingPreferenceContext> _breedingPreferenceContextProperty =
      new UIContextValueProperty<ListOfEntities<TEntity>, InputHealthTreatmentModule<TEntity, TEntityView>, BreedingPreferenceContext>("BreedingPreferenceContext");

    /// <summary>
    /// Gets or sets the breeding preference context
    /// </summary>
    public BreedingPreferenceContext BreedingPreferenceContext
    {
      // The value is held by the context-value property, not in a field. The setter stores it and
      // then raises PropertyChanged by name. Unlike the health setter, it does not flip the
      // matching Changed flag; the static changed handler does that.
      get { return GetValue(_breedingPreferenceContextProperty); }
      set
      {
        SetValue(_breedingPreferenceContextProperty, value);
        this.RaisePropertyChanged("BreedingPreferenceContext");
      }
    }
		#region BreedingPreferenceContextChanged property value
    /// <summary>
    /// The BreedingPreferenceContextChanged property value
    /// </summary>
    public static readonly ViewValueProperty<InputHealthTreatmentModule<TEntity, TEntityView>, bool> BreedingPreferenceContextChangedProperty =
      new ViewValueProperty<InputHealthTreatmentModule<TEntity, TEntityView>, bool>("BreedingPreferenceContextChanged");

    /// <summary>
    /// Gets or sets a value indicating if the value has changed.
    /// </summary>
    public bool BreedingPreferenceContextChanged
    {
      // The value of this flag carries no meaning. It is flipped, never set to true, so each flip
      // is a change that the properties marked DependOn("BreedingPreferenceContextChanged") can
      // react to.
      get { return GetValue(BreedingPreferenceContextChangedProperty); }
      set { SetValue(BreedingPreferenceContextChangedProperty, value); }
    }
		#endregion
    
    /// <summary>
    /// Static handler shared by every instance; e.EntityView is the module whose breeding context
    /// property changed.
    /// </summary>
    private static void BreedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<TEntity>, InputHealthTreatmentModule<TEntity, TEntityView>, BreedingPreferenceContext> e)
    {
      // Assigns the default breeding context through the public setter, then flips both the
      // module's and the filter module's flags. The flip makes dependent properties such as
      // PreferenceBatchesManagement and BatchRightType be read again, whatever the flag's earlier
      // value was.
      e.EntityView.BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;
      e.EntityView.BreedingPreferenceContextChanged = !e.EntityView.BreedingPreferenceContextChanged;
      e.EntityView.FilterModule.BreedingPreferenceContextChanged = !e.EntityView.FilterModule.BreedingPreferenceContextChanged;
    }
		#endregion
    #region HealthPreferenceContext property
    /// <summary>
    /// The HealthPreferenceContext property input value
    /// </summary>
		private static readonly UIContextValueProperty<ListOfEntities<TEntity>, InputHealthTreatmentModule<TEntity, TEntityView>, PreferenceHealthContext> _healthPreferenceContextProperty =
      new UIContextValueProperty<ListOfEntities<TEntity>, InputHealthTreatmentModule<TEntity, TEntityView>, PreferenceHealthContext>("HealthPreferenceContext");

    /// <summary>
    /// Gets or sets the health preference context
    /// </summary>
    public PreferenceHealthContext HealthPreferenceContext
    {
      // The setter stores the value, raises PropertyChanged, and then flips
      // HealthPreferenceContextChanged. Every assignment therefore refreshes
      // PreferenceHealthProductionUnit, even when the same context is assigned again.
      get { return GetValue(_healthPreferenceContextProperty); }
      set
      {
        SetValue(_healthPreferenceContextProperty, value);
        this.RaisePropertyChanged("HealthPreferenceContext");

        HealthPreferenceContextChanged = !HealthPreferenceContextChanged;
      }
    }
		#region HealthPreferenceContextChanged property value
    /// <summary>
    /// The HealthPreferenceContextChanged property value
    /// </summary>
    public static readonly ViewValueProperty<InputHealthTreatmentModule<TEntity, TEntityView>, bool> HealthPreferenceContextChangedProperty =
      new ViewValueProperty<InputHealthTreatmentModule<TEntity, TEntityView>, bool>("HealthPreferenceContextChanged");

    /// <summary>
    /// Gets or sets a value indicating if the value has changed.
    /// </summary>
    public bool HealthPreferenceContextChanged
    {
      // Like the breeding flag, only the flip matters, not the true or false value.
      get { return GetValue(HealthPreferenceContextChangedProperty); }
      set { SetValue(HealthPreferenceContextChangedProperty, value); }
    }
		#endregion
    
    /// <summary>
    /// Assigns the default health context through the public setter. That setter flips
    /// HealthPreferenceContextChanged, so no separate toggle is needed here.
    /// </summary>
    private static void HealthPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<TEntity>, InputHealthTreatmentModule<TEntity, TEntityView>, PreferenceHealthContext> e)
    {
      e.EntityView.HealthPreferenceContext = PreferenceHealthContext.DefaultContext;
    }
		#endregion

		/// <summary>
		///  The PreferenceInputProductionUnit.
		/// </summary>
    [DependOn("ProductionUnitChanged")]
    [DependOn("BreedingPreferenceContextChanged")]
		public PreferenceInputProductionUnit PreferenceInputProductionUnit
		{
			// Calls .Value on the navigation context's ProductionUnitId, so it needs a production
			// unit to be selected. On a null id, Nullable.Value throws InvalidOperationException.
			// The result is read again when either the production unit or the breeding context
			// flag changes.
			get { return this.BreedingPreferenceContext.GetPreferenceInputProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value);}
		}

    /// <summary>
    /// The PreferenceBatchesManagement.
    /// </summary>
    [DependOn("BreedingPreferenceContextChanged")]
    [DependOn("ProductionUnitChanged")]
    public PreferenceBatchesManagement PreferenceBatchesManagement
    {
      // Same precondition as above: ProductionUnitId must have a value. BatchRightType reads this
      // property.
      get { return this.BreedingPreferenceContext.GetPreferenceBatchesManagement(this.CurrentNavigationContext.ProductionUnitId.Value); }
    }

    /// <summary>
    /// The PreferenceHealthProductionUnit.
    /// </summary>
    [DependOn("HealthPreferenceContextChanged")]
    [DependOn("ProductionUnitChanged")]
    public PreferenceHealthProductionUnit PreferenceHealthProductionUnit
    {
      // Reads from the health context rather than the breeding one, so it depends on the health
      // flag and the production unit.
      get { return this.HealthPreferenceContext.GetPreferenceHealthProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value); }
    }
    
    /// <summary>
    /// The Right Type of BatchReference.
    /// </summary>
    [DependOn("BreedingPreferenceContextChanged")]
    [DependOn("ProductionUnitChanged")]
    public RightType BatchRightType
    {
      // Passes true (visible) to the helper whenever the batches management mode is anything other
      // than Domain. Because it goes through PreferenceBatchesManagement, it has the same
      // production-unit precondition.
      get { return RightTypeHelper.VisibilityToRightType(this.PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.Domain); }
    }
		#region FilterModule property
    
    /// <summary>
    /// Gets The module used to filter list data
    /// </summary>
    public FilterHealthTreatmentModule FilterModule
    {
      // The filter module is obtained from InstanceFor by its description each time the property
      // is read, not kept in a field of this class.
      get { return InstanceFor<FilterHealthTreatmentModule>(FilterHealthTreatmentModule.Description); }
    }
		#endregion

    /// <summary>
    /// Gets called when navigation context has changed
    /// </summary>
    protected override void OnNavigationContextChanged()
    {
      // Clears the filter module's filters whenever the navigation context changes, so filters set
      // in the previous context are not kept.
      FilterModule.ClearFiltersCommand.Execute(null);
    }
    
    /// <summary>
    /// Gets called when this module is initialized. Take the opportunity to create
    /// event handlers and to define the layout.
    /// </summary>
    public override void OnInitialized()
    {
    	// The base initialization runs first, and only after it are the filter events and the
    	// three added-item notifiers wired to this instance.
    	base.OnInitialized();
    	// Both filter events pass through the manager's default save before touching the list, so
    	// pending edits are handled before rows are replaced or cleared.
    	FilterModule.ClearFilters += this.FilterModule_ClearFilters;
    	FilterModule.ApplyFilters += this.FilterModule_ApplyFilters;
    	// Each notifier is looked up by its own description and carries the added entity in
    	// e.Value. The handlers below use it to fill a field of the current row.
    	InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += this.AddThird_Notified;
      InstanceFor<UINotifier<UINotifierAddedEventArgs<HealthReason>>>(UINotifierDescriptions.HealthReasonAddedUINotifierDescription).Notified += this.AddHealthReason_Notified;
      InstanceFor<UINotifier<UINotifierAddedEventArgs<VeterinaryProduct>>>(UINotifierDescriptions.VeterinaryProductAddedUINotifierDescription).Notified += this.AddVeterinaryProduct_Notified;
    }

    /// <summary>
    /// Clearing filters empties the list instead of loading all rows. The list then stays empty
    /// until filters are applied.
    /// </summary>
    private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<HealthTreatmentFilter> e)
		{
      // Continues only when the manager's default save, called with the sender, returns true;
      // otherwise the current rows are left as they are.
      if (Manager.SaveExecutedDefault(sender))
      {
				// Reinitialize the listview
        CurrentEntities.LoadFrom(new List<TEntity>());
			}
		}
		/// <summary>
		/// Applying filters reloads the module through the manager's default load, again only after
		/// the default save returns true.
		/// </summary>
		private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<HealthTreatmentFilter> e)
		{
      if (Manager.SaveExecutedDefault(sender))
      {
				Manager.LoadExecutedDefault(this);
			}
		}

    /// <summary>
    /// Fills the operator or prescriber of the current row with a newly added third, depending on
    /// which view property raised the addition.
    /// </summary>
    private void AddThird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
    {
      // Ignore notifications during a preload
      if (States.IsActive(PreLoadState))
        return;

      // Needs both a current row and a calling property. Additions not tied to a property, or
      // arriving with no row selected, are ignored.
      if (   CurrentItems.CurrentItem != null
          && e.PropertyCaller != null)
      {
        // For the operator field, the third is accepted only if its type is Breeder or External;
        // any other type leaves the row unchanged.
        if (e.PropertyCaller == HealthTreatmentView<TEntity>.OperatorThirdIdProperty)
        {
          if (   e.Value.ThirdType == ThirdType.Breeder
              || e.Value.ThirdType == ThirdType.External)
          {
            // BeginEdit is called before the assignment so the id change happens within the row's
            // edit.
            CurrentItems.CurrentItem.BeginEdit();
            CurrentItems.CurrentItem.OperatorThirdId = e.Value.Id;
          }
        }
        else if (e.PropertyCaller == HealthTreatmentView<TEntity>.PrescriberThirdIdProperty)
        {
          // For the prescriber field, the third must be of type Breeder and must list Veterinarian
          // among its functions. A breeder without that function is ignored.
          if (   e.Value.ThirdType == ThirdType.Breeder
              && e.Value.ThirdFunctions.Contains(ThirdFunction.Veterinarian))
          {
            CurrentItems.CurrentItem.BeginEdit();
            CurrentItems.CurrentItem.PrescriberThirdId = e.Value.Id;
          }
        }
      }
    }

    /// <summary>
    /// Sets the current row's health reason to the newly added one. Unlike the third handler, it
    /// does not check which property made the call, only that there is one.
    /// </summary>
    private void AddHealthReason_Notified(object sender, UINotifierAddedEventArgs<HealthReason> e)
    {
      // Ignore notifications during a preload
      if (States.IsActive(PreLoadState))
        return;

      // Same guard as the other notification handlers: a current row and a non-null calling
      // property.
      if (   CurrentItems.CurrentItem != null
          && e.PropertyCaller != null)
      {
        CurrentItems.CurrentItem.BeginEdit();
        CurrentItems.CurrentItem.HealthReasonId = e.Value.Id;
      }
    }

    /// <summary>
    /// Sets the current row's veterinary product to the newly added one, under the same guards as
    /// the health reason handler.
    /// </summary>
    private void AddVeterinaryProduct_Notified(object sender, UINotifierAddedEventArgs<VeterinaryProduct> e)
    {
      // Ignore notifications during a preload
      if (States.IsActive(PreLoadState))
        return;

      if (   CurrentItems.CurrentItem != null
          && e.PropertyCaller != null)
      {
        // Only the product id is set here. The HealthReasonId fill that the preload command
        // performs does not happen for this path.
        CurrentItems.CurrentItem.BeginEdit();
        CurrentItems.CurrentItem.VeterinaryProductId = e.Value.Id;
      }
    }

    #region HealthTreatmentPreload command
    /// <summary>
    /// Gets the HealthTreatmentPreload command
    /// </summary>
    public ViewCommand HealthTreatmentPreloadCommand
    {
      // The command's handler is static and reaches the module through e.EntityView.
      get { return GetValue(HealthTreatmentPreloadCommandProperty); }
    }
    /// <summary>
    /// The HealthTreatmentPreload command
    /// </summary>
    public static readonly ViewCommandProperty<InputHealthTreatmentModule<TEntity, TEntityView>> HealthTreatmentPreloadCommandProperty =
      new ViewCommandProperty<InputHealthTreatmentModule<TEntity, TEntityView>>("HealthTreatmentPreloadCommand", HealthTreatmentPreloadCommandProperty_Execute);

    /// <summary>
    /// Called when the HealthTreatmentPreloadCommand command is executed.
    /// </summary>
    private static void HealthTreatmentPreloadCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputHealthTreatmentModule<TEntity, TEntityView>> e)
    {
      // The wait status is shown before the save check. The rest runs only when the manager's
      // default save for the sender returns true.
      Wait.ShowWaitStatus();
      if (e.EntityView.Manager.SaveExecutedDefault(sender))
      {
        // Enter the preload state
        e.EntityView.States.Include(PreLoadState);

        // Get pre - loaded items(s)
        List<TEntity> newEntities = e.EntityView.ShowPreLoadForm(e.Parameter);
        // The form returns null or an empty list when there is nothing to add. In that case
        // nothing is sorted or added, and only the preload state is entered and left.
        if (!EnumerableHelper.IsNullOrEmpty(newEntities))
        {
          // Maps each breeder id to its sortable register number, for sorting on
          // RegisterNoForSort.
          Dictionary<Guid, string> breederRegisterNoForSort = new Dictionary<Guid, string>();
          // Distinct ids are needed because Dictionary.Add throws on a duplicate key. It also
          // means each breeder is loaded once. Breeders that load as null get no entry, and their
          // rows sort with an empty key.
          foreach (Guid breederId in newEntities.Where(item => item.BreederId.HasValue).Select(item => item.BreederId.Value).Distinct())
          {
            HealthTreatmentBreeder breeder = e.EntityView.InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description).LoadBreeder(breederId);
            if (breeder != null)
            {
              breederRegisterNoForSort.Add(breederId, BreederRule.RegisterNoForSort(breeder.RegisterNo));
            }
          }

          // Maps each veterinary product id to its name, so VeterinaryProductId columns sort by
          // name rather than by Guid.
          Dictionary<Guid, string> veterinaryProductName = new Dictionary<Guid, string>();
          foreach (Guid veterinaryProductId in newEntities.Where(item => item.VeterinaryProductId.HasValue).Select(item => item.VeterinaryProductId.Value).Distinct())
          {
            // A failed result goes through CheckBusinessResult and adds no entry, so rows with
            // that product sort with an empty name.
            BusinessResult<VeterinaryProduct> result = e.EntityView.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(veterinaryProductId);
            e.EntityView.CheckBusinessResult(result);
            if (result.IsSuccess && result.Value != null)
            {
              veterinaryProductName.Add(veterinaryProductId, result.Value.Name);
            }
          }

          //Fill HealthReasonId if VeterinaryProduct is full and HealthReasonId isn't
          foreach (TEntity item in newEntities.Where(item => item.VeterinaryProductId.HasValue))
          {
            // Only rows without a health reason (null or empty Guid) get one; a reason already on
            // the row is kept. The product is loaded again here for each such row; the name
            // dictionary above is not reused.
            if (GuidHelper.IsNullOrEmpty(item.HealthReasonId))
            {
              BusinessResult<VeterinaryProduct> result = e.EntityView.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(item.VeterinaryProductId.Value);
              e.EntityView.CheckBusinessResult(result);
              if (result.IsSuccess && result.Value != null)
              {
                // Takes the health reason stored on the veterinary product. If the load fails or
                // returns no product, the row's reason stays empty.
                item.HealthReasonId = result.Value.HealthReasonId;
              }
            }
          }

          // Sort Entities
          newEntities = SortPreLoadedList(newEntities, e.EntityView.CurrentItems.SortDescriptions, breederRegisterNoForSort, veterinaryProductName);

          // Add new Entities in the listView
          int lastPosition = e.EntityView.CurrentItems.Count;

          // The count taken before the add is the index of the first new row. For example, with 5
          // existing rows and 3 new ones, the new rows sit at positions 5 to 7, and the current
          // row moves to 5.
          e.EntityView.CurrentItems.AddRangeEntityWithoutMove(newEntities);
          // Moving the current row happens while PreLoadState is still active, so any notification
          // it triggers is ignored by the added-item handlers.
          e.EntityView.CurrentItems.MoveCurrentToPosition(lastPosition);
        }

        // Leave the preload state
				e.EntityView.States.Exclude(PreLoadState);
      }
    }

    /// <summary>
    /// Builds one LINQ ordering from the list's sort descriptions. The first recognized property
    /// uses OrderBy or OrderByDescending, and each later one chains ThenBy or ThenByDescending in
    /// the same order.
    /// </summary>
    private static List<TEntity> SortPreLoadedList(List<TEntity> healthTreatments, SortDescriptionCollection sortDescriptions, Dictionary<Guid, string> registerNoForSort, Dictionary<Guid, string> veterinaryProductName)
    {
      // Stays null until a recognized property name is met; null means that the default ordering
      // at the end is used.
      IOrderedEnumerable<TEntity> orderedHealthTreatments = null;

      // With null or no sort descriptions, the loop is skipped and the default ordering applies.
      if (!EnumerableHelper.IsNullOrEmpty(sortDescriptions))
      {
        foreach (SortDescription sortDescription in sortDescriptions)
        {
          // Only these three property names are handled. Any other name is skipped, and if none
          // match, the default ordering is used.
          switch (sortDescription.PropertyName)
          {
            // Sorts by the breeder's sortable register number from the lookup. Rows with no
            // breeder, or whose breeder was not found, get string.Empty, which sorts first
            // ascending and last descending.
            case "RegisterNoForSort":
              if (sortDescription.Direction == ListSortDirection.Ascending)
              {
                if (orderedHealthTreatments == null)
                {
                  // The key lambdas capture the dictionaries and run only when ToList enumerates
                  // the ordering.
                  orderedHealthTreatments = healthTreatments.OrderBy(item => item.BreederId.HasValue && registerNoForSort.ContainsKey(item.BreederId.Value) ? registerNoForSort[item.BreederId.Value] : string.Empty);
                }
                else
                {
                  orderedHealthTreatments = orderedHealthTreatments.ThenBy(item => item.BreederId.HasValue && registerNoForSort.ContainsKey(item.BreederId.Value) ? registerNoForSort[item.BreederId.Value] : string.Empty);
                }
              }
              else
              {
                if (orderedHealthTreatments == null)
                {
                  orderedHealthTreatments = healthTreatments.OrderByDescending(item => item.BreederId.HasValue && registerNoForSort.ContainsKey(item.BreederId.Value) ? registerNoForSort[item.BreederId.Value] : string.Empty);
                }
                else
                {
                  orderedHealthTreatments = orderedHealthTreatments.ThenByDescending(item => item.BreederId.HasValue && registerNoForSort.ContainsKey(item.BreederId.Value) ? registerNoForSort[item.BreederId.Value] : string.Empty);
                }
              }
              break;
            // Sorts on the treatment date directly; no lookup is needed.
            case "TreatmentDate":
              if (sortDescription.Direction == ListSortDirection.Ascending)
              {
                if (orderedHealthTreatments == null)
                {
                  orderedHealthTreatments = healthTreatments.OrderBy(item => item.TreatmentDate);
                }
                else
                {
                  orderedHealthTreatments = orderedHealthTreatments.ThenBy(item => item.TreatmentDate);
                }
              }
              else
              {
                if (orderedHealthTreatments == null)
                {
                  orderedHealthTreatments = healthTreatments.OrderByDescending(item => item.TreatmentDate);
                }
                else
                {
                  orderedHealthTreatments = orderedHealthTreatments.ThenByDescending(item => item.TreatmentDate);
                }
              }
              break;
            // Despite the property name, rows are ordered by product name from the lookup, with
            // string.Empty for rows whose product is missing or was not found.
            case "VeterinaryProductId":
              if (sortDescription.Direction == ListSortDirection.Ascending)
              {
                if (orderedHealthTreatments == null)
                {
                  orderedHealthTreatments = healthTreatments.OrderBy(item => item.VeterinaryProductId.HasValue && veterinaryProductName.ContainsKey(item.VeterinaryProductId.Value) ? veterinaryProductName[item.VeterinaryProductId.Value] : string.Empty);
                }
                else
                {
                  orderedHealthTreatments = orderedHealthTreatments.ThenBy(item => item.VeterinaryProductId.HasValue && veterinaryProductName.ContainsKey(item.VeterinaryProductId.Value) ? veterinaryProductName[item.VeterinaryProductId.Value] : string.Empty);
                }
              }
              else
              {
                if (orderedHealthTreatments == null)
                {
                  orderedHealthTreatments = healthTreatments.OrderByDescending(item => item.VeterinaryProductId.HasValue && veterinaryProductName.ContainsKey(item.VeterinaryProductId.Value) ? veterinaryProductName[item.VeterinaryProductId.Value] : string.Empty);
                }
                else
                {
                  orderedHealthTreatments = orderedHealthTreatments.ThenByDescending(item => item.VeterinaryProductId.HasValue && veterinaryProductName.ContainsKey(item.VeterinaryProductId.Value) ? veterinaryProductName[item.VeterinaryProductId.Value] : string.Empty);
                }
              }
              break;
          }
        }
      }

      // Default when no description matched. For example, rows dated D2 and D1 with D2 later come
      // out D2 first; rows on the same date are then ordered by register number, and then by
      // product name.
      if (orderedHealthTreatments == null)
      {
        orderedHealthTreatments = healthTreatments.OrderByDescending(item => item.TreatmentDate).ThenBy(item => item.BreederId.HasValue && registerNoForSort.ContainsKey(item.BreederId.Value) ? registerNoForSort[item.BreederId.Value] : string.Empty).ThenBy(item => item.VeterinaryProductId.HasValue && veterinaryProductName.ContainsKey(item.VeterinaryProductId.Value) ? veterinaryProductName[item.VeterinaryProductId.Value] : string.Empty);
      }

      // ToList runs the deferred ordering. LINQ ordering is stable, so rows with equal keys keep
      // the order the form returned them in.
      return orderedHealthTreatments.ToList();
    }

    /// <summary>
    /// Shows the preload form and returns the pre-loaded items.
    /// </summary>
    protected virtual List<TEntity> ShowPreLoadForm(object commandParameter)
    {
      // The base form supplies no rows, so the preload command adds nothing unless a derived
      // module overrides this method.
      return new List<TEntity>();
    }
    #endregion
    
    #region PreLoad State
    /// <summary>
    /// Gets the PreLoad state.
    /// </summary>
    /// <remarks>
    /// Notification to indicate to the module it is under preload process.
    /// </remarks>
    public static readonly State PreLoadState = new State("PreLoad");
		#endregion
		
    #region ScheduledHealthTreatment command
    /// <summary>
    /// Gets the ScheduledHealthTreatment command
    /// </summary>
    public ViewCommand ScheduledHealthTreatmentCommand
    {
      // Runs the same save-gated, sort-and-append flow as the preload command, with rows taken
      // from the scheduled-treatment form.
      get { return GetValue(ScheduledHealthTreatmentCommandProperty); }
    }
    /// <summary>
    /// The ScheduledHealthTreatment command
    /// </summary>
    public static readonly ViewCommandProperty<InputHealthTreatmentModule<TEntity, TEntityView>> ScheduledHealthTreatmentCommandProperty =
      new ViewCommandProperty<InputHealthTreatmentModule<TEntity, TEntityView>>("ScheduledHealthTreatmentCommand", ScheduledHealthTreatmentCommandProperty_Execute);

    /// <summary>
    /// Called when the ScheduledHealthTreatmentCommand command is executed.
    /// </summary>
    private static void ScheduledHealthTreatmentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputHealthTreatmentModule<TEntity, TEntityView>> e)
    {
      // Like the preload command, it waits for status display and a successful default save before
      // doing anything else.
      Wait.ShowWaitStatus();
      if (e.EntityView.Manager.SaveExecutedDefault(sender))
      {
        // Enter the preload state
        e.EntityView.States.Include(PreLoadState);

        // Get pre - loaded items(s)
        List<TEntity> newEntities = e.EntityView.ShowScheduledHealthTreatmentForm(e.Parameter);
        // Null or empty results skip the lookups, sorting and adding.
        if (!EnumerableHelper.IsNullOrEmpty(newEntities))
        {
          Dictionary<Guid, string> breederRegisterNoForSort = new Dictionary<Guid, string>();
          // Each breeder is loaded once and keyed by its id; missing breeders are left out and
          // sort with an empty key.
          foreach (Guid breederId in newEntities.Where(item => item.BreederId.HasValue).Select(item => item.BreederId.Value).Distinct())
          {
            HealthTreatmentBreeder breeder = e.EntityView.InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description).LoadBreeder(breederId);
            if (breeder != null)
            {
              breederRegisterNoForSort.Add(breederId, BreederRule.RegisterNoForSort(breeder.RegisterNo));
            }
          }

          Dictionary<Guid, string> veterinaryProductName = new Dictionary<Guid, string>();
          // Product names are loaded once per distinct id; failed results are reported through
          // CheckBusinessResult and not added.
          foreach (Guid veterinaryProductId in newEntities.Where(item => item.VeterinaryProductId.HasValue).Select(item => item.VeterinaryProductId.Value).Distinct())
          {
            BusinessResult<VeterinaryProduct> result = e.EntityView.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(veterinaryProductId);
            e.EntityView.CheckBusinessResult(result);
            if (result.IsSuccess && result.Value != null)
            {
              veterinaryProductName.Add(veterinaryProductId, result.Value.Name);
            }
          }

          // Sort Entities
          newEntities = SortPreLoadedList(newEntities, e.EntityView.CurrentItems.SortDescriptions, breederRegisterNoForSort, veterinaryProductName);

          // Add new Entities in the listView
          int lastPosition = e.EntityView.CurrentItems.Count;

          // Rows are appended after the existing ones, and the current row moves to the first new
          // one, at the index equal to the earlier count.
          e.EntityView.CurrentItems.AddRangeEntityWithoutMove(newEntities);
          e.EntityView.CurrentItems.MoveCurrentToPosition(lastPosition);
        }

        // Leave the preload state
				e.EntityView.States.Exclude(PreLoadState);
      }
    }

    /// <summary>
    /// Shows the scheduled health treatment form and returns the selected items.
    /// </summary>
    protected virtual List<TEntity> ShowScheduledHealthTreatmentForm(object commandParameter)
    {
      // By default no scheduled treatments are returned, so the command changes nothing unless
      // this method is overridden.
      return new List<TEntity>();
    }
		#endregion

    #region ShowSowCareerSheetPreview command
    /// <summary>
    /// Gets the ShowSowCareerSheetPreview command
    /// </summary>
    public ViewCommand ShowSowCareerSheetPreviewCommand
    {
      // The handler only forwards to the overridable preview method, which does nothing in this
      // class.
      get { return GetValue(ShowSowCareerSheetPreviewCommandProperty); }
    }
    /// <summary>
    /// The ShowSowCareerSheetPreview command
    /// </summary>
    public static readonly ViewCommandProperty<InputHealthTreatmentModule<TEntity, TEntityView>> ShowSowCareerSheetPreviewCommandProperty =
      new ViewCommandProperty<InputHealthTreatmentModule<TEntity, TEntityView>>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);

    /// <summary>
    /// Static handler; e.EntityView is the module that runs the preview.
    /// </summary>
    private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputHealthTreatmentModule<TEntity, TEntityView>> e)
    {
      // The base implementation is empty, so the command has an effect only in a derived module
      // that overrides ShowSowCareerSheetPreview.
      e.EntityView.ShowSowCareerSheetPreview();
    }

    /// <summary>
    /// Methode appelée pour afficher l'aperçu de la fiche de suivi de truie
    /// </summary>
    protected virtual void ShowSowCareerSheetPreview()
    {
    }
    #endregion
  }
}
