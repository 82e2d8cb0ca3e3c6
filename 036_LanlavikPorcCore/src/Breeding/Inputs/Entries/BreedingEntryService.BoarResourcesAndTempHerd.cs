/*
 * Resolves the covering boar for each searched breeder row, loads the entry source for a breeder,
 * and deletes temporary herd items. Covering boar resolution loads farm input preferences and
 * country codes first, then matches each row's additional number to an existing AI boar or creates
 * a new one, filling the shared EntryResources. Deleting temporary herd items loads the production
 * unit and farm preferences and passes both to the data layer. All three operations report their
 * outcome through a BusinessResult rather than by throwing.
 */
#region Using
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.Licence;
using System.Linq;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;
#endregion

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// class Breeding Entry service
    /// </summary>
    public partial class BreedingEntryService : ServiceBase, IBreedingEntryService
    {
        /// <summary>
        /// Create covering boars breeding
        /// </summary>
        /// <param name="specificationId">specification id</param>
        /// <param name="farmId">breeding farm id</param>
        /// <param name="productionUnitId">breeding production unit id</param>
        /// <param name="searchBreeders">breeders search</param>
        /// <param name="entryResources">entry resources</param>
        /// <param name="today">today</param>
        /// <returns>Success(creating covering boars OK) or Failure(creating covering boars KO)</returns>
        private static BusinessResult<EntryResources> CreateCoveringBoarResources(int specificationId, Guid farmId, Guid productionUnitId, List<EntrySearchBreeder> searchBreeders, EntryResources entryResources, DateTime today)
        {
            // The result wraps the caller's EntryResources directly, so the ids and boars added
            // below land in the caller's object.
            BusinessResult<EntryResources> brResources = new BusinessResult<EntryResources>();
            brResources.Value = entryResources;

            // Each breeder Id gets an entry set to null up front, so rows that are skipped later
            // still have an entry with no boar.
            foreach (EntrySearchBreeder item in searchBreeders)
            {
                brResources.Value.CoveringBoarIds.Add(item.Id, null);
            }

            PreferenceService preService = new PreferenceService();
            BusinessResult<PreferenceInputFarm> brFarmPreference = preService.LoadPreferenceInputFarm(specificationId, farmId);
            brResources.Merge(brFarmPreference);

            // If the farm preferences fail to load or come back null, the result is returned with
            // every boar id still null.
            if (brResources.IsSuccess && brFarmPreference.Value != null)
            {
                BusinessResult<List<Progiciel.Data.PostalAddress.Country>> brCountryCodes = PostalAddressDal.LoadCountryCodes();
                brResources.Merge(brCountryCodes);

                if (brResources.IsSuccess)
                {
                    foreach (EntrySearchBreeder item in searchBreeders)
                    {
                        if (!string.IsNullOrEmpty(item.CoveringBoarAdditionalNo))
                        {
                            // Rows whose additional number fails the check are skipped silently,
                            // because the rule's result is never merged into brResources.
                            if (BreederRule.CheckAdditionalNo(item.CoveringBoarAdditionalNo, brFarmPreference.Value.IdentificationKind, brCountryCodes.Value, today).IsSuccess)
                            {
                                DateTime? boarBirthDate = null;
                                // With French identification, the birth date is January 1 of the
                                // year decoded from the additional number. Otherwise it is the
                                // covering date minus 200 days.
                                if (brFarmPreference.Value.IdentificationKind == IdentificationKind.French)
                                {
                                    string departmentCode;
                                    int year;
                                    string serialNumber;
                                    BreederRule.DecodeFrenchIdentificationAdditionalNo(item.CoveringBoarAdditionalNo, out departmentCode, out year, out serialNumber);
                                    boarBirthDate = new DateTime(year, 1, 1);
                                }
                                else
                                {
                                    // This relies on CoveringDate having a value for rows that do
                                    // not use French identification.
                                    boarBirthDate = item.CoveringDate.Value.AddDays(-200);
                                }

                                if (boarBirthDate.HasValue)
                                {
                                    // The lookup is limited to the current domain and farm and
                                    // uses only this row's additional number.
                                    BusinessResult<List<Guid>> brExistBoarIds = BoarDal.ExistBoarAIIds(ServiceContext.Current.DomainId, farmId, new List<string>() { item.CoveringBoarAdditionalNo });

                                    // An existing boar is reused. Its first matching id is mapped
                                    // to the row, and its lookup is converted to a BoarAI so
                                    // CreatedCoveringBoars holds both existing and newly created
                                    // boars.
                                    if (brExistBoarIds.Value.Any())
                                    {
                                        brResources.Value.CoveringBoarIds[item.Id] = brExistBoarIds.Value.FirstOrDefault();

                                        BusinessResult<List<BoarLookup>> brGetBoar = BoarDal.LoadBoars(ServiceContext.Current.DomainId, farmId, productionUnitId, new List<Guid>() { brExistBoarIds.Value.First() });
                                        // If loading the lookup fails, the id stays mapped but no
                                        // boar is added to the list, and the failure is not
                                        // merged.
                                        if (brGetBoar.IsSuccess)
                                        {
                                            brResources.Value.CreatedCoveringBoars.Add(BoarAIRule.ConvertTo(brGetBoar.Value.First()));
                                        }
                                    }
                                    else
                                    {
                                        // The id is generated here, before the add call, so it can
                                        // be mapped to the row as soon as the add succeeds.
                                        BoarAI boarAI = new BoarAI() { Id = Guid.NewGuid(), AdditionalNo = item.CoveringBoarAdditionalNo, BirthDate = boarBirthDate };
                                        BoarService boarService = new BoarService();
                                        BusinessResult brAddBoarAI = boarService.AddBoarAI(specificationId, farmId, boarAI, today);
                                        // If the add fails, its messages are not merged and the
                                        // row's boar id stays null.
                                        if (brAddBoarAI.IsSuccess)
                                        {
                                            brResources.Value.CreatedCoveringBoars.Add(boarAI);
                                            brResources.Value.CoveringBoarIds[item.Id] = boarAI.Id;

                                            // These five kinds are removed before merging so they
                                            // do not reach the caller's result. Any other message
                                            // from the add is kept.
                                            brAddBoarAI.Clear(BusinessErrorKindsCore.BoarAI.BoarAIExist);
                                            brAddBoarAI.Clear(BusinessErrorKindsCore.BoarAI.TattooAndFemale);
                                            brAddBoarAI.Clear(BusinessErrorKindsCore.BoarAI.PresentAndFemale);
                                            brAddBoarAI.Clear(BusinessErrorKindsCore.BoarAI.PresentAndMale);
                                            brAddBoarAI.Clear(BusinessErrorKindsCore.BoarAI.NotPresentAndFemale);
                                            brResources.Merge(brAddBoarAI);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The returned value is the same EntryResources instance the caller passed in.
            return brResources;
        }

        #region Members
        
        /// <summary>
        /// Delete early search/temporary herd list by id
        /// </summary>
        /// <param name="specificationId">Id of specification</param>
        /// <param name="domainId">Id of current domain</param>
        /// <param name="farmId">Id of current farm</param>
        /// <param name="productionUnitId">Id of current production unit</param>
        /// <param name="tempHerdItemsIds">List of early search id</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult DeleteTempHerdItems(int specificationId, int domainId, Guid farmId, Guid productionUnitId, List<Guid> tempHerdItemsIds)
        {
            // A null list is a programming error and throws. An empty list still reaches the data
            // layer with no items.
            if (tempHerdItemsIds == null)
            {
                throw new ArgumentNullException("tempHerdItemsIds");
            }
            BusinessResult brResult = new BusinessResult();

            PreferenceService preferenceService = new PreferenceService();
            // Production unit preferences load first. Farm preferences load only if that load
            // succeeded.
            BusinessResult<PreferenceInputProductionUnit> brPruPreference = preferenceService.LoadPreferenceInputProductionUnit(specificationId, farmId, productionUnitId);
            brResult.Merge(brPruPreference);

            // This starts as an empty result, so its Value is only meaningful once the load in the
            // next block has run. The delete below runs only when both loads succeeded.
            BusinessResult<PreferenceInputFarm> brFarmPreference = new BusinessResult<PreferenceInputFarm>();
            if (brResult.IsSuccess)
            {
                brFarmPreference = preferenceService.LoadPreferenceInputFarm(specificationId, farmId);
                brResult.Merge(brFarmPreference);
            }

            if (brResult.IsSuccess)
            {
                // Each id is wrapped in a BreedingEntry that sets only EntryTempHerdItemId, which
                // is the shape the data layer's delete expects.
                List<BreedingEntry> tempHerdItemIds = new List<BreedingEntry>();
                foreach (Guid tempHerdItemId in tempHerdItemsIds)
                {
                    tempHerdItemIds.Add(new BreedingEntry { EntryTempHerdItemId = tempHerdItemId });
                }

                // The country code comes from the installed licence's country in the current
                // service context, and both preference values go to the data layer with the items.
                brResult.Merge(BreedingEntryDAL.DeleteTempHerdItems(domainId, POCountryHelper.GetCountryCode((ServiceContext.Current.InstalledLicence as InstalledLicenceBase).Country), farmId, brFarmPreference.Value, brPruPreference.Value, tempHerdItemIds));
            }

            return brResult;
        }

        /// <summary>
        /// Load breeding entry source
        /// </summary>
        /// <param name="breederId">breeder id</param>
        /// <returns>BusinessResult with entry source </returns>
        public BusinessResult<BreedingEntrySource?> LoadBreedingEntrySource(Guid breederId)
        {
            // The domain comes from the current service context, whereas DeleteTempHerdItems takes
            // the domain as a parameter.
            return BreedingEntryDAL.LoadBreedingEntrySource(ServiceContext.Current.DomainId, breederId);
        }
        #endregion
    }
}
