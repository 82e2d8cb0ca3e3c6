/*
 * Holds one process-wide navigation context (farm group, farm, production unit, level) and reacts
 * when the user moves to another group, farm or production unit. UpdateGlobalNavigationContext
 * compares the incoming context with the static one to decide what to do. Depending on that, it
 * saves the default production unit, preloads repositories and export data, and runs the group and
 * farm change hooks, which preload or clear lookup caches. It then copies the three identifiers
 * into the static context. In a visual application it also refreshes the title, the active ribbon
 * tab and the key bindings, recomputes rights through UpdateRights, and may open the cockpit or
 * the collective period results. CurrentNavigationContext seeds a scoped context from the static
 * one the first time it is read.
 */
namespace Lanlavik.Porc.Core.Company.Navigations
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;

	using Lanlavik;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Porc.Common;
	using Lanlavik.Porc.Core.Administration;
	using Lanlavik.Porc.Core.Administration.Delegations;
	using Lanlavik.Porc.Core.Breeding;
	using Lanlavik.Porc.Core.Breeding.Boars;
	using Lanlavik.Porc.Core.Breeding.ExportToGrowFinish;
	using Lanlavik.Porc.Core.Breeding.Lists;
	using Lanlavik.Porc.Core.Breeding.Preferences;
	using Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults;
	using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
	using Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Common.Cockpits;
	using Lanlavik.Porc.Core.Common.ExportDatas;
	using Lanlavik.Porc.Core.Common.Localizations;
	using Lanlavik.Porc.Core.Common.Partnerships;
	using Lanlavik.Porc.Core.Common.Preferences;
	using Lanlavik.Porc.Core.Common.Remarks;
	using Lanlavik.Porc.Core.Common.Repositories;
	using Lanlavik.Porc.Core.Common.Views;
	using Lanlavik.Porc.Core.Company;
	using Lanlavik.Porc.Core.Health.Lists;
	using Lanlavik.Porc.Core.Health.Preferences;
	using Lanlavik.Porc.Core.Genetic.Preferences;
	using Lanlavik.Porc.Core.Thirds;
	using Lanlavik.Progiciel.Data.Licence;
	using Lanlavik.Progiciel.ServiceModel;
	using Lanlavik.Progiciel.Windows;
	using Lanlavik.Rights;
	using Lanlavik.ServiceModel;
	using Lanlavik.ServiceModel.Configuration;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Input;
	using Lanlavik.Windows.Rights;

	/// <summary>
	/// Fournit le contexte de navigation en cours.
	/// </summary>
	public class NavigationDataProvider : BusinessDataProviderBase
	{
		/// <summary>
		/// Description pour ce type.
		/// </summary>
		public static readonly BusinessDataProviderDescription<NavigationDataProvider> Description = new BusinessDataProviderDescription<NavigationDataProvider>(ObjectScope.Global);
		/// <summary>
		/// Description used by CurrentNavigationContext to obtain its NavigationContext through
		/// InstanceFor, separate from the static _globalNavigationContext field.
		/// </summary>
		private static readonly ObjectDescription<NavigationContext> ContextNavigationDescription = new ObjectDescription<NavigationContext>(ObjectScope.Global);

		/// <summary>
		/// Contexte de navigation actuel.
		/// </summary>
		private static NavigationContext _globalNavigationContext = new NavigationContext();
		/// <summary>
		/// Cached key bindings, built lazily by the properties below. Reusing the same object lets
		/// InputBindings.Contains in UpdateActiveMenu recognise a binding that was already added.
		/// </summary>
		private static System.Windows.Input.KeyBinding _breedingLastInformationKeyBinding = null;
		private static System.Windows.Input.KeyBinding _toolsDateCalculatorKeyBinding = null;

		/// <summary>
		/// Obtient le contexte de navigation actuel.
		/// </summary>
		/// <returns>Le contexte de navigation actuel.</returns>
		public static NavigationContext GlobalNavigationContext
		{
			get
			{
				// Goes through CloneableManager.DeepCopy instead of returning the static field, so
				// callers do not get the field reference that UpdateGlobalNavigationContext
				// mutates.
				return CloneableManager.DeepCopy(_globalNavigationContext);
			}
		}

		/// <summary>
		/// Obtient le contexte de navigation actuel.
		/// </summary>
		public NavigationContext CurrentNavigationContext
		{
			get
			{
				// The instance comes from InstanceFor with ContextNavigationDescription, not from
				// the static field. Seeding happens only while IsInitialized is false, so later
				// reads return the same values even after the global context changes.
				NavigationContext navigationContext = InstanceFor<NavigationContext>(ContextNavigationDescription);
				if (!navigationContext.IsInitialized)
				{
					InitializeContextWithGlobalContext(navigationContext);
					// Setting the flag after seeding stops later reads from overwriting values
					// that callers have changed on this instance.
					navigationContext.IsInitialized = true;
				}

				return navigationContext;
			}
		}

		/// <summary>
		/// Initialise le contexte courant avec les informations du contexte globale.
		/// </summary>
		/// <param name="navigationContext">Contexte de navigation à initialiser.</param>
		private static void InitializeContextWithGlobalContext(NavigationContext navigationContext)
		{
			// Only the group, farm and production unit identifiers are copied. Level, Delegation
			// and the other members of the scoped context are left as they are.
			navigationContext.FarmGroupId = _globalNavigationContext.FarmGroupId;
			navigationContext.FarmId = _globalNavigationContext.FarmId;
			navigationContext.ProductionUnitId = _globalNavigationContext.ProductionUnitId;
		}

		/// <summary>
		/// Réinitialise le contexte de navigation global et vide les caches des référentiels.
		/// </summary>
		public void ClearGlobalNavigationContext()
		{
			// Both repository caches are cleared before the static context is replaced. The next
			// UpdateGlobalNavigationContext then compares against a fresh NavigationContext and
			// reloads what differs.
			InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).Clear();
			InstanceFor<RepositoryExportDataDataProvider>(RepositoryExportDataDataProvider.Description).Clear();
			_globalNavigationContext = new NavigationContext();
		}

		/// <summary>
		/// Effectue les mises à jour du contexte.
		/// </summary>
		/// <param name="navigationContext">Nouveau contexte de navigation.</param>
		public void UpdateGlobalNavigationContext(NavigationContext navigationContext)
		{
			// Every later comparison reads navigationContext, so null is rejected before any state
			// changes.
			if (navigationContext == null)
			{
				throw new ArgumentNullException("navigationContext");
			}

			BusinessResult result = new BusinessResult();

			// Saves the production unit as the user's default only when the group and the farm
			// stay the same and a non-empty, different unit is chosen. Example: group G and farm F
			// unchanged, unit P1 → P2, so P2 is stored as DefaultBreedingProductionUnit for F.
			if (GuidHelper.IsEqual(_globalNavigationContext.FarmGroupId, navigationContext.FarmGroupId) &&
				GuidHelper.IsEqual(_globalNavigationContext.FarmId, navigationContext.FarmId) &&
				!GuidHelper.IsNullOrEmpty(navigationContext.ProductionUnitId) &&
				!GuidHelper.IsEqual(_globalNavigationContext.ProductionUnitId, navigationContext.ProductionUnitId))
			{
				PreferenceDataProvider preferenceDataProvider = InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description);
				BusinessResult<UserPreferenceFarm> userPreferenceFarmResult = preferenceDataProvider.LoadUserPreferenceFarm(
					UserContext.Current.Specification.Id,
					UserContext.Current.Id,
					navigationContext.FarmId.Value);
				result.Merge(userPreferenceFarmResult);
				// Nothing is saved when the load fails or the user has no farm preference yet.
				if (result.IsSuccess && userPreferenceFarmResult.Value != null)
				{
					userPreferenceFarmResult.Value.DefaultBreedingProductionUnit = navigationContext.ProductionUnitId;
					result.Merge(InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).SaveUserPreferenceFarm(
						UserContext.Current.Id,
						navigationContext.FarmId.Value,
						userPreferenceFarmResult.Value));
				}
			}

			// Computed before the identifiers are overwritten at the end of the method. Example:
			// if only the production unit changes, refreshMenu is false, so the title, ribbon and
			// cockpit steps below are skipped but rights are still updated.
			bool refreshMenu = !navigationContext.FarmGroupId.HasValue || !GuidHelper.IsEqual(_globalNavigationContext.FarmGroupId, navigationContext.FarmGroupId) || !GuidHelper.IsEqual(_globalNavigationContext.FarmId, navigationContext.FarmId);
			// Repositories are preloaded on the first update, on a level change, or when the group
			// or farm changes. With no group, the preload is scoped with nulls.
			if (!_globalNavigationContext.IsInitialized || _globalNavigationContext.Level != navigationContext.Level || !GuidHelper.IsEqual(_globalNavigationContext.FarmGroupId, navigationContext.FarmGroupId) || !GuidHelper.IsEqual(_globalNavigationContext.FarmId, navigationContext.FarmId))
			{
				if (!navigationContext.FarmGroupId.HasValue)
				{
					InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).PreloadRepositoriesAsync(null, null);
				}
				else
				{
					InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).PreloadRepositoriesAsync(navigationContext.FarmGroupId, navigationContext.FarmId);
				}

				// Mise à jour des datas d'export relatives aux repositories
				BusinessResult<List<Repository>> repositoriesResul = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.ExportData, null, null, null);
				// A failed repository load is not merged into result; export data is simply not
				// refreshed.
				if (repositoriesResul.IsSuccess)
				{
					InstanceFor<RepositoryExportDataDataProvider>(RepositoryExportDataDataProvider.Description).LoadRepositoryExportDatasAsync(repositoriesResul.Value.Select(item => item.Id).ToList());
				}
			}

			// The group hook also runs when no group is selected, so caches tied to a group are
			// cleared. The stored Delegation is replaced only when the hook reports success.
			if (!navigationContext.FarmGroupId.HasValue || !GuidHelper.IsEqual(_globalNavigationContext.FarmGroupId, navigationContext.FarmGroupId))
			{
				BusinessResult<Delegation> resultLoadDelegation = OnFarmGroupChanged(navigationContext.FarmGroupId, navigationContext.FarmGroupKind);
				result.Merge(resultLoadDelegation);
				if (resultLoadDelegation.IsSuccess)
				{
					_globalNavigationContext.Delegation = resultLoadDelegation.Value;
				}
			}

			// True only when the target level is FarmGroup and either the level or the group
			// differs from the stored context. It must be evaluated before the identifiers are
			// copied at the end of the method.
			bool loadCockpitPreference = navigationContext.Level == AppLevel.FarmGroup && (_globalNavigationContext.Level != navigationContext.Level || !GuidHelper.IsEqual(_globalNavigationContext.FarmGroupId, navigationContext.FarmGroupId));

			// chargement préférence pour le cockpit et résultats par lots
			bool loadCockpitUserFarmPreference = false;
			// A farm change starts the farm cache preloads, or clears them when the farm is null.
			// It also marks the cockpit preference for checking later in this method.
			if (!GuidHelper.IsEqual(_globalNavigationContext.FarmId, navigationContext.FarmId))
			{
				// pour la navigation du niveau ferme
				OnFarmChanged(navigationContext.FarmGroupId, navigationContext.FarmGroupKind, navigationContext.FarmId);

				loadCockpitUserFarmPreference = true;
			}

			// These assignments must come after every comparison above; moved earlier, each
			// IsEqual would see identical values and no change would be detected.
			_globalNavigationContext.FarmGroupId = navigationContext.FarmGroupId;
			_globalNavigationContext.FarmId = navigationContext.FarmId;
			_globalNavigationContext.ProductionUnitId = navigationContext.ProductionUnitId;

			// Mise à jour de l'UI
			if (Lanlavik.Progiciel.Windows.Application.Current.IsVisualApplication)
			{
				// In a non-visual application, the whole UI block is skipped, including
				// UpdateRights.
				if (refreshMenu)
				{
					UpdateApplicationTitle();
					UpdateActiveMenu();
					// The breeding preference context is initialised before UpdateRights runs,
					// because UpdateRights reads BreedingPreference from that default context.
					BreedingPreferenceContext.InitDefaultContext(UserContext.Current.Specification.Id, _globalNavigationContext.POContext, false);
					if (_globalNavigationContext.POContext.FarmId.HasValue)
					{
						// pour que le cockpit soit lancé
						PreferenceHealthContext.InitDefaultContext(UserContext.Current.Specification.Id, _globalNavigationContext.POContext.FarmId.Value);
						PreferenceGeneticContext.InitDefaultContext(UserContext.Current.Specification.Id, _globalNavigationContext.POContext.FarmId.Value);
					}
				}

				// Rights are recomputed on every update in a visual application, including a
				// change of production unit alone, since UpdateRights passes ProductionUnitId.
				result.Merge(this.UpdateRights());

				if (refreshMenu)
				{
					// Demande leprocessus d'affichage du cockpit automatiquement !
					if (loadCockpitUserFarmPreference)
					{
						// The cockpit is opened only after a farm change to a non-null farm. The
						// farm preference must request an automatic launch, a production unit must
						// be selected, and the cockpit ribbon function must have ReadWrite rights.
						if (_globalNavigationContext.FarmId.HasValue)
						{
							// chargement préférence pour le cockpit
							BusinessResult<UserPreferenceFarm> userPreferenceFarmResult = this.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadUserPreferenceFarm(
								UserContext.Current.Specification.Id,
								UserContext.Current.Id,
								_globalNavigationContext.FarmId.Value);
							result.Merge(userPreferenceFarmResult);
							if (userPreferenceFarmResult.IsSuccess && userPreferenceFarmResult.Value != null)
							{
								if (userPreferenceFarmResult.Value.IsCockpitAutomaticallyLaunched == true && !GuidHelper.IsNullOrEmpty(_globalNavigationContext.ProductionUnitId) && FunctionManager.Instance.GetFunction("Ribbon_RE_Cockpit").RightType == RightType.ReadWrite)
								{
									UIFormProxy<CockpitFormProxy>.Instance.Show();
								}
							}
						}
					}

					// chargement préférence pour les résultats
					if (loadCockpitPreference)
					{
						// Reached only when loadCockpitPreference is true, which requires the
						// FarmGroup level.
						BusinessResult<UserPreferenceFarmGroup> userPreferenceFarmGroupResult = this.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadUserPreferenceFarmGroup(
							UserContext.Current.Specification.Id,
							UserContext.Current.Id,
							_globalNavigationContext.FarmGroupId.Value);
						result.Merge(userPreferenceFarmGroupResult);
						if (userPreferenceFarmGroupResult.IsSuccess && userPreferenceFarmGroupResult.Value != null)
						{
							// The collective period results form opens only if the group
							// preference names it as the automatic launch and its ribbon function
							// has ReadWrite rights.
							if (userPreferenceFarmGroupResult.Value.FormAutomaticLaunch == FormAutomaticLaunch.CollectivePeriodResults && FunctionManager.Instance.GetFunction("Ribbon_RM_Analysis_CollectivePeriodResults").RightType == RightType.ReadWrite)
							{
								// demande de lancement des résultats par lots
								UIFormProxy<ResultCollectivePeriodResultFormProxy>.Instance.Show();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Effectue les mises à jour liées aux droits.
		/// </summary>
		/// <returns>Résultat de l'opération.</returns>
		public BusinessResult UpdateRights()
		{
			// The loads below are chained on result.IsSuccess, so the first failure skips the
			// remaining loads and the UpdateAllFunctions call. The merged result is returned to
			// the caller.
			BusinessResult result = new BusinessResult();

			FarmGroup farmGroup = null;
			List<Guid> repositoryWithExportDataIdList = new List<Guid>();
			List<PartnershipActivation> partnershipActivationList = new List<PartnershipActivation>();
			List<Partnership> partnershipList = new List<Partnership>();

			// Without a group, farmGroup stays null and the remaining loads still run.
			if (_globalNavigationContext.FarmGroupId.HasValue)
			{
				// Farm Group
				BusinessResult<FarmGroup> farmGroupResult = this.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(_globalNavigationContext.FarmGroupId.Value);
				result.Merge(farmGroupResult);
				if (result.IsSuccess)
				{
					farmGroup = farmGroupResult.Value;
				}
			}

			if (result.IsSuccess)
			{
				// Repositories
				BusinessResult<List<RepositoryExportData>> repositoryExportDatasResult = this.InstanceFor<RepositoryExportDataDataProvider>(RepositoryExportDataDataProvider.Description).LoadRepositoryExportDatas();
				result.Merge(repositoryExportDatasResult);
				if (result.IsSuccess)
				{
					// Keeps only the repository id (Key.Id) of each export data entry.
					repositoryWithExportDataIdList.AddRange(repositoryExportDatasResult.Value.Select(item => item.Key.Id));
				}
			}

			if (result.IsSuccess)
			{
				// Partnerships activations
				BusinessResult<List<PartnershipActivation>> partnershipActivationsResult = this.InstanceFor<PartnershipDataProvider>(PartnershipDataProvider.Description).LoadPartnershipActivations(_globalNavigationContext.FarmGroupId, _globalNavigationContext.FarmId);
				result.Merge(partnershipActivationsResult);
				if (result.IsSuccess)
				{
					partnershipActivationList = partnershipActivationsResult.Value;
				}
			}

			// Partnerships are loaded only for activations that exist. With no activations,
			// partnershipList stays an empty list.
			if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(partnershipActivationList))
			{
				// Partnerships
				BusinessResult<List<Partnership>> partnershipsResult = this.InstanceFor<PartnershipDataProvider>(PartnershipDataProvider.Description).LoadPartnerships(partnershipActivationList.Select(item => item.PartnershipId));
				result.Merge(partnershipsResult);
				if (result.IsSuccess)
				{
					partnershipList = partnershipsResult.Value;
				}
			}

			// Every collected input is pushed into the function and licence state. A missing
			// production unit is passed as Guid.Empty through GetValueOrDefault.
			if (result.IsSuccess)
			{
				// Mise à jour de la navigation et des licences pour les rights et accessibilités
				POFunctionHelper.UpdateAllFunctions(
					UserContext.Current.Profile,
					_globalNavigationContext.Level,
					(InstalledLicenceBase)ClientContext.Current.InstalledLicence,
					farmGroup,
					_globalNavigationContext.ProductionUnitId.GetValueOrDefault(),
					_globalNavigationContext.Delegation,
					CloneableManager.DeepCopy(UIContextBase<BreedingPreferenceContext>.DefaultContext.BreedingPreference),
					repositoryWithExportDataIdList,
					ServiceProvider.Instance.CurrentConfigurationType,
					partnershipList,
					partnershipActivationList);
			}

			return result;
		}

		/// <summary>
		/// Effectue des actions suite à un changement de groupe.
		/// </summary>
		/// <param name="farmGroupId">Identifiant du groupe.</param>
		/// <param name="farmGroupKind">Type du groupe.</param>
		/// <returns>Le résultat contient le groupe de gestion assutée par délégation.</returns>
		private BusinessResult<Delegation> OnFarmGroupChanged(Guid? farmGroupId, FarmGroupType? farmGroupKind)
		{
			// Returned unchanged, holding no loaded delegation, unless the producer branch below
			// replaces it.
			BusinessResult<Delegation> result = new BusinessResult<Delegation>();

			// Efface Third car dépend du groupe
			InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).ClearCache();

			// The Third cache is cleared on every call, before the group is checked.
			if (farmGroupId.HasValue)
			{
				InstanceFor<ViewDataProvider>(ViewDataProvider.Description).LoadViews(UserContext.Current.Specification.Id, UserContext.Current.Id, farmGroupId, new List<ViewKind>() { ViewKind.ProductionResult });

				// A delegation is looked up only for producer groups, and only when the current
				// user has no farm group of their own.
				if (farmGroupKind == FarmGroupType.Producer && GuidHelper.IsNullOrEmpty(UserContext.Current.UserFarmGroupId))
				{
					// Récupère la délégation
					result = ServiceProviderHelper<IDelegationService>.Instance.LoadDelegation(farmGroupId.Value);
				}
			}
			else
			{
				// With no group, the ProductionResult views are dropped rather than loaded.
				InstanceFor<ViewDataProvider>(ViewDataProvider.Description).Clear(ViewKind.ProductionResult);
			}

			return result;
		}

		/// <summary>
		/// Réalise les actions nécessaires suite à un changement d'exploitation.
		/// </summary>
		/// <param name="farmGroupId">Nouvel identifiant du groupe.</param>
		/// <param name="farmGroupKind">Nouveau type du groupe.</param>
		/// <param name="farmId">Nouvel identifiant de l'exploitation.</param>
		private void OnFarmChanged(Guid? farmGroupId, FarmGroupType? farmGroupKind, Guid? farmId)
		{
			// The preload calls are started and their return values are ignored. Third entities
			// are fetched through GetEntities with the farm id. The grow-finish connection
			// parameters and the career integrity check are also tied to the new farm.
			if (farmId.HasValue)
			{
				InstanceFor<BreedDataProvider>(BreedDataProvider.Description).PreloadAsync(farmId.Value);
				InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).PreloadAsync(farmId.Value);
				InstanceFor<CullingCauseDataProvider>(CullingCauseDataProvider.Description).PreloadAsync(farmId.Value);
				InstanceFor<CullingCauseFamilyDataProvider>(CullingCauseFamilyDataProvider.Description).PreloadAsync(farmId.Value);
				InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).PreloadAsync(farmId.Value);
				InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).PreloadAsync(farmId.Value);
				InstanceFor<PigletMortalityDataProvider>(PigletMortalityDataProvider.Description).PreloadAsync(farmId.Value);
				InstanceFor<BoarAILookupDataProvider>(BoarAILookupDataProvider.Description).PreloadAsync(farmId.Value);
				InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).GetEntities(new ThirdParam() { FarmId = farmId.Value });
				InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).PreloadAsync(farmId.Value);
				InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).PreloadAsync(farmId.Value);
				InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).PreloadAsync(farmId.Value);

				// Envoi les paramètres de connexion lors du changement d'exploitation
				ExportToGrowFinishManager.Instance.SendConnectionParameter(farmId.Value);

				// Nettoyage des fiches carrières en paramétrées
				ServiceProviderHelper<ICareerIntegrityService>.Instance.CheckInvalidateCareerSowParameter(farmId.Value, UserContext.Current.Specification.Id);
			}
			else
			{
				// The same lookup caches are cleared when there is no farm. Third is not cleared
				// here; that only happens in OnFarmGroupChanged.
				InstanceFor<BreedDataProvider>(BreedDataProvider.Description).Clear();
				InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).Clear();
				InstanceFor<CullingCauseDataProvider>(CullingCauseDataProvider.Description).Clear();
				InstanceFor<CullingCauseFamilyDataProvider>(CullingCauseFamilyDataProvider.Description).Clear();
				InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).Clear();
				InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).Clear();
				InstanceFor<PigletMortalityDataProvider>(PigletMortalityDataProvider.Description).Clear();
				InstanceFor<BoarAILookupDataProvider>(BoarAILookupDataProvider.Description).Clear();
				InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).Clear();
				InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).Clear();
				InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).Clear();
			}
		}

		/// <summary>
		/// Met à jour le titre de l'application.
		/// </summary>
		private static void UpdateApplicationTitle()
		{
			// Load failures are only merged into this local result, so a failed lookup just leaves
			// that part out of the title.
			BusinessResult result = new BusinessResult();

			string strApplicationTitle = ApplicationResources.Instance.GetString("Application.Main.MainTitle", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Progiciel.Windows.Application.Current.Millesime);

			// A suffix is added for any MillesimeVersion other than 1. Example: version 3 appends
			// " v3".
			if (Lanlavik.Progiciel.Windows.Application.Current.MillesimeVersion != 1)
			{
				strApplicationTitle += string.Format(CultureInfo.CurrentCulture, " v{0}", Lanlavik.Progiciel.Windows.Application.Current.MillesimeVersion);
			}

			// The method is static, so it has no InstanceFor of its own and builds a separate
			// ObjectContext to reach the data providers.
			IObjectProvider objectProvider = new ObjectContext(null);

			// At Domain level, the title shows the user's domain name and the group analysis
			// label. Otherwise it may show the group name and, at Farm level, the farm name.
			if (_globalNavigationContext.Level == AppLevel.Domain)
			{
				strApplicationTitle = strApplicationTitle + " - " + Lanlavik.Progiciel.ServiceModel.ClientContext.Current.AuthenticatedUser.Domain.Name + " - " + ApplicationResources.Instance.GetString("//Application.Main.GroupAnalysis");
			}
			else
			{
				// Recherche le nom du groupe
				// Gère la mutualisation des licences
				if (SessionValues.IsMultiFarmLicense)
				{
					BusinessResult<FarmGroup> farmGroupResult = objectProvider.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(_globalNavigationContext.FarmGroupId.Value);
					result.Merge(farmGroupResult);
					if (result.IsSuccess && farmGroupResult.Value != null && !string.IsNullOrEmpty(farmGroupResult.Value.Name))
					{
						strApplicationTitle = strApplicationTitle + " - " + farmGroupResult.Value.Name;
					}
				}

				if (_globalNavigationContext.Level == AppLevel.Farm)
				{
					BusinessResult<Farm> farmResult = objectProvider.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(
						_globalNavigationContext.POContext,
						_globalNavigationContext.FarmId.Value);
					result.Merge(farmResult);
					if (result.IsSuccess && farmResult.Value != null)
					{
						strApplicationTitle = strApplicationTitle + " - " + farmResult.Value.Name;
					}
				}
			}

			// Setting MainWindowTitle once at the end means the title is replaced in full on each
			// call, never appended to.
			Lanlavik.Progiciel.Windows.Application.Current.MainWindowTitle = strApplicationTitle;
		}

		/// <summary>
		/// Call this method only after the MainWindows has been initialized.
		/// </summary>
		private static System.Windows.Input.KeyBinding BreedingLastInformationKeyBinding
		{
			get
			{
				// No binding is built while BreedingShowCommand is null; the getter returns null
				// and UpdateActiveMenu skips it. Once built, the binding is reused. F10 runs
				// BreedingShowCommand with a parameter that carries the last-information dialog
				// command and its ribbon function id.
				if (_breedingLastInformationKeyBinding == null && POCommands.BreedingShowCommand != null)
				{
					_breedingLastInformationKeyBinding = new System.Windows.Input.KeyBinding(
						POCommands.BreedingShowCommand,
						System.Windows.Input.Key.F10,
						System.Windows.Input.ModifierKeys.None)
					{
						CommandParameter = new BreedingCommandParameter()
						{
							Command = UIFormProxy<ResultBreedingLastInformationFormProxy>.ShowDialogCommand,
							FunctionId = "Ribbon_RE_Home_BreedingLastInformation",
						}
					};
				}

				return _breedingLastInformationKeyBinding;
			}
		}

		/// <summary>
		/// Call this method only after the MainWindows has been initialized.
		/// </summary>
		private static System.Windows.Input.KeyBinding ToolsDateCalculatorKeyBinding
		{
			get
			{
				// Same lazy pattern. F11 also goes through BreedingShowCommand, with the date
				// calculator command and its function id as the parameter.
				if (_toolsDateCalculatorKeyBinding == null && POCommands.BreedingShowCommand != null)
				{
					_toolsDateCalculatorKeyBinding = new System.Windows.Input.KeyBinding(
						POCommands.BreedingShowCommand,
						System.Windows.Input.Key.F11,
						System.Windows.Input.ModifierKeys.None)
					{
						CommandParameter = new BreedingCommandParameter()
						{
							Command = POCommands.DateCalculatorShowCommand,
							FunctionId = "Ribbon_RE_Options_ToolsDateCalculator",
						}
					};
				}

				return _toolsDateCalculatorKeyBinding;
			}
		}

		/// <summary>
		/// Selects the home tab that matches the stored level. Any other level leaves
		/// toolBarTabAction null, so no tab is selected.
		/// </summary>
		private static void UpdateActiveMenu()
		{
			ToolBarTabAction toolBarTabAction = null;
			switch (_globalNavigationContext.Level)
			{
				// Grp Analysis
				case AppLevel.Domain:
					toolBarTabAction = ActionManager.Instance.GetActionByName("RC_Home_0") as ToolBarTabAction;
					break;

				// Grp Management
				case AppLevel.FarmGroup:
					toolBarTabAction = ActionManager.Instance.GetActionByName("RM_Home_0") as ToolBarTabAction;
					break;

				// Farm Management
				case AppLevel.Farm:
					toolBarTabAction = ActionManager.Instance.GetActionByName("RE_Home_0") as ToolBarTabAction;

					// Activate the Key bindings
					if (BreedingLastInformationKeyBinding != null && !System.Windows.Application.Current.MainWindow.InputBindings.Contains(BreedingLastInformationKeyBinding))
					{
						System.Windows.Application.Current.MainWindow.InputBindings.Add(BreedingLastInformationKeyBinding);
					}

					if (ToolsDateCalculatorKeyBinding != null && !System.Windows.Application.Current.MainWindow.InputBindings.Contains(ToolsDateCalculatorKeyBinding))
					{
						System.Windows.Application.Current.MainWindow.InputBindings.Add(ToolsDateCalculatorKeyBinding);
					}

					break;
			}

			if (toolBarTabAction != null)
			{
				toolBarTabAction.IsSelected = true;
			}
		}
	}
}
