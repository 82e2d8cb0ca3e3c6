/*
 * Loads and saves per-user breeding-entry default values, and searches for a breeder by its
 * additional number so the entry form can be pre-filled. LoadDefaultValue turns a stored string
 * dictionary into a typed DefaultValueBreedingEntry, and SaveDefaultValue writes the same keys
 * back. LoadTempHerdItems fetches temporary-herd items and then, in a second query, the parent
 * records they point to. SearchBreeder first rejects numbers already used by a breeder or an AI
 * boar. It then runs a search chosen by the licence country, and finally blanks parent, boar and
 * teat values that fail the sex check or the preference limits. Each step merges its
 * BusinessResult into the caller's result, and later steps mostly run only while that result is
 * still a success.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;

    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Porc.Common.DefaultValues;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Boars;
    using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.ServiceModel;
    using Lanlavik.Porc.Core;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Resources;

    public partial class BreedingEntryService : ServiceBase, IBreedingEntryService
    {
        #region Méthodes qui sont modifiées par Blueprint en créant de nouvelles méthodes 
        /// <summary>
        /// Passes the current domain and the arguments straight to BreederDAL and returns its
        /// result unchanged.
        /// </summary>
        public BusinessResult<List<RegisterNoUse>> ExistRegisterNos(Guid productionUnitId, List<string> registerNos)
        {
            return BreederDAL.ExistRegisterNos(ServiceContext.Current.DomainId, productionUnitId, registerNos);
        }

        /// <summary>
        /// Same pass-through as above, but for ear tag numbers; whole EntryBreeder entries are
        /// handed to BreedingEntryDAL rather than bare numbers.
        /// </summary>
        public BusinessResult<List<EarTagNoUse>> ExistEarTagNos(Guid productionUnitId, List<EntryBreeder> breeders)
        {
            return BreedingEntryDAL.ExistEarTagNos(ServiceContext.Current.DomainId, productionUnitId, breeders);
        }
        #endregion

        #region DefaultValueBreedingEntry

        /// <summary>
        /// Recherche les valeurs par défaut lies à l'elevage
        /// </summary>
        /// <returns><see cref="DefaultValueBreedingEntry"/></returns>
        public BusinessResult<DefaultValueBreedingEntry> LoadDefaultValue(int specificationId, Guid farmId, Guid productionUnitId, Guid userId)
        {
            // The result starts with no value. A DefaultValueBreedingEntry is attached only when
            // the stored dictionary loads successfully, so a failed load returns errors and no
            // value.
            BusinessResult<DefaultValueBreedingEntry> result = new BusinessResult<DefaultValueBreedingEntry>();

            //On récupère les valeurs de la base pour le user
            var dico = DefaultValueDal.Load(ServiceContext.Current.DomainId, userId, null, null, productionUnitId, DefaultValueConceptKind.Breeding, EnumHelper.GetDataValue(DefaultValueForm.Standard));
            // Merging copies any load errors into result, and dico.Value is read only after this
            // success check.
            result.Merge(dico);

            if (result.IsSuccess)
            {
                //On construit notre object
                DefaultValueBreedingEntry dv = new DefaultValueBreedingEntry();

                // Every key is optional. A missing Sex falls back to Female, a missing
                // IsRegisterNoInAdditionalNo falls back to the farm preference below, and other
                // missing keys leave the property as constructed.
                if (dico.Value.ContainsKey("Sex"))
                {
                    dv.Sex = EnumHelper.GetValueOfEnum<Sex?>(dico.Value["Sex"]);
                }
                else
                {
                    dv.Sex = Sex.Female;
                }

                if (dico.Value.ContainsKey("BreedId"))
                {
                    // The stored text comes from BreedId.ToString() in SaveDefaultValue. new Guid
                    // throws a FormatException if the stored text is not a valid GUID.
                    dv.BreedId = new Guid(dico.Value["BreedId"]);
                }

                if (dico.Value.ContainsKey("AdditionalNoCountryCode"))
                {
                    dv.AdditionalNoCountryCode = dico.Value["AdditionalNoCountryCode"];
                }

                if (dico.Value.ContainsKey("AdditionalNoFirstField"))
                {
                    dv.AdditionalNoFirstField = dico.Value["AdditionalNoFirstField"];
                }

                if (dico.Value.ContainsKey("IsRegisterNoInAdditionalNo"))
                {
                    // bool.Parse reads the "True" or "False" text that SaveDefaultValue writes
                    // with the invariant culture. Any other text throws a FormatException.
                    dv.IsRegisterNoInAdditionalNo = bool.Parse(dico.Value["IsRegisterNoInAdditionalNo"]);
                }
                else
                {
                    // The farm preference is consulted only when the user has never saved this
                    // flag. Once saved, the stored value always wins.
                    PreferenceService preferenceService = new PreferenceService();
                    var preferenceInputFarm = preferenceService.LoadPreferenceInputFarm(specificationId, farmId);
                    result.Merge(preferenceInputFarm);
                    // If the preference load fails, result carries its errors, but the partly
                    // filled dv is still assigned as the value below.
                    if (result.IsSuccess)
                    {
                        //Si préférence = identifiant, on coche
                        if (preferenceInputFarm.Value != null && preferenceInputFarm.Value.IdentificationKind == IdentificationKind.ById)
                        {
                            // Only the ById identification kind ticks the box. A null preference
                            // or any other kind leaves the flag as constructed.
                            dv.IsRegisterNoInAdditionalNo = true;
                        }
                    }
                }

                result.Value = dv;
            }

            return result;
        }

        /// <summary>
        /// Sauvegarde les valeurs par défaut
        /// </summary>
        /// <returns>Si aucune erreur a <see cref="BusinessResult"/>.isSuccess à true</returns>
        public BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingEntry defaultValue)
        {
            //On vérifie que les données ne sont pas null
            if (defaultValue == null)
            {
                // A null argument is treated as a programming error and thrown, not returned as a
                // business error.
                throw new ArgumentNullException("defaultValue");
            }

            //On construit notre dico par défaut
            var dico = new Dictionary<string, string>();

            // Sex and IsRegisterNoInAdditionalNo are always written. After any save,
            // LoadDefaultValue therefore never falls back to Female or to the farm preference for
            // them.
            dico.Add("Sex", EnumHelper.GetDataValue(defaultValue.Sex));

            // BreedId and the two additional-number fields are stored only when set. An empty
            // value removes nothing already stored, it is simply not sent in this dictionary.
            if (defaultValue.BreedId.HasValue)
            {
                dico.Add("BreedId", defaultValue.BreedId.ToString());
            }

            if (!defaultValue.AdditionalNoCountryCode.IsNullOrEmpty())
            {
                dico.Add("AdditionalNoCountryCode", defaultValue.AdditionalNoCountryCode);
            }

            if (!defaultValue.AdditionalNoFirstField.IsNullOrEmpty())
            {
                dico.Add("AdditionalNoFirstField", defaultValue.AdditionalNoFirstField);
            }

            // The invariant culture yields "True" or "False", which matches what bool.Parse
            // expects in LoadDefaultValue.
            dico.Add("IsRegisterNoInAdditionalNo", defaultValue.IsRegisterNoInAdditionalNo.ToString(CultureInfo.InvariantCulture));

            // sauvegarde
            return DefaultValueDal.Save(ServiceContext.Current.DomainId, userId, null, null, productionUnitId, DefaultValueConceptKind.Breeding, EnumHelper.GetDataValue(DefaultValueForm.Standard), dico);
        }
        #endregion

        #region EntrySearchBreeder

        /// <summary>
        /// Two queries: first the items matching the filter, then one batched load of every
        /// distinct father and mother id they reference. Example: items with fathers A and A and
        /// mother B give the parent list [A, B] and a single parent query.
        /// </summary>
        public BusinessResult<EntryTempHerdLoaded> LoadTempHerdItems(Guid productionUnitId, EntryTempHerdParams filter)
        {
            BusinessResult<EntryTempHerdLoaded> result = new BusinessResult<EntryTempHerdLoaded>();
            result.Value = new EntryTempHerdLoaded();

            var brLoad = BreedingEntryDAL.LoadTempHerdItems(ServiceContext.Current.DomainId, productionUnitId, filter);
            result.Merge(brLoad);
            if (result.IsSuccess)
            {
                // Items are attached before the parent lookup, so they are still returned if the
                // parent load fails.
                result.Value.Items = brLoad.Value;

                //liste des id de parent trouvés dans les animaux obtenus
                var parents = result.Value.Items.Where(item => !item.FatherBreederId.IsNullOrEmpty()).Select(item => item.FatherBreederId.Value)
                                                .Union(
                              result.Value.Items.Where(item => !item.MotherBreederId.IsNullOrEmpty()).Select(item => item.MotherBreederId.Value)
                                                 ).Distinct().ToList();
                // The parent query is skipped when no item has a father or mother id, and Parents
                // then stays as constructed.
                if (!parents.IsNullOrEmpty())
                {
                    var brParentLoad = BreedingEntryDAL.LoadTempHerdParents(ServiceContext.Current.DomainId, parents);
                    result.Merge(brParentLoad);
                    if (result.IsSuccess)
                    {
                        result.Value.Parents = brParentLoad.Value;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The number is checked against present breeders and AI boars, then searched by country.
        /// The matches are then cleaned: parents or boars of the wrong sex and out-of-range teat
        /// counts are blanked rather than failing the search.
        /// </summary>
        public BusinessResult<List<EntrySearchBreeder>> SearchBreeder(int specificationId, Guid farmId, Guid productionUnitId, string additionalNo, DateTime today)
        {
            BusinessResult<List<EntrySearchBreeder>> result = new BusinessResult<List<EntrySearchBreeder>>();
            result.Value = new List<EntrySearchBreeder>();

            int domainId = ServiceContext.Current.DomainId;

            // The installed licence's country decides between the French search and the export
            // search in the switch below.
            CountryCode country = POCountryHelper.GetCountryCode(((Lanlavik.Progiciel.Data.Licence.InstalledLicenceBase)ServiceContext.Current.InstalledLicence).Country);

            //Vérification ne correspond pas à un reproducteur présent
            var brCheckPresent = BreederDAL.CheckPresentOrWasPresent(domainId, farmId, additionalNo);
            // The DAL reports whether the number belongs to a breeder that is or was present on
            // the farm. If so, an error naming the number is added.
            result.Merge(brCheckPresent);
            //Si présent
            if (result.IsSuccess && brCheckPresent.Value)
            {
                result.AddError(BusinessErrorKindsCore.BreederPresent, "Core.Breeding.Inputs.Entries.Errors.BreederPresentWithNo2", additionalNo);
            }

            //Vérification ne correspond pas à un verrat IA
            List<string> boarAINos = new List<string>();
            // ExistBoarAIs works on a list, so the single number is wrapped. Any returned entry
            // means the number is already an AI boar.
            boarAINos.Add(additionalNo);
            // This result is merged into result. Its Value is read only when result is still a
            // success.
            var brBoarAIPresent = BoarDal.ExistBoarAIs(domainId, farmId, boarAINos);
            result.Merge(brBoarAIPresent);
            //Si présent
            if (result.IsSuccess && brBoarAIPresent.Value.Count > 0)
            {
                result.AddError(BusinessErrorKindsCore.BoarAIPresent, "Core.Breeding.Inputs.Entries.Errors.BoarAIPresentWithNo2", additionalNo);
            }

            if (result.IsSuccess)
            {
                // France yields at most one match from SearchBreederFR, added only when non-null.
                // Any other country uses the export search, whose list replaces result.Value
                // entirely.
                switch (country)
                {
                    case CountryCode.France:
                        //Recherche Fr
                        var brSearch = SearchBreederFR(specificationId, farmId, productionUnitId, additionalNo, today);
                        result.Merge(brSearch);
                        if (result.IsSuccess && brSearch.Value != null)
                        {
                            result.Value.Add(brSearch.Value);
                        }
                        break;
                    default:
                        //Recherche export
                        var brSearchExport = SearchBreederExport(specificationId, farmId, productionUnitId, additionalNo, today);
                        result.Merge(brSearchExport);
                        if (result.IsSuccess)
                        {
                            result.Value = brSearchExport.Value;
                        }
                        break;
                }
            }

            //Vérif que les mères et les pères sont des femelles ou mâles grâce au sexe utilisé à la saisie
            if (result.IsSuccess && result.Value.Count > 0)
            {
                //No des reproducteurs
                var parentNos = result.Value.Where(item => !item.MotherAdditionalNo.IsNullOrEmpty()).Select(item => item.MotherAdditionalNo)
                                .Union(result.Value.Where(item => !item.FatherAdditionalNo.IsNullOrEmpty()).Select(item => item.FatherAdditionalNo)).Distinct();
                //No des verrats
                var boarNos = result.Value.Where(item => !item.CoveringBoarAdditionalNo.IsNullOrEmpty()).Select(item => item.CoveringBoarAdditionalNo).Distinct();

                //Union de tous les reproducteurs
                List<EntryBreeder> allBreeders = parentNos.Select(no => new EntryBreeder { AdditionalNo = no })
                                .Union(boarNos.Select(no => new EntryBreeder { AdditionalNo = no })).ToList();

                //Check du sexe
                var brCheckSex = BreedingEntryDAL.CheckSex(domainId, farmId, allBreeders);
                result.Merge(brCheckSex);
                // Each returned breeder's number is compared with the mother, father and covering
                // boar fields of every match. Example: if X is returned and a match has
                // MotherAdditionalNo X, only that mother field is nulled.
                if (result.IsSuccess && brCheckSex.Value.Count > 0)
                {
                    //On nettoie les champs mères
                    foreach (var item in result.Value.Where(item => brCheckSex.Value.Any(breeder => breeder.AdditionalNo == item.MotherAdditionalNo)))
                    {
                        item.MotherAdditionalNo = null;
                    }

                    //On nettoie les champs pères
                    foreach (var item in result.Value.Where(item => brCheckSex.Value.Any(breeder => breeder.AdditionalNo == item.FatherAdditionalNo)))
                    {
                        item.FatherAdditionalNo = null;
                    }

                    //On la nettoie le champs verrat de monte ?
                    foreach (var item in result.Value.Where(item => brCheckSex.Value.Any(breeder => breeder.AdditionalNo == item.CoveringBoarAdditionalNo)))
                    {
                        item.CoveringBoarAdditionalNo = null;
                    }
                }
            }

            if (result.IsSuccess && !result.Value.IsNullOrEmpty())
            {
                //On recupère les valeur mini et max
                var preferenceLimitResult = new PreferenceService().LoadPreferenceBreedingLimit(specificationId);
                result.Merge(preferenceLimitResult);
                if (result.IsSuccess)
                {
                    //On cherche si le nb de tétixiéme
                    foreach (var item in result.Value)
                    {
                        //On le renvoie à la porcherie que si le nb de tétine correspond aux préférences, sinon, on vide pour forcer l'utilisateur à en mettre un ou modfier le tatoueravec un bon nb de tétines
                        if (item.TeatsNumber.HasValue && item.TeatsNumber.Value >= preferenceLimitResult.Value.TattooingTeatsNumberMin && item.TeatsNumber.Value <= preferenceLimitResult.Value.TattooingTeatsNumberMax)
                        {
                            continue;
                        }
                        else
                        {
                            item.TeatsNumber = null;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A tattooing is looked up by the number, then a temporary-herd item with its parents. An
        /// EntrySearchBreeder is built when at least one of the two is found.
        /// </summary>
        private static BusinessResult<EntrySearchBreeder> SearchBreederFR(int specificationId, Guid farmId, Guid productionUnitId, string additionalNo, DateTime today)
        {
            BusinessResult<EntrySearchBreeder> result = new BusinessResult<EntrySearchBreeder>();

            int domainId = ServiceContext.Current.DomainId;

            //Recherche les tatoueurs pour l'identifiant
            EntryTattooing tattooing = null;
            EntryTempHerdItem tempHerdItem = null;
            var brParentSearch = new BusinessResult<List<EntryTempHerdParent>>();

            //On Recherche les tatoueurs
            var brTatSearch = BreedingEntryDAL.SearchTattooings(domainId, new List<string> { additionalNo });
            result.Merge(brTatSearch);

            if (result.IsSuccess && brTatSearch.Value != null && brTatSearch.Value.ContainsKey(additionalNo))
            {
                //Check qu'il y a un seul truc
                if (brTatSearch.Value[additionalNo].Count > 1)
                {
                    // Several tattooings for one number is an error, and tattooing stays null in
                    // that case.
                    result.AddError(BusinessErrorKindsCore.ManyTattoosFound, "Core.Breeding.Inputs.Entries.Errors.ManyTattoosFound");
                }

                //1 ou 0 qui correspond au tatoueur C1 sinon au pivotal
                if (brTatSearch.Value[additionalNo].Count == 1)
                {
                    tattooing = brTatSearch.Value[additionalNo][0];
                }

                if (result.IsSuccess)
                {
                    result.Merge(BreedingEntryDAL.LoadTattooingFathers(ServiceContext.Current.DomainId, new List<EntryTattooing> { tattooing }));
                }
            }

            if (result.IsSuccess && tattooing != null)
            {
                // Dead is checked before castrated, so at most one of the two errors is added.
                if (tattooing.IsDead)
                {
                    result.AddError(BusinessErrorKindsCore.TattooIsDead, "Core.Breeding.Inputs.Entries.Errors.TattooIsDead");
                }
                else if (tattooing.IsCastrated)
                {
                    result.AddError(BusinessErrorKindsCore.TattooIsCastrated, "Core.Breeding.Inputs.Entries.Errors.TattooIsCastrated");
                }
            }

            if (result.IsSuccess)
            {
                var brTempHerdSearch = BreedingEntryDAL.LoadTempHerdItems(domainId, farmId, additionalNo);
                result.Merge(brTempHerdSearch);

                // Only a single temporary-herd match is used. Zero or several matches leave
                // tempHerdItem null without adding an error.
                if (result.IsSuccess && brTempHerdSearch.Value != null && brTempHerdSearch.Value.Count == 1)
                {
                    tempHerdItem = brTempHerdSearch.Value[0];
                }

                if (result.IsSuccess && tempHerdItem != null)
                {
                    // Only the parent ids actually set on the item are collected. If neither is
                    // set, no parent query runs.
                    var parentIds = new List<Guid>();
                    if (tempHerdItem.FatherBreederId.HasValue)
                    {
                        parentIds.Add(tempHerdItem.FatherBreederId.Value);
                    }
                    if (tempHerdItem.MotherBreederId.HasValue)
                    {
                        parentIds.Add(tempHerdItem.MotherBreederId.Value);
                    }
                    if (!parentIds.IsNullOrEmpty())
                    {
                        // brParentSearch is replaced only here; otherwise it keeps the empty
                        // result created at the start of the method.
                        brParentSearch = BreedingEntryDAL.LoadTempHerdParents(ServiceContext.Current.DomainId, parentIds);
                        result.Merge(brParentSearch);
                    }
                }
            }

            // Nothing is built unless a tattooing or a temporary-herd item was found. With
            // neither, the result is returned with no value.
            if (result.IsSuccess && (tattooing != null || tempHerdItem != null))
            {
                //On cherche le no de site
                var pu = ProductionUnitDal.LoadProductionUnit(domainId, productionUnitId, ProductionUnitPart.Default);
                result.Merge(pu);
                if (result.IsSuccess && pu.Value != null)
                {
                    //Buffer pour les IDs
                    EntryTempHerdParent fatherData = null;
                    EntryTempHerdParent motherData = null;
                    if (brParentSearch.Value != null)
                    {
                        // The father and mother records are matched by id among the loaded
                        // parents. Either one stays null when no parents were loaded or no id
                        // matches.
                        fatherData = brParentSearch.Value.FirstOrDefault(item => tempHerdItem.FatherBreederId.IsEqual(item.Id));
                        motherData = brParentSearch.Value.FirstOrDefault(item => tempHerdItem.MotherBreederId.IsEqual(item.Id));
                    }

                    // Either tattooing or tempHerdItem may be null here, and
                    // CreateEntrySearchBreeder receives both along with the site number and the
                    // two parent records.
                    var brCreateEntrySearch = CreateEntrySearchBreeder(specificationId, farmId, tattooing, tempHerdItem, pu.Value.SiteNumber, fatherData, motherData, today, productionUnitId);
                    result.Merge(brCreateEntrySearch);
                    if (result.IsSuccess)
                    {
                        result.Value = brCreateEntrySearch.Value;
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
