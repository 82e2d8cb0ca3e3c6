/*
 * Builds breeder search entries for a breeding entry form from two sources: tattooing records and
 * temporary herd items. SearchBreederExport first looks up tattooings by additional number. It
 * keeps those that are alive, not castrated, and delivered to the production unit's site or to no
 * site, and maps them with CreateSearchBreederFromTattoo. Only when that step succeeds with no
 * entries does it fall back to the farm's temp herd items, loading their parents in one call and
 * building each entry with CreateEntrySearchBreeder. That method merges a tattooing and a temp
 * herd item field by field, blanks register and ear tag numbers already in use, and nulls parent
 * or boar numbers that fail validation. Every step merges into one BusinessResult, and later steps
 * run only while it reports success.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    public partial class BreedingEntryService : ServiceBase, IBreedingEntryService, IServiceBase
    {
        /// <summary>
        /// Field precedence is split between the two sources. For identity, birth dates, breed
        /// code, parent numbers, sex and specific number, a non-empty tattooing value wins. For
        /// register number, ear tag, teats, origin site and delivery data, a non-empty temp herd
        /// value wins. Example: tattooing RegisterNo "R2" and temp herd RegisterNo "R1" gives "R1",
        /// while temp herd "" gives "R2".
        /// </summary>
        private static BusinessResult<EntrySearchBreeder> CreateEntrySearchBreeder(int specificationId, Guid farmId, EntryTattooing tattoo, EntryTempHerdItem tempHerdItem, string currentSiteNumber, EntryTempHerdParent tempHerdFather, EntryTempHerdParent tempHerdMother, DateTime today, Guid productionUnitId)
        {
            // At least one source is required, because many fallbacks below read tempHerdItem
            // directly whenever there is no tattooing entry.
            if (tattoo == null && tempHerdItem == null)
            {
                throw new ArgumentNullException("tattoo and tempHerdItem can't be both null");
            }
            EntrySearchBreeder entry = null;
            BusinessResult<EntrySearchBreeder> result = new BusinessResult<EntrySearchBreeder>();
            if (tattoo != null)
            {
                // Reuses the list mapper on a one-element list; it yields exactly one entry per
                // input, so index 0 always exists.
                entry = BreedingEntryService.CreateSearchBreederFromTattoo(new List<EntryTattooing>
                {
                    tattoo
                })[0];
            }
            if (result.IsSuccess)
            {
                // A fresh object is filled rather than returning the mapped tattooing entry, which
                // serves only as a value source from here on.
                result.Value = new EntrySearchBreeder();
                // Tattooing only gives Tattooing, temp herd only gives TempHerd, and both give
                // TattooingAndTempHerd.
                result.Value.Source = (entry == null) ? BreedingEntrySource.TempHerd : ((tempHerdItem == null) ? BreedingEntrySource.Tattooing : BreedingEntrySource.TattooingAndTempHerd);
                result.Value.Id = ((entry != null) ? entry.Id : tempHerdItem.Id);
                // An empty or null tattooing string counts as missing, so the temp herd value is
                // used instead; the same test applies to the other string fields below.
                result.Value.AdditionalNo = ((entry != null && !string.IsNullOrEmpty(entry.AdditionalNo)) ? entry.AdditionalNo : tempHerdItem.AdditionalNo);
                EntrySearchBreeder birthDateTarget = result.Value;
                DateTime? birthDate;
                // Nullable dates fall back on null rather than on emptiness: a tattooing date is
                // used whenever it has a value.
                if (entry != null && entry.BirthDate != null)
                {
                    birthDate = entry.BirthDate;
                }
                else
                {
                    birthDate = (tempHerdItem != null) ? tempHerdItem.BirthDate : (DateTime?)null;
                }
                birthDateTarget.BirthDate = birthDate;
                result.Value.BreedCode = ((entry != null && !string.IsNullOrEmpty(entry.BreedCode)) ? entry.BreedCode : ((tempHerdItem == null) ? null : tempHerdItem.BreedCode));
                // Without a temp herd parent the parent number becomes "" rather than null; the
                // validation block at the end treats both the same way.
                result.Value.FatherAdditionalNo = ((entry != null && !string.IsNullOrEmpty(entry.FatherAdditionalNo)) ? entry.FatherAdditionalNo : ((tempHerdFather == null) ? "" : tempHerdFather.AdditionalNo));
                result.Value.MotherAdditionalNo = ((entry != null && !string.IsNullOrEmpty(entry.MotherAdditionalNo)) ? entry.MotherAdditionalNo : ((tempHerdMother == null) ? "" : tempHerdMother.AdditionalNo));
                EntrySearchBreeder fatherBirthDateTarget = result.Value;
                DateTime? fatherBirthDate;
                if (entry != null && entry.FatherBirthDate != null)
                {
                    fatherBirthDate = entry.FatherBirthDate;
                }
                else
                {
                    DateTime? tempHerdFatherBirthDate = (tempHerdFather != null) ? tempHerdFather.BirthDate : null;
                    fatherBirthDate = tempHerdFatherBirthDate;
                }
                fatherBirthDateTarget.FatherBirthDate = fatherBirthDate;
                EntrySearchBreeder motherBirthDateTarget = result.Value;
                DateTime? motherBirthDate;
                if (entry != null && entry.MotherBirthDate != null)
                {
                    motherBirthDate = entry.MotherBirthDate;
                }
                else
                {
                    DateTime? tempHerdMotherBirthDate = (tempHerdMother != null) ? tempHerdMother.BirthDate : null;
                    motherBirthDate = tempHerdMotherBirthDate;
                }
                motherBirthDateTarget.MotherBirthDate = motherBirthDate;
                result.Value.Sex = ((entry != null) ? entry.Sex : tempHerdItem.Sex);
                result.Value.SpecificNo = ((entry != null && !string.IsNullOrEmpty(entry.SpecificNo)) ? entry.SpecificNo : ((tempHerdItem != null) ? tempHerdItem.SpecificNo : entry.SpecificNo));
                result.Value.RegisterNo = ((tempHerdItem != null && !string.IsNullOrEmpty(tempHerdItem.RegisterNo)) ? tempHerdItem.RegisterNo : ((entry != null) ? entry.RegisterNo : tempHerdItem.RegisterNo));
                // The number is checked within the current domain and production unit, with the
                // entry's Id passed alongside it.
                BusinessResult<RegisterNoUse> registerNoResult = BreederDAL.ExistRegisterNo(ServiceContext.Current.DomainId, productionUnitId, result.Value.Id, result.Value.RegisterNo);
                result.Merge(registerNoResult);
                // A register number reported as in use is blanked to an empty string. If the
                // lookup itself fails, the value stays, and the failure is carried in result.
                if (result.IsSuccess && registerNoResult.Value != null && registerNoResult.Value.IsRegisterNoUse)
                {
                    result.Value.RegisterNo = string.Empty;
                }
                result.Value.EarTagNo = ((tempHerdItem != null && !string.IsNullOrEmpty(tempHerdItem.EarTagNo)) ? tempHerdItem.EarTagNo : ((entry != null) ? entry.EarTagNo : tempHerdItem.EarTagNo));
                // Same in-use check as for the register number, but the lookup returns a plain
                // bool.
                BusinessResult<bool> earTagNoResult = BreederDAL.ExistEarTagNo(ServiceContext.Current.DomainId, productionUnitId, result.Value.Id, result.Value.EarTagNo);
                result.Merge(earTagNoResult);
                if (result.IsSuccess && earTagNoResult.Value)
                {
                    result.Value.EarTagNo = string.Empty;
                }
                EntrySearchBreeder teatsNumberTarget = result.Value;
                int? teatsNumber;
                // Teats number, like delivery date below, prefers a non-null temp herd value and
                // otherwise takes the tattooing's.
                if (tempHerdItem != null && tempHerdItem.TeatsNumber != null)
                {
                    teatsNumber = tempHerdItem.TeatsNumber;
                }
                else
                {
                    teatsNumber = ((entry != null) ? entry.TeatsNumber : tempHerdItem.TeatsNumber);
                }
                teatsNumberTarget.TeatsNumber = teatsNumber;
                result.Value.OriginSiteNumber = ((tempHerdItem != null && !string.IsNullOrEmpty(tempHerdItem.OriginSiteNumber)) ? tempHerdItem.OriginSiteNumber : ((entry != null) ? entry.OriginSiteNumber : tempHerdItem.OriginSiteNumber));
                EntrySearchBreeder deliveryDateTarget = result.Value;
                DateTime? deliveryDate;
                if (tempHerdItem != null && tempHerdItem.DeliveryDate != null)
                {
                    deliveryDate = tempHerdItem.DeliveryDate;
                }
                else
                {
                    deliveryDate = ((entry != null) ? entry.DeliveryDate : tempHerdItem.DeliveryDate);
                }
                deliveryDateTarget.DeliveryDate = deliveryDate;
                result.Value.DeliveryNumber = ((tempHerdItem != null && !string.IsNullOrEmpty(tempHerdItem.DeliveryNumber)) ? tempHerdItem.DeliveryNumber : ((entry != null) ? entry.DeliveryNumber : tempHerdItem.DeliveryNumber));
                result.Value.DeliveryRecipientSiteNumber = ((tempHerdItem != null && !string.IsNullOrEmpty(tempHerdItem.SiteNumber)) ? tempHerdItem.SiteNumber : ((entry != null) ? entry.DeliveryRecipientSiteNumber : tempHerdItem.SiteNumber));
                // Tattooing-only fields. Here TattooingId equals Id, because Id was taken from the
                // tattooing whenever one exists.
                if (entry != null)
                {
                    result.Value.TattooingId = new Guid?(entry.Id);
                    result.Value.TattooingFarmId = entry.TattooingFarmId;
                    result.Value.TattooingProductionUnitId = entry.TattooingProductionUnitId;
                    result.Value.TattooingIsSold = entry.TattooingIsSold;
                    result.Value.BreedId = entry.BreedId;
                    result.Value.FatherId = entry.FatherId;
                    result.Value.MotherId = entry.MotherId;
                }
                // Temp herd-only fields, including covering data and weight. For a tattooing-only
                // entry these stay at their defaults.
                if (tempHerdItem != null)
                {
                    result.Value.TempHerdItemId = new Guid?(tempHerdItem.Id);
                    result.Value.RepositoryEditorId = tempHerdItem.RepositoryEditorId;
                    result.Value.OriginNo = tempHerdItem.OriginNo;
                    // Parent breed codes and origin sites come only from temp herd parents, and
                    // only when a temp herd item is present.
                    if (tempHerdFather != null)
                    {
                        result.Value.FatherBreedCode = tempHerdFather.BreedCode;
                        result.Value.FatherOriginSiteNumber = tempHerdFather.OriginSiteNumber;
                    }
                    if (tempHerdMother != null)
                    {
                        result.Value.MotherBreedCode = tempHerdMother.BreedCode;
                        result.Value.MotherOriginSiteNumber = tempHerdMother.OriginSiteNumber;
                    }
                    result.Value.CoveringCycleNo = tempHerdItem.CoveringParity;
                    result.Value.CoveringDate = tempHerdItem.CoveringDate;
                    result.Value.CoveringTypeCode = tempHerdItem.CoveringTypeCode;
                    result.Value.CoveringBoarAdditionalNo = tempHerdItem.CoveringBoarAdditionalNo;
                    result.Value.TempHerdProductionUnitId = new Guid?(tempHerdItem.ProductionUnitId);
                    result.Value.Weight = tempHerdItem.Weight;
                }
                // Preferences and country codes are loaded only if at least one of the three
                // numbers is non-empty. CoveringBoarAdditionalNo can be non-empty only when set
                // from the temp herd item above.
                if (!string.IsNullOrEmpty(result.Value.FatherAdditionalNo) || !string.IsNullOrEmpty(result.Value.MotherAdditionalNo) || !string.IsNullOrEmpty(result.Value.CoveringBoarAdditionalNo))
                {
                    PreferenceService preferenceService = new PreferenceService();
                    // The farm's input preference supplies the IdentificationKind that the numbers
                    // are checked against. If no preference exists, all three numbers are kept
                    // unchanged.
                    BusinessResult<PreferenceInputFarm> inputFarmResult = preferenceService.LoadPreferenceInputFarm(specificationId, farmId);
                    result.Merge(inputFarmResult);
                    if (result.IsSuccess && inputFarmResult.Value != null)
                    {
                        BusinessResult<List<Country>> countriesResult = PostalAddressDal.LoadCountryCodes();
                        result.Merge(countriesResult);
                        if (result.IsSuccess)
                        {
                            // A number that fails the check is set to null; the check's own result
                            // is not merged, so an invalid parent number never makes the overall
                            // result fail.
                            if (!string.IsNullOrEmpty(result.Value.FatherAdditionalNo) && !BreederRule.CheckAdditionalNo(result.Value.FatherAdditionalNo, inputFarmResult.Value.IdentificationKind, countriesResult.Value, today, true, null, null, null, null, true).IsSuccess)
                            {
                                result.Value.FatherAdditionalNo = null;
                            }
                            if (!string.IsNullOrEmpty(result.Value.MotherAdditionalNo) && !BreederRule.CheckAdditionalNo(result.Value.MotherAdditionalNo, inputFarmResult.Value.IdentificationKind, countriesResult.Value, today, true, null, null, null, null, true).IsSuccess)
                            {
                                result.Value.MotherAdditionalNo = null;
                            }
                            if (!string.IsNullOrEmpty(result.Value.CoveringBoarAdditionalNo) && !BreederRule.CheckAdditionalNo(result.Value.CoveringBoarAdditionalNo, inputFarmResult.Value.IdentificationKind, countriesResult.Value, today, true, null, null, null, null, true).IsSuccess)
                            {
                                result.Value.CoveringBoarAdditionalNo = null;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns tattooing-based entries when any survive the filters; otherwise it returns
        /// entries built from temp herd items for the farm. The value can be null or empty when
        /// neither source matches.
        /// </summary>
        private static BusinessResult<List<EntrySearchBreeder>> SearchBreederExport(int specificationId, Guid farmId, Guid productionUnitId, string additionalNo, DateTime today)
        {
            BusinessResult<List<EntrySearchBreeder>> result = new BusinessResult<List<EntrySearchBreeder>>();
            int domainId = ServiceContext.Current.DomainId;
            // Starts as an empty result so the loop below can test its Value even when no parent
            // lookup is made.
            BusinessResult<List<EntryTempHerdParent>> tempHerdParentsResult = new BusinessResult<List<EntryTempHerdParent>>();
            EntryTempHerdParent tempHerdFather = null;
            EntryTempHerdParent tempHerdMother = null;
            List<EntryTattooing> searchTattoing = new List<EntryTattooing>();
            List<EntryTattooing> tattooings = new List<EntryTattooing>();
            // The lookup takes a list of numbers and returns matches keyed by number. A missing
            // key leaves searchTattoing empty, which leads to the temp herd fallback.
            BusinessResult<Dictionary<string, List<EntryTattooing>>> tattooingResult = BreedingEntryDAL.SearchTattooings(domainId, new List<string>
            {
                additionalNo
            });
            result.Merge(tattooingResult);
            if (result.IsSuccess && tattooingResult.Value.ContainsKey(additionalNo))
            {
                searchTattoing = tattooingResult.Value[additionalNo];
            }
            // The unit is loaded for its SiteNumber, which the delivery filter compares against.
            // If loading fails, result fails, and the temp herd fallback is skipped as well.
            BusinessResult<ProductionUnit> productionUnitResult = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, productionUnitId, ProductionUnitPart.None);
            result.Merge(productionUnitResult);
            if (result.IsSuccess)
            {
                foreach (EntryTattooing tattooing in searchTattoing)
                {
                    // Dead or castrated animals are dropped before any site check.
                    if (!tattooing.IsDead && !tattooing.IsCastrated)
                    {
                        // Undelivered tattooings are kept, as are those delivered to this unit's
                        // site. Example: with unit site "A", a tattooing delivered to "B" is
                        // dropped, and one with no recipient is kept. Equals here is an ordinal,
                        // case-sensitive comparison.
                        if (string.IsNullOrEmpty(tattooing.DeliveryRecipientSiteNumber) || tattooing.DeliveryRecipientSiteNumber.Equals(productionUnitResult.Value.SiteNumber))
                        {
                            tattooings.Add(tattooing);
                        }
                    }
                }
                // Only the outcome of this call is merged; the same filtered list is then mapped,
                // but only if the call succeeded.
                result.Merge(BreedingEntryDAL.LoadTattooingFathers(ServiceContext.Current.DomainId, tattooings));
                if (result.IsSuccess)
                {
                    result.Value = BreedingEntryService.CreateSearchBreederFromTattoo(tattooings);
                }
            }
            // The fallback runs when no tattooing matched or all were filtered out, provided
            // nothing has failed so far.
            if (result.IsSuccess && (result.Value == null || result.Value.Count == 0))
            {
                BusinessResult<List<EntryTempHerdItem>> tempHerdResult = BreedingEntryDAL.LoadTempHerdItems(domainId, farmId, additionalNo);
                result.Merge(tempHerdResult);
                if (result.IsSuccess)
                {
                    // Collects the distinct non-empty father and mother breeder IDs of all items
                    // so the parents load in a single call. Example: fathers F1, F1 and mother M1
                    // give [F1, M1].
                    List<Guid> tempHerdParentIds = Enumerable.ToList<Guid>(Enumerable.Distinct<Guid>(Enumerable.Union<Guid>(Enumerable.Select<EntryTempHerdItem, Guid>(Enumerable.Where<EntryTempHerdItem>(tempHerdResult.Value, (EntryTempHerdItem item) => { return !GuidHelper.IsNullOrEmpty(item.FatherBreederId); }), (EntryTempHerdItem item) => { return item.FatherBreederId.Value; }), Enumerable.Select<EntryTempHerdItem, Guid>(Enumerable.Where<EntryTempHerdItem>(tempHerdResult.Value, (EntryTempHerdItem item) => { return !GuidHelper.IsNullOrEmpty(item.MotherBreederId); }), (EntryTempHerdItem item) => { return item.MotherBreederId.Value; }))));
                    if (!EnumerableHelper.IsNullOrEmpty<Guid>(tempHerdParentIds))
                    {
                        // The call is skipped when no item has a parent; in that case the result
                        // from the declaration is kept.
                        tempHerdParentsResult = BreedingEntryDAL.LoadTempHerdParents(ServiceContext.Current.DomainId, tempHerdParentIds);
                        result.Merge(tempHerdParentsResult);
                    }
                }
                if (result.IsSuccess && tempHerdResult.Value != null && tempHerdResult.Value.Count > 0)
                {
                    // Replaces the earlier null or empty list only when there are temp herd items
                    // to map.
                    result.Value = new List<EntrySearchBreeder>();
                    foreach (EntryTempHerdItem tempHerdItem in tempHerdResult.Value)
                    {
                        if (tempHerdParentsResult.Value != null)
                        {
                            // Both parents are reassigned on each pass, and FirstOrDefault yields
                            // null when no loaded parent matches, so a previous item's parents
                            // never carry over.
                            tempHerdFather = Enumerable.FirstOrDefault<EntryTempHerdParent>(tempHerdParentsResult.Value, (EntryTempHerdParent item) => { return GuidHelper.IsEqual(tempHerdItem.FatherBreederId, item.Id); });
                            tempHerdMother = Enumerable.FirstOrDefault<EntryTempHerdParent>(tempHerdParentsResult.Value, (EntryTempHerdParent item) => { return GuidHelper.IsEqual(tempHerdItem.MotherBreederId, item.Id); });
                        }
                        // Passing no tattooing makes every entry's Source TempHerd. After a failed
                        // item, the loop keeps going but adds no further entries.
                        BusinessResult<EntrySearchBreeder> entryResult = BreedingEntryService.CreateEntrySearchBreeder(specificationId, farmId, null, tempHerdItem, string.Empty, tempHerdFather, tempHerdMother, today, productionUnitId);
                        result.Merge(entryResult);
                        if (result.IsSuccess)
                        {
                            result.Value.Add(entryResult.Value);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps each tattooing to one entry, in input order, so an empty list gives an empty list.
        /// Both Id and TattooingId get the tattooing's Id, and temp herd, covering and weight
        /// fields stay unset. Dead and castrated flags are not copied; callers filter on them
        /// beforehand where needed.
        /// </summary>
        internal static List<EntrySearchBreeder> CreateSearchBreederFromTattoo(List<EntryTattooing> tattooings)
        {
            List<EntrySearchBreeder> entries = new List<EntrySearchBreeder>();
            foreach (EntryTattooing tattooing in tattooings)
            {
                EntrySearchBreeder entry = new EntrySearchBreeder();
                entry.Id = tattooing.Id;
                entry.TattooingId = new Guid?(tattooing.Id);
                entry.TattooingFarmId = new Guid?(tattooing.FarmId);
                entry.TattooingProductionUnitId = new Guid?(tattooing.ProductionUnitId);
                entry.AdditionalNo = tattooing.AdditionalNo;
                entry.OriginSiteNumber = tattooing.OriginSiteNumber;
                entry.SpecificNo = tattooing.SpecificNo;
                entry.RegisterNo = tattooing.RegisterNo;
                entry.EarTagNo = tattooing.EarTagNo;
                entry.Sex = tattooing.Sex;
                entry.BreedId = tattooing.BreedId;
                entry.BreedCode = tattooing.BreedCode;
                entry.TeatsNumber = tattooing.TeatsNumber;
                entry.FatherId = tattooing.FatherId;
                entry.FatherAdditionalNo = tattooing.FatherAdditionalNo;
                entry.FatherBirthDate = tattooing.FatherBirthDate;
                entry.MotherId = tattooing.MotherId;
                entry.MotherAdditionalNo = tattooing.MotherAdditionalNo;
                entry.MotherBirthDate = tattooing.MotherBirthDate;
                entry.BirthDate = tattooing.BirthDate;
                entry.TattooingIsSold = tattooing.IsSold;
                entry.DeliveryDate = tattooing.DeliveryDate;
                entry.DeliveryNumber = tattooing.DeliveryNumber;
                entry.DeliveryRecipientSiteNumber = tattooing.DeliveryRecipientSiteNumber;
                entries.Add(entry);
            }
            return entries;
        }
    }
}
