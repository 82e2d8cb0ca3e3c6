using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using UIFarmGroup = Lanlavik.Porc.Core.Administration.InputUIFarmGroup.UIFarmGroup;

namespace Lanlavik.Porc.Core.Administration {
	/// <summary>
	/// Module de saisie pour les <see cref="UIFarmGroup"/>s.
	/// </summary>
	public class InputUIFarmGroupModule : POInputListModule<UIFarmGroup, InputUIFarmGroup.UIFarmGroupView> {

		#region Static fields

		/// <summary>
		/// Description de la propriété de filtre sur le nom du développement.
		/// </summary>
		public static readonly ViewValueProperty<InputUIFarmGroupModule, string> FarmGroupFilterProperty =
			new ViewValueProperty<InputUIFarmGroupModule, string>("FarmGroupFilter");

		/// <summary>
		/// Description de la propriété de filtre sur le libellé de la ferme.
		/// </summary>
		public static readonly ViewValueProperty<InputUIFarmGroupModule, string> FarmFilterProperty =
			new ViewValueProperty<InputUIFarmGroupModule, string>("FarmFilter");

		/// <summary>
		/// Description de la propriété de filtre sur le labellé du salle principale.
		/// </summary>
		public static readonly ViewValueProperty<InputUIFarmGroupModule, string> MainSiteFilterProperty =
			new ViewValueProperty<InputUIFarmGroupModule, string>("MainSiteFilter");

		/// <summary>
		/// Description de la propriété de filtre sur le code postal.
		/// </summary>
		public static readonly ViewValueProperty<InputUIFarmGroupModule, string> PostalCodeFilterProperty =
			new ViewValueProperty<InputUIFarmGroupModule, string>("PostalCodeFilter");

		/// <summary>
		/// Description de la propriété de filtre sur le libellé de la ville.
		/// </summary>
		public static readonly ViewValueProperty<InputUIFarmGroupModule, string> CityFilterProperty =
			new ViewValueProperty<InputUIFarmGroupModule, string>("CityFilter");

		/// <summary>
		/// Description de la propriété de filtre d'activité.
		/// </summary>
		public static readonly ViewValueProperty<InputUIFarmGroupModule, FarmActivity?> FarmActivityFilterProperty =
			new ViewValueProperty<InputUIFarmGroupModule, FarmActivity?>("FarmActivityFilter");

		/// <summary>
		/// Description de la propriété de filtre de numéro de salle.
		/// </summary>
		public static readonly ViewValueProperty<InputUIFarmGroupModule, string> SiteNumberFilterProperty =
			new ViewValueProperty<InputUIFarmGroupModule, string>("SiteNumberFilter");

		/// <summary>
		/// Description de la commande ApplyFiltersCommand.
		/// </summary>
		public static readonly ViewCommandProperty<InputUIFarmGroupModule> ApplyFiltersCommandProperty =
			new ViewCommandProperty<InputUIFarmGroupModule>(
				"ApplyFiltersCommand",
				ApplyFiltersCommandProperty_Execute);

		/// <summary>
		/// Description de la commande ClearFiltersCommand.
		/// </summary>
		public static readonly ViewCommandProperty<InputUIFarmGroupModule> ClearFiltersCommandProperty =
			new ViewCommandProperty<InputUIFarmGroupModule>(
				"ClearFiltersCommand",
				ClearFiltersCommandProperty_Execute);

		#endregion Static fields

		#region Properties

		/// <summary>
		/// Obtient ou définit le filtre sur le nom du développement.
		/// </summary>
		public String FarmGroupFilter {
			get { return GetValue(FarmGroupFilterProperty); }
			set { SetValue(FarmGroupFilterProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit le filtre sur le nom de la ferme.
		/// </summary>
		public String FarmFilter {
			get { return GetValue(FarmFilterProperty); }
			set { SetValue(FarmFilterProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit le filtre sur le libellé de la salle principale.
		/// </summary>
		public String MainSiteFilter {
			get { return GetValue(MainSiteFilterProperty); }
			set { SetValue(MainSiteFilterProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit le filtre sur le code postal de la ferme.
		/// </summary>
		public String PostalCodeFilter {
			get { return GetValue(PostalCodeFilterProperty); }
			set { SetValue(PostalCodeFilterProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit le filtre sur le nom de la ville de la ferme.
		/// </summary>
		public String CityFilter {
			get { return GetValue(CityFilterProperty); }
			set { SetValue(CityFilterProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit le filtre sur le type d'activité de la ferme.
		/// </summary>
		public FarmActivity? FarmActivityFilter {
			get {
				return GetValue(FarmActivityFilterProperty);
			}
			set {
				SetValue(FarmActivityFilterProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit le filtre sur le numéro d'identification de la salle.
		/// </summary>
		public String SiteNumberFilter {
			get { return GetValue(SiteNumberFilterProperty); }
			set { SetValue(SiteNumberFilterProperty, value); }
		}

		/// <summary>
		/// Obtient la commande ApplyFiltersCommand.
		/// </summary>
		public ViewCommand ApplyFiltersCommand {
			get { return GetValue(ApplyFiltersCommandProperty); }
		}
		/// <summary>
		/// Runs the module's default load, which calls Load below with the current filter values,
		/// then moves the selection back to the first row because the previous current item may
		/// have been filtered out.
		/// </summary>
		private static void ApplyFiltersCommandProperty_Execute(Object sender, ViewCommandExecutedEventArgs<InputUIFarmGroupModule> e) {
			InputUIFarmGroupModule module = sender as InputUIFarmGroupModule;
			module.Manager.LoadExecutedDefault(module);
			module.CurrentItems.MoveCurrentToFirst();
		}

		/// <summary>
		/// Obtient la commande ClearFiltersCommand.
		/// </summary>
		public ViewCommand ClearFiltersCommand {
			get { return GetValue(ClearFiltersCommandProperty); }
		}
		private static void ClearFiltersCommandProperty_Execute(Object sender, ViewCommandExecutedEventArgs<InputUIFarmGroupModule> e) {
			// Resets every filter to its empty state, which Load treats as no filter, so the
			// reload that follows returns every farm group again.
			e.EntityView.FarmGroupFilter = String.Empty;
			e.EntityView.FarmFilter = String.Empty;
			e.EntityView.MainSiteFilter = String.Empty;
			e.EntityView.PostalCodeFilter = String.Empty;
			e.EntityView.CityFilter = String.Empty;
			e.EntityView.FarmActivityFilter = null;
			e.EntityView.SiteNumberFilter = String.Empty;
			// The view is refreshed before the reload so the cleared filter fields show as empty
			// before the list is rebuilt.
			e.EntityView.Refresh();
			var module = sender as InputUIFarmGroupModule;
			module.Manager.LoadExecutedDefault(module);
			module.CurrentItems.MoveCurrentToFirst();
		}

		#endregion Properties

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="InputUIFarmGroupModule"/>.
		/// </summary>
		public InputUIFarmGroupModule()
			:base(
				POModuleOptions.CannotAdd,
				UIListModuleOptions.ItemSaveMode) {

			// On active la saisie a priori sur les propriétés de filtre.
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(MainSiteFilterProperty,
				POPropertyType.SiteNumber);
			// Both site filters use the site number input type, so the main site filter is typed
			// and matched as a site number rather than as a label.
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(SiteNumberFilterProperty,
				POPropertyType.SiteNumber);
		}

		/// <see cref="InputListModuleBase{TEntity,TView,TCollection}.OnInitialized"/>
		public override void OnInitialized() {
			// Subscribes before the base initialisation so a profile added from this screen is
			// seen by the handler below.
			this.InstanceFor(UINotifierDescriptions.ProfileAddedUINotifierDescription).Notified += this.AddProfile_Notified;
			base.OnInitialized();
		}

		private void AddProfile_Notified(Object sender, UINotifierAddedEventArgs<POProfile> e) {
			// The newly added profile becomes the integrated profile of the farm group currently
			// selected. BeginEdit is called first so the change is tracked and saved through
			// Update in item save mode. This assumes a current item exists when the notification
			// arrives.
			CurrentItems.CurrentItem.FarmGroup.BeginEdit();
			CurrentItems.CurrentItem.FarmGroup.IntegratedProfileId = e.Value.Id;
		}

		/// <see cref="InputListModuleBase{TEntity,TEntityView,TCollection}.Load"/>
		protected override BusinessResult<IList<UIFarmGroup>> Load() {
			BusinessResult<IList<UIFarmGroup>> result = new BusinessResult<IList<UIFarmGroup>>();
			List<UIFarmGroup> entities = new List<UIFarmGroup>();
			// Chargement de la liste des groupes de fermes.
			BusinessResult<List<FarmGroup>> brFarmGroups = InstanceFor(FarmGroupDataProvider.Description).LoadFarmGroups();
			// Every data result is merged into the returned result, so a failed load is reported
			// and the list stays empty.
			result.Merge(brFarmGroups);
			if (result.IsSuccess) {
				// When the provider returns no groups, the empty list is returned with the merged
				// result.
				if (brFarmGroups.Value != null) {
					// On affiche pas les salles virtuelles comme des developpements.
					brFarmGroups.Value = brFarmGroups.Value.Where(farmGroup => farmGroup.FarmGroupType == FarmGroupType.FarmGroup)
						.ToList();

					// Chargement de la liste des fermes du contexte utilisateur.
					BusinessResult<IList<Farm>> brFarms = InstanceFor(FarmDataProvider.Description).LoadFarms(CurrentNavigationContext.POContext);
					result.Merge(brFarms);
					if (result.IsSuccess) {
						// On affiche pas les fermes sans developpements.
						List<Farm> farms = brFarms.Value.ToList();
						// Keeps only the farms whose group is one of the groups kept above. For
						// example, a farm attached to a virtual site group is dropped here.
						farms = farms.Where(farm => brFarmGroups.Value
							.Where(farmGroup => farmGroup.Id.IsEqual(farm.FarmGroupId))
							.Count() > 0).ToList();

						if (result.IsSuccess) {
							foreach (FarmGroup farmGroup in brFarmGroups.Value) {
								// Each farm is attached to the single group whose Id matches its
								// FarmGroupId, and a group with no farms still yields an empty
								// list.
								var farmsForGroup = farms.Where(farm => farm.FarmGroupId.IsEqual(farmGroup.Id)).ToList();
								//
								// Si le filtre du nom du développement n'est pas renseigné ou si la filtre est renseigné et que la chaîne de caractère filtre est contenue
								// dans le nom du développement.
								//
								if (String.IsNullOrEmpty(this.FarmGroupFilter) ||
									POStringHelper.Contains(farmGroup.Name, this.FarmGroupFilter)) {
									// Si le filtre sur la ferme n'est pas renseigné ou si le filtre est renseigné et que chaîne de caractère est contenue
									// dans la ferme.
									if (this.FarmFilterApply(farmsForGroup)) {
										// A group is shown only if its name passes the group
										// filter and at least one of its farms passes the
										// farm-level filters.
										entities.Add(new UIFarmGroup() {
											FarmGroup = farmGroup,
											Farms = farmsForGroup
										});
									}
								}
							}
						}
					}
				}
			}
			// Partial results are never returned. When a step fails, entities stays empty.
			result.Value = entities;
			return result;
		}

		/// <summary>
		/// Returns true when no farm-level filter is set, even for a group without farms. Otherwise
		/// it returns true only if one farm matches name, postal code, city and activity and also
		/// passes the production unit filters.
		/// </summary>
		private Boolean FarmFilterApply(List<Farm> farms) {
			Boolean result = false;

			//
			// Si les filtres sur la salle, le code postal, la ville et le type d'activité ne sont pas renseignés.
			//
			if (String.IsNullOrEmpty(this.FarmFilter) &&
				String.IsNullOrEmpty(this.PostalCodeFilter) &&
				String.IsNullOrEmpty(this.CityFilter) &&
				this.FarmActivityFilter == null &&
				String.IsNullOrEmpty(this.MainSiteFilter) &&
				String.IsNullOrEmpty(this.SiteNumberFilter)) {
				// The site filters are included in this check so that a group with no farms is not
				// rejected when only the name filters are empty.
				result = true;
			} else {
				// Text filters are substring matches through POStringHelper.Contains. The activity
				// filter needs an exact match.
				var selectedFarms = farms.Where(farm =>
					//
					// Si le filtre du nom de la ferme n'est pas renseigné ou si la filtre est renseigné et que la chaîne de caractère filtre est contenue
					// dans le nom de la ferme.
					//
					(String.IsNullOrEmpty(this.FarmFilter) ||
					POStringHelper.Contains(farm.Name, this.FarmFilter)) &&
					//
					// Si le filtre sur le code postal n'est pas renseigné ou si le filtre est renseigné et que le filtre est contenu dans le 
					// code postal.
					//
					(String.IsNullOrEmpty(this.PostalCodeFilter) ||
					POStringHelper.Contains(farm.Address.PostalCode, this.PostalCodeFilter)) &&
					//
					// Si le filtre sur la ville n'est pas renseigné ou si le filtre est renseigné et que le filtre est contenu dans la ville.
					//
					(String.IsNullOrEmpty(this.CityFilter) ||
					POStringHelper.Contains(farm.Address.CityName, this.CityFilter)) &&
					//
					// Si le filtre sur le type d'activité n'est pas renseigné ou si le filtre est renseigné et qu'il est égal au type d'activité de
					// la ferme.
					//
					(this.FarmActivityFilter == null ||
					farm.Activity == this.FarmActivityFilter));

				//
				// Si la collection de ferme retournée par les filtres de ferme n'est pas nulle et contient au moins une ferme.
				//
				if (selectedFarms != null && selectedFarms.Count() > 0) {
					foreach (Farm farm in selectedFarms) {
						// Stops at the first farm that also passes the site filters. One such farm
						// is enough for the group to be shown.
						result = this.ProductionUnitFilterApply(farm);
						if (result) {
							break;
						}
					}
				} else {
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Both site filters must hold on the same farm, but they may be satisfied by different
		/// production units of that farm. The main site filter only looks at units flagged IsMain.
		/// </summary>
		private Boolean ProductionUnitFilterApply(Farm farm) {
			Boolean result = false;
			//
			// Si les filtres sur la salle principale et le site ne sont pas renseignés.
			//
			if (String.IsNullOrEmpty(this.MainSiteFilter) &&
				String.IsNullOrEmpty(this.SiteNumberFilter)) {
				result = true;
			} else {
				//
				// Si la ferme n'est pas nulle, contient au moins une ProductionUnit.
				//
				if (farm.ProductionUnits.IsNullOrEmpty() == false) {
					// An empty filter counts as satisfied. For example, with MainSiteFilter "12"
					// and SiteNumberFilter empty, the farm passes if any main unit's site number
					// contains "12".
					result = ((String.IsNullOrEmpty(this.MainSiteFilter) ||
						farm.ProductionUnits.Any(productionUnit =>
							//
							// Si le filtre sur le libellé de la salle principale n'est pas renseigné ou si le filtre est renseigné et que la chaîne de caractère
							// filtre est contenue dans le libellé de la salle principale.
							//
							productionUnit.IsMain && POStringHelper.Contains(productionUnit.SiteNumber, this.MainSiteFilter)))
						&&
						(String.IsNullOrEmpty(this.SiteNumberFilter) ||
						farm.ProductionUnits.Any(productionUnit =>
							//
							// Si le filtre sur le libellé du site n'est pas renseigné ou si le filtre est renseigné et que la chaîne de caractère
							// filtre est contenue dans le libellé du site.
							//
						POStringHelper.Contains(productionUnit.SiteNumber, this.SiteNumberFilter))));
				} else {
					// A farm with no production units never matches once a site filter is set.
					result = false;
				}
			}
			return result;
		}

		/// <see cref="ListModuleBase{TEntity,TEntityView,TCollection}.Update"/>
		protected override BusinessResult Update(UIFarmGroup entity) {
			if (entity == null)
				throw new ArgumentNullException("entity");
			// Only the FarmGroup is saved. Edits to the attached farm list are not sent by this
			// method.
			BusinessResult result =
				InstanceFor(FarmGroupDataProvider.Description).UpdateFarmGroup(entity.FarmGroup);
			return result;
		}
	}
}
