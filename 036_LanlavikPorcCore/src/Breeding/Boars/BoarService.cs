/*
 * Manages artificial-insemination boars for a farm: a filtered listing whose filters are saved per
 * user, single add and update, batch delete with a repeated purge of unused breeders, a lookup of
 * a number against tattooing records, and bulk import of parsed file rows. Public methods take the
 * domain from PorcServiceContext.Current and pass the storage work to BoarDal, BreederDAL,
 * ThirdDAL, TattooingDal and DefaultValueDal. Every outcome is merged into a BusinessResult, and
 * its IsSuccess decides whether each later step runs. Methods that write wrap their steps in a
 * PODataAccessSession and call Complete at the end. The licence country decides whether the French
 * tattooing rules or the general rules apply.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Breeding.Boars.Imports;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Resources;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using PorcServiceContext = Lanlavik.Progiciel.ServiceModel.ServiceContext;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Service Boar
    /// </summary>
    public class BoarService : ServiceBase, IBoarService
    {
        #region LoadBoarsAI

        /// <summary>
        /// Reads the current user's saved BoarAISearch values for this farm, rebuilds a
        /// BoarAIFilter from them and runs the private search with it. The filter is returned with
        /// the boars so the screen can show what was applied. Unlike the overload that takes a
        /// filter, this one saves nothing back.
        /// </summary>
        public BusinessResult<BoarAILoaded> LoadBoarsAI(Guid userId, Guid farmId, DateTime today)
        {
            var result = new BusinessResult<BoarAILoaded>();
            result.Value = new BoarAILoaded();
            // Saved values come back as a string dictionary keyed by filter name, and the checks
            // below treat a missing key as an unset filter.
            var resultLoadDefaultValue = DefaultValueDal.Load(PorcServiceContext.Current.DomainId, userId, null, farmId, null, DefaultValueConceptKind.Farm, EnumHelper.GetDataValue(DefaultValueForm.BoarAISearch));
            result.Merge(resultLoadDefaultValue);

            if (result.IsSuccess)
            {
                var filter = new BoarAIFilter();

                // Lire les résultats des filtres
                if (resultLoadDefaultValue.Value.ContainsKey("BornSince"))
                {
                    // Month counts are stored as invariant-culture integers, so int.Parse throws
                    // FormatException if the stored text is not a whole number.
                    filter.BornSince = int.Parse(resultLoadDefaultValue.Value["BornSince"], CultureInfo.InvariantCulture);
                }
                if (resultLoadDefaultValue.Value.ContainsKey("InProductionSince"))
                {
                    filter.InProductionSince = int.Parse(resultLoadDefaultValue.Value["InProductionSince"], CultureInfo.InvariantCulture);
                }
                if (resultLoadDefaultValue.Value.ContainsKey("BreedIds"))
                {
                    // Lists are stored as ids each followed by ';'. For example, "a;b;" splits
                    // into "a", "b" and a trailing empty piece, which the check below skips. new
                    // Guid throws FormatException on any non-empty piece that is not a valid Guid.
                    foreach (var breedId in resultLoadDefaultValue.Value["BreedIds"].Split(new Char[] { ';' }))
                    {
                        if (!string.IsNullOrEmpty(breedId))
                        {
                            filter.BreedIds.Add(new Guid(breedId));
                        }
                    }
                }
                if (resultLoadDefaultValue.Value.ContainsKey("CenterAIThirdIds"))
                {
                    foreach (var centerAIThirdId in resultLoadDefaultValue.Value["CenterAIThirdIds"].Split(new Char[] { ';' }))
                    {
                        if (!string.IsNullOrEmpty(centerAIThirdId))
                        {
                            filter.CenterAIThirdIds.Add(new Guid(centerAIThirdId));
                        }
                    }
                }
                if (resultLoadDefaultValue.Value.ContainsKey("FarmAIIds"))
                {
                    foreach (var farmAIId in resultLoadDefaultValue.Value["FarmAIIds"].Split(new Char[] { ';' }))
                    {
                        if (!string.IsNullOrEmpty(farmAIId))
                        {
                            filter.FarmAIIds.Add(new Guid(farmAIId));
                        }
                    }
                }

                // Fixer les filtres
                result.Value.Filter = filter;

                // Lire les autres éléments
                var resultLoad = LoadBoarsAI(PorcServiceContext.Current.DomainId, farmId, result.Value.Filter, today);
                // The call just above passes the int DomainId, so it binds to the private search
                // overload rather than to the public one that takes a Guid user id.
                result.Merge(resultLoad);
                if (result.IsSuccess)
                {
                    // BoarsAI is only assigned when the search succeeds, while Filter has already
                    // been set above.
                    result.Value.BoarsAI = resultLoad.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the search with a filter the user chose. Only when the search succeeds is that
        /// filter stored as the user's BoarAISearch defaults, which the overload without a filter
        /// reloads next time. A null filter throws ArgumentNullException before anything is read.
        /// </summary>
        public BusinessResult<List<BoarAI>> LoadBoarsAI(Guid userId, Guid farmId, BoarAIFilter filter, DateTime today)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // Lire les résultats des filtres
            var result = LoadBoarsAI(PorcServiceContext.Current.DomainId, farmId, filter, today);

            // Sauvegarder les filtres utilisateurs
            if (result.IsSuccess)
            {
                // Only BornSince, InProductionSince and the three id lists are written, so IsUse
                // and IsImported are never restored by the loader above.
                var resultDefaultValue = new Dictionary<string, string>();
                if (filter.BornSince.HasValue)
                {
                    resultDefaultValue.Add("BornSince", filter.BornSince.Value.ToString(CultureInfo.InvariantCulture));
                }
                if (filter.InProductionSince.HasValue)
                {
                    resultDefaultValue.Add("InProductionSince", filter.InProductionSince.Value.ToString(CultureInfo.InvariantCulture));
                }
                if (!filter.BreedIds.IsNullOrEmpty())
                {
                    var breedIds = string.Empty;
                    foreach (var breedId in filter.BreedIds)
                    {
                        // Each id is followed by ';'. For example, two breeds give "id1;id2;", and
                        // the loader skips the empty piece after the last separator.
                        breedIds += breedId + ";";
                    }
                    resultDefaultValue.Add("BreedIds", breedIds);
                }
                if (!filter.CenterAIThirdIds.IsNullOrEmpty())
                {
                    var centerAIThirdIds = string.Empty;
                    foreach (var centerAIThirdId in filter.CenterAIThirdIds)
                    {
                        centerAIThirdIds += centerAIThirdId + ";";
                    }
                    resultDefaultValue.Add("CenterAIThirdIds", centerAIThirdIds);
                }
                if (!filter.FarmAIIds.IsNullOrEmpty())
                {
                    var farmAIIds = string.Empty;
                    foreach (var farmAIId in filter.FarmAIIds)
                    {
                        farmAIIds += farmAIId + ";";
                    }
                    resultDefaultValue.Add("FarmAIIds", farmAIIds);
                }
                // Filters left unset add no key, which matches the ContainsKey checks the loader
                // relies on.
                DefaultValueDal.Save(PorcServiceContext.Current.DomainId, userId, null, farmId, null, DefaultValueConceptKind.Farm, EnumHelper.GetDataValue(DefaultValueForm.BoarAISearch), resultDefaultValue);
            }

            return result;
        }

        /// <summary>
        /// Loads every AI boar of the farm and keeps those that pass all filters. For each kept
        /// boar flagged as tattooed, it then checks the tattooing records by AdditionalNo and sets
        /// IsTattooed, OnlyOneTattooedAndInFarm and ExistTattooing. The boars are keyed by
        /// AdditionalNo, and the returned list is read from that dictionary.
        /// </summary>
        private BusinessResult<List<BoarAI>> LoadBoarsAI(int domainId, Guid farmId, BoarAIFilter filter, DateTime today)
        {
            var result = new BusinessResult<List<BoarAI>>();
            result.Value = new List<BoarAI>();
            var dicBoarsAI = new Dictionary<string, BoarAI>();
            var additionalNosTattooed = new List<string>();
            // BoarAIPart values are combined as flags, which asks for boar data and tattooing data
            // in the same load.
            var resultLoadBoarsAI = BoarDal.LoadBoarsAI(domainId, farmId, BoarAIPart.Boar | BoarAIPart.Tattooing);
            result.Merge(resultLoadBoarsAI);
            if (result.IsSuccess)
            {
                // Gestion de la matrice et des tatouages
                foreach (var boarAI in resultLoadBoarsAI.Value)
                {
                    // Each filter below can only clear this flag, so a boar is kept only when it
                    // passes all of them. An empty id list or an unset month count filters
                    // nothing.
                    var isIntegrateToList = true;
                    if (!filter.BreedIds.IsNullOrEmpty())
                    {
                        // When a breed filter is active, a boar with no breed is dropped. The
                        // centre and farm filters below follow the same rule.
                        if (boarAI.BreedId.IsNullOrEmpty() || !filter.BreedIds.Contains(boarAI.BreedId.Value))
                        {
                            isIntegrateToList = false;
                        }
                    }

                    if (!filter.CenterAIThirdIds.IsNullOrEmpty())
                    {
                        if (boarAI.CenterAIThirdId.IsNullOrEmpty() || !filter.CenterAIThirdIds.Contains(boarAI.CenterAIThirdId.Value))
                        {
                            isIntegrateToList = false;
                        }
                    }

                    if (!filter.FarmAIIds.IsNullOrEmpty())
                    {
                        if (boarAI.FarmAIId.IsNullOrEmpty() || !filter.FarmAIIds.Contains(boarAI.FarmAIId.Value))
                        {
                            isIntegrateToList = false;
                        }
                    }

                    // IsUse and IsImported act only when set to true: a true filter requires the
                    // boar's flag, and a false filter imposes nothing.
                    if (filter.IsUse && !boarAI.IsUse)
                    {
                        isIntegrateToList = false;
                    }

                    if (filter.IsImported && !boarAI.IsImported)
                    {
                        isIntegrateToList = false;
                    }

                    if (filter.BornSince.HasValue)
                    {
                        // Keeps boars born within the last BornSince months. For example, with
                        // BornSince 6 the cutoff is today minus six months, and a boar born before
                        // that, or with no birth date, is dropped.
                        if (!boarAI.BirthDate.HasValue || boarAI.BirthDate.IsLessThan(today.AddMonths(-filter.BornSince.Value)))
                        {
                            isIntegrateToList = false;
                        }
                    }

                    if (filter.InProductionSince.HasValue)
                    {
                        // Applies the same month rule to the production start date, using
                        // InProductionSince.
                        if (!boarAI.StartProductionDate.HasValue || boarAI.StartProductionDate.IsLessThan(today.AddMonths(-filter.InProductionSince.Value)))
                        {
                            isIntegrateToList = false;
                        }
                    }

                    // Only kept boars flagged as tattooed are queued, so the tattooing lookup
                    // never covers a boar the filters removed.
                    if (isIntegrateToList && boarAI.IsTattooed)
                    {
                        additionalNosTattooed.Add(boarAI.AdditionalNo);
                    }
                    if (isIntegrateToList)
                    {
                        // Dictionary.Add throws ArgumentException if two loaded boars share an
                        // AdditionalNo.
                        dicBoarsAI.Add(boarAI.AdditionalNo, boarAI);
                    }
                }
            }
            if (result.IsSuccess && !additionalNosTattooed.IsNullOrEmpty())
            {
                // One batched lookup covers all queued numbers. Its result maps a number to the
                // list of tattooing records found for it, and the code treats a number missing
                // from the map as having none.
                var resultSearch = BoarDal.SearchTattooings(domainId, null, additionalNosTattooed);
                result.Merge(resultSearch);
                if (result.IsSuccess)
                {
                    foreach (var additionalNo in additionalNosTattooed)
                    {
                        var boarAI = (BoarAI)null;
                        if (dicBoarsAI.ContainsKey(additionalNo))
                        {
                            boarAI = dicBoarsAI[additionalNo];
                        }
                        if (boarAI != null)
                        {
                            if (!resultSearch.Value.ContainsKey(additionalNo))
                            {
                                // A boar flagged as tattooed but with no matching record loses the
                                // flag in the returned data.
                                boarAI.IsTattooed = false;
                            }
                            else
                            {
                                // Set only when there is exactly one record and it belongs to this
                                // farm. Two records, or a single record from another farm, leave
                                // the flag as loaded.
                                if (resultSearch.Value[additionalNo].Count == 1 && resultSearch.Value[additionalNo][0].FarmId.IsEqual(farmId))
                                {
                                    boarAI.OnlyOneTattooedAndInFarm = true;
                                }

                                // Il y a un antécédant tatoué
                                if (POCountryHelper.GetCountryCode(PorcServiceContext.Current.InstalledLicence.Country) == CountryCode.FR)
                                {
                                    // Under a French licence, any tattooing record for the number
                                    // counts as an earlier tattooing.
                                    boarAI.ExistTattooing = true;
                                }
                                // Il y a un antécédant tatoué dans l'élevage (sinon erreur de saisie)
                                else
                                {
                                    // Under any other licence only a record from this farm counts,
                                    // so a boar whose records are all on other farms gets false.
                                    boarAI.ExistTattooing = resultSearch.Value[additionalNo].Any(item => item.FarmId.IsEqual(farmId));
                                }
                            }
                        }
                    }
                }
            }

            // Initialisation du résultat
            if (result.IsSuccess)
            {
                // The list is built from the dictionary rather than from the loaded rows, so only
                // kept boars are returned, with their updated tattooing flags.
                result.Value = dicBoarsAI.Values.ToList();
            }
            return result;
        }

        #endregion LoadBoarsAI

        #region AddBoarAI

        /// <summary>
        /// Adds one AI boar inside a data session. It refuses a number held by a female or by an
        /// existing AI boar. It builds the parents either from a purchased tattooing or from the
        /// father and mother numbers typed in. It then checks and stores the boar, writes its
        /// parents and any grandparents found, and marks the tattooing as sold.
        /// </summary>
        public BusinessResult AddBoarAI(int specificationId, Guid farmId, BoarAI boar, DateTime today)
        {
            var result = new BusinessResult();

            var preferenceInputFarm = (PreferenceInputFarm)null;
            var preferenceLimit = (PreferenceLimit)null;
            var isInputSire = false;
            // parentBreeders holds the boar's own parents, and parentBreedersTmp holds the parents
            // of those parents, which are written in a second genealogy call.
            var parentBreeders = new List<ParentBreeder>();
            var parentBreedersTmp = new List<ParentBreeder>();
            var breeder = (Core.Breeding.Breeder)null;

            // Lancer la session
            using (var dac = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // Récupérer le reproducteur saisie
                    var resultLoadBreeder = BreederDAL.LoadBreeders(PorcServiceContext.Current.DomainId, farmId, new List<string> { boar.AdditionalNo });
                    // The number may already belong to a breeder on the farm. When none matches,
                    // breeder stays null and the existence and sex checks below are skipped.
                    result.Merge(resultLoadBreeder);
                    if (result.IsSuccess && !resultLoadBreeder.Value.IsNullOrEmpty())
                    {
                        if (resultLoadBreeder.Value.ContainsKey(boar.AdditionalNo))
                        {
                            breeder = resultLoadBreeder.Value[boar.AdditionalNo];
                        }
                    }
                }

                // Vérifier que le verrat n'existe pas déjà
                if (result.IsSuccess && breeder != null)
                {
                    // The existence check uses the matching breeder's id, so a number that matches
                    // no breeder cannot fail here.
                    var resultExist = BoarDal.ExistBoarAI(PorcServiceContext.Current.DomainId, breeder.Id);
                    result.Merge(resultExist);
                    if (result.IsSuccess)
                    {
                        if (resultExist.Value)
                        {
                            result.AddError(() => boar.AdditionalNo, BusinessErrorKindsCore.BoarAI.BoarAIExist, "Core.Breeding.Boars.Errors.BoarAIExist");
                        }
                    }
                }

                // Vérifier que le reproducteur n'est pas une femelle
                if (result.IsSuccess && breeder != null)
                {
                    // A female is refused whether she is present or not; presence only decides
                    // which error code and message the user sees.
                    var resultArePresent = BreederDAL.ArePresent(PorcServiceContext.Current.DomainId, new List<Guid> { breeder.Id });
                    result.Merge(resultArePresent);
                    if (result.IsSuccess)
                    {
                        if (!resultArePresent.Value.IsNullOrEmpty())
                        {
                            if (breeder.Sex == Sex.Female)
                            {
                                result.AddError(BusinessErrorKindsCore.BoarAI.PresentAndFemale, "Core.Breeding.Boars.Errors.PresentAndFemale", boar.AdditionalNo);
                            }
                        }
                        else
                        {
                            if (breeder.Sex == Sex.Female)
                            {
                                result.AddError(BusinessErrorKindsCore.BoarAI.NotPresentAndFemale, "Core.Breeding.Boars.Errors.NotPresentAndFemale", boar.AdditionalNo);
                            }
                        }
                    }
                }

                // Lire les préférences
                var resultLoadBreedingPreference = new PreferenceService().LoadBreedingPreference(specificationId, farmId);
                result.Merge(resultLoadBreedingPreference);
                if (result.IsSuccess)
                {
                    // Tattooing parents are used when at least one production unit of the farm has
                    // genealogy input switched on.
                    isInputSire = resultLoadBreedingPreference.Value.PreferenceInputProductionUnits.Any(item => item.Value.IsInputGenealogy);
                    preferenceLimit = resultLoadBreedingPreference.Value.PreferenceLimit;
                    preferenceInputFarm = resultLoadBreedingPreference.Value.PreferenceInputFarm;
                }

                // Récupérer les générationnels et lignées B au moment de la saisie.
                var resultParents = new BusinessResult<BoarSearch>();
                // resultParents starts as an empty result, so its Value stays null whenever this
                // branch is skipped, and the grandparent step below is then skipped too. The
                // tattooing is read only when genealogy input is on and the boar carries a
                // tattooing id.
                if (result.IsSuccess && isInputSire && !boar.TattooingId.IsNullOrEmpty())
                {
                    // LoadTattooing opens its own data session and also loads the tattooing's
                    // father data.
                    resultParents = LoadTattooing(PorcServiceContext.Current.DomainId, boar.TattooingId.Value);
                    result.Merge(resultParents);
                    if (result.IsSuccess)
                    {
                        if (resultParents.Value == null)
                        {
                            // When the tattooing id matches no record, the boar's tattooed flag is
                            // cleared before the boar is checked and stored.
                            boar.IsTattooed = false;
                        }
                        else
                        {
                            // Vérifier le tatouage
                            result.Merge(BoarAIRule.CheckTattooing(resultParents.Value));

                            // On est à la ferme, pas besoin de vérifier le parent saisi
                            if (result.IsSuccess && !resultParents.Value.FarmId.IsEqual(farmId))
                            {
                                // Génération des parents
                                if (!resultParents.Value.FatherId.IsNullOrEmpty() || !resultParents.Value.MotherId.IsNullOrEmpty())
                                {
                                    // Récupérer les infos sur les reproducteurs
                                    var ids = new List<Guid>();
                                    // Reached only when the tattooing belongs to another farm. A
                                    // tattooing from this farm leaves parentBreeders empty, so the
                                    // typed-in parents below are used instead. Only the ids
                                    // present are collected, so a tattooing with just a mother
                                    // gives one id.
                                    if (!resultParents.Value.FatherId.IsNullOrEmpty())
                                    {
                                        ids.Add(resultParents.Value.FatherId.Value);
                                    }
                                    if (!resultParents.Value.MotherId.IsNullOrEmpty())
                                    {
                                        ids.Add(resultParents.Value.MotherId.Value);
                                    }
                                    // The parents are loaded by id across the domain, then
                                    // recorded as parents of the new boar by AdditionalNo, birth
                                    // date and sex.
                                    var resultLoad = BreederDAL.LoadBreeders(PorcServiceContext.Current.DomainId, ids);
                                    result.Merge(resultLoad);
                                    if (result.IsSuccess && !resultLoad.Value.IsNullOrEmpty())
                                    {
                                        foreach (var breederFoundByAdditionalNO in resultLoad.Value)
                                        {
                                            // Affecter la filiation
                                            parentBreeders.Add(new ParentBreeder()
                                            {
                                                BreederId = boar.Id,
                                                ParentAdditionalNo = breederFoundByAdditionalNO.AdditionalNo,
                                                ParentBirthDate = breederFoundByAdditionalNO.BirthDate,
                                                ParentSex = breederFoundByAdditionalNO.Sex
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Génération des parents, on force
                if (result.IsSuccess && parentBreeders.IsNullOrEmpty())
                {
                    // Affecter la filiation
                    if (!string.IsNullOrEmpty(boar.FatherAdditionalNo))
                    {
                        // Fallback when the tattooing gave no parents: the typed father and mother
                        // numbers become the male and female parents. A blank number adds nothing,
                        // so the list can still end up empty.
                        parentBreeders.Add(new ParentBreeder()
                        {
                            BreederId = boar.Id,
                            ParentAdditionalNo = boar.FatherAdditionalNo,
                            ParentSex = Sex.Male
                        });
                    }
                    if (!string.IsNullOrEmpty(boar.MotherAdditionalNo))
                    {
                        parentBreeders.Add(new ParentBreeder()
                        {
                            BreederId = boar.Id,
                            ParentAdditionalNo = boar.MotherAdditionalNo,
                            ParentSex = Sex.Female
                        });
                    }
                }

                // Vérifier la cohérence des données
                if (result.IsSuccess)
                {
                    // Runs the consistency check against the input-farm preferences and breeding
                    // limits read above and the given today. It passes false, where UpdateBoarAI
                    // passes true.
                    result.Merge(BoarDal.CheckBoarAI(PorcServiceContext.Current.DomainId, farmId, boar, preferenceInputFarm, preferenceLimit, false, today));

                    // Ajouter
                    if (result.IsSuccess)
                    {
                        // The boar is stored only after every check succeeded. The genealogy and
                        // tattooing-sale steps follow only when it was added and has at least one
                        // parent entry.
                        result.Merge(BoarDal.AddBoarAI(PorcServiceContext.Current.DomainId, farmId, boar));

                        // Ajouter son ascendance
                        if (result.IsSuccess && !parentBreeders.IsNullOrEmpty())
                        {
                            // Ajouter la filiation déclarée
                            result.Merge(BreederDAL.ManageGenealogies(PorcServiceContext.Current.DomainId, farmId, parentBreeders, true));

                            // Ajouter la filiation de ses parents assimilés à des générations
                            if (resultParents.Value != null)
                            {
                                // Grandparents: the parents of the tattooing's mother are attached
                                // to the boar's female parent entry, and the parents of its father
                                // to the male entry. This only happens when a tattooing was read.
                                if (resultParents.Value.MotherId != null)
                                {
                                    // Récupérer les infos sur les reproducteurs
                                    var resultMotherParents = BreederDAL.LoadParents(PorcServiceContext.Current.DomainId, resultParents.Value.MotherId.Value);
                                    result.Merge(resultMotherParents);
                                    if (result.IsSuccess && !resultMotherParents.Value.IsNullOrEmpty())
                                    {
                                        // The BreederId of each grandparent link is the ParentId
                                        // of the first female entry in parentBreeders, so this
                                        // step needs such an entry with a ParentId value.
                                        foreach (var breederFoundByAdditionalNO in resultMotherParents.Value)
                                        {
                                            // Affecter la filiation
                                            parentBreedersTmp.Add(new ParentBreeder()
                                            {
                                                BreederId = parentBreeders.Where(item => item.ParentSex == Sex.Female).Select(item => item.ParentId.Value).ToList()[0],
                                                ParentAdditionalNo = breederFoundByAdditionalNO.AdditionalNo,
                                                ParentBirthDate = breederFoundByAdditionalNO.BirthDate,
                                                ParentSex = breederFoundByAdditionalNO.Sex
                                            });
                                        }
                                    }
                                }
                                if (resultParents.Value.FatherId != null)
                                {
                                    // Récupérer les infos sur les reproducteurs
                                    var resultFatherParents = BreederDAL.LoadParents(PorcServiceContext.Current.DomainId, resultParents.Value.FatherId.Value);
                                    result.Merge(resultFatherParents);
                                    if (result.IsSuccess && !resultFatherParents.Value.IsNullOrEmpty())
                                    {
                                        // Pairs the father's parents with the first male entry in
                                        // the same way.
                                        foreach (var breederFoundByAdditionalNO in resultFatherParents.Value)
                                        {
                                            // Affecter la filiation
                                            parentBreedersTmp.Add(new ParentBreeder()
                                            {
                                                BreederId = parentBreeders.Where(item => item.ParentSex == Sex.Male).Select(item => item.ParentId.Value).ToList()[0],
                                                ParentAdditionalNo = breederFoundByAdditionalNO.AdditionalNo,
                                                ParentBirthDate = breederFoundByAdditionalNO.BirthDate,
                                                ParentSex = breederFoundByAdditionalNO.Sex
                                            });
                                        }
                                    }
                                }

                                // Enregistrer les parents trouvés
                                if (parentBreedersTmp.Any())
                                {
                                    // Grandparent links from both sides are written in one call,
                                    // and only when at least one was found.
                                    result.Merge(BreederDAL.ManageGenealogies(PorcServiceContext.Current.DomainId, farmId, parentBreedersTmp, true));
                                }
                            }

                            // Déclarer le tatouage acheté
                            if (result.IsSuccess && !boar.TattooingId.IsNullOrEmpty())
                            {
                                // Marks the purchased tattooing as sold once the boar and its
                                // genealogy are stored.
                                result.Merge(TattooingDal.SetTattooingAreSold(PorcServiceContext.Current.DomainId, new List<Guid>() { boar.TattooingId.Value }));
                            }

                            // Annuler la transaction en cas d'échec
                            if (!result.IsSuccess)
                            {
                                // Returning here skips dac.Complete, so the session is disposed
                                // without being completed when a genealogy or tattooing step
                                // failed.
                                return result;
                            }
                        }
                    }
                }

                // Fin de la session
                dac.Complete();
            }

            return result;
        }

        /// <summary>
        /// Reads one tattooing by id and, if it exists, loads its father data. Value stays null
        /// when no tattooing matches, which AddBoarAI reads as the boar not being tattooed.
        /// </summary>
        private BusinessResult<BoarSearch> LoadTattooing(int domainId, Guid tattooingId)
        {
            var result = new BusinessResult<BoarSearch>();

            // Lancer la session
            using (var dac = new PODataAccessSession(result))
            {
                var resultLoad = BoarDal.LoadTattooing(PorcServiceContext.Current.DomainId, tattooingId);
                result.Merge(resultLoad);
                if (result.IsSuccess && resultLoad.Value != null)
                {
                    result.Value = resultLoad.Value;
                    // result.Value is passed as a one-item list, and no value returned by the call
                    // is read.
                    result.Merge(BoarDal.LoadTattooingFathers(domainId, new List<BoarSearch>() { result.Value }));
                }

                // Fin de la session
                dac.Complete();
            }
            return result;
        }

        #endregion AddBoarAI

        #region UpdateBoarAI

        /// <summary>
        /// Updates an existing AI boar. It reads the input-farm preferences and breeding limits and
        /// refuses an unknown id. It clears IsTattooed when no tattooing record exists for the
        /// number, runs the consistency check in update mode and saves. The session is completed
        /// only on success.
        /// </summary>
        public BusinessResult UpdateBoarAI(int specificationId, Guid farmId, BoarAI boar, DateTime today)
        {
            var result = new BusinessResult();

            // Lancer la session
            using (var dac = new PODataAccessSession(result))
            {
                // Lire les préférences
                var preferenceService = new PreferenceService();
                // Stays null if the input-farm preferences fail to load; every later read of it is
                // behind result.IsSuccess.
                var resultLoadPreferenceLimit = (BusinessResult<PreferenceLimit>)null;
                var resultLoadPreferenceInputFarm = preferenceService.LoadPreferenceInputFarm(specificationId, farmId);
                result.Merge(resultLoadPreferenceInputFarm);
                if (result.IsSuccess)
                {
                    resultLoadPreferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                    result.Merge(resultLoadPreferenceLimit);
                }

                // Vérifier que le verrat existe bien
                if (result.IsSuccess)
                {
                    // Unlike AddBoarAI, existence is checked with the boar's own id, and a missing
                    // boar is the error.
                    var resultExist = BoarDal.ExistBoarAI(PorcServiceContext.Current.DomainId, boar.Id);
                    result.Merge(resultExist);
                    if (result.IsSuccess)
                    {
                        if (!resultExist.Value)
                        {
                            result.AddError(() => boar.AdditionalNo, BusinessErrorKindsCore.BoarAI.BoarAIUnknown, "Core.Breeding.Boars.Errors.BoarAIUnknown");
                        }
                    }
                }

                // Dans le cas d'un passage true à false, on peut vérifier si il y a des tatouages avec ce verrat
                if (result.IsSuccess && boar.IsTattooed)
                {
                    // Only a boar flagged as tattooed is searched. An empty result clears the flag
                    // before the boar is checked and saved.
                    var resultExist = BoarDal.SearchTattooings(PorcServiceContext.Current.DomainId, null, new List<string> { boar.AdditionalNo });
                    result.Merge(resultExist);
                    if (result.IsSuccess)
                    {
                        if (resultExist.Value.IsNullOrEmpty())
                        {
                            boar.IsTattooed = false;
                        }
                    }
                }

                // Vérifier la cohérence des données
                if (result.IsSuccess)
                {
                    // true selects the update form of the shared check, where adding passes false.
                    result.Merge(BoarDal.CheckBoarAI(PorcServiceContext.Current.DomainId, farmId, boar, resultLoadPreferenceInputFarm.Value, resultLoadPreferenceLimit.Value, true, today));
                }

                // Mettre à jour
                if (result.IsSuccess)
                {
                    result.Merge(BoarDal.UpdateBoarAI(PorcServiceContext.Current.DomainId, farmId, boar));
                }

                // Fin de la session
                if (result.IsSuccess)
                {
                    dac.Complete();
                }
            }

            return result;
        }

        #endregion UpdateBoarAI

        #region DeleteBoarsAI

        /// <summary>
        /// Deletes the requested AI boars except those that have a tattooing, and returns the ids
        /// kept for that reason. It then repeatedly purges breeders left without links or
        /// descendants. The session is completed only if every step succeeded.
        /// </summary>
        public BusinessResult<List<Guid>> DeleteBoarsAI(Guid farmId, List<Guid> breederIds)
        {
            var result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            var breederIdsToDelete = new List<Guid>();

            // Lancer la session
            using (var dac = new PODataAccessSession(result))
            {
                // Récupérer la liste des verrats tatoués
                var resultLoadTattooed = BoarDal.LoadBoarsWithTattooing(PorcServiceContext.Current.DomainId, breederIds);
                result.Merge(resultLoadTattooed);
                if (result.IsSuccess)
                {
                    // The returned list holds the tattooed ids, which are not deleted, so the
                    // caller can report them.
                    result.Value = resultLoadTattooed.Value;
                    // Except is a set difference: tattooed ids drop out, and duplicate ids in the
                    // request collapse to one.
                    breederIdsToDelete = breederIds.Except(resultLoadTattooed.Value).ToList();
                }

                // On supprime les verrats non tatoués
                if (result.IsSuccess && !breederIdsToDelete.IsNullOrEmpty())
                {
                    // Skipped when every requested boar is tattooed; the unused-breeder purge
                    // below still runs.
                    result.Merge(BoarDal.DeleteBoarsAI(PorcServiceContext.Current.DomainId, farmId, breederIdsToDelete));
                }

                // On supprime les reproducteurs non utilisés
                if (result.IsSuccess)
                {
                    // Tant qu'il y a des reproducteurs sans liens ni descendant on supprime
                    var nb = 0;
                    // Each pass deletes breeders without links or descendants. Removing one can
                    // leave its parents unused, so the loop repeats until a pass deletes nothing or fails.
                    // For example, deleting a boar frees its father on the next pass.
                    do
                    {
                        var resultDeleteUnusedBreeders = BreederDAL.DeleteUnusedBreeders(PorcServiceContext.Current.DomainId, farmId);
                        result.Merge(resultDeleteUnusedBreeders);
                        if (result.IsSuccess)
                        {
                            // nb is the number deleted in this pass, and zero ends the loop. A
                            // failed pass also ends it, because the loop condition tests IsSuccess
                            // before nb.
                            nb = resultDeleteUnusedBreeders.Value;
                        }
                    } while (result.IsSuccess && nb > 0);
                }

                // Fin de la session
                if (result.IsSuccess)
                {
                    dac.Complete();
                }
            }

            return result;
        }

        #endregion DeleteBoarsAI

        #region SearchBoarAI

        /// <summary>
        /// Looks up a number before it is added as an AI boar. It fails if an AI boar already uses
        /// the number and checks any farm breeder holding it. It returns the usable tattooing
        /// records, or an entry built from the farm breeder when there are none. The list is empty
        /// when neither exists.
        /// </summary>
        public BusinessResult<List<BoarSearch>> SearchBoar(Guid farmId, string additionalNo)
        {
            var result = new BusinessResult<List<BoarSearch>>();
            result.Value = new List<BoarSearch>();
            var breederFoundByAdditionalNo = (Core.Breeding.Breeder)null;
            var boarSearchs = new List<BoarSearch>();
            var boarSearchsFound = new List<BoarSearch>();
            var parentBreeders = (List<Core.Breeding.Breeder>)null;

            // Contrôler la pays
            var countryCode = POCountryHelper.GetCountryCode(PorcServiceContext.Current.InstalledLicence.Country);

            // Vérifier l'existence du verrat
            var resultExist = BoarDal.ExistBoarAIs(PorcServiceContext.Current.DomainId, farmId, new List<string> { additionalNo });
            // Any match is an error. Unlike AddBoarAI's error, it is not bound to the AdditionalNo
            // field.
            result.Merge(resultExist);
            if (result.IsSuccess && !resultExist.Value.IsNullOrEmpty())
            {
                result.AddError(BusinessErrorKindsCore.BoarAI.BoarAIExist, "Core.Breeding.Boars.Errors.BoarAIExist");
            }

            // Récupérer le reproducteur saisie
            if (result.IsSuccess)
            {
                var resultLoadBreeder = BreederDAL.LoadBreeders(PorcServiceContext.Current.DomainId, farmId, new List<string> { additionalNo });
                result.Merge(resultLoadBreeder);
                if (result.IsSuccess && !resultLoadBreeder.Value.IsNullOrEmpty())
                {
                    if (resultLoadBreeder.Value.ContainsKey(additionalNo))
                    {
                        breederFoundByAdditionalNo = resultLoadBreeder.Value[additionalNo];
                    }
                }
            }

            // Vérifier que le reproducteur n'est pas une femelle
            if (result.IsSuccess && breederFoundByAdditionalNo != null)
            {
                // A male already present is allowed with a warning, while a female is an error
                // whether present or not.
                var resultArePresent = BreederDAL.ArePresent(PorcServiceContext.Current.DomainId, new List<Guid> { breederFoundByAdditionalNo.Id });
                result.Merge(resultArePresent);
                if (result.IsSuccess)
                {
                    if (!resultArePresent.Value.IsNullOrEmpty())
                    {
                        if (breederFoundByAdditionalNo.Sex == Sex.Female)
                        {
                            result.AddError(BusinessErrorKindsCore.BoarAI.PresentAndFemale, "Core.Breeding.Boars.Errors.PresentAndFemale", additionalNo);
                        }
                        else
                        {
                            result.AddWarning(BusinessErrorKindsCore.BoarAI.PresentAndMale, "Core.Breeding.Boars.Errors.PresentAndMale", additionalNo);
                        }
                    }
                    else
                    {
                        if (breederFoundByAdditionalNo.Sex == Sex.Female)
                        {
                            result.AddError(BusinessErrorKindsCore.BoarAI.NotPresentAndFemale, "Core.Breeding.Boars.Errors.NotPresentAndFemale", additionalNo);
                        }
                    }
                }
            }

            // Récupérer les parents
            if (result.IsSuccess && breederFoundByAdditionalNo != null)
            {
                // Parents are loaded by breeder id and are only used by the fallback entry built
                // at the end.
                var resultParents = BreederDAL.LoadParents(PorcServiceContext.Current.DomainId, breederFoundByAdditionalNo.Id);
                result.Merge(resultParents);
                if (result.IsSuccess)
                {
                    parentBreeders = resultParents.Value;
                }
            }

            // Récupérer les verrats tatoués
            if (result.IsSuccess)
            {
                // Reads all tattooing records for the number; boarSearchs stays empty when the map
                // has no entry for it.
                var resultAdditionalNos = BoarDal.SearchTattooings(PorcServiceContext.Current.DomainId, null, new List<string> { additionalNo });
                result.Merge(resultAdditionalNos);
                if (result.IsSuccess && resultAdditionalNos.Value.ContainsKey(additionalNo))
                {
                    boarSearchs = resultAdditionalNos.Value[additionalNo];
                }
            }

            // Récupérer les verrats tatoués
            if (result.IsSuccess && !boarSearchs.IsNullOrEmpty())
            {
                // Under a French licence a record is used only when it is the sole match and it
                // passes BoarAIRule.CheckTattooing, and a failed check fails the whole search. Two
                // or more records give no result. Under any other licence, every record of a male
                // that is neither dead nor castrated is offered.
                if (countryCode == CountryCode.FR)
                {
                    if (boarSearchs.Count == 1)
                    {
                        // Vérifier le tatouage
                        result.Merge(BoarAIRule.CheckTattooing(boarSearchs[0]));
                        if (result.IsSuccess)
                        {
                            boarSearchsFound.Add(boarSearchs[0]);
                        }
                    }
                }
                else
                {
                    foreach (var boarSearch in boarSearchs)
                    {
                        if (boarSearch.Sex == Sex.Male && !boarSearch.IsDead && !boarSearch.IsCastrated)
                        {
                            boarSearchsFound.Add(boarSearch);
                        }
                    }
                }
            }

            // Initialisation du résultat
            if (result.IsSuccess)
            {
                // Ajouter les générationnels et lignées B au moment de la saisie
                if (!boarSearchsFound.IsNullOrEmpty())
                {
                    // Father data is added to the chosen records first, then the farm breeder's
                    // id, name and origin number are copied onto each of them.
                    result.Merge(BoarDal.LoadTattooingFathers(PorcServiceContext.Current.DomainId, boarSearchsFound));

                    // Compléter les informations de matrice et des parents à la ferme
                    if (result.IsSuccess)
                    {
                        foreach (var boarSearch in boarSearchsFound)
                        {
                            // With no farm breeder, the records are returned as found.
                            if (breederFoundByAdditionalNo != null)
                            {
                                boarSearch.BreederId = breederFoundByAdditionalNo.Id;
                                boarSearch.Name = breederFoundByAdditionalNo.Name;
                                boarSearch.OriginNo = breederFoundByAdditionalNo.OriginNo;
                            }
                        }
                        result.Value = boarSearchsFound;
                    }
                }
                // Ajouter le générationnels et lignées B à la ferme
                else if (breederFoundByAdditionalNo != null)
                {
                    // No usable record exists, but the number is already a breeder on the farm, so
                    // an entry is built from that breeder. The entry is marked not tattooed and
                    // its FarmId is this farm.
                    var boarSearch = new BoarSearch();
                    boarSearch.Id = breederFoundByAdditionalNo.Id;
                    boarSearch.FarmId = farmId;
                    boarSearch.BreederId = breederFoundByAdditionalNo.Id;
                    boarSearch.AdditionalNo = breederFoundByAdditionalNo.AdditionalNo;
                    boarSearch.Name = breederFoundByAdditionalNo.Name;
                    boarSearch.OriginNo = breederFoundByAdditionalNo.OriginNo;
                    boarSearch.SpecificNo = breederFoundByAdditionalNo.SpecificNo;
                    boarSearch.BirthDate = breederFoundByAdditionalNo.BirthDate;
                    boarSearch.BreedId = breederFoundByAdditionalNo.BreedId;
                    boarSearch.IsTattooed = false;
                    // A female parent fills the mother fields, and a parent of any other sex fills
                    // the father fields. If two parents share a sex, the later one in the list
                    // wins.
                    if (!parentBreeders.IsNullOrEmpty())
                    {
                        foreach (var breeder in parentBreeders)
                        {
                            if (breeder.Sex == Sex.Female)
                            {
                                boarSearch.MotherId = breeder.Id;
                                boarSearch.MotherAdditionalNo = breeder.AdditionalNo;
                            }
                            else
                            {
                                boarSearch.FatherId = breeder.Id;
                                boarSearch.FatherAdditionalNo = breeder.AdditionalNo;
                            }
                        }
                    }
                    result.Value.Add(boarSearch);
                }
            }

            return result;
        }

        #endregion SearchBoarAI

        #region LoadBoars

        /// <summary>
        /// Loads boars for a covering and passes the minimum first-covering age from the breeding
        /// limits, or 0 when it is unset.
        /// </summary>
        public BusinessResult<List<BoarLookup>> LoadBoars(int specificationId, Guid farmId, Guid productionUnitId,
            CoveringTypeBoarOrigin? boarOrigin, DateTime coveringDate, string text, int nb, DateTime today)
        {
            BusinessResult<List<BoarLookup>> result = new BusinessResult<List<BoarLookup>>();
            var preferenceService = new PreferenceService();
            var preferenceBreedingLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
            result.Merge(preferenceBreedingLimit);
            if (result.IsSuccess)
            {
                // Assigning result discards the preference result merged above. That merge had to
                // succeed to reach this line, so only the DAL outcome is returned.
                result = BoarDal.LoadBoars(PorcServiceContext.Current.DomainId, farmId, productionUnitId, boarOrigin, coveringDate,
                    text, nb, preferenceBreedingLimit.Value.BoarFirstCoveringAgeMin.GetValueOrDefault(0), today);
            }
            return result;
        }

        #endregion LoadBoars

        #region ImportBoarAI

        /// <summary>
        /// Imports AI boars from parsed file rows. It reads breeding and specification preferences
        /// and strips the parent or breed data the farm does not input. BoarDal.CheckImportBoarAIs
        /// splits the rows into accepted and refused, and the accepted ones are written. The
        /// report's refused list combines refusals made while writing with those made by the check.
        /// A null setting throws ArgumentNullException.
        /// </summary>
        public BusinessResult<ImportBoarAIReport> ImportBoarsAI(int specificationId, Guid? farmGroupId, Guid farmId, ImportBoarAISetting setting, List<ImportBoarAIData> boars, DateTime today)
        {
            if (setting == null)
            {
                throw new ArgumentNullException("setting");
            }

            var result = new BusinessResult<ImportBoarAIReport>();
            result.Value = new ImportBoarAIReport();
            var preferenceService = new PreferenceService();

            // Lire les préférences levées ou pas les contrôles
            var preferenceBreedingResult = preferenceService.LoadBreedingPreference(specificationId, farmId);
            var preferenceSpecificationResult = new BusinessResult<PreferenceSpecification>();
            if (result.IsSuccess)
            {
                preferenceSpecificationResult = preferenceService.LoadPreferenceSpecification(specificationId);
                result.Merge(preferenceSpecificationResult);
            }

            // Traiter les données en fonction des préférences
            if (result.IsSuccess)
            {
                // Nettoyer les données en fonction de la préférence
                ClearImportDataWithPreference(preferenceBreedingResult.Value, boars);
            }

            // Vérifier la validité des informations reçues en provenance du fichier
            if (result.IsSuccess)
            {
                // The check also receives the licence country, the preferences and today, and
                // returns both ImportedBoars and RefusedBoars.
                var resultBoar = BoarDal.CheckImportBoarAIs(PorcServiceContext.Current.DomainId, farmId, boars,
                    preferenceBreedingResult.Value.PreferenceInputFarm, preferenceBreedingResult.Value.PreferenceLimit,
                    preferenceSpecificationResult.Value, today, PorcServiceContext.Current.InstalledLicence.Country);
                result.Merge(resultBoar);

                // Enregistrer les informations concernant les verrats
                if (result.IsSuccess && !resultBoar.Value.ImportedBoars.IsNullOrEmpty())
                {
                    // Only accepted rows are written. The two-letter language name and the user's
                    // country are used for breed import, and the licence country for centre
                    // import.
                    var resultImport = ImportBoarsAI(PorcServiceContext.Current.DomainId,
                        PorcServiceContext.Current.Language.TwoLetterISOLanguageName, PorcServiceContext.Current.Country,
                        PorcServiceContext.Current.InstalledLicence.Country, farmGroupId, farmId, setting.RepositoryEditorId, resultBoar.Value.ImportedBoars);
                    result.Merge(resultImport);
                    if (result.IsSuccess)
                    {
                        result.Value.ImportedBoars = resultImport.Value.ImportedBoars;
                        result.Value.RefusedBoars = resultImport.Value.RefusedBoars;
                        // The write step's refusals come first, then the check's refusals are
                        // appended to the same list.
                        result.Value.RefusedBoars.AddRange(resultBoar.Value.RefusedBoars);
                    }
                }
                // Pas de verrat
                else
                {
                    // When there are no accepted rows, or the check failed, the check's report is
                    // returned as it is.
                    result.Value = resultBoar.Value;
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the accepted rows in one session and in a fixed order. It resolves the two editor
        /// repositories, loads breeds and existing breeders, imports breed codes and sets each
        /// row's breed, mother-breed and father-breed ids. It then imports AI centres and
        /// centre/farm-number pairs, writes the boars, rebuilds their parent links and marks
        /// tattooings sold. Each step needs all earlier ones to succeed, and the session completes
        /// only on full success.
        /// </summary>
        private static BusinessResult<ImportBoarAIReport> ImportBoarsAI(int domainId, string language, string userCountry, string countryCode, Guid? farmGroupId,
            Guid farmId, int? repositoryEditorId, List<ImportBoarAIData> boars)
        {
            var result = new BusinessResult<ImportBoarAIReport>();
            result.Value = new ImportBoarAIReport();
            var breedListResult = new BusinessResult<List<Breed>>();
            var breederIdsByAdditionalNos = new Dictionary<string, Guid>();
            // These maps stay null until their import step succeeds; the later steps that read
            // them all sit behind IsSuccess.
            var breedIdsByBreedCodes = (Dictionary<string, List<Guid>>)null;
            var thirdIdsByCenterAICodes = (Dictionary<string, Guid>)null;
            var farmAnimalAiIdsByCenterAICodeAndFarmAINumbers = (Dictionary<KeyValuePair<Guid, string>, Guid>)null;
            var breedersByAdditionalNos = new Dictionary<string, Core.Breeding.Breeder>();
            var repositoryService = new RepositoryService();

            // Lancer la session
            using (var dac = new PODataAccessSession(result))
            {
                // Chercher les éditeurs utilisés
                var repositoryEditorIdOfCode = (Guid?)null;
                var repositoryEditorIdOfBreed = (Guid?)null;

                // Chercher l'éditeur de nomenclature de race
                if (repositoryEditorId.HasValue)
                {
                    // Both editor lookups use the same repositoryEditorId with different
                    // repository kinds. A null id, or no repository found, leaves the matching
                    // editor id null.
                    var resultLoadEditor = repositoryService.LoadRepository(RepositoryKind.BreedingBreedEditor, repositoryEditorId.Value, farmGroupId, farmId, null);
                    result.Merge(resultLoadEditor);
                    if (result.IsSuccess && resultLoadEditor.Value != null)
                    {
                        repositoryEditorIdOfCode = resultLoadEditor.Value.Id;
                    }
                }

                // Chercher l'éditeur de lignée B
                if (result.IsSuccess && repositoryEditorId.HasValue)
                {
                    var resultLoadEditor = repositoryService.LoadRepository(RepositoryKind.BreedingParentBreederSexeEditor, repositoryEditorId.Value, farmGroupId, farmId, null);
                    result.Merge(resultLoadEditor);
                    if (result.IsSuccess && resultLoadEditor.Value != null)
                    {
                        repositoryEditorIdOfBreed = resultLoadEditor.Value.Id;
                    }
                }

                // Charger les races
                if (result.IsSuccess)
                {
                    // The farm's breed list is passed to BreedRule.GetCorrespondingBreed below for
                    // every row.
                    breedListResult = new BreedService().LoadBreeds(farmId, BreedPart.Breed);
                    result.Merge(breedListResult);
                }

                // Sets ensure each number or code is queried once. For example, three boars with
                // the same father add that father's number only once.
                var breedCodes = new HashSet<string>();
                var additionalNos = new HashSet<string>();
                if (result.IsSuccess)
                {
                    // Listes les requêtes à effectuer
                    foreach (var boar in boars)
                    {
                        additionalNos.Add(boar.AdditionalNo);
                        if (!string.IsNullOrEmpty(boar.MotherAdditionalNo))
                        {
                            additionalNos.Add(boar.MotherAdditionalNo);
                        }
                        if (!string.IsNullOrEmpty(boar.FatherAdditionalNo))
                        {
                            additionalNos.Add(boar.FatherAdditionalNo);
                        }
                        if (!string.IsNullOrEmpty(boar.BreedCode))
                        {
                            breedCodes.Add(boar.BreedCode);
                        }
                        if (!string.IsNullOrEmpty(boar.MotherBreedCode))
                        {
                            breedCodes.Add(boar.MotherBreedCode);
                        }
                        if (!string.IsNullOrEmpty(boar.FatherBreedCode))
                        {
                            breedCodes.Add(boar.FatherBreedCode);
                        }
                    }

                    // Charger les reproducteurs des verrats, mère et père
                    var resultLoadBreeder = BreederDAL.LoadBreeders(domainId, farmId, additionalNos);
                    result.Merge(resultLoadBreeder);
                    if (result.IsSuccess)
                    {
                        // Boars, mothers and fathers are loaded together by number, so this single
                        // map serves all three breed resolutions below.
                        breedersByAdditionalNos = resultLoadBreeder.Value;
                    }
                }

                // Renseigner les nomenclatures de races
                if (result.IsSuccess)
                {
                    // Imports each distinct breed code using the editor from the first lookup.
                    // Each code maps to a list of candidate breed ids.
                    var resultImport = new BreedService().ImportBreeds(farmId, repositoryEditorIdOfCode, breedCodes, language, userCountry, true);
                    result.Merge(resultImport);
                    if (result.IsSuccess)
                    {
                        breedIdsByBreedCodes = resultImport.Value;
                    }
                }

                // Affecter les nomenclatures en fonction de l'éditeur de race et si la race était déjà renseignée
                if (result.IsSuccess)
                {
                    foreach (var boar in boars)
                    {
                        // A code missing from the map leaves BreedId unchanged. Otherwise the
                        // code, the breeder's current breed (when the number is already on the
                        // farm), the code's candidate ids and the farm's breeds go to
                        // BreedRule.GetCorrespondingBreed.
                        if (!string.IsNullOrEmpty(boar.BreedCode) && breedIdsByBreedCodes.ContainsKey(boar.BreedCode))
                        {
                            var previousBreedIdForWriting = (Guid?)null;
                            var breeder = (Core.Breeding.Breeder)null;
                            if (breedersByAdditionalNos.ContainsKey(boar.AdditionalNo))
                            {
                                breeder = breedersByAdditionalNos[boar.AdditionalNo];
                            }
                            if (breeder != null && !breeder.BreedId.IsNullOrEmpty())
                            {
                                previousBreedIdForWriting = breeder.BreedId;
                            }
                            boar.BreedId = BreedRule.GetCorrespondingBreed(boar.BreedCode, previousBreedIdForWriting,
                                breedIdsByBreedCodes[boar.BreedCode], breedListResult.Value);
                        }

                        // Resolves the mother's breed the same way, using the breeder found under
                        // MotherAdditionalNo; an empty mother number passes no previous breed.
                        if (!string.IsNullOrEmpty(boar.MotherBreedCode) && breedIdsByBreedCodes.ContainsKey(boar.MotherBreedCode))
                        {
                            var previousBreedIdForWriting = (Guid?)null;
                            var breeder = (Core.Breeding.Breeder)null;
                            if (!string.IsNullOrEmpty(boar.MotherAdditionalNo) && breedersByAdditionalNos.ContainsKey(boar.MotherAdditionalNo))
                            {
                                breeder = breedersByAdditionalNos[boar.MotherAdditionalNo];
                            }
                            if (breeder != null && !breeder.BreedId.IsNullOrEmpty())
                            {
                                previousBreedIdForWriting = breeder.BreedId;
                            }
                            boar.MotherBreedId = BreedRule.GetCorrespondingBreed(boar.MotherBreedCode, previousBreedIdForWriting,
                                breedIdsByBreedCodes[boar.MotherBreedCode], breedListResult.Value);
                        }

                        // Resolves the father's breed the same way, using the breeder found under
                        // FatherAdditionalNo.
                        if (!string.IsNullOrEmpty(boar.FatherBreedCode) && breedIdsByBreedCodes.ContainsKey(boar.FatherBreedCode))
                        {
                            var previousBreedIdForWriting = (Guid?)null;
                            var breeder = (Core.Breeding.Breeder)null;
                            if (!string.IsNullOrEmpty(boar.FatherAdditionalNo) && breedersByAdditionalNos.ContainsKey(boar.FatherAdditionalNo))
                            {
                                breeder = breedersByAdditionalNos[boar.FatherAdditionalNo];
                            }
                            if (breeder != null && !breeder.BreedId.IsNullOrEmpty())
                            {
                                previousBreedIdForWriting = breeder.BreedId;
                            }
                            boar.FatherBreedId = BreedRule.GetCorrespondingBreed(boar.FatherBreedCode, previousBreedIdForWriting,
                                breedIdsByBreedCodes[boar.FatherBreedCode], breedListResult.Value);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Renseigner les code centre IA
                    var centerAICodes = boars.Where(item => !string.IsNullOrEmpty(item.CenterAICode)).Select(item => item.CenterAICode).Distinct().ToList();
                    // Distinct non-empty centre codes are imported in one call, together with the
                    // editor id from the second lookup. The result maps each code to a third-party
                    // id.
                    var resultImport = ThirdDAL.ImportCenterAIs(domainId, countryCode, farmId, repositoryEditorIdOfBreed, centerAICodes);
                    result.Merge(resultImport);
                    if (result.IsSuccess)
                    {
                        thirdIdsByCenterAICodes = resultImport.Value;
                    }
                }

                // Renseigner les tiers codes IA / n°ferme
                if (result.IsSuccess)
                {
                    // Builds pairs of centre id and farm AI number, compared by value, so two
                    // boars with the same centre and farm number give one pair. A row is paired
                    // only when both values are given and its centre code is in the map with an id
                    // that passes the IsNullOrEmpty check.
                    var farmAnimalAICodeAndFarmAINumbers = new List<KeyValuePair<Guid, string>>();
                    foreach (var boar in boars)
                    {
                        if (!string.IsNullOrEmpty(boar.CenterAICode) && !string.IsNullOrEmpty(boar.FarmAINumber) &&
                            thirdIdsByCenterAICodes.ContainsKey(boar.CenterAICode) && !thirdIdsByCenterAICodes[boar.CenterAICode].IsNullOrEmpty())
                        {
                            var farmAnimalAiInfo = new KeyValuePair<Guid, string>(thirdIdsByCenterAICodes[boar.CenterAICode], boar.FarmAINumber);
                            if (!farmAnimalAICodeAndFarmAINumbers.Contains(farmAnimalAiInfo))
                            {
                                farmAnimalAICodeAndFarmAINumbers.Add(farmAnimalAiInfo);
                            }
                        }
                    }
                    // Maps each pair to a farm AI id. BoarDal.ImportBoarsAI receives this map
                    // together with the centre map.
                    var resultImport1 = ThirdDAL.ImportThirdFarmAIs(domainId, farmId, farmAnimalAICodeAndFarmAINumbers);
                    result.Merge(resultImport1);
                    if (result.IsSuccess)
                    {
                        farmAnimalAiIdsByCenterAICodeAndFarmAINumbers = resultImport1.Value;
                    }
                }

                // Set before the write, so the report lists the rows even if a later step fails.
                result.Value.ImportedBoars = boars;
                if (result.IsSuccess)
                {
                    // Returns a breeder id for each written AdditionalNo, used by both the
                    // genealogy cleanup and the new parent links.
                    var resultImportBoarAIs = BoarDal.ImportBoarsAI(domainId, farmId, boars, thirdIdsByCenterAICodes, farmAnimalAiIdsByCenterAICodeAndFarmAINumbers);
                    result.Merge(resultImportBoarAIs);
                    if (result.IsSuccess)
                    {
                        breederIdsByAdditionalNos = resultImportBoarAIs.Value;
                    }
                }

                // Nettoyer les générations préalables avant d'insérer les nouvelles
                if (result.IsSuccess)
                {
                    result.Merge(BreederDAL.DeleteGenealogiesChild(domainId, breederIdsByAdditionalNos.Values.ToList()));
                }

                // Enregistrer les filiations des verrats
                if (result.IsSuccess)
                {
                    // Traitement des parents
                    var parentBreeders = new List<ParentBreeder>();
                    foreach (var boar in boars)
                    {
                        // A row whose number the write did not return gets no links. Each given
                        // father or mother becomes a link carrying the breed id resolved above.
                        if (breederIdsByAdditionalNos.ContainsKey(boar.AdditionalNo))
                        {
                            if (!string.IsNullOrEmpty(boar.FatherAdditionalNo))
                            {
                                var parentBreeder = new ParentBreeder()
                                {
                                    BreederId = breederIdsByAdditionalNos[boar.AdditionalNo],
                                    ParentAdditionalNo = boar.FatherAdditionalNo,
                                    ParentBreedId = boar.FatherBreedId,
                                    ParentSex = Sex.Male
                                };
                                parentBreeders.Add(parentBreeder);
                            }
                            if (!string.IsNullOrEmpty(boar.MotherAdditionalNo))
                            {
                                var parentBreeder = new ParentBreeder()
                                {
                                    BreederId = breederIdsByAdditionalNos[boar.AdditionalNo],
                                    ParentAdditionalNo = boar.MotherAdditionalNo,
                                    ParentBreedId = boar.MotherBreedId,
                                    ParentSex = Sex.Female
                                };
                                parentBreeders.Add(parentBreeder);
                            }
                        }
                    }
                    // Called even with an empty list when no accepted row has parents.
                    result.Merge(BreederDAL.ManageGenealogies(domainId, farmId, parentBreeders, true));
                }

                // Déclarer les tatouages achetés
                if (result.IsSuccess)
                {
                    // Every row that carries a tattooing id is marked sold in one batched call.
                    var tattooingIds = boars.Where(item => !item.TattooingId.IsNullOrEmpty()).Select(item => item.TattooingId.Value).ToList();
                    if (!tattooingIds.IsNullOrEmpty())
                    {
                        result.Merge(TattooingDal.SetTattooingAreSold(domainId, tattooingIds));
                    }
                }

                // Fin de la session
                if (result.IsSuccess)
                {
                    dac.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Applies the farm's input preferences to the rows before the check. Parent data is
        /// dropped unless some production unit inputs genealogy, and breed codes are dropped unless
        /// some unit inputs breeds. For example, with genealogy on and breeds off, the parent
        /// numbers are kept but all three breed codes are cleared.
        /// </summary>
        private static void ClearImportDataWithPreference(BreedingPreference preference, List<ImportBoarAIData> boars)
        {
            var isInputBreed = preference.PreferenceInputProductionUnits.Values.Any(item => item.IsInputBreed);
            var isInputGenealogy = preference.PreferenceInputProductionUnits.Values.Any(item => item.IsInputGenealogy);
            foreach (var boar in boars)
            {
                // Nettoyer les généalogies
                if (!isInputGenealogy)
                {
                    boar.FatherAdditionalNo = null;
                    boar.MotherAdditionalNo = null;
                    boar.FatherBreedCode = null;
                    boar.MotherBreedCode = null;
                }

                // Nettoyer les races
                if (!isInputBreed)
                {
                    boar.BreedCode = null;
                    boar.FatherBreedCode = null;
                    boar.MotherBreedCode = null;
                }
            }
        }

        #endregion ImportBoarAI

        #region Impression
        /// <summary>
        /// Charger le nom de verrat
        /// </summary>
        /// <param name="farmId">Identifiant elevage</param>
        /// <param name="productionUnitIds">Identifiants unité de productions</param>
        /// <param name="text">critère de recherche</param>
        /// <param name="nb">limite</param>
        /// <returns>Résultat des noms de verrat</returns>
        public BusinessResult<List<BoarResult>> LoadBoars(Guid farmId, List<Guid> productionUnitIds, string text, int nb)
        {
            // Passes straight through with the context domain; no preferences or filters are
            // applied.
            return BoarDal.LoadBoars(PorcServiceContext.Current.DomainId, farmId, productionUnitIds, text, nb);
        }
        #endregion

        #region Exist

        /// <summary>
        /// The three existence checks below only add the context domain to the matching DAL call.
        /// </summary>
        public BusinessResult<bool> AnyBoarAI(Guid farmId)
        {
            return BoarDal.AnyBoarAI(PorcServiceContext.Current.DomainId, farmId);
        }

        public BusinessResult<bool> ExistBoarAI(Guid farmId, string text)
        {
            return BoarDal.ExistBoarAI(PorcServiceContext.Current.DomainId, farmId, text);
        }

        public BusinessResult<bool> ExistBoarFarm(Guid farmId, Guid productionUnitId, string text)
        {
            return BoarDal.ExistBoarFarm(PorcServiceContext.Current.DomainId, farmId, productionUnitId, text);
        }

        #endregion Exist

        #region DefaultValue

        /// <summary>
        /// Sauvegarder les valeurs par défaut de l'assistant
        /// </summary>
        /// <param name="farmId">Id de l'élevage</param>
        /// <param name="defaultValue">Valeurs par défaut</param>
        public void SaveImportDefaultValue(Guid farmId, ImportBoarAIDefaultValue defaultValue)
        {
            if (defaultValue == null)
            {
                throw new ArgumentNullException("defaultValue");
            }

            // Saved under the BoarAIImport form with a null user id, whereas the search filters
            // pass the user id. The outcome of Save is not returned.
            var result = new Dictionary<string, string>();
            result.Add("FileName", defaultValue.FileName);
            DefaultValueDal.Save(PorcServiceContext.Current.DomainId, null, null, farmId, null, DefaultValueConceptKind.Farm, EnumHelper.GetDataValue(DefaultValueForm.BoarAIImport), result);
        }

        /// <summary>
        /// Charger les valeurs par défaut de l'assistant
        /// </summary>
        /// <param name="farmId">Id de l'élevage</param>
        /// <returns>Valeurs par défaut</returns>
        public BusinessResult<ImportBoarAIDefaultValue> LoadImportDefaultValue(Guid farmId)
        {
            var result = new BusinessResult<ImportBoarAIDefaultValue>();
            // Read with the same null user id and form. A missing FileName key leaves FileName
            // unset, and on failure Value is not assigned.
            var resultLoad = DefaultValueDal.Load(PorcServiceContext.Current.DomainId, null, null, farmId, null, DefaultValueConceptKind.Farm, EnumHelper.GetDataValue(DefaultValueForm.BoarAIImport));
            result.Merge(resultLoad);

            if (result.IsSuccess)
            {
                // Lire les informations
                result.Value = new ImportBoarAIDefaultValue();
                if (resultLoad.Value.ContainsKey("FileName"))
                {
                    result.Value.FileName = resultLoad.Value["FileName"];
                }
            }

            return result;
        }

        #endregion DefaultValue

        #region BoarAILookup

        /// <summary>
        /// Passes straight through with the context domain and the farm.
        /// </summary>
        public BusinessResult<List<BoarAILookup>> LoadBoarsAILookup(Guid farmId)
        {
            return BoarDal.LoadBoarsAILookup(PorcServiceContext.Current.DomainId, farmId);
        }

        #endregion BoarAILookup

        #region BoarFarmLookup

        /// <summary>
        /// The lookup is by production unit only; no farm id is passed.
        /// </summary>
        public BusinessResult<List<BoarFarmLookup>> LoadBoarsFarmLookup(Guid productionUnitId)
        {
            return BoarDal.LoadBoarsFarm(PorcServiceContext.Current.DomainId, productionUnitId);
        }

        #endregion BoarFarmLookup

        #region CreateResources

        /// <summary>
        /// Prepares breed resources for a boar chosen from the search. Nothing is created when the
        /// boar belongs to this farm. Otherwise resources are created only when some production
        /// unit inputs breeds and the boar carries a BreedId. The session is completed only on
        /// success.
        /// </summary>
        public BusinessResult<BoarResources> CreateResources(int specificationId, Guid? farmGroupId, Guid farmId, BoarSearch searchBoar)
        {
            var result = new BusinessResult<BoarResources>();
            result.Value = new BoarResources();
            var isInputBreed = false;

            // Vérifier que le verrat n'est pas à la ferme
            if (farmId.IsEqual(searchBoar.FarmId))
            {
                // Returns an empty BoarResources before any session is opened or any preference is
                // read.
                return result;
            }

            // Lancer la session
            using (var dac = new PODataAccessSession(result))
            {
                // Lire les préférences
                var resultLoadBreedingPreference = new PreferenceService().LoadBreedingPreference(specificationId, farmId);
                result.Merge(resultLoadBreedingPreference);
                if (result.IsSuccess)
                {
                    isInputBreed = resultLoadBreedingPreference.Value.PreferenceInputProductionUnits.Any(item => item.Value.IsInputBreed);
                }

                // Si le champ est renseigné juste à compléter le contenu
                // Si le champ est vide essayé de retrouver une nomenclature correspondante
                if (result.IsSuccess && isInputBreed)
                {
                    // Récupérer la race à partir de la nomenclature de race renseignée
                    if (searchBoar.BreedId.HasValue)
                    {
                        var breedService = new BreedService();
                        // Receives the single breed id, and its result becomes BreedResources.
                        var resultLoadOrCreate = breedService.LoadOrCreateBreedsFromBreeds(farmId, new List<Guid>() { searchBoar.BreedId.Value });
                        result.Merge(resultLoadOrCreate);
                        if (result.IsSuccess)
                        {
                            result.Value.BreedResources = resultLoadOrCreate.Value;
                        }
                    }
                }

                // Fin de la session
                if (result.IsSuccess)
                {
                    dac.Complete();
                }
            }

            return result;
        }

        #endregion CreateResources
    }
}
