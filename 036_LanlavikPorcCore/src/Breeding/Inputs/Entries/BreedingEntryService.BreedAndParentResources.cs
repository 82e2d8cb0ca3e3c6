/*
 * Prepares the breed and parent-animal data needed before animal entries are saved.
 * CreateBreedResources fills the BreedIds and CreatedBreeds of the EntryResources it receives.
 * Own-source breed codes are imported per repository editor, and external-repository breeds are
 * loaded or created from their source breed ids. CreateParentBreederResources reads the unit's
 * input preferences and matches birth-farm thirds and farm breeds, then saves father and mother
 * genealogies. It then saves grandparents for parents given by id, and writes the new ids and
 * grandparent numbers back onto the passed EntrySearchBreeder objects. Both methods merge every
 * sub-call into one BusinessResult and check IsSuccess before using most loaded values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Common.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries {
    /// <summary>
    /// Service des saisies d'entrées animaux
    /// </summary>
    public partial class BreedingEntryService : ServiceBase, IBreedingEntryService {
        #region Private methods

        /// <summary>
        /// BreedIds ends up keyed by search breeder id for own-source rows and by source breed id
        /// for external rows. A value stays null until a breed is resolved for that key. The same
        /// entryResources instance is returned as the result value, so callers see its changes.
        /// </summary>
        private static BusinessResult<EntryResources> CreateBreedResources(Guid farmGroupId, Guid farmId, Guid productionUnitId, List<EntrySearchBreeder> searchBreeders, EntryResources entryResources) {
            BusinessResult<EntryResources> result = new BusinessResult<EntryResources>();
            // Marks breeders with no RepositoryEditorId, so their codes share one group that is
            // imported with a null repository id.
            Int32 emptyRepositoryEditorId = -1;
            result.Value = entryResources;

            Dictionary<Int32, HashSet<String>> repositoryCodes = new Dictionary<Int32, HashSet<String>>();
            List<EntrySearchBreeder> searchBreederwBreedOwnSource = new List<EntrySearchBreeder>();
            foreach (EntrySearchBreeder item in searchBreeders) {
                Guid keyBreedId = item.Id;
                Int32 repositoryEditorId = item.RepositoryEditorId.HasValue ? item.RepositoryEditorId.Value : emptyRepositoryEditorId;
                if (item.Source == BreedingEntrySource.ExternalRepository || item.Source == BreedingEntrySource.ExternalRepositoryWithSuggestion) {
                    // External rows are keyed by their source breed, so two rows with the same
                    // BreedId share one entry; a null BreedId gives the key Guid.Empty.
                    keyBreedId = item.BreedId.GetValueOrDefault();
                }
                // The guard keeps a duplicate key from throwing and leaves any value already
                // stored untouched.
                if (!result.Value.BreedIds.ContainsKey(keyBreedId)) {
                    result.Value.BreedIds.Add(keyBreedId, null);
                }

                // Codes are grouped per editor in a HashSet, so each code is imported once per
                // editor. Example: breed "A", father "A" and mother "B" under editor 5 give {A,
                // B}.
                if (item.Source == BreedingEntrySource.OwnSource) {
                    searchBreederwBreedOwnSource.Add(item);
                    // The group is created even when all three codes are empty, which is why the
                    // import loop tests for an empty set first.
                    if (!repositoryCodes.ContainsKey(repositoryEditorId)) {
                        repositoryCodes.Add(repositoryEditorId, new HashSet<String>());
                    }
                    if (!String.IsNullOrEmpty(item.BreedCode)) {
                        repositoryCodes[repositoryEditorId].Add(item.BreedCode);
                    }
                    if (!String.IsNullOrEmpty(item.FatherBreedCode)) {
                        repositoryCodes[repositoryEditorId].Add(item.FatherBreedCode);
                    }
                    if (!String.IsNullOrEmpty(item.MotherBreedCode)) {
                        repositoryCodes[repositoryEditorId].Add(item.MotherBreedCode);
                    }
                }
            }
            if (!repositoryCodes.IsNullOrEmpty()) {
                //Alimentation du dépôt de races en alimentant celui de la ferme par les nouvelles races
                RepositoryService repositoryService = new RepositoryService();
                foreach (Int32 repositoryEditorId in repositoryCodes.Keys) {

                    if (!repositoryCodes[repositoryEditorId].IsNullOrEmpty()) {

                        Guid? repositoryId = null;
                        // With the sentinel editor, or when the repository load returns no value,
                        // repositoryId stays null for the import.
                        if (repositoryEditorId != emptyRepositoryEditorId) {
                            BusinessResult<Repository> repositoryBResult = repositoryService.LoadRepository(RepositoryKind.BreedingEntryDevice, repositoryEditorId, farmGroupId, farmId, productionUnitId);
                            result.Merge(repositoryBResult);
                            if (result.IsSuccess && repositoryBResult.Value != null) {
                                repositoryId = repositoryBResult.Value.Id;
                            }
                        }

                        // The import gets the current language's two-letter code and the current
                        // country. Its value maps each imported code to a list of breed ids.
                        BusinessResult<Dictionary<String, List<Guid>>> importBreedings = new BreedService().ImportBreeds(farmId, repositoryId, repositoryCodes[repositoryEditorId], ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country, true);
                        result.Merge(importBreedings);
                        if (result.IsSuccess) {
                            // Ids from every code are flattened into one set, so a breed listed
                            // under several codes is loaded once.
                            HashSet<Guid> breedingIds = new HashSet<Guid>();
                            foreach (List<Guid> innerBreedingIds in importBreedings.Value.Values) {
                                foreach (Guid breedingId in innerBreedingIds) {
                                    breedingIds.Add(breedingId);
                                }
                            }
                            BusinessResult<List<Breed>> breedsBResult = BreedDal.LoadBreeds(ServiceContext.Current.DomainId, breedingIds, BreedPart.None);
                            result.Merge(breedsBResult);
                            if (result.IsSuccess) {
                                // Created breeds accumulate across all editor groups and are later
                                // joined by those from the external pass.
                                result.Value.CreatedBreeds.AddRange(breedsBResult.Value);
                                // Every own-source row is checked, not only rows from this editor.
                                // A row whose BreedCode appears in several editors' results is set
                                // again by each later editor. Only BreedCode is mapped here:
                                // father and mother codes are imported but not assigned to any
                                // key.
                                foreach (EntrySearchBreeder searchBreeder in searchBreederwBreedOwnSource) {
                                    if (searchBreeder.BreedCode != null && importBreedings.Value.ContainsKey(searchBreeder.BreedCode)) {
                                        result.Value.BreedIds[searchBreeder.Id] = BreedRule.GetCorrespondingBreed(searchBreeder.BreedCode, null, importBreedings.Value[searchBreeder.BreedCode], breedsBResult.Value);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //Alimentation du dictionnaire des breedIds en cas de provenance de bettail + de suggestion sur une race créée vide
            IEnumerable<Guid> externalRepositoryBreedIds = searchBreeders.Where(item => (item.Source == BreedingEntrySource.ExternalRepository || item.Source == BreedingEntrySource.ExternalRepositoryWithSuggestion) && !GuidHelper.IsNullOrEmpty(item.BreedId)).Select(item => item.BreedId.Value).Distinct();
            // Only external rows with a non-empty BreedId are sent, each distinct id once. This
            // pass does not depend on the success of the import above.
            if (externalRepositoryBreedIds.Any()) {
                BreedService breedService = new BreedService();
                BusinessResult<BreedCreateResources> breedCreateResources = breedService.LoadOrCreateBreedsFromBreeds(farmId, externalRepositoryBreedIds.ToList());
                result.Merge(breedCreateResources);
                if (result.IsSuccess) {
                    // The dictionary and list returned by LoadOrCreateBreedsFromBreeds are
                    // added here to those built above.
                    foreach (var breedIdPair in breedCreateResources.Value.BreedIds) {
                        // Assigning through the indexer replaces the null placeholders added
                        // earlier and also adds keys not yet present, without throwing on
                        // duplicates.
                        result.Value.BreedIds[breedIdPair.Key] = breedIdPair.Value;
                    }
                    result.Value.CreatedBreeds.AddRange(breedCreateResources.Value.CreatedBreeds);
                }
            }
            // On failure the value still holds whatever was added before the failing call.
            return result;
        }

        /// <summary>
        /// Mutates the passed search breeders: FatherId and MotherId may be replaced by genealogy
        /// parent ids, and grandparent additional numbers are filled in.
        /// </summary>
        private static BusinessResult CreateParentBreederResources(Int32 specificationId, Guid farmId, Guid productionUnitId, List<EntrySearchBreeder> searchBreeders) {
            BusinessResult result = new BusinessResult();
            BusinessResult<List<Breed>> breedsBResult = new BusinessResult<List<Breed>>();
            BusinessResult<List<Third>> thirdsBResult = new BusinessResult<List<Third>>();
            List<ParentBreeder> parentBreeders = new List<ParentBreeder>();
            List<String> siteNumbers = new List<String>();
            // Each later preference check is combined with result.IsSuccess, so a null preference
            // object is never read after a failed load.
            PreferenceInputProductionUnit preferences = null;

            //Chargement des préférences de la ferme
            PreferenceService preferenceService = new PreferenceService();
            BusinessResult<PreferenceInputProductionUnit> preferenceInputProductionUnit = preferenceService.LoadPreferenceInputProductionUnit(specificationId, farmId, productionUnitId);
            result.Merge(preferenceInputProductionUnit);
            if (result.IsSuccess) {
                preferences = preferenceInputProductionUnit.Value;
            }

            // When the preference asks for the stock farm of birth, thirds are loaded for the
            // collected site numbers.
            if (result.IsSuccess && preferences.IsInputStockFarmOfBirth) {
                // Under a French licence, site numbers are decoded from both father and mother
                // additional numbers. The decoded birth year and animal number are not used.
                if (POCountryHelper.GetCountryCode(ServiceContext.Current.InstalledLicence.Country) == Lanlavik.Resources.CountryCode.France) {
                    foreach (EntrySearchBreeder searchBreeder in searchBreeders) {
                        if (!searchBreeder.FatherAdditionalNo.IsNullOrEmpty()) {
                            String siteNumber;
                            Int32 birthYear;
                            String animalNo;
                            BreederRule.DecodeFrenchIdentificationAdditionalNo(searchBreeder.FatherAdditionalNo, out siteNumber, out birthYear, out animalNo);
                            // List.Contains keeps each site number once.
                            if (!siteNumbers.Contains(siteNumber)) {
                                siteNumbers.Add(siteNumber);
                            }
                        }
                        if (!searchBreeder.MotherAdditionalNo.IsNullOrEmpty()) {
                            String siteNumber;
                            Int32 birthYear;
                            String animalNo;
                            BreederRule.DecodeFrenchIdentificationAdditionalNo(searchBreeder.MotherAdditionalNo, out siteNumber, out birthYear, out animalNo);
                            if (!siteNumbers.Contains(siteNumber)) {
                                siteNumbers.Add(siteNumber);
                            }
                        }
                    }
                }
                else {
                    // Outside France, only father origin site numbers are collected, without
                    // duplicates.
                    siteNumbers = searchBreeders.Where(item => !String.IsNullOrEmpty(item.FatherOriginSiteNumber)).Select(item => { return item.FatherOriginSiteNumber; }).Distinct().ToList();
                }
                thirdsBResult = ThirdDAL.LoadThirdsFromSiteNumber(ServiceContext.Current.DomainId, farmId, siteNumbers);
                result.Merge(thirdsBResult);
            }

            // Farm breeds are loaded only when breed input is enabled. The lookups below check
            // Value for null before searching.
            if (result.IsSuccess && preferences.IsInputBreed) {
                breedsBResult = new BreedService().LoadBreeds(farmId, BreedPart.None);
                result.Merge(breedsBResult);
            }

            if (result.IsSuccess) {
                foreach (EntrySearchBreeder searchBreeder in searchBreeders) {
                    // External rows point to existing breeders, so their parents are read from the
                    // database by FatherId and MotherId.
                    if (searchBreeder.Source == BreedingEntrySource.ExternalRepository || searchBreeder.Source == BreedingEntrySource.ExternalRepositoryWithSuggestion) {
                        if (!GuidHelper.IsNullOrEmpty(searchBreeder.FatherId) || !GuidHelper.IsNullOrEmpty(searchBreeder.MotherId)) {
                            List<Guid> fieldIds = new List<Guid>();
                            if (!GuidHelper.IsNullOrEmpty(searchBreeder.FatherId)) {
                                fieldIds.Add(searchBreeder.FatherId.Value);
                            }
                            if (!GuidHelper.IsNullOrEmpty(searchBreeder.MotherId)) {
                                fieldIds.Add(searchBreeder.MotherId.Value);
                            }
                            // One load is made per search breeder that has at least one parent id.
                            BusinessResult<List<Breeder>> breedersBResult = BreederDAL.LoadBreeders(ServiceContext.Current.DomainId, fieldIds);
                            result.Merge(breedersBResult);

                            if (result.IsSuccess && !breedersBResult.Value.IsNullOrEmpty()) {
                                foreach (Breeder breeder in breedersBResult.Value) {
                                    // Each loaded parent keeps its own sex. No breed or birth
                                    // third is set for these records.
                                    parentBreeders.Add(new ParentBreeder() {
                                        BreederId = searchBreeder.Id,
                                        ParentAdditionalNo = breeder.AdditionalNo,
                                        ParentBirthDate = breeder.BirthDate,
                                        ParentSex = breeder.Sex
                                    });
                                }
                            }
                        }
                    }
                    // Own-source parents are built from the entered data. GetSiteNumber is called
                    // with (true, false) for the father and (false, true) for the mother.
                    if (searchBreeder.Source == BreedingEntrySource.OwnSource) {
                        if (!String.IsNullOrEmpty(searchBreeder.FatherAdditionalNo)) {
                            Third fatherThird = null;
                            if (thirdsBResult.Value != null) {
                                // Takes the first loaded third whose site number matches exactly.
                                fatherThird = thirdsBResult.Value.FirstOrDefault(item => item.SiteNumber.Equals(GetSiteNumber(searchBreeder, true, false)));
                            }
                            Breed fatherBreed = null;
                            if (breedsBResult.Value != null) {
                                // Breed codes are matched with String.Equals, which is
                                // case-sensitive.
                                fatherBreed = breedsBResult.Value.FirstOrDefault(item => item.Code.Equals(searchBreeder.FatherBreedCode));
                            }
                            parentBreeders.Add(new ParentBreeder() {
                                BreederId = searchBreeder.Id,
                                ParentAdditionalNo = searchBreeder.FatherAdditionalNo,
                                ParentBirthDate = searchBreeder.FatherBirthDate,
                                ParentSex = Sex.Male,
                                ParentBreedId = fatherBreed != null ? (Guid?)fatherBreed.Id : null,
                                ParentBirthThirdId = fatherThird != null ? (Guid?)fatherThird.Id : null
                            });
                        }
                        if (!String.IsNullOrEmpty(searchBreeder.MotherAdditionalNo)) {
                            Third motherThird = null;
                            if (thirdsBResult.Value != null) {
                                motherThird = thirdsBResult.Value.FirstOrDefault(item => item.SiteNumber.Equals(GetSiteNumber(searchBreeder, false, true)));
                            }
                            Breed motherBreed = null;
                            if (breedsBResult.Value != null) {
                                motherBreed = breedsBResult.Value.FirstOrDefault(item => item.Code.Equals(searchBreeder.MotherBreedCode));
                            }
                            parentBreeders.Add(new ParentBreeder() {
                                BreederId = searchBreeder.Id,
                                ParentAdditionalNo = searchBreeder.MotherAdditionalNo,
                                ParentBirthDate = searchBreeder.MotherBirthDate,
                                ParentSex = Sex.Female,
                                ParentBreedId = motherBreed != null ? (Guid?)motherBreed.Id : null,
                                ParentBirthThirdId = motherThird != null ? (Guid?)motherThird.Id : null
                            });
                        }
                    }
                }
                // ParentId on these same ParentBreeder objects is read below, and this method
                // never sets it. Its result is merged only after the grandparent save.
                BusinessResult saveParentBreeders = BreederDAL.ManageGenealogies(ServiceContext.Current.DomainId, farmId, parentBreeders, false);
                //Récupérer les ids des reproducteurs de la génélogie
                List<ParentBreeder> parentBreedersToRecover = new List<ParentBreeder>();
                // Runs only if some external row has a parent id. The loop then visits every row
                // that has one, whatever its source.
                if (searchBreeders.Where(item => (item.Source == BreedingEntrySource.ExternalRepository || item.Source == BreedingEntrySource.ExternalRepositoryWithSuggestion) && (!GuidHelper.IsNullOrEmpty(item.FatherId) || !GuidHelper.IsNullOrEmpty(item.MotherId))).Any()) {
                    foreach (EntrySearchBreeder searchBreeder in searchBreeders) {
                        //Père
                        if (!GuidHelper.IsNullOrEmpty(searchBreeder.FatherId)) {
                            // Loads the father's own parents, the grandparents of the entered
                            // animal.
                            BusinessResult<List<Breeder>> breedersBResult = BreederDAL.LoadParents(ServiceContext.Current.DomainId, searchBreeder.FatherId.Value);
                            result.Merge(breedersBResult);
                            if (result.IsSuccess && !breedersBResult.Value.IsNullOrEmpty()) {
                                // Finds the first male record added for this row. For an external
                                // row, that is the first loaded parent that is male.
                                ParentBreeder parent = parentBreeders.Where(item => item.ParentSex == Sex.Male && GuidHelper.IsEqual(searchBreeder.Id, item.BreederId)).FirstOrDefault();
                                if (parent != null && !GuidHelper.IsNullOrEmpty(parent.ParentId)) {
                                    //Renseigner l'id du parent dans la sélection du reproducteur pour les cotes
                                    searchBreeder.FatherId = parent.ParentId;
                                    foreach (Breeder breeder in breedersBResult.Value) {
                                        // Grandparents are keyed by the parent's id, so the second
                                        // genealogy save links them to that parent.
                                        parentBreedersToRecover.Add(new ParentBreeder() {
                                            BreederId = parent.ParentId.Value,
                                            ParentAdditionalNo = breeder.AdditionalNo,
                                            ParentBirthDate = breeder.BirthDate,
                                            ParentSex = breeder.Sex
                                        });
                                        // A female grandparent fills the father's mother number
                                        // and a male one the father's father number. If two share
                                        // a sex, the last one read wins.
                                        if (breeder.Sex == Sex.Female) {
                                            searchBreeder.FatherMotherAdditionalNo = breeder.AdditionalNo;
                                        }
                                        else if (breeder.Sex == Sex.Male) {
                                            searchBreeder.FatherFatherAdditionalNo = breeder.AdditionalNo;
                                        }
                                    }
                                }
                            }
                        }
                        //Mère
                        if (!GuidHelper.IsNullOrEmpty(searchBreeder.MotherId)) {
                            // Same steps for the mother: find the female record for this row, swap
                            // MotherId, and record the grandparents.
                            BusinessResult<List<Breeder>> breedersBResult = BreederDAL.LoadParents(ServiceContext.Current.DomainId, searchBreeder.MotherId.Value);
                            result.Merge(breedersBResult);
                            if (result.IsSuccess && !breedersBResult.Value.IsNullOrEmpty()) {
                                ParentBreeder parent = parentBreeders.Where(item => item.ParentSex == Sex.Female && GuidHelper.IsEqual(searchBreeder.Id, item.BreederId)).FirstOrDefault();
                                if (parent != null && !GuidHelper.IsNullOrEmpty(parent.ParentId)) {
                                    searchBreeder.MotherId = parent.ParentId;
                                    foreach (Breeder breeder in breedersBResult.Value) {
                                        parentBreedersToRecover.Add(new ParentBreeder() {
                                            BreederId = parent.ParentId.Value,
                                            ParentAdditionalNo = breeder.AdditionalNo,
                                            ParentBirthDate = breeder.BirthDate,
                                            ParentSex = breeder.Sex
                                        });
                                        // The female grandparent fills the mother's mother number
                                        // and the male one the mother's father number. If two
                                        // share a sex, the last one read wins.
                                        if (breeder.Sex == Sex.Female) {
                                            searchBreeder.MotherMotherAdditionalNo = breeder.AdditionalNo;
                                        }
                                        else if (breeder.Sex == Sex.Male) {
                                            searchBreeder.MotherFatherAdditionalNo = breeder.AdditionalNo;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The grandparent save is called even when no grandparents were collected. Only
                // after it is the first save's result merged.
                result.Merge(BreederDAL.ManageGenealogies(ServiceContext.Current.DomainId, farmId, parentBreedersToRecover, false));
                result.Merge(saveParentBreeders);
            }
            // A failure from any step shows in the returned result, but some saves may already
            // have been attempted.
            return result;
        }
        #endregion
    }
}
