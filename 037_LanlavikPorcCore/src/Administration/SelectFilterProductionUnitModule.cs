/*
 * Holds filter criteria that narrow the production units offered in a list-to-list selector.
 * Initialize must run first: it records the already selected unit ids and the user being edited,
 * fills the selector with active production units, marks the selected keys and caches all
 * portfolios. The apply command saves the filter entity and hands ApplyFilters to the selector,
 * which calls it per unit view. The clear command resets the entity and passes null instead. Two
 * lookup initializers restrict the user and city lookups opened from the filter fields.
 */
namespace Lanlavik.Porc.Core.Administration
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Administration.InputPortFolio;
	using Lanlavik.Porc.Core.Administration.SelectFilterProductionUnit;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Common.Modules;
	using Lanlavik.Porc.Core.Company;
	using Lanlavik.Porc.Core.Company.Navigations;
	using Lanlavik.Porc.Core.Thirds;
	using Lanlavik.Progiciel.Data.PostalAddress;
	using Lanlavik.Progiciel.PostalAddress;
	using Lanlavik.Progiciel.ServiceModel;
	using Lanlavik.Progiciel.Windows.Controls.PostalAddress;
	using Lanlavik.Porc.Common.Controls.ListToList;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Input;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.Windows.Lookups.Internal;

	/// <summary>
	/// Production unit selection filter module.
	/// </summary>
	public class SelectFilterProductionUnitModule : POInputItemModule<UIProductionUnitFilter, UIProductionUnitFilterView>
	{
		/// <summary>
		/// Static, shared description; each module still gets its own selector instance, because
		/// InstanceFor is called per module in the getter.
		/// </summary>
		private static ObjectDescription<ListToListModule<UIProductionUnit, UIProductionUnitView, Guid>> _listToListModuleDescription =
			new ObjectDescription<ListToListModule<UIProductionUnit, UIProductionUnitView, Guid>>(ObjectScope.Instance);

		private ListToListModule<UIProductionUnit, UIProductionUnitView, Guid> _listToListModule;
		/// <summary>
		/// Filled by Initialize; stays null until then, and the user filters below reject every
		/// unit while it is null.
		/// </summary>
		private List<PortFolio> _portFolios;

		/// <summary>
		/// Gets the List to list.
		/// </summary>
		public ListToListModule<UIProductionUnit, UIProductionUnitView, Guid> ListToListModule
		{
			get
			{
				// Created lazily on first access and reused afterwards.
				if (_listToListModule == null)
				{
					_listToListModule = this.InstanceFor<ListToListModule<UIProductionUnit, UIProductionUnitView, Guid>>(_listToListModuleDescription);
				}

				return _listToListModule;
			}
		}

		/// <summary>
		/// Gets or sets the UserId Selected.
		/// </summary>
		public Guid UserIdSelect { get; set; }

		/// <summary>
		/// Gets the selected ids.
		/// </summary>
		public List<Guid> SelectedProductionUnitIds { get; private set; }

		/// <summary>
		/// Gets the commmand : Apply filter.
		/// </summary>
		public ViewCommand ApplyFiltersCommand
		{
			get
			{
				return this.GetValue(ApplyFiltersCommandProperty);
			}
		}

		/// <summary>
		/// ApplyFilters Command
		/// </summary>
		public static readonly ViewCommandProperty<SelectFilterProductionUnitModule> ApplyFiltersCommandProperty =
			new ViewCommandProperty<SelectFilterProductionUnitModule>(
			"ApplyFiltersCommand", ApplyFiltersCommandProperty_Execute);

		private static void ApplyFiltersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SelectFilterProductionUnitModule> e)
		{
			// The filter is applied only when saving the current filter entity reports success, so
			// ApplyFilters reads committed values.
			if (e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
			{
				e.EntityView.ListToListModule.ApplyFilter(e.EntityView.ApplyFilters);
			}
		}

		/// <summary>
		/// Return if the <paramref name="uIProductionUnitView"/> is valid.
		/// </summary>
		/// <param name="uIProductionUnitView">The uIProductionUnitView.</param>
		/// <returns>Return true if filter OK.</returns>
		public bool ApplyFilters(UIProductionUnitView uIProductionUnitView)
		{
			// Valeur par défaut.
			bool result = true;

			// FarmGroupName
			if (string.IsNullOrEmpty(this.CurrentItem.FarmGroupName) == false)
			{
				// Criteria are checked in order and each later one is guarded by result, so the
				// first mismatch decides. Text criteria pass when the unit's value contains the
				// filter text, and empty criteria are skipped.
				result = POStringHelper.Contains(
					uIProductionUnitView.FarmGroup.Name, this.CurrentItem.FarmGroupName);
			}

			// FarmName
			if (result && string.IsNullOrEmpty(this.CurrentItem.FarmName) == false)
			{
				result = POStringHelper.Contains(
					uIProductionUnitView.Farm.Name, this.CurrentItem.FarmName);
			}

			// MainProductionUnitName
			if (result && string.IsNullOrEmpty(this.CurrentItem.MainProductionUnitName) == false)
			{
				result = POStringHelper.Contains(
					uIProductionUnitView.MainProductionUnit.Name, this.CurrentItem.MainProductionUnitName);
			}

			// ProductionUnitPostalCode
			if (result && string.IsNullOrEmpty(this.CurrentItem.ProductionUnitPostalCode) == false)
			{
				// A unit with no address fails a postal code filter.
				result = uIProductionUnitView.ProductionUnit.Address != null &&
					POStringHelper.Contains(
					uIProductionUnitView.ProductionUnit.Address.PostalCode, this.CurrentItem.ProductionUnitPostalCode);
			}

			// ProductionUnitCity
            if (result && this.CurrentItem.ProductionUnitCityNames.Count > 0)
            {
                // The collection holds city ids, used as CityId. Each id is resolved through the
                // location provider, and the unit passes if its address city name contains any
                // resolved name; a unit without an address stays rejected.
                bool isValid = false;
                if (uIProductionUnitView.ProductionUnit.Address != null) 
                {
                    foreach (string id in this.CurrentItem.ProductionUnitCityNames)
                    {
                        BusinessResult<Lanlavik.Progiciel.Data.PostalAddress.City> city =
                            this.InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCity(
                            new LocationFilter() { CityId = id });

                        if (uIProductionUnitView.ProductionUnit.Address != null &&
                            POStringHelper.Contains(uIProductionUnitView.ProductionUnit.Address.CityName, city.Value.Name))
                        {
                            isValid = true;
                            break;
                        }
                    }
                }

                result = isValid;
			}

			// ProductionUnitSiteNumber
			if (result && string.IsNullOrEmpty(this.CurrentItem.ProductionUnitSiteNumber) == false)
			{
				result = POStringHelper.Contains(
					uIProductionUnitView.ProductionUnit.SiteNumber, this.CurrentItem.ProductionUnitSiteNumber);
			}

			// Passes if the unit has at least one selected activity. For example, with filter {A,
			// B} and unit activities {B}, contains turns true on B.
			if (result && this.CurrentItem.ProductionUnitActivities.Count > 0)
			{
				bool contains = false;

				foreach (ProductionUnitActivity activity in this.CurrentItem.ProductionUnitActivities)
				{
					contains = contains || uIProductionUnitView.ProductionUnit.Activities.Contains(activity);
				}

				result = contains;
			}

			// ProductionUnitIsProperty
			if (result && this.CurrentItem.ProductionUnitPropertyType == false)
			{
				// An unchecked type flag excludes units of that type; a checked flag lets them
				// through.
				result = uIProductionUnitView.ProductionUnit.ProductionUnitType !=
					ProductionUnitType.Property;
			}

			// ProductionUnitIsExternal
			if (result && this.CurrentItem.ProductionUnitExternalType == false)
			{
				result = uIProductionUnitView.ProductionUnit.ProductionUnitType !=
					ProductionUnitType.External;
			}

			// Filtre par utilisateur.
			if (result)
			{
				// The user filter runs when a user is chosen or unaffected sites are requested.
				// The unaffected branch wins when both are set and the portfolios are loaded.
				if (GuidHelper.IsNullOrEmpty(this.CurrentItem.UserId) == false ||
					this.CurrentItem.IsUnaffectedSite == true)
				{
					// Unaffected means no non-administrator portfolio covers the unit and none
					// grants access to all units. For example, with a non-admin portfolio holding
					// {U1}, U2 passes and U1 fails. With no such portfolios, result stays true.
					if (this.CurrentItem.IsUnaffectedSite == true && _portFolios != null)
					{
						// $CA-IGNORE$
						foreach (PortFolio portfolio in _portFolios.Where(item => GuidHelper.IsEqual(item.UserProfile.ProfileId, POFunctionHelper.AdministratorProfileId) == false))
						{
							// FilterByUserId
							result = (portfolio.UserProfile.AccessAllProductionUnit == false) &&
								portfolio.ProductionUnitIds.Exists(id => GuidHelper.IsEqual(id, uIProductionUnitView.ProductionUnitId)) == false;

							// Stops at the first portfolio that disqualifies the unit.
							if (result == false)
							{
								break;
							}
						}
					}
					else
					{
						// Reached for a chosen user, or for unaffected sites when the portfolios
						// are null.
						if (_portFolios != null)
						{
							// $CA-IGNORE$
							IEnumerable<PortFolio> portfolios = _portFolios.Where(portFolio => GuidHelper.IsEqual(
								portFolio.UserProfile.UserId, this.CurrentItem.UserId.GetValueOrDefault()));

							// A user without portfolios rejects every unit; otherwise the unit
							// must appear in each of that user's portfolios.
							result = portfolios.IsEmpty() == false;

							foreach (PortFolio portfolio in portfolios)
							{
								result = portfolio.ProductionUnitIds.Exists(
									id => GuidHelper.IsEqual(id, uIProductionUnitView.ProductionUnitId));

								if (result == false)
								{
									break;
								}
							}
						}
						else
						{
							// Without loaded portfolios, no unit passes a user or unaffected-site
							// filter.
							result = false;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Clear filters command.
		/// </summary>
		public ViewCommand ClearFiltersCommand
		{
			get
			{
				return this.GetValue(ClearFiltersCommandProperty);
			}
		}

		/// <summary>
		/// ClearFilters Command
		/// </summary>
		public static readonly ViewCommandProperty<SelectFilterProductionUnitModule> ClearFiltersCommandProperty =
			new ViewCommandProperty<SelectFilterProductionUnitModule>(
			"ClearFiltersCommand", ClearFiltersCommandProperty_Execute);

		private static void ClearFiltersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SelectFilterProductionUnitModule> e)
		{
			// A fresh, empty filter entity replaces the current one, and null is passed in place
			// of the predicate.
			e.EntityView.CurrentEntity = new UIProductionUnitFilter();
			e.EntityView.ListToListModule.ApplyFilter(null);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public SelectFilterProductionUnitModule() : base(UIModuleBaseOptions.ReadOnly)
		{
			// Created here so Initialize can Clear and AddRange without a null check.
			this.SelectedProductionUnitIds = new List<Guid>();

			// Subscribed before MoveCurrentToFirst so the handler is already in place when the
			// manager moves.
			this.Manager.FirstExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_FirstExecuted);
			this.Manager.MoveCurrentToFirst();

			// Handlers are attached to static lookup event tables, keyed by the filter property
			// whose lookup they prepare.
			LookupPOUserModule.LookupEvents[UIProductionUnitFilterView.UserIdProperty].Initialize +=
				new EventHandler<InitializeLookupModuleEventArgs<POUserParams>>(
				this.SelectFilterProductionUnitModule_Initialize);

			LookupCityModule.LookupEvents[UIProductionUnitFilterView.ProductionUnitCityNamesProperty].Initialize +=
				new EventHandler<InitializeLookupModuleEventArgs<LocationFilter>>(
				this.SelectFilterProductionUnitModule_Initialize);
		}

		/// <summary>
		/// Limits city lookups to the licence country and to the postal code currently typed in the
		/// filter, which may be empty.
		/// </summary>
		private void SelectFilterProductionUnitModule_Initialize(object sender, InitializeLookupModuleEventArgs<LocationFilter> e)
		{
			e.Params.CountryCodeISO = ClientContext.Current.InstalledLicence.Country;
			e.Params.PostalCode = this.CurrentItem.ProductionUnitPostalCode;
		}

		/// <summary>
		/// The user lookup hides administrators and the user being edited, and stays within the
		/// farm group of the current navigation context.
		/// </summary>
		private void SelectFilterProductionUnitModule_Initialize(object sender, InitializeLookupModuleEventArgs<POUserParams> e)
		{
			e.Params.AllowAdmin = false;
			e.Params.ExcludeUsers.Add(this.UserIdSelect);
			e.Params.FarmGroupId = this.InstanceFor<NavigationDataProvider>(
				NavigationDataProvider.Description).CurrentNavigationContext.FarmGroupId;
		}

		/// <summary>
		/// Initializes the specified module.
		/// </summary>
		/// <param name="selectedIds">The selected ids.</param>
		/// <param name="userIdSelect">The user selected.</param>
		public void Initialize(List<Guid> selectedIds, Guid userIdSelect)
		{
			// selectedIds must not be null; AddRange throws on null. The list is copied, so later
			// changes to the caller's list do not affect it.
			this.SelectedProductionUnitIds.Clear();
			this.SelectedProductionUnitIds.AddRange(selectedIds);
			this.UserIdSelect = userIdSelect;

			List<UIProductionUnit> productionUnits = new List<UIProductionUnit>();
			BusinessResult<List<ProductionUnit>> productionUnitResult =
				this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadActiveProductionUnitsWithoutInputDelegation(this.CurrentNavigationContext.POContext);

			// If loading fails, the selector receives an empty list. Each unit is wrapped with
			// only its id set.
			if (productionUnitResult.IsSuccess)
			{
				foreach (ProductionUnit productionUnit in productionUnitResult.Value)
				{
					productionUnits.Add(new UIProductionUnit()
					{
						ProductionUnitId = productionUnit.Id
					});
				}
			}

			// Selectable items are set before the selected keys, so those keys can refer to them.
			this.ListToListModule.SetSelectableItems(productionUnits);
			this.ListToListModule.SetSelectedKeys(this.SelectedProductionUnitIds);

			BusinessResult<List<PortFolio>> portFolioResult =
				this.InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadPortFolios(this.CurrentNavigationContext.POContext);

			// Stored whether or not the load succeeded; a null Value leaves the user filters
			// rejecting every unit.
			this._portFolios = portFolioResult.Value;
		}

		private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
		{
			// Gives the manager's first execution an empty filter, matching the state after a
			// clear.
			this.CurrentEntity = new UIProductionUnitFilter();
		}
	}
}
