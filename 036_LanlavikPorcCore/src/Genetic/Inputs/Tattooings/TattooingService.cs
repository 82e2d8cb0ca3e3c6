/*
 * Handles tattoo entry for farrowings. It loads pages of farrowings along with their sows, loads
 * single farrowings and sows, validates and saves an edited farrowing's female and male tattoo
 * lists, deletes farrowings that pass a data-layer check, and computes the last tattoo numbers for
 * a cross breed. Results travel in BusinessResult objects that are merged step by step, and most
 * stages run only while the merged result is still successful, so an early failure skips later
 * work. Every data call is scoped by ServiceContext.Current.DomainId. UpdateTattooingFarrowing is
 * the longest path: it loads preferences, resolves the cross breed, works out which stored tattoos
 * were removed, runs the rule and uniqueness checks, and only then writes inside one data access
 * session.
 */
#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Genetic.Lists;
    using Lanlavik.Porc.Core.Genetic.Preferences;
    using Lanlavik.Porc.Core.Common.Remarks;

    /// <summary>
    /// Has no fields of its own. Each method reads the domain from ServiceContext.Current and hands
    /// data access to the Dal classes, so calls do not depend on each other's order.
    /// </summary>
    public class TattooingService : ServiceBase, ITattooingService
    {
        #region Constructors

        #endregion

        #region Methods

        #region LoadTattooingFarrowings

        /// <summary>
        /// Keyset pagination: lastFarrowingId is passed to the DAL as the key to continue from, and
        /// its NextKey is copied back for the next call. The second query loads the sows for the
        /// page, using the page's BreedingEventId values as the ids.
        /// </summary>
        public PaginatedBusinessResult<Guid?, TattooingFarrowingLoaded> LoadTattooingFarrowings(Guid productionUnitId, FilterPeriodTattooingFarrowing filter, int nbRecord, Guid? lastFarrowingId)
        {
            PaginatedBusinessResult<Guid?, TattooingFarrowingLoaded> bcr = new PaginatedBusinessResult<Guid?, TattooingFarrowingLoaded>();
            // Value is created before any query, so callers get a non-null
            // TattooingFarrowingLoaded even when loading fails.
            bcr.Value = new TattooingFarrowingLoaded();
            PaginatedBusinessResult<Guid?, List<TattooingFarrowing>> bcrTTF = TattooingDal.LoadTattooingFarrowings(ServiceContext.Current.DomainId, productionUnitId, filter, nbRecord, lastFarrowingId);
            // Merging first makes IsSuccess below reflect the DAL outcome before the page data is
            // copied.
            bcr.Merge(bcrTTF);
            if (bcr.IsSuccess)
            {
                bcr.NextKey = bcrTTF.NextKey;
                bcr.Value.TattooingFarrowings = bcrTTF.Value;
                // Only the breeding events on this page are collected, so the sow query is bounded
                // by the page size.
                List<Guid> lstBreedingEventId = bcr.Value.TattooingFarrowings.Select(item => item.BreedingEventId).ToList();
                BusinessResult<List<TattooingSow>> bcrTTS = TattooingDal.LoadTattooingSows(ServiceContext.Current.DomainId, lstBreedingEventId);
                bcr.Merge(bcrTTS);
                if (bcr.IsSuccess)
                {
                    // If the sow query fails, TattooingFarrowings stays filled but TattooingSows
                    // is left unset, and the merged errors report the failure.
                    bcr.Value.TattooingSows = bcrTTS.Value;
                }

            }
            return bcr;
        }

        #endregion

        #region LoadTattooingFarrowing

        /// <summary>
        /// Thin pass-through to the DAL. UpdateTattooingFarrowing also calls it to read the stored
        /// state of the farrowing being edited.
        /// </summary>
        public BusinessResult<TattooingFarrowing> LoadTattooingFarrowing(int specificationId, Guid farmId, Guid productionUnitId, Guid farrowingId)
        {
            return TattooingDal.LoadTattooingFarrowing(specificationId, ServiceContext.Current.DomainId, farmId, productionUnitId, farrowingId);
        }

        #endregion
        
        #region LoadTattooingSows

        /// <summary>
        /// Loads sows for a list of ids. LoadTattooingFarrowings passes breeding event ids here.
        /// </summary>
        public BusinessResult<List<TattooingSow>> LoadTattooingSows(List<Guid> farrowingIds)
        {
            return TattooingDal.LoadTattooingSows(ServiceContext.Current.DomainId, farrowingIds);
        }

        /// <summary>
        /// Overload that passes productionUnitId, text and nb unchanged to the DAL lookup.
        /// </summary>
        public BusinessResult<List<TattooingSow>> LoadTattooingSows(Guid productionUnitId, string text, int nb)
        {
            return TattooingDal.LoadTattooingSows(ServiceContext.Current.DomainId, productionUnitId, text, nb);
        }

        #endregion

        #region UpdateTattooingFarrowing

        /// <summary>
        /// Validates and saves one farrowing's tattoos. Preferences are loaded first because the
        /// rule checks need limits and flags from them. Then the cross breed is resolved, removed
        /// tattoos are checked for deletability, the rules and uniqueness checks run, and finally
        /// remarks are deleted and the farrowing is written. Each stage runs only while bc is
        /// successful.
        /// </summary>
        public BusinessResult UpdateTattooingFarrowing(int specificationId, Guid farmId, Guid productionUnitId, TattooingFarrowing tattooingFarrowing)
        {
            BusinessResult bc = new BusinessResult();
            PreferenceLimit preferenceLimit = null;
            PreferenceInputProductionUnit preferenceInputProductionUnit = null;
            PreferenceInputFarm preferenceInputFarm = null;
            // Stays this empty instance when no ChildBreedId is given or a lookup returns nothing.
            // When crosses and the sow are found, it becomes the FirstOrDefault result, which is
            // null if no cross matches.
            CrossBreed currentCrossedBreed = new CrossBreed();
            //liste des tatouages client à supprimer
            List<Guid> lstTattoingIdToDelete = new List<Guid>();

            // The session shares bc. Complete is called only at the end when every step succeeded.
            using (PODataAccessSession sessionAccess = new PODataAccessSession(bc))
            {
                PreferenceService preferenceService = new PreferenceService();

                //PreferenceBreedingLimit
                if (bc.IsSuccess)
                {
                    // Supplies TattooingTeatsNumberMin and TattooingTeatsNumberMax for
                    // CheckTattooingFarrowing below.
                    BusinessResult<PreferenceLimit> bcr = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                    bc.Merge(bcr);
                    if (bc.IsSuccess)
                    {
                        preferenceLimit = bcr.Value;
                    }
                }

                //preferenceInputProductionUnit
                if (bc.IsSuccess && (bc.IsSuccess))
                {
                    // Supplies IsTattooingWithoutCrossBreed for the rule check.
                    BusinessResult<PreferenceInputProductionUnit> bcr = preferenceService.LoadPreferenceInputProductionUnit(specificationId, farmId, productionUnitId);
                    bc.Merge(bcr);
                    if (bc.IsSuccess)
                    {
                        preferenceInputProductionUnit = bcr.Value;
                    }
                }

                //PreferenceInputFarm
                if (bc.IsSuccess && (bc.IsSuccess))
                {
                    // Supplies IdentificationKind and IsInputSpecificNo, used by both the rule
                    // check and CheckTattooed.
                    BusinessResult<PreferenceInputFarm> bcr = preferenceService.LoadPreferenceInputFarm(specificationId, farmId);
                    bc.Merge(bcr);
                    if (bc.IsSuccess)
                    {
                        preferenceInputFarm = bcr.Value;
                    }
                }

                //on charge le croisement étudié            
                if (bc.IsSuccess && !GuidHelper.IsNullOrEmpty(tattooingFarrowing.ChildBreedId))
                {
                    // Confirms the chosen child breed exists in the domain before looking for a
                    // matching cross.
                    BusinessResult<List<Breed>> bcrBr = BreedDal.LoadBreeds(ServiceContext.Current.DomainId, new List<Guid>() { tattooingFarrowing.ChildBreedId.Value }, BreedPart.Standard);
                    bc.Merge(bcrBr);
                    // A successful load with no rows means the id is unknown, so the error is
                    // attached to ChildBreedId. The else branch is also taken when the load itself
                    // failed, and then bc already carries that failure.
                    if (bcrBr.IsSuccess && bcrBr.Value.IsNullOrEmpty())
                    {
                        bc.AddError(()=>tattooingFarrowing.ChildBreedId,BusinessErrorKindsCore.InputTattooingFarrowing.ChildBreedIdInvalid,"Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.ChildBreedIdInvalid");
                    }
                    else
                    {
                        // Loads the cross breeds defined for the production unit, which are
                        // searched below by child, father and mother breed.
                        BusinessResult<List<Lists.CrossBreed>> crossBreeds = CrossBreedDal.LoadCrossBreeds(ServiceContext.Current.DomainId, productionUnitId, false);
                        bc.Merge(crossBreeds);
                        if (crossBreeds.IsSuccess &&
                            crossBreeds.Value.IsNotNullOrEmpty())
                        {
                            // The father breed is derived by the rule from BoarBreedId and the
                            // four boar breed ids.
                            Guid? fatherBreedId = TattooingFarrowingRule.GetFatherBreedId(tattooingFarrowing.BoarBreedId,
                                                                         tattooingFarrowing.BreedIdBoar1,
                                                                         tattooingFarrowing.BreedIdBoar2,
                                                                         tattooingFarrowing.BreedIdBoar3,
                                                                         tattooingFarrowing.BreedIdBoar4);
                            
                            // The sow's own breed is used as the mother breed of the cross.
                            BusinessResult<List<Breeder>> brSow = BreederDAL.LoadBreeders(
                                ServiceContext.Current.DomainId,
                                new List<Guid>() {tattooingFarrowing.SowId});
                            bc.Merge(brSow);
                            if (brSow.IsSuccess && brSow.Value.IsNotNullOrEmpty())
                            {
                                // A cross matches only when all three breeds are equal. If several
                                // match, the first in list order wins.
                                currentCrossedBreed = crossBreeds.Value.FirstOrDefault(
                                    item =>
                                    GuidHelper.IsEqual(item.ChildBreedId, tattooingFarrowing.ChildBreedId)
                                    && GuidHelper.IsEqual(item.FatherBreedId, fatherBreedId)
                                    && GuidHelper.IsEqual(item.MotherBreedId, brSow.Value[0].BreedId));
                            }
                        }
                    }
                }
                //contrôle de saisie
                if (bc.IsSuccess)
                {
                    // Reloads the stored farrowing by BreedingEventId so the stored tattoos can be
                    // compared with the submitted ones.
                    BusinessResult<TattooingFarrowing> bcrTC = LoadTattooingFarrowing(specificationId, farmId, productionUnitId, tattooingFarrowing.BreedingEventId);
                    bc.Merge(bcrTC);
                    if (bcrTC.IsSuccess && bcrTC.Value != null)
                    {
                        // Skips the removal check when nothing is stored yet. Null counts are read
                        // as 0, so females 3 and males null gives 3, and the check runs.
                        if (bcrTC.Value.FemalesTattooingNumber.GetValueOrDefault() + bcrTC.Value.MalesTattooingNumber.GetValueOrDefault() > 0)
                        {
                            // A stored tattoo whose Id appears in neither submitted list counts as
                            // removed. Both lists are searched, so a tattoo moved between sexes is
                            // not treated as deleted.
                            foreach (var tattoo in bcrTC.Value.FemalesTattooings)
                            {
                                if (!tattooingFarrowing.FemalesTattooings.Any(item => GuidHelper.IsEqual(item.Id, tattoo.Id))
                                    && !tattooingFarrowing.MalesTattooings.Any(item => GuidHelper.IsEqual(item.Id, tattoo.Id)))
                                {
                                    // The && binds before the ||, so removal is refused when the
                                    // tattoo is sold with a DeliveryId, or when it is a renewal. A
                                    // tattoo marked sold but with no DeliveryId can still be
                                    // deleted.
                                    if (tattoo.IsSold && !GuidHelper.IsNullOrEmpty(tattoo.DeliveryId) 
                                        || tattoo.IsRenewal )
                                    {
                                        // The refused tattoo's number goes into the message. The
                                        // loop continues, so every refused tattoo gets its own
                                        // error.
                                        bc.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.NoDelete, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.NoDelete",tattoo.TattooingNo);
                                    }
                                    else
                                    {
                                        lstTattoingIdToDelete.Add(tattoo.Id);
                                    }
                                }
                            }

                            // Same removal rule applied to the stored male tattoos.
                            foreach (var tattoo in bcrTC.Value.MalesTattooings)
                            {
                                if (!tattooingFarrowing.FemalesTattooings.Any(item => GuidHelper.IsEqual(item.Id, tattoo.Id))
                                    && !tattooingFarrowing.MalesTattooings.Any(item => GuidHelper.IsEqual(item.Id, tattoo.Id)))
                                {
                                    if (tattoo.IsSold && !GuidHelper.IsNullOrEmpty(tattoo.DeliveryId) 
                                        || tattoo.IsRenewal)
                                    {
                                        bc.AddError(BusinessErrorKindsCore.InputTattooingFarrowing.NoDelete, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.NoDelete",tattoo.TattooingNo);
                                    }
                                    else
                                    {
                                        lstTattoingIdToDelete.Add(tattoo.Id);
                                    }
                                }
                            }
                        }
                    }
                }

                //Récupération du site à partir des tatouages
                if (bc.IsSuccess)
                {
                    // The production unit provides SiteNumber for the rule check. If the load
                    // succeeds but returns null, the rule check is skipped.
                    BusinessResult<Lanlavik.Porc.Core.Company.ProductionUnit> bcrSite = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, productionUnitId, ProductionUnitPart.None);
                    bc.Merge(bcrSite);
                    if (bc.IsSuccess && bcrSite.Value != null)
                    {
                        // Runs the farrowing rules with the preference values loaded above and the
                        // cross resolved earlier. The literal false is passed through as is.
                        bc.Merge(TattooingFarrowingRule.CheckTattooingFarrowing(preferenceInputProductionUnit.IsTattooingWithoutCrossBreed, tattooingFarrowing, currentCrossedBreed, preferenceLimit.TattooingTeatsNumberMin, preferenceLimit.TattooingTeatsNumberMax, preferenceInputFarm.IdentificationKind, false, bcrSite.Value.SiteNumber));
                    }
                }


                if (bc.IsSuccess)
                {
                    // Format and uniqueness checks on every submitted number. These run only after
                    // the farrowing-level rules have passed.
                    bc.Merge(CheckTattooed(farmId, productionUnitId, tattooingFarrowing, preferenceInputFarm.IsInputSpecificNo, preferenceInputFarm.IdentificationKind));
                }

                //suppression des tattoo remarques
                if (bc.IsSuccess && (lstTattoingIdToDelete.IsNotNullOrEmpty()))
                {
                    // Deletes the remark values attached to removed tattoos before the farrowing
                    // update writes the new tattoo lists.
                    bc.Merge(RemarkDal.DeleteRemarkValues(ServiceContext.Current.DomainId,
                                                            RemarkConceptKind.Tattooing,
                                                            lstTattoingIdToDelete));
                }
                if (bc.IsSuccess)
                {
                    // Writes the farrowing. This runs only when every earlier check succeeded.
                    bc.Merge(TattooingDal.UpdateTattooingFarrowing(ServiceContext.Current.DomainId, farmId, tattooingFarrowing));
                }

                if (bc.IsSuccess)
                {
                    // The session is completed only when the update and the remark deletion both
                    // succeeded.
                    sessionAccess.Complete();
                }
            }
            return bc;
        }

        /// <summary>
        /// Returns format violations and uniqueness errors for every female and male entry. Errors
        /// are attached to the offending entry's property so they can be shown on that field.
        /// </summary>
        private static BusinessResult CheckTattooed(Guid farmId, Guid productionunitId, TattooingFarrowing tattooingFarrowinginput, bool isInputSpecificNo, IdentificationKind identificationKind)
        {
            BusinessResult bc = new BusinessResult();
            //Appliquer mask sur les numeros saisie            
            var allTattoo = tattooingFarrowinginput.FemalesTattooings.Union(tattooingFarrowinginput.MalesTattooings);
            if (tattooingFarrowinginput.FemalesTattooings.IsNotNullOrEmpty())
            {
                for (int i = 0; i < tattooingFarrowinginput.FemalesTattooings.Count; i++)
                {
                    // For visual identification, a number of length FrenchAdditionalNoLength is
                    // controlled without its first FrenchAdditionalNoSiteNumberLength +
                    // FrenchAdditionalNoYearLength characters. Any other length is controlled in
                    // full.
                    if (identificationKind == IdentificationKind.Visual && tattooingFarrowinginput.FemalesTattooings[i].TattooingNo.Length == Constants.FrenchAdditionalNoLength)
                    {
                        //on est à 15 chiffre, il faut recadrer à 10 chiffres avant le masque (sur la saisie ID Electronique)
                        bc.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => tattooingFarrowinginput.FemalesTattooings[i].TattooingNo, CrossBreedRule.TattooNumberControl(tattooingFarrowinginput.FemalesTattooings[i].TattooingNo.Substring(Constants.FrenchAdditionalNoSiteNumberLength + Constants.FrenchAdditionalNoYearLength), identificationKind, true, "")));
                    }
                    else
                    {
                        // The third argument is true for TattooingNo and false for SpecificNo, so
                        // the two number kinds are controlled differently by TattooNumberControl.
                        bc.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => tattooingFarrowinginput.FemalesTattooings[i].TattooingNo, CrossBreedRule.TattooNumberControl(tattooingFarrowinginput.FemalesTattooings[i].TattooingNo, identificationKind, true, "")));
                    }
                    if (tattooingFarrowinginput.FemalesTattooings[i].SpecificNo.IsNotNullOrEmpty())
                    {
                        // A specific number is optional, so it is controlled only when one was
                        // entered.
                        bc.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => tattooingFarrowinginput.FemalesTattooings[i].SpecificNo, CrossBreedRule.TattooNumberControl(tattooingFarrowinginput.FemalesTattooings[i].SpecificNo, identificationKind, false, "")));
                    }
                }
            }
            // Same format checks for the male entries.
            if (tattooingFarrowinginput.MalesTattooings.IsNotNullOrEmpty())
            {
                for (int i = 0; i < tattooingFarrowinginput.MalesTattooings.Count; i++)
                {
                    if (identificationKind == IdentificationKind.Visual && tattooingFarrowinginput.MalesTattooings[i].TattooingNo.Length == Constants.FrenchAdditionalNoLength)
                    {
                        //on est à 15 chiffre, il faut recadrer à 10 chiffres avant le masque (sur la saisie ID Electronique)
                        bc.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => tattooingFarrowinginput.MalesTattooings[i].TattooingNo, CrossBreedRule.TattooNumberControl(tattooingFarrowinginput.MalesTattooings[i].TattooingNo.Substring(Constants.FrenchAdditionalNoSiteNumberLength + Constants.FrenchAdditionalNoYearLength), identificationKind, true, "")));
                    }
                    else
                    {
                        bc.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => tattooingFarrowinginput.MalesTattooings[i].TattooingNo, CrossBreedRule.TattooNumberControl(tattooingFarrowinginput.MalesTattooings[i].TattooingNo, identificationKind, true, "")));
                    }
                    if (tattooingFarrowinginput.MalesTattooings[i].SpecificNo.IsNotNullOrEmpty())
                    {
                        bc.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => tattooingFarrowinginput.MalesTattooings[i].SpecificNo, CrossBreedRule.TattooNumberControl(tattooingFarrowinginput.MalesTattooings[i].SpecificNo, identificationKind, false, "")));
                    }
                }
            }

            //on vérifie que les identifiants ne sont pas déja utilisés (chaque ID doit être  unique dans l'
            BusinessResult<List<Guid>> bcrExisitingTattooingNo = TattooingDal.ExistTattooingNos(ServiceContext.Current.DomainId, farmId, allTattoo);
            // The existence queries run even when format errors were already merged. They return
            // entry ids, which are matched against each entry's Id below.
            bc.Merge(bcrExisitingTattooingNo);

            // Ear tags are checked for duplicates within the production unit, while tattoo and
            // specific numbers are checked within the farm.
            BusinessResult<List<Guid>> bcrExisitingEarTagNo = TattooingDal.ExistEarTagNos(ServiceContext.Current.DomainId, productionunitId, allTattoo);
            bc.Merge(bcrExisitingEarTagNo);            

            // Defaults to an empty list so the count sum below also works when specific numbers
            // are not checked.
            BusinessResult<List<Guid>> bcrExisitingSpecificNo = new BusinessResult<List<Guid>>{Value = new List<Guid>()};
            if (isInputSpecificNo)
            {
                bcrExisitingSpecificNo = TattooingDal.ExistSpecificNos(ServiceContext.Current.DomainId, farmId, allTattoo);
                bc.Merge(bcrExisitingSpecificNo);
            }

            //on génére les messages d'erreurs
            if (bc.IsSuccess && (bcrExisitingTattooingNo.Value.Count + bcrExisitingEarTagNo.Value.Count + bcrExisitingSpecificNo.Value.Count > 0))
            {
                // Runs only when at least one duplicate was found. One entry can collect up to
                // three errors: tattoo number, ear tag and specific number.
                for (int i = 0; i < tattooingFarrowinginput.FemalesTattooings.Count; i++)
                {
                    if (bcrExisitingTattooingNo.Value.Any(item => GuidHelper.IsEqual(item, tattooingFarrowinginput.FemalesTattooings[i].Id)))
                    {
                        bc.AddError(() => tattooingFarrowinginput.FemalesTattooings[i].TattooingNo, BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNoErrors");
                    }
                    if (bcrExisitingEarTagNo.Value.Any(item => GuidHelper.IsEqual(item, tattooingFarrowinginput.FemalesTattooings[i].Id)))
                    {
                        bc.AddError(() => tattooingFarrowinginput.FemalesTattooings[i].EarTagNo, BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.EarTagNoErrors");
                    }
                    if (bcrExisitingSpecificNo.Value.Any(item => GuidHelper.IsEqual(item, tattooingFarrowinginput.FemalesTattooings[i].Id)))
                    {
                        bc.AddError(() => tattooingFarrowinginput.FemalesTattooings[i].SpecificNo, BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.SpecificNoErrors");
                    }
                }
                // Same duplicate reporting for the male entries.
                for (int i = 0; i < tattooingFarrowinginput.MalesTattooings.Count; i++)
                {
                    if (bcrExisitingTattooingNo.Value.Any(item => GuidHelper.IsEqual(item, tattooingFarrowinginput.MalesTattooings[i].Id)))
                    {
                        bc.AddError(() => tattooingFarrowinginput.MalesTattooings[i].TattooingNo, BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.TattooingNoErrors");
                    }
                    if (bcrExisitingEarTagNo.Value.Any(item => GuidHelper.IsEqual(item, tattooingFarrowinginput.MalesTattooings[i].Id)))
                    {
                        bc.AddError(() => tattooingFarrowinginput.MalesTattooings[i].EarTagNo, BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.EarTagNoErrors");
                    }
                    if (bcrExisitingSpecificNo.Value.Any(item => GuidHelper.IsEqual(item, tattooingFarrowinginput.MalesTattooings[i].Id)))
                    {
                        bc.AddError(() => tattooingFarrowinginput.MalesTattooings[i].SpecificNo, BusinessErrorKindsCore.InputTattooingFarrowing.NumeroErrors, "Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.SpecificNoErrors");
                    }
                }
            }
            return bc;
        }

        #endregion

        #region DeleteTattooingFarrowings

        /// <summary>
        /// A null list throws, while an empty list returns an empty successful result without any
        /// query. The returned Value holds the breeding event ids that could not be deleted.
        /// </summary>
        public BusinessResult<List<Guid>> DeleteTattooingFarrowings(int specificationId, Guid farmId, Guid productionUnitId, List<Guid> breedingEventIds)
        {
            if (breedingEventIds == null)
            {
                throw new ArgumentNullException("breedingEventIds");
            }
            BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>> { Value = new List<Guid>() };
            if (!breedingEventIds.IsNullOrEmpty())
            {
                //contrôle de validité des truies selectionnées
                BusinessResult<List<Guid>> bcrCKEF = TattooingDal.CheckDeleteTattooingFarrowings(ServiceContext.Current.DomainId, breedingEventIds);
                br.Merge(bcrCKEF);
                // The ids rejected by the check become the method's return value, so the caller
                // can report which farrowings were kept.
                br.Value.AddRange(bcrCKEF.Value);
                if (br.IsSuccess)
                {
                    //on supprime les tatouages valides
                    List<Guid> lstTattooingFarrowingIdsToDelete = breedingEventIds.Where(item => !br.Value.Any(error => GuidHelper.IsEqual(error, item))).ToList();
                    if (!lstTattooingFarrowingIdsToDelete.IsNullOrEmpty())
                    {
                        br.Merge(TattooingDal.DeleteTattooingFarrowings(ServiceContext.Current.DomainId, lstTattooingFarrowingIdsToDelete));
                    }
                }
            }
            return br;
        }

        #endregion

        #region LoadLastTattooing

        /// <summary>
        /// Computes the last tattoo and specific numbers for a cross breed from its masks and
        /// ranges. The masks are converted according to the production unit's genetic preference,
        /// and the year is used only for visual identification.
        /// </summary>
        public BusinessResult<List<LastTattooing>> LoadLastTattooing(int specificationId, Guid productionUnitId, int farrowingYear, Guid crossBreedId, Guid? farrowingId,IdentificationKind identificationKind)
        {
            // Starts with two empty LastTattooing entries, which are returned as is when the cross
            // breed is not found.
            BusinessResult<List<LastTattooing>> bcr = new BusinessResult<List<LastTattooing>> { Value = new List<LastTattooing> { new LastTattooing(), new LastTattooing() } };
            // Stays a default instance if the preference load fails, but bcr is then failed, so
            // the DAL call below is skipped.
            PreferenceGeneticProductionUnit pgpu = new PreferenceGeneticProductionUnit();
            PreferenceService preferenceService = new PreferenceService();

            if (bcr.IsSuccess)
            {
                BusinessResult<PreferenceGeneticProductionUnit> bcrPGPU = preferenceService.LoadPreferenceGeneticProductionUnit(specificationId, productionUnitId);
                bcr.Merge(bcrPGPU);
                if (bcr.IsSuccess)
                {
                    pgpu = bcrPGPU.Value;
                }
            }
            // The cross breed is loaded even after a preference failure. Its errors are merged
            // into the same result.
            BusinessResult<CrossBreed> bcrCB = CrossBreedDal.LoadCrossBreed(ServiceContext.Current.DomainId, crossBreedId, false);
            bcr.Merge(bcrCB);
            CrossBreed crossedBreed = bcrCB.Value;
            if (bcr.IsSuccess && crossedBreed != null)
            {
                // bcr is replaced rather than merged. The year is passed only when the cross
                // increments on each new year and identification is visual. With both true and
                // farrowingYear 2, 2 is passed, and otherwise null. Both masks are converted with
                // the inverse of IsInputTattooingMaskIncrementOrder.
                bcr = TattooingDal.LoadLastTattooing(
                          ServiceContext.Current.DomainId
                          ,
                          productionUnitId
                          ,
                          farrowingId
                          ,
                          (crossedBreed.TattooingNewYearIncrement && identificationKind == IdentificationKind.Visual) ? farrowingYear : (int?)null
                          ,
                          CrossBreedRule.BaseIncrementMaskToVisualIncrementMask(
                          crossedBreed.TattooingMask, !pgpu.IsInputTattooingMaskIncrementOrder)
                          ,
                          crossedBreed.FirstTattooing
                          ,
                          crossedBreed.LastTattooing
                          ,
                          CrossBreedRule.BaseIncrementMaskToVisualIncrementMask(crossedBreed.SpecificNumberMask, !pgpu.IsInputTattooingMaskIncrementOrder)
                          ,
                          crossedBreed.FirstSpecificNumber
                          ,
                          crossedBreed.LastSpecificNumber
                          ,
                          identificationKind);
            }
            // Either the DAL result or the two default entries, together with any errors merged
            // before the DAL call.
            return bcr;
        }

        #endregion

        #endregion
    }
}
