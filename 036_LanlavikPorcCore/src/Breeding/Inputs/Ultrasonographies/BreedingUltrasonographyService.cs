#region Import

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Progiciel.ServiceModel;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
	/// <summary>
	/// Librairie des services métier PorcEpic
	/// </summary>
	public class BreedingUltrasonographyService : ServiceBase, IBreedingUltrasonographyService
	{
		#region Méthodes

		/// <summary>
		/// Chargement des informations d'échographies des truies
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'unité de production</param>
		/// <param name="filter">Filtre de recherche</param>
		/// <returns>Informations des échographies</returns>
		public BusinessResult<BreedingUltrasonographyLoaded> LoadBreedingUltrasonographiesLoaded(Guid productionUnitId, FilterPeriod filter)
		{
			return BreedingUltrasonographyDal.LoadBreedingUltrasonographiesLoaded(ServiceContext.Current.DomainId, productionUnitId, filter);
		}

		/// <summary>
		/// Chargement des truies à échographier avec un filtre textuel
		/// utilisé quand l'utilisateur tape des charactères dans la zone de saisie du numéro de truie
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'unité de production</param>
		/// <param name="text">Texte à rechercher</param>
		/// <param name="nb">Nombre de données retournées</param>
		/// <returns>Informations sur les truies</returns>
		public BusinessResult<List<UltrasonographySow>> LoadSows(Guid productionUnitId, string text, int nb)
		{
			return BreedingUltrasonographyDal.LoadSows(ServiceContext.Current.DomainId, productionUnitId, text, nb);
		}

		/// <summary>
		/// Chargement des informations de truies avec un filtre en fonction de leurs identifiants
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'unité de production</param>
		/// <param name="breederIds">Identifiant des truies</param>
		/// <returns>Informations des truies</returns>
		public BusinessResult<List<UltrasonographySow>> LoadSows(Guid productionUnitId, List<Guid> breederIds)
		{
			return BreedingUltrasonographyDal.LoadSows(ServiceContext.Current.DomainId, productionUnitId, breederIds);
		}

		/// <summary>
		/// Chargement des truies pouvant être échographiées pour un alerte échographie (truie non échographiée/douteuse selon filtre)
		/// </summary>
		/// <param name="userId">Identifiant de l'utilisateur en cours</param>
		/// <param name="productionUnitId">Identifiant de l'unité de production</param>
		/// <param name="filter">Filtre de recherche</param>
		/// <param name="today">Date du jour</param>
		/// <returns>Truies pouvant être echographiées</returns>
		public BusinessResult<UltrasonographySowFilter> LoadSowsWhichNeedUltrasonography(Guid userId, Guid productionUnitId, UltrasonographySowParams filter, DateTime today)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			BusinessResult<UltrasonographySowFilter> result = new BusinessResult<UltrasonographySowFilter>();
			result.Value = new UltrasonographySowFilter();

			BusinessResult<List<UltrasonographySow>> businessResult = new BusinessResult<List<UltrasonographySow>>();
			// The query runs only when at least one of the two flags is true. Otherwise
			// UltrasonographySows stays unset and only the defaults are saved.
			if ((filter.HasNoUltrasonography.HasValue && filter.HasNoUltrasonography.Value) ||
				(filter.IsUltrasonographyDoubtFul.HasValue && filter.IsUltrasonographyDoubtFul.Value))
			{
				// Chargement des truies pouvant être échographiées
				businessResult = BreedingUltrasonographyDal.LoadSowsWhichNeedUltrasonography(
					ServiceContext.Current.DomainId, productionUnitId, filter, today);
				result.Merge(businessResult);
				if (result.IsSuccess)
				{
					result.Value.UltrasonographySows = businessResult.Value;
				}
			}

			if (result.IsSuccess)
			{
				// Enregistrement des paramètres par défaut
				Dictionary<string, string> ultrasonographySowParams = new Dictionary<string, string>();
				// Both flags are always stored, and a flag left unset is stored as false.
				ultrasonographySowParams.Add("HasNoUltrasonography", filter.HasNoUltrasonography.GetValueOrDefault().ToString(CultureInfo.InvariantCulture));
				ultrasonographySowParams.Add("IsUltrasonographyDoubtFul", filter.IsUltrasonographyDoubtFul.GetValueOrDefault().ToString(CultureInfo.InvariantCulture));
				if (filter.CoveringUltrasonographyMin.HasValue)
				{
					// Nullable ToString uses the current culture, while the loader parses with the
					// invariant culture. Plain integers read back the same either way.
					ultrasonographySowParams.Add("CoveringUltrasonographyMin", filter.CoveringUltrasonographyMin.ToString());
				}
				if (filter.CoveringUltrasonographyMax.HasValue)
				{
					ultrasonographySowParams.Add("CoveringUltrasonographyMax", filter.CoveringUltrasonographyMax.ToString());
				}
				// The filter is saved as the user's default for this production unit only after a
				// successful load. It is read back by LoadDefaultValues under the
				// Ultrasonographies form key.
				DefaultValueDal.Save(
					ServiceContext.Current.DomainId,
					userId,
					null,
					null,
					productionUnitId,
					DefaultValueConceptKind.UsedMedias,
					EnumHelper.GetDataValue(DefaultValueForm.Ultrasonographies),
					ultrasonographySowParams);
			}

			return result;
		}

		/// <summary>
		/// Enregistrement des échographies de truies
		/// </summary>
		/// <param name="specificationId">préférence 'type de conduite' pour le service 'impact des intervalles'</param>
		/// <param name="farmId">Identifiant de l'exploitation</param>
		/// <param name="productionUnitId">Identifiant de l'unité de production</param>
		/// <param name="addedEntities">Ultrasonographies ajoutées</param>
		/// <param name="updatedEntities">Ultrasonographies mises à jour</param>
		/// <param name="deletedEntities">Ultrasonographies supprimées</param>
		/// <returns>Résultat de l'enregistrement des ultrasonographies</returns>
		public BusinessResult<BreedingUltrasonographySaved> Save(int specificationId, Guid farmId, Guid productionUnitId,
			List<BreedingUltrasonography> addedEntities,
			List<BreedingUltrasonography> updatedEntities,
			List<BreedingUltrasonography> deletedEntities)
		{
			#region Initialisation des variables

			int domainId = ServiceContext.Current.DomainId;

			// Résultat du service
			BusinessResult<BreedingUltrasonographySaved> businessResult = new BusinessResult<BreedingUltrasonographySaved>();
			businessResult.Value = new BreedingUltrasonographySaved();

			// Dictionnaire des localisations modifiées pour chaque truie
			Dictionary<Guid, Guid?> dictionarySowsNewLocalization = new Dictionary<Guid, Guid?>();

			// Liste des truies dont la localisation est à mettre à jour
			List<Guid> updateSowIds = new List<Guid>();

			#endregion

			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				#region Vérification des données d'entrées

				// Récupération de l'unité de production
				BusinessResult<ProductionUnit> businessResultProductionUnit =
					ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, productionUnitId, ProductionUnitPart.None);
				businessResult.Merge(businessResultProductionUnit);
				if (businessResult.IsSuccess && businessResultProductionUnit.Value == null)
				{
					businessResult.AddError(BusinessErrorKindsCore.ProductionUnitUnknown, "Core.Breeding.Errors.ProductionUnitUnknown");
					// The early return happens inside the session, so nothing is committed. The
					// error is added only when the load itself succeeded and found nothing,
					// because a load error is already merged.
					return businessResult;
				}

				BusinessResult<List<UltrasonographySow>> businessResultSows = new BusinessResult<List<UltrasonographySow>>();
				BusinessResult<PreferenceBatchesManagement> preferenceBatchesManagement = new BusinessResult<PreferenceBatchesManagement>();
				List<Guid> deletedIds = new List<Guid>();
				// Union already removes duplicates, so Distinct is redundant but harmless. When
				// all three lists are empty, nothing is checked or loaded and the save ends up
				// writing nothing.
				List<Guid> breederIds = (from entity in addedEntities select entity.BreederId)
					.Union(from entity in updatedEntities select entity.BreederId)
					.Union(from entity in deletedEntities select entity.BreederId).Distinct().ToList();
				int? coveringUltrasonographyIntervalMin = null;
				int? coveringUltrasonographyIntervalMax = null;
				PreferenceService preferenceService = new PreferenceService();
				if (breederIds.Count > 0)
				{
					deletedIds = (from entity in deletedEntities select entity.Id).ToList();

					#region Chargement des préférences

					// Chargement des intervalles min/max saillie-échographie à partir du type de conduite
					BusinessResult<PreferenceLimit> businessResultPreferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
					businessResult.Merge(businessResultPreferenceLimit);
					if (businessResultPreferenceLimit.IsSuccess)
					{
						// Récupération des intervalles minimal et maximal
						coveringUltrasonographyIntervalMin = businessResultPreferenceLimit.Value.CoveringUltrasonIntervalMin;
						coveringUltrasonographyIntervalMax = businessResultPreferenceLimit.Value.CoveringUltrasonIntervalMax;
					}

					// Chargement des préférences pour les lots
					if (businessResult.IsSuccess)
					{
						preferenceBatchesManagement = preferenceService.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
						businessResult.Merge(preferenceBatchesManagement);
					}
					#endregion

					#region Chargement des truies impactées

					// Chargement des informations des truies à partir des identifiants contenus dans les ultrasonographies
					if (businessResult.IsSuccess)
					{
						businessResultSows = BreedingUltrasonographyDal.LoadSows(domainId, productionUnitId, breederIds);
						businessResult.Merge(businessResultSows);
					}
					#endregion

					#region Contrôle des identifiants des échographies

					// Existing scans are loaded only when there are updates. The id list also
					// contains the deleted ids, but only the updated entries are checked against
					// it here.
					if (businessResult.IsSuccess && !updatedEntities.IsNullOrEmpty())
					{
						BusinessResult<List<BreedingUltrasonography>> ultrasonographies = BreedingUltrasonographyDal.LoadBreedingUltrasonographies(domainId, productionUnitId,
							updatedEntities.Select(item => item.Id).Union(deletedIds).Distinct().ToList());
						businessResult.Merge(ultrasonographies);

						if (ultrasonographies.IsSuccess)
						{
							#region Contrôle des échographies à mettre à jour

							foreach (BreedingUltrasonography ultrasonography in updatedEntities)
							{
								// Vérification que la truie est bien identifiée
								if (businessResultSows.Value.FirstOrDefault(item => item.Id.IsEqual(ultrasonography.BreederId)) == null)
								{
									businessResult.AddError<Guid>(() => ultrasonography.BreederId, BusinessErrorKindsCore.BreederUnknown,
									                              "Core.Breeding.Inputs.Ultrasonographies.Errors.SowIdUnknown");
								}
								else
								{
									// Vérification que l'échographie à mettre à jour existe bien
									BreedingUltrasonography ultraExisted = ultrasonographies.Value.FirstOrDefault(item => item.Id.IsEqual(ultrasonography.Id));
									if (ultraExisted == null)
									{
										// The error kind named UltrasonographyAfterCovering is
										// used here for an unknown scan id. Anything that keys on
										// the error kind sees this case under that name.
										businessResult.AddError<Guid>(() => ultrasonography.Id, BusinessErrorKindsCore.UltrasonographyAfterCovering,
										                              "Core.Breeding.Inputs.Ultrasonographies.Errors.UltrasonographyUnknown");
									}
									else
									{
										// The previous event is taken from the stored scan and not
										// from the client copy, so CheckData and the update work
										// on server values.
										ultrasonography.PreviousEventDate = ultraExisted.PreviousEventDate;
										ultrasonography.PreviousEventKind = ultraExisted.PreviousEventKind;
									}
								}
							}
							#endregion
						}
					}
					#endregion

					#region Contrôle des ultrasonographies

					// Contrôle les ultrasonographies
					if (businessResult.IsSuccess)
					{
						BusinessResult<List<Guid>> businessResultErrors =
							BreedingUltrasonographyDal.CheckData(domainId, productionUnitId, addedEntities, updatedEntities, deletedEntities, businessResultSows.Value,
														coveringUltrasonographyIntervalMin, coveringUltrasonographyIntervalMax);
						businessResult.Merge(businessResultErrors);
						// The ids in the CheckData result are kept on the result even when no
						// error is raised. The delete step later subtracts them from the delete
						// set.
						businessResult.Value.NotDeletedIds.AddRange(businessResultErrors.Value);
					}
					#endregion
				}

				// Vérification qu'il n'y a pas d'erreur
				if (!businessResult.IsSuccess)
				{
					return businessResult;
				}
				#endregion

				#region Mise à jour des données dans la base

				#region Ajout des ultrasonographies

				List<UltrasonographySow> addedEntitiesSows = new List<UltrasonographySow>();
				if (addedEntities.Any())
                {
                    // ToDictionary throws on a duplicate key, so two added scans for the same sow
                    // in one call raise an exception instead of a business error.
                    dictionarySowsNewLocalization = addedEntities.ToDictionary(item => item.BreederId, item => item.LocalizationId);
                    addedEntitiesSows = businessResultSows.Value.Where(entity => addedEntities.Select(addedEntity => addedEntity.BreederId).ToList().Contains(entity.Id)).ToList();

					BusinessResult businessResultAdd = BreedingUltrasonographyDal.AddBreedingUltrasonographies(specificationId, domainId, farmId, productionUnitId,
																		addedEntities, addedEntitiesSows, preferenceBatchesManagement.Value.BatchesManagementMode);
					businessResult.Merge(businessResultAdd);
				}
				#endregion

				#region Mise à jour des ultrasonographies

				List<UltrasonographySow> updatedEntitiesSows = new List<UltrasonographySow>();
				if (updatedEntities.Any())
				{
					foreach (BreedingUltrasonography ultrasonography in updatedEntities)
					{
						UltrasonographySow loBreederSows = businessResultSows.Value.FirstOrDefault(item => item.Id.IsEqual(ultrasonography.BreederId));
						if (loBreederSows != null && loBreederSows.LocalizationId.IsEqual(loBreederSows.LastEventLocalizationId))
						{
							// Dictionary.Add throws if the sow already has a new location from an
							// added scan in the same call. Only sows whose current pen equals the
							// pen of their last event take the location typed with the scan.
							dictionarySowsNewLocalization.Add(ultrasonography.BreederId, ultrasonography.LocalizationId);
						}
					}
					updatedEntitiesSows = businessResultSows.Value.Where(entity => updatedEntities.Select(updatedEntity => updatedEntity.BreederId).ToList().Contains(entity.Id)).ToList();
					BusinessResult businessResultUpdate = BreedingUltrasonographyDal.UpdateBreedingUltrasonographies(
						domainId, farmId, productionUnitId, updatedEntities, updatedEntitiesSows);
					businessResult.Merge(businessResultUpdate);
				}
				#endregion

				// Mise à jour des informations de truies : statut réforme et groupes de truies
				if (businessResult.IsSuccess)
				{
					List<SowToUpdate> sows = (from item in addedEntities.Union(updatedEntities)
											 select new SowToUpdate
											 {
												 Id = item.BreederId,
												 ToCull = item.ToCull,
												 SowsGroupIds = item.SowsGroupIds
											 }).ToList();
					// Sows are updated for both added and updated scans. Union on the scan objects
					// does not merge two scans for the same sow, so such a sow appears twice in
					// the list.
					businessResult.Merge(BreederDAL.UpdateSows(ServiceContext.Current.DomainId, productionUnitId, sows));
				}

				#region Suppression des ultrasonographies

				if (deletedIds.Any())
				{
					// Scans that CheckData reported in NotDeletedIds are removed from the delete
					// set. The method still completes, and the caller finds those ids in the
					// result.
					deletedIds = deletedIds.Except(businessResult.Value.NotDeletedIds).ToList();

					if (deletedIds.Any())
					{
						List<BreedingUltrasonography> entitiesToDelete = deletedEntities.Where(entity => deletedIds.Contains(entity.Id)).ToList();
						// This list is reused here for the sows whose scans are deleted. From this
						// point on it no longer holds the sows of added scans, and only the
						// location step below reads it.
						addedEntitiesSows = businessResultSows.Value.Where(entity => entitiesToDelete.Select(entityToDelete => entityToDelete.BreederId).ToList().Contains(entity.Id)).ToList();

						BusinessResult businessResultDelete = BreedingUltrasonographyDal.DeleteBreedingUltrasonographies(domainId, entitiesToDelete);
						businessResult.Merge(businessResultDelete);

						#region Suppression du numéro de lot de transfert

						// Transfer batch numbers are reset only when the production unit is
						// managed by batches, and only for sows whose scans were actually deleted.
						if (businessResult.IsSuccess && preferenceBatchesManagement.Value.BatchesManagementMode != BatchesManagementMode.None)
						{
							// Gestion par lots : reset des numéros de lot de transfert pour les truies dont les échographies ont été supprimées
							List<Guid> truieIds = entitiesToDelete.Select(item => item.BreederId).ToList();
							businessResult.Merge(BreedingUltrasonographyDal.ResetTransferBatchIds(domainId, productionUnitId, truieIds));
						}
						#endregion

						#region Truies dont la localisation est à mettre à jour

						if (businessResult.IsSuccess)
						{
							List<Guid> sowIds = addedEntitiesSows.Select(sow => sow.Id).Distinct().ToList();
							if (sowIds != null)
							{
								foreach (Guid sowId in sowIds)
								{
									UltrasonographySow sow = businessResultSows.Value.FirstOrDefault(item => item.Id.IsEqual(sowId));
									if (sow != null && sow.LocalizationId.IsEqual(sow.LastEventLocalizationId))
									{
										updateSowIds.Add(sowId);
									}
								}
							}
						}
						#endregion
					}
				}
				#endregion

				// Rechargement des informations d'échographies pour chaque truie
				if (businessResult.IsSuccess && breederIds.Count > 0)
				{
					// Sows are reloaded after the adds, updates and deletes, so the returned list
					// and the pen logic below see the state just written rather than the state
					// loaded before the checks.
					businessResultSows = BreedingUltrasonographyDal.LoadSows(domainId, productionUnitId, breederIds);
					businessResult.Merge(businessResultSows);
				}

				#region Gestion des localisations

				// Détermination des localisations des truies dont les échographies ont été supprimées
				if (businessResult.IsSuccess)
				{
					BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> businessResultMultiProductionUnits = new BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>>();
					BusinessResult<List<Localization>> securityLocalizations = new BusinessResult<List<Localization>>();

					Dictionary<Guid, Guid?> dictionarySows = new Dictionary<Guid, Guid?>();
					HashSet<Guid> localizationIds = new HashSet<Guid>();

					// Chargement des truies
					foreach (Guid sowId in updateSowIds)
					{
						// First throws when the sow is missing from the reloaded list, so the null
						// test below is never reached for a missing sow.
						UltrasonographySow sow = businessResultSows.Value.First(item => item.Id.IsEqual(sowId));
						if (sow != null)
						{
							dictionarySows.Add(sow.Id, sow.LastEventLocalizationId);
						    if (!sow.LastEventLocalizationId.IsNullOrEmpty())
						    {
						        localizationIds.Add(sow.LastEventLocalizationId.Value);
						    }
						}
					}
					// Chargement des informations sur les localisations
					if (dictionarySows.Any())
					{
						securityLocalizations = LocalizationDal.LoadLocalizations(ServiceContext.Current.DomainId, localizationIds.ToList());
						businessResult.Merge(securityLocalizations);

						// Chargement des informations partageant ces loges
						if (businessResult.IsSuccess)
						{
                            businessResultMultiProductionUnits = LocalizationService.CheckMonoPlaceLocalizations(securityLocalizations.Value);
							businessResult.Merge(businessResultMultiProductionUnits);
						}
					}

					// Détermination des localisations pour chaque truie
					if (businessResult.IsSuccess)
					{
						foreach (Guid sowId in dictionarySows.Keys)
						{
							bool updated = true;
							Guid? localizationId = dictionarySows[sowId];
							// A sow with no last-event location keeps updated = true, so its
							// location is written as null.
							if (!localizationId.IsNullOrEmpty())
							{
								Localization security = securityLocalizations.Value.Where(item => item.Id.IsEqual(localizationId.Value)).FirstOrDefault();
								if (security != null)
								{
									if (businessResultMultiProductionUnits.Value.Any() && businessResultMultiProductionUnits.Value.ContainsKey(localizationId.Value))
									{
										// Si une truie non mise à jour est dans la loge alors on garde la localisation inchangée
										if (businessResultMultiProductionUnits.Value[localizationId.Value].Exists(item => !item.Id.IsEqual(sowId)) ||
											businessResultMultiProductionUnits.Value[localizationId.Value].Count > 1)
										{
											updated = false;
										}
									}

									// Si la loge à une place est déjà attribuée à une autre truie, la localisation reste inchangée
									if (dictionarySowsNewLocalization.ContainsValue(localizationId.Value))
									{
										Localization securityLastLocalization = securityLocalizations.Value.Where(item => item.Id.IsEqual(localizationId.Value)).FirstOrDefault();
										if (securityLastLocalization != null && securityLastLocalization.PlaceNumber == 1)
										{
											updated = false;
										}
									}
								}
								else
								{
									// A last-event pen that is not returned by LocalizationDal,
									// for example one outside the loaded set, is stored as no
									// location and not kept as a dangling id.
									localizationId = null;
								}
							}
							if (updated && !dictionarySowsNewLocalization.ContainsKey(sowId))
							{
								// A sow that already received a location from an added or updated
								// scan in this call keeps that location.
								dictionarySowsNewLocalization.Add(sowId, localizationId);
							}
						}
					}
				}
				#endregion

				#region Enregistrement des nouvelles localisations des truies

				if (businessResult.IsSuccess && dictionarySowsNewLocalization.Any())
				{
					BusinessResult businessResultLocalizations = BreederDAL.UpdateSowsLocalization(
						ServiceContext.Current.DomainId, productionUnitId, dictionarySowsNewLocalization);
					businessResult.Merge(businessResultLocalizations);

					if (businessResult.IsSuccess)
					{
						foreach (Guid sowId in dictionarySowsNewLocalization.Keys)
						{
							// First throws rather than returning null, so every key in
							// dictionarySowsNewLocalization must be among the reloaded sows.
							UltrasonographySow sow = businessResultSows.Value.First(item => item.Id.IsEqual(sowId));
							if (sow != null)
							{
								sow.LocalizationId = dictionarySowsNewLocalization[sowId];
							}
						}
					}
				}
				#endregion

				#region Valorisation du résultat de la sauvegarde

				if (businessResult.IsSuccess && businessResultSows.Value != null)
				{
					businessResult.Value.UltrasonographySows = businessResultSows.Value;
				}
				#endregion

				#region Fin de la sauvegarde

				if (businessResult.IsSuccess)
				{
					// Nothing is committed unless every step succeeded. Leaving the using block
					// without Complete lets the session discard all writes, including the early
					// returns above.
					session.Complete();
				}

				#endregion

				#endregion
			}

			return businessResult;
		}

		/// <summary>
		/// Enregistrement des valeurs par défaut de l'écran des saisies d'échographies
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'unité de production</param>
		/// <param name="userId">Identifiant de l'utilisateur en cours</param>
		/// <param name="defaultValue">Valeurs par défaut</param>
		/// <returns>Succès / Echec</returns>
		public BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingUltrasonography defaultValue)
		{
			if (defaultValue == null)
			{
				throw new ArgumentNullException("defaultValue");
			}
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // A null value is stored when no result is chosen. LoadDefaultValues turns a null or
            // empty value back into a null result.
            parameters.Add("UltrasonographyResult", defaultValue.UltrasonographyResult.HasValue ? EnumHelper.GetDataValue<BreedingEventNature>(defaultValue.UltrasonographyResult.Value) : null);

			return DefaultValueDal.Save(
				ServiceContext.Current.DomainId,
				userId,
				null,
				null,
				productionUnitId,
				DefaultValueConceptKind.UsedMedias,
				EnumHelper.GetDataValue(DefaultValueForm.RemoteData),
				parameters);
		}

		/// <summary>
		/// Chargement des valeurs par défaut de l'écran des saisies d'échographies
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'unité de production</param>
		/// <param name="userId">Identifiant de l'utilisateur en cours</param>
		/// <returns>Valeurs par défaut</returns>
		public BusinessResult<BreedingUltrasonographyDefaultValueLoaded> LoadDefaultValues(Guid productionUnitId, Guid userId)
		{
			BusinessResult<BreedingUltrasonographyDefaultValueLoaded> result = new BusinessResult<BreedingUltrasonographyDefaultValueLoaded>();
			result.Value = new BreedingUltrasonographyDefaultValueLoaded();

			BusinessResult<Dictionary<string, string>> businessResultUltrasonographyDefaultValue = DefaultValueDal.Load(
				ServiceContext.Current.DomainId, userId, null, null, productionUnitId,
				DefaultValueConceptKind.UsedMedias,
				EnumHelper.GetDataValue(DefaultValueForm.RemoteData));
			result.Merge(businessResultUltrasonographyDefaultValue);

			if (result.IsSuccess)
            {
				DefaultValueBreedingUltrasonography defaultValue = new DefaultValueBreedingUltrasonography();

                // A missing key leaves UltrasonographyResult at the default of the new object,
                // which is the same as a stored empty value.
                if (businessResultUltrasonographyDefaultValue.Value.ContainsKey("UltrasonographyResult"))
                {
                    if (String.IsNullOrEmpty(businessResultUltrasonographyDefaultValue.Value["UltrasonographyResult"]))
                    {
                        defaultValue.UltrasonographyResult = null;
                    }
                    else
                    {
                        defaultValue.UltrasonographyResult = businessResultUltrasonographyDefaultValue.Value["UltrasonographyResult"].GetValueOfEnum<BreedingEventNature>();
                    }
                }

				result.Value.DefaultValueBreedingUltrasonography = defaultValue;
			}

			if (result.IsSuccess)
			{
                UltrasonographySowParams filter = new UltrasonographySowParams();

				BusinessResult<Dictionary<string, string>> businessResultDefaultValue = DefaultValueDal.Load(
					ServiceContext.Current.DomainId, userId, null, null, productionUnitId,
					DefaultValueConceptKind.UsedMedias,
                    EnumHelper.GetDataValue(DefaultValueForm.Ultrasonographies));
				result.Merge(businessResultDefaultValue);

				if (result.IsSuccess)
				{
					if (businessResultDefaultValue.Value.ContainsKey("HasNoUltrasonography"))
					{
						// bool.Parse throws on any text other than True or False. The saver always
						// writes these keys with the invariant culture.
						filter.HasNoUltrasonography = bool.Parse(businessResultDefaultValue.Value["HasNoUltrasonography"]);
					}
					if (businessResultDefaultValue.Value.ContainsKey("IsUltrasonographyDoubtFul"))
					{
						filter.IsUltrasonographyDoubtFul = bool.Parse(businessResultDefaultValue.Value["IsUltrasonographyDoubtFul"]);
					}
                    // Any() on the string skips an empty stored value, so the bound stays null
                    // instead of int.Parse throwing.
                    if (businessResultDefaultValue.Value.ContainsKey("CoveringUltrasonographyMin") && businessResultDefaultValue.Value["CoveringUltrasonographyMin"].Any())
                    {
                        filter.CoveringUltrasonographyMin = int.Parse(businessResultDefaultValue.Value["CoveringUltrasonographyMin"], CultureInfo.InvariantCulture);
                    }
                    if (businessResultDefaultValue.Value.ContainsKey("CoveringUltrasonographyMax") && businessResultDefaultValue.Value["CoveringUltrasonographyMax"].Any())
                    {
                        filter.CoveringUltrasonographyMax = int.Parse(businessResultDefaultValue.Value["CoveringUltrasonographyMax"], CultureInfo.InvariantCulture);
                    }
				}
                // The filter is returned even when the second load fails, as long as the first
                // load succeeded, and in that case its properties are left unset.
                result.Value.UltrasonographySowParams = filter;
			}
			return result;
		}
		#endregion
	}
}
