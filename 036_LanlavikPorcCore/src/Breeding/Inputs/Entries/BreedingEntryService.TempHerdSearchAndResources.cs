using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel.Web;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Resources;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
	/// <summary>
	/// Service de gestion des saisies truies.
	/// </summary>
	public partial class BreedingEntryService : Lanlavik.ServiceModel.ServiceBase,
		IBreedingEntryService
	{
		#region ISearchBreeder

		/// <summary>
		/// Rechercher les reproductrices à partir des animaux temporaires.
		/// </summary>
		/// <param name="specificationId">id de la spécification</param>
		/// <param name="farmGroupId">id de la maternité mère</param>
		/// <param name="farmId">id de la maternité</param>
		/// <param name="productionUnitId">id du site</param>
		/// <param name="tempHerdItemIds">les ids des items repris de l'animal temporaire</param>
		/// <param name="today">Aujourd'hui</param>
		/// <returns>Résultat de la recherche</returns>
		public BusinessResult<EntrySearchBreederResources> SearchBreederFromTempHerd(int specificationId, Guid farmGroupId, Guid farmId, Guid productionUnitId, List<Guid> tempHerdItemIds, DateTime today)
		{
			// Per-animal exclusion errors go into this separate result and are merged only at the
			// very end. They therefore never make searchBreederResult fail, so the search goes on
			// with the remaining animals.
			BusinessResult result = new BusinessResult();
			int domainId = Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId;
			CountryCode instCtry = ((InstalledLicenceBase)Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.InstalledLicence).Country.GetCountryCode();
			PreferenceService prefService = new PreferenceService();

			var searchBreederResult = new BusinessResult<EntrySearchBreederResources>();
			searchBreederResult.Value = new EntrySearchBreederResources();
			searchBreederResult.Value.SearchBreeders = new List<EntrySearchBreeder>();

			//les préférences des limites sur les saisies truies
			PreferenceLimit breedingInputLimit = null;

			//les préférences de la maternité
			BusinessResult<PreferenceInputFarm> pInputFarmResult = prefService.LoadPreferenceInputFarm(specificationId, farmId);
			searchBreederResult.Merge(pInputFarmResult);

			if (searchBreederResult.IsSuccess)
			{
				BusinessResult<PreferenceLimit> pLimitResul = prefService.LoadPreferenceBreedingLimit(specificationId);
				searchBreederResult.Merge(pLimitResul);

				if (searchBreederResult.IsSuccess)
				{
					breedingInputLimit = pLimitResul.Value;
				}
			}

			//les items d'animaux temporaires
			BusinessResult<List<EntryTempHerdItem>> tempHerdItemResult = null;
			if (searchBreederResult.IsSuccess)
			{
				tempHerdItemResult = BreedingEntryDAL.LoadTempHerdItems(domainId, tempHerdItemIds);
				searchBreederResult.Merge(tempHerdItemResult);
			}

			//les parents des items
			BusinessResult<List<EntryTempHerdParent>> tempHerdParentResult = new BusinessResult<List<EntryTempHerdParent>>();
			if (searchBreederResult.IsSuccess)
			{
				// Mother and father ids are pooled into one distinct list. If no item has a
				// parent, the DAL is not called and tempHerdParentResult.Value stays null, which
				// is why the parent lookups below test for null.
				List<Guid> tempHerdParentIds = tempHerdItemResult.Value.Where(t => t.MotherBreederId.HasValue).Select(t => t.MotherBreederId.Value).Union(tempHerdItemResult.Value.Where(t => t.FatherBreederId.HasValue).Select(t => t.FatherBreederId.Value)).Distinct().ToList();
				if (!EnumerableHelper.IsNullOrEmpty(tempHerdParentIds))
				{
					tempHerdParentResult = BreedingEntryDAL.LoadTempHerdParents(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, tempHerdParentIds);
					searchBreederResult.Merge(tempHerdParentResult);
				}
			}

			//si la maternité accepte seulement reproductrice tatouée
			if (searchBreederResult.IsSuccess && pInputFarmResult.Value.IsInputAdditionalNo)
			{
				List<string> animalNos = tempHerdItemResult.Value.Select(t => t.AdditionalNo).Distinct().ToList();

				//vérifier s'il existe des animaux présents ou ayant été présents dans la maternité
				BusinessResult<List<string>> brCheckPresent = BreederDAL.CheckPresentOrWasPresent(domainId, farmId, animalNos.ToList());
				searchBreederResult.Merge(brCheckPresent);

				if (searchBreederResult.IsSuccess)
				{
					if (instCtry == CountryCode.FRANCE)
					{
						foreach (string animalNo in brCheckPresent.Value)
						{
							result.AddError(BusinessErrorKindsCore.BreederPresentWithNo, "Core.Breeding.Inputs.Entries.Errors.BreederPresentWithNo", animalNo);
						}
						// In France, animals already present are reported with their number and
						// dropped from the search. Elsewhere they get an error without a number
						// but stay in the list.
						tempHerdItemResult.Value.RemoveAll(t => brCheckPresent.Value.Contains(t.AdditionalNo));
					}
					else
					{
						foreach (string animalNo in brCheckPresent.Value)
						{
							result.AddError(BusinessErrorKindsCore.BreederPresent, "Core.Breeding.Inputs.Entries.Errors.BreederPresent");
						}
					}
				}

				//vérifier s'il existe des verrats IA
				BusinessResult<List<string>> brExistBoarAIs = BoarDal.ExistBoarAIs(domainId, farmId, animalNos.ToList());
				searchBreederResult.Merge(brExistBoarAIs);

				if (searchBreederResult.IsSuccess)
				{
					if (instCtry == CountryCode.FRANCE)
					{
						foreach (string animalNo in brExistBoarAIs.Value)
						{
							result.AddError(BusinessErrorKindsCore.BoarAIPresent, "Core.Breeding.Inputs.Entries.Errors.BoarAIPresentWithNo", animalNo);
						}
						// As with present animals, only France drops insemination boars from the
						// list. Other countries only report them.
						tempHerdItemResult.Value.RemoveAll(t => brExistBoarAIs.Value.Contains(t.AdditionalNo));
					}
					else
					{
						foreach (string animalNo in brExistBoarAIs.Value)
						{
							result.AddError(BusinessErrorKindsCore.BoarAIPresent, "Core.Breeding.Inputs.Entries.Errors.BoarAIPresent");
						}
					}
				}
			}

			//tatouage
			if (searchBreederResult.IsSuccess && tempHerdItemResult.Value.Count > 0)
			{
				// Stays empty unless the tattoo branch finds items and a production unit.
				// CreateEntrySearchBreeder then gets an empty birth site number.
				string siteBirthNumber = string.Empty;

				//si la préférence "ajouter les reproductrices sans numéro tatouage" est non, on ne recherche pas le numéro tatouage
				if (instCtry == CountryCode.FRANCE && pInputFarmResult.Value.IsInputAdditionalNo)
				{
					//chercher les tatouages
					List<string> animalNos = tempHerdItemResult.Value.Select(t => t.AdditionalNo).ToList();
					BusinessResult<Dictionary<string, List<EntryTattooing>>> brSearchTattooing = BreedingEntryDAL.SearchTattooings(domainId, animalNos.ToList());
					searchBreederResult.Merge(brSearchTattooing);

					List<EntryTattooing> tattooings = new List<EntryTattooing>();
					if (searchBreederResult.IsSuccess)
					{
						foreach (string animalNo in brSearchTattooing.Value.Keys)
						{
							foreach (EntryTattooing tattoo in brSearchTattooing.Value[animalNo])
							{
								//si le tatouage est mort or castré, on l'exclut
								if (tattoo.IsDead)
								{
									result.AddError(BusinessErrorKindsCore.TattooIsDead, "Core.Breeding.Inputs.Entries.Errors.TattooIsDeadWithNo", tattoo.AdditionalNo);
									// This removes every temporary item with this animal number,
									// even if another tattoo listed under the same number is
									// valid. The dictionary being iterated is not modified, only
									// the item list.
									tempHerdItemResult.Value.RemoveAll(t => t.AdditionalNo == tattoo.AdditionalNo);
								}
								else if (tattoo.IsCastrated)
								{
									result.AddError(BusinessErrorKindsCore.TattooIsCastrated, "Core.Breeding.Inputs.Entries.Errors.TattooIsCastratedWithNo", tattoo.AdditionalNo);
									tempHerdItemResult.Value.RemoveAll(t => t.AdditionalNo == tattoo.AdditionalNo);
								}
								else
								{
									tattooings.Add(tattoo);
								}
							}
						}

						//chercher les pères de tatouages
						searchBreederResult.Merge(BreedingEntryDAL.LoadTattooingFathers(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, tattooings));
						// The birth site is loaded only if some items survived the dead and
						// castrated exclusions.
						if (tempHerdItemResult.Value.Count > 0)
						{
							//site de naissance
							BusinessResult<ProductionUnit> brSiteBirth = ProductionUnitDal.LoadProductionUnit(domainId, productionUnitId, ProductionUnitPart.NoVirtualProperty);
							searchBreederResult.Merge(brSiteBirth);

							if (searchBreederResult.IsSuccess && brSiteBirth.Value != null)
							{
								siteBirthNumber = brSiteBirth.Value.SiteNumber;
							}
						}
					}

					if (searchBreederResult.IsSuccess)
					{
						foreach (var tempHerdItem in tempHerdItemResult.Value)
						{
							EntryTempHerdParent mother = null;
							EntryTempHerdParent father = null;
							if (tempHerdParentResult.Value != null)
							{
								mother = tempHerdParentResult.Value.FirstOrDefault(p => p.Id == tempHerdItem.MotherBreederId);
								father = tempHerdParentResult.Value.FirstOrDefault(p => p.Id == tempHerdItem.FatherBreederId);
							}

							//valeurs par défaut selon le temp herd item et les préférences
							BusinessResult<EntrySearchBreeder> searchBreearderResult = CreateEntrySearchBreeder(specificationId, farmId, tattooings.FirstOrDefault(t => t.AdditionalNo == tempHerdItem.AdditionalNo), tempHerdItem, siteBirthNumber, mother, father, today, productionUnitId);
							searchBreederResult.Merge(searchBreearderResult);
							// The first breeder that fails to build stops the loop. Breeders
							// already added are discarded later, because Value is set to null on
							// failure.
							if (!searchBreederResult.IsSuccess)
							{
								break;
							}

							searchBreederResult.Value.SearchBreeders.Add(searchBreearderResult.Value);
						}
					}
				}
				else
				{
					//valeurs par défaut selon le temp herd item et les préférences
					foreach (var tempHerdItem in tempHerdItemResult.Value)
					{
						EntryTempHerdParent mother = null;
						EntryTempHerdParent father = null;
						if (tempHerdParentResult.Value != null)
						{
							mother = tempHerdParentResult.Value.FirstOrDefault(p => p.Id == tempHerdItem.MotherBreederId);
							father = tempHerdParentResult.Value.FirstOrDefault(p => p.Id == tempHerdItem.FatherBreederId);
						}

						// Without tattoo lookup, breeders are built with no tattoo and no birth
						// site number.
						BusinessResult<EntrySearchBreeder> searchBreearderResult = CreateEntrySearchBreeder(specificationId, farmId, null, tempHerdItem, string.Empty, mother, father, today, productionUnitId);
						searchBreederResult.Merge(searchBreearderResult);

						if (!searchBreederResult.IsSuccess)
						{
							break;
						}

						searchBreederResult.Value.SearchBreeders.Add(searchBreearderResult.Value);
					}
				}
			}

			//numéro de boucle
			if (searchBreederResult.IsSuccess && searchBreederResult.Value.SearchBreeders.Count > 0 && !pInputFarmResult.Value.IsInputAdditionalNo)
			{
				//voir si le numéro de boucle existe avec un autre numéro interne
				List<string> registerNos = searchBreederResult.Value.SearchBreeders.Select(sb => sb.RegisterNo).ToList();
				// Only done when the farm accepts breeders without a tattoo number. The breeder
				// Number is matched against register numbers of the production unit.
				BusinessResult<List<RegisterNoUse>> searchRegisterNoUseResult = BreederDAL.ExistRegisterNos(domainId, productionUnitId, registerNos);
				searchBreederResult.Merge(searchRegisterNoUseResult);

				if (searchBreederResult.IsSuccess)
				{
					foreach (var registerNoUse in searchRegisterNoUseResult.Value)
					{
						// If several breeders share the same number, only the first one gets the
						// register-number flags.
						EntrySearchBreeder existedId = searchBreederResult.Value.SearchBreeders.FirstOrDefault(sb => sb.RegisterNo == registerNoUse.RegisterNo);
						if (existedId != null)
						{
							existedId.IsRegisterNoUse = registerNoUse.IsRegisterNoUse;
							existedId.RegisterNoOutputDate = registerNoUse.RegisterNoOutputDate;
						}
					}
				}
			}

			//mother, father, sex vérifier si ces animaux existent ou pas dans la maternité.
			//le cas inverse tatouée (mère, père), non tatouée (sexe)
			if (searchBreederResult.IsSuccess && searchBreederResult.Value.SearchBreeders.Count > 0)
			{
				// Breeders whose register number is already in use are left out of the
				// unknown-mother check.
				IEnumerable<string> noMother = searchBreederResult.Value.SearchBreeders.Where(sb => sb.MotherId == null && !sb.IsRegisterNoUse).Select(sb => sb.MotherAdditionalNo);
				IEnumerable<string> noFather = searchBreederResult.Value.SearchBreeders.Where(sb => sb.FatherId == null).Select(sb => sb.FatherAdditionalNo);
				IEnumerable<string> parentNos = noMother.Union(noFather).Distinct();
				IEnumerable<string> noCoveringBoar = searchBreederResult.Value.SearchBreeders.Where(sb => sb.CoveringBoarId == null).Select(sb => sb.CoveringBoarAdditionalNo).Distinct();

				// Unknown parent and covering boar numbers are sent together in one CheckSex call.
				List<EntryBreeder> entryBreeders = parentNos.Select(sa => new EntryBreeder() { AdditionalNo = sa }).Union(noCoveringBoar.Select(sa => new EntryBreeder() { AdditionalNo = sa })).ToList();

				BusinessResult<List<EntryBreeder>> brCheckSex = BreedingEntryDAL.CheckSex(domainId, farmId, entryBreeders);
				searchBreederResult.Merge(brCheckSex);

				if (searchBreederResult.IsSuccess)
				{
					if (brCheckSex.Value.Count > 0)
					{
						// A number returned by CheckSex is cleared on every breeder that has no id
						// for that role. Mother, father and covering boar are cleared
						// independently.
						foreach (var searchBreederNoMother in searchBreederResult.Value.SearchBreeders.Where(sb => sb.MotherId == null && brCheckSex.Value.Any(s => s.AdditionalNo == sb.MotherAdditionalNo)))
						{
							searchBreederNoMother.MotherAdditionalNo = null;
						}
						foreach (var searchBreederNoFather in searchBreederResult.Value.SearchBreeders.Where(sb => sb.FatherId == null && brCheckSex.Value.Any(s => s.AdditionalNo == sb.FatherAdditionalNo)))
						{
							searchBreederNoFather.FatherAdditionalNo = null;
						}

						foreach (var coveringBoarNoId in searchBreederResult.Value.SearchBreeders.Where(sb => sb.CoveringBoarId == null && brCheckSex.Value.Any(s => s.AdditionalNo == sb.CoveringBoarAdditionalNo)))
						{
							coveringBoarNoId.CoveringBoarAdditionalNo = null;
						}
					}
				}
			}

			//si le nombre de tétines est hors limites on le met à null
			if (searchBreederResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(searchBreederResult.Value.SearchBreeders))
			{
				foreach (var sb in searchBreederResult.Value.SearchBreeders)
				{
					// breedingInputLimit is set whenever the search is still successful at this
					// point. Min and max are inclusive. For example, with min 12 and max 18, a
					// count of 11 or 19 becomes null, while 12 and 18 are kept.
					if (sb.TeatsNumber == null || sb.TeatsNumber < breedingInputLimit.TattooingTeatsNumberMin || sb.TeatsNumber > breedingInputLimit.TattooingTeatsNumberMax)
					{
						sb.TeatsNumber = null;
					}
				}
			}

			if (searchBreederResult.IsSuccess && searchBreederResult.Value.SearchBreeders != null && searchBreederResult.Value.SearchBreeders.Count > 0)
			{
				List<EntrySearchBreeder> searchBreeders = searchBreederResult.Value.SearchBreeders;
				// Passed by ref so CreateResources works on the same list the result returns.
				var resultEntryResources = CreateResources(specificationId, farmGroupId, farmId, productionUnitId, ref searchBreeders, today);
				searchBreederResult.Merge(resultEntryResources);
				if (searchBreederResult.IsSuccess)
				{
					searchBreederResult.Value.EntryResources = resultEntryResources.Value;
				}
			}

			//on retourne un résultat null en cas d'erreur
			if (!searchBreederResult.IsSuccess)
			{
				// On any failure the caller gets no partial breeder list, only the merged errors.
				searchBreederResult.Value = null;
			}

			// Merged after the null check, so exclusion errors are returned without turning a
			// successful search into a failure.
			searchBreederResult.Merge(result);
			return searchBreederResult;
		}

		#endregion

		#region Resources

		/// <summary>
		/// Créer les ressources de saisie truie.
		/// </summary>
		/// <param name="specificationId">id de la spécificataion</param>
		/// <param name="farmGroupId">id de la maternité mère</param>
		/// <param name="farmId">id de la maternité</param>
		/// <param name="productionUnitId">id du site</param>
		/// <param name="searchBreeders">liste des recherches des reproductrices</param>
		/// <param name="today">Aujourd'hui</param>
		/// <returns>les ressources de saisie truie</returns>
		public BusinessResult<EntryResources> CreateResources(int specificationId, Guid farmGroupId, Guid farmId, Guid productionUnitId, ref List<EntrySearchBreeder> searchBreeders, DateTime today)
		{
			BusinessResult<EntryResources> result = new BusinessResult<EntryResources>();
			result.Value = new EntryResources();

			PreferenceInputProductionUnit pInputPU = null;

			// Every resource step shares this session. It is committed only if all steps
			// succeeded, otherwise nothing created here is kept.
			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				//charger les préférences de saisie du site
				PreferenceService prefService = new PreferenceService();
				BusinessResult<PreferenceInputProductionUnit> pInputPUResult = prefService.LoadPreferenceInputProductionUnit(specificationId, farmId, productionUnitId);
				result.Merge(pInputPUResult);
				if (result.IsSuccess)
				{
					pInputPU = pInputPUResult.Value;
				}

				//race
				if (result.IsSuccess && pInputPU.IsInputBreed)
				{
					// Each step returns a new result built around the same EntryResources.
					// Assigning it to result carries the value forward, but it replaces any
					// messages merged earlier.
					result = CreateBreedResources(farmGroupId, farmId, productionUnitId, searchBreeders, result.Value);
				}

				//Origine
				if (result.IsSuccess && pInputPU.IsInputStockFarmOfOrigin)
				{
					result = CreateOriginThirdResources(farmGroupId, farmId, productionUnitId, searchBreeders, result.Value);
				}

				//maternité de naissance
				if (result.IsSuccess && pInputPU.IsInputStockFarmOfBirth)
				{
					result = CreateBirthThirdResources(farmGroupId, farmId, productionUnitId, searchBreeders, result.Value, pInputPU);
				}

				//type mise bas
				if (result.IsSuccess && pInputPU.IsInputFullSowAtEntry)
				{
					// Covering boars are only built after covering types succeed, and both depend
					// on the full-sow-at-entry preference.
					result = CreateCoveringTypeResources(farmGroupId, farmId, productionUnitId, searchBreeders, result.Value);
					if (result.IsSuccess)
					{
						result = CreateCoveringBoarResources(specificationId, farmId, productionUnitId, searchBreeders, result.Value, today);
					}
				}

				//parents
				if (result.IsSuccess && pInputPU.IsInputGenealogy)
				{
					// Parent resources return no value, so they are merged rather than assigned to
					// result.
					BusinessResult brParents = CreateParentBreederResources(specificationId, farmId, productionUnitId, searchBreeders);
					result.Merge(brParents);
				}

				if (result.IsSuccess)
				{
					session.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Créer les ressouces possibles du type mise bas pour chaque reproductrice.
		/// </summary>
		/// <param name="farmGroupId">id maternité mère</param>
		/// <param name="farmId">id maternité</param>
		/// <param name="productionUnitId">id site</param>
		/// <param name="searchBreeders">les liste de recherches de reproductrices</param>
		/// <param name="entryResources">les ressouces de la saisie truies</param>
		/// <returns>les ressources</returns>
		private static BusinessResult<EntryResources> CreateCoveringTypeResources(Guid farmGroupId, Guid farmId, Guid productionUnitId, List<EntrySearchBreeder> searchBreeders, EntryResources entryResources)
		{
			BusinessResult<EntryResources> result = new BusinessResult<EntryResources>();
			result.Value = entryResources;

			// Stands for breeders with no repository editor. No repository is looked up for it, so
			// covering types are imported with a null repository.
			int noSourceEditorId = -1;

			//regrouper pour chaque type mises bas, on les regroupe par édition.
			//les sources blanches et vertes , les type mises bas sont selon les valeurs de l'éditeur d'appartenance du site
			//sinon ceux de l'éditeur général
			Dictionary<int, HashSet<string>> editorCoveringTypeCodes = new Dictionary<int, HashSet<string>>();
			List<EntrySearchBreeder> white_greenSearchBreeders = new List<EntrySearchBreeder>();

			//ne pas chercher les types mises bas d'animaux non "blanc" et "vert"
			foreach (var searchBreeder in searchBreeders)
			{
				//en cas d'animal non-blanc ou non-vert,ses types mise bas devait déjà être créer dans la prépartion de saisie truie
				result.Value.CoveringTypeIds.Add(searchBreeder.Id, null);

				// Only White and Green sources get covering types here. Other sources keep the
				// null entry.
				if (searchBreeder.Source == BreedingEntrySource.White || searchBreeder.Source == BreedingEntrySource.Green)
				{
					int editorId = searchBreeder.RepositoryEditorId.HasValue ? searchBreeder.RepositoryEditorId.Value : noSourceEditorId;
					white_greenSearchBreeders.Add(searchBreeder);

					// An editor gets an entry even when none of its breeders has a code. Such
					// editors are skipped below.
					if (!editorCoveringTypeCodes.ContainsKey(editorId))
					{
						editorCoveringTypeCodes.Add(editorId, new HashSet<string>());
					}

					if (!string.IsNullOrEmpty(searchBreeder.CoveringTypeCode))
					{
						editorCoveringTypeCodes[editorId].Add(searchBreeder.CoveringTypeCode);
					}
				}
			}

			if (!EnumerableHelper.IsNullOrEmpty(editorCoveringTypeCodes))
			{
				RepositoryService repositoryService = new RepositoryService();

				foreach (int editorId in editorCoveringTypeCodes.Keys)
				{
					if (!EnumerableHelper.IsNullOrEmpty(editorCoveringTypeCodes[editorId]))
					{
						Guid? repositoryId = null;

						//chercher les editeurs
						if (editorId != noSourceEditorId)
						{
							BusinessResult<Repository> brRepository = repositoryService.LoadRepository(RepositoryKind.Source, editorId, farmGroupId, farmId, productionUnitId);
							result.Merge(brRepository);
							if (result.IsSuccess && brRepository.Value != null)
							{
								repositoryId = brRepository.Value.Id;
							}
						}

						//importer les type mise bas
						BusinessResult<Dictionary<string, List<Guid>>> brImportCoveringTypes = new CoveringTypeService().ImportCoveringTypes(farmId, repositoryId, editorCoveringTypeCodes[editorId], Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Language.TwoLetterISOLanguageName, Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Country, true);
						result.Merge(brImportCoveringTypes);
						if (result.IsSuccess)
						{
							// Ids from all imported codes are pooled so that the covering types
							// are loaded in one call.
							HashSet<Guid> ids = new HashSet<Guid>();
							foreach (var cts in brImportCoveringTypes.Value.Values)
							{
								foreach (var ct in cts)
								{
									ids.Add(ct);
								}
							}

							BusinessResult<List<CoveringType>> brLoadCoveringTypes = CoveringTypeDal.LoadCoveringTypes(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, ids, CoveringTypePart.NoVirtualProperty);
							result.Merge(brLoadCoveringTypes);
							if (result.IsSuccess)
							{
								result.Value.CreatedCoveringTypes.AddRange(brLoadCoveringTypes.Value);
								//ajouter chaque type mise bas pour le animaux "blanc" et "vert"
								foreach (var searchBreeder in white_greenSearchBreeders)
								{
									// Each editor's import is applied only to the White and Green
									// breeders of that editor.
									if ((searchBreeder.RepositoryEditorId.HasValue ? searchBreeder.RepositoryEditorId.Value : noSourceEditorId) == editorId && searchBreeder.CoveringTypeCode != null && brImportCoveringTypes.Value.ContainsKey(searchBreeder.CoveringTypeCode))
									{
										result.Value.CoveringTypeIds[searchBreeder.Id] = CoveringTypeRule.GetCorrespondingCoveringType(searchBreeder.CoveringTypeCode, null, brImportCoveringTypes.Value[searchBreeder.CoveringTypeCode], brLoadCoveringTypes.Value);
									}
								}
							}
						}
					}
				}
			}

			return result;
		}

		#endregion
	}
}
