/*
 * Saves an edited sow identity in one call: the farm-level identity (breed, birth third, parents,
 * career remarks) and the identity in one production unit (register and ear tag numbers,
 * localization, sows groups, entry, and either an output or a transfer to another unit). An output
 * or transfer sent without an event date is treated as absent. Preferences, the farm's production
 * units and the stored sow sheet are loaded first. The input is then checked against the stored
 * sheet and the database, a parity is derived, and the writes run in a fixed order inside one data
 * access session. After the session, the sow is reloaded and a career integrity pass runs on it. A
 * single BusinessResult carries every error, and each step is gated on its IsSuccess.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Reporting;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;



namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    public partial class SowSheetService : ServiceBase, ISowSheetService
    {
        /// <summary>
        /// Modifier l'identification de la truie.
        /// </summary>
        /// <param name="specificationId">Identifiant de la conduite.</param>
        /// <param name="farmId">Identifiant de l'élevage.</param>
        /// <param name="sowId">Identifiant de la truie.</param>
        /// <param name="farmIdentity">Indentification (à l'élevage).</param>
        /// <param name="productionUnitIdentity">Indentification (à l'atelier).</param>
        /// <returns>Result.</returns>
        public BusinessResult<SowSheet> SaveIdentity(int specificationId, Guid farmId, Guid sowId, SowSheetFarmIdentity farmIdentity, SowSheetProductionUnitIdentity productionUnitIdentity)
        {
            // Shared accumulator for the whole method. Every sub-result is merged into it, and
            // nearly every later step first tests result.IsSuccess, so once a merged step has
            // failed the remaining steps are skipped.
            BusinessResult<SowSheet> result = new BusinessResult<SowSheet>();

            // The domain comes from the ambient service context, not from a parameter. Every DAL
            // call below is scoped to it, except the localization load, which reads
            // ServiceContext.Current.DomainId again directly.
            int domainId = ServiceContext.Current.DomainId;
            SowSheet dataBaseSowSheet = null ;
            PreferenceLimit specificationPreferenceLimit = null ;
            PreferenceInputFarm specificationPreferenceInputFarm = null ;
            PreferenceAverageValue specificationPreferenceAverageValue = null ;
            PreferenceTargetAlert specificationPreferenceTargetAlert = null ;
            PreferenceInputProductionUnit specificationPreferenceInputProductionUnit = null ;
            // Starts as an empty list rather than null. If the load fails or returns no entry for
            // this farm, the destination lookup on TransferOutput still works and reports an
            // unknown destination instead of throwing.
            List<ProductionUnit> farmProductionUnits = new List<ProductionUnit>();
            // Stays null unless a birth third id is given and the load finds it. A missing third
            // adds no error here; the null is simply passed on to BreederRule.CheckMother.
            Lanlavik.Porc.Core.Thirds.Third birthThird = null;


            // An output whose EventDate is null is dropped before anything else runs. Validation
            // and the output/transfer transition logic then see it as "no output", so sending a
            // dateless output is how a caller asks for a stored output to be removed.
            if (productionUnitIdentity.Output != null)
            {
                if (productionUnitIdentity.Output.EventDate == null)
                {
                    productionUnitIdentity.Output = null;
                }
            }

            // Same normalisation for the transfer output. A dateless transfer becomes null, so a
            // stored transfer is treated as one to delete, subject to the later checks on events
            // and treatments recorded after it.
            if (productionUnitIdentity.TransferOutput != null)
            {
                if (productionUnitIdentity.TransferOutput.EventDate == null)
                {
                    productionUnitIdentity.TransferOutput = null;
                }
            }

            // From here on, every load, check and write shares this session, and it is completed
            // only at the end when result is still successful. The reload and the career integrity
            // check run after the using block, outside it.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                PreferenceService preferenceService = new PreferenceService();

                // Five preference sets are loaded in sequence for the specification, farm and
                // production unit. Each later load runs only if the earlier ones succeeded. All
                // five are passed together to SowSheetRule.CheckIdentity, and the breeding limit
                // is also used by the parent checks and the integrity pass.
                BusinessResult<PreferenceLimit> specificationPreferenceLimitResult = preferenceService.LoadPreferenceBreedingLimit(specificationId);

                result.Merge(specificationPreferenceLimitResult);

                if (result.IsSuccess)
                {
                    specificationPreferenceLimit = specificationPreferenceLimitResult.Value;
                }

                if (result.IsSuccess)
                {
                    BusinessResult<PreferenceInputProductionUnit> specificationPreferenceInputProductionUnitResult = preferenceService.LoadPreferenceInputProductionUnit(specificationId, farmId, productionUnitIdentity.ProductionUnitId);

                    result.Merge(specificationPreferenceInputProductionUnitResult);

                    if (result.IsSuccess)
                    {
                        specificationPreferenceInputProductionUnit = specificationPreferenceInputProductionUnitResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    BusinessResult<PreferenceInputFarm> specificationPreferenceInputFarmResult = preferenceService.LoadPreferenceInputFarm(specificationId, farmId);

                    result.Merge(specificationPreferenceInputFarmResult);

                    if (result.IsSuccess)
                    {
                        specificationPreferenceInputFarm = specificationPreferenceInputFarmResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    BusinessResult<PreferenceAverageValue> specificationPreferenceAverageValueResult = preferenceService.LoadPreferenceAverageValue(specificationId, productionUnitIdentity.ProductionUnitId);

                    result.Merge(specificationPreferenceAverageValueResult);

                    if (result.IsSuccess)
                    {
                        specificationPreferenceAverageValue = specificationPreferenceAverageValueResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    BusinessResult<PreferenceTargetAlert> specificationTargetAlertResult = preferenceService.LoadPreferenceBreedingTargetAlert(specificationId, productionUnitIdentity.ProductionUnitId);

                    result.Merge(specificationTargetAlertResult);

                    if (result.IsSuccess)
                    {
                        specificationPreferenceTargetAlert = specificationTargetAlertResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    // Loads the production units of this one farm, keyed by farm id. The list is
                    // used to check a transfer destination and is passed to CheckMother.
                    BusinessResult<Dictionary<Guid, List<ProductionUnit>>> farmProductionUnitsResult = ProductionUnitDal.LoadProductionUnits(domainId, new List<Guid>() { farmId }, ProductionUnitPart.None);

                    result.Merge(farmProductionUnitsResult);

                    // Reads the entry only when the dictionary is not null or empty and actually
                    // contains this farm. Otherwise farmProductionUnits keeps its empty list.
                    if (result.IsSuccess && !farmProductionUnitsResult.Value.IsNullOrEmpty() && farmProductionUnitsResult.Value.ContainsKey(farmId))
                    {
                        farmProductionUnits = farmProductionUnitsResult.Value[farmId];
                    }
                }

                if (result.IsSuccess)
                {
                    // The stored sheet is the reference for every "has it changed" comparison
                    // below. A null value with a successful load is reported as SowUnknown, so
                    // inside any later result.IsSuccess block dataBaseSowSheet is non-null.
                    BusinessResult<SowSheet> dataBaseSowResult = LoadSowSheet(farmId, sowId);

                    result.Merge(dataBaseSowResult);

                    if (result.IsSuccess)
                    {
                        if (dataBaseSowResult.Value != null)
                        {
                            dataBaseSowSheet = dataBaseSowResult.Value;
                        }
                        else
                        {
                            result.AddError(BusinessErrorKindsCore.SowSheet.SowUnknown, "Core.Breeding.SowSheets.Errors.SowUnknown");
                        }
                    }
                }

                // The stored identity for the same production unit as the input. It stays null if
                // the sow is unknown or has no identity in that unit. That case is tolerated by
                // the guarded checks below and then turned into a SowUnknown error before any
                // write.
                SowSheetProductionUnitIdentity dataBaseProductionUnitIdentity = null;

                if (dataBaseSowSheet != null)
                {
                    dataBaseProductionUnitIdentity = dataBaseSowSheet.ProductionUnitIdentities.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitIdentity.ProductionUnitId));
                }

                // Applies the same dateless-output rule to the stored identity. Input and stored
                // state must follow one convention, or the transition logic would see a stored
                // output that the input side could never match.
                if ((dataBaseProductionUnitIdentity != null) && (dataBaseProductionUnitIdentity.Output != null))
                {
                    if (dataBaseProductionUnitIdentity.Output.EventDate == null)
                    {
                        dataBaseProductionUnitIdentity.Output = null;
                    }
                }

                if ((dataBaseProductionUnitIdentity != null) && (dataBaseProductionUnitIdentity.TransferOutput != null))
                {
                    if (dataBaseProductionUnitIdentity.TransferOutput.EventDate == null)
                    {
                        dataBaseProductionUnitIdentity.TransferOutput = null;
                    }
                }

                // These rules get both the new identities and the stored sheet, together with all
                // five preference sets, so they can check the input against values already
                // recorded.
                if (result.IsSuccess)
                {
                    // Règles de validation propres à l'identification.
                    result.Merge(SowSheetRule.CheckIdentity(farmIdentity, productionUnitIdentity, dataBaseSowSheet, specificationPreferenceLimit, specificationPreferenceInputFarm, specificationPreferenceInputProductionUnit, specificationPreferenceAverageValue, specificationPreferenceTargetAlert));
                }

                if (result.IsSuccess)
                {
                    // Breed existence is checked only when a breed is given. ExistBreeds returns
                    // the ids that exist, so the error is raised when the requested id is not
                    // among them.
                    if (!farmIdentity.BreedId.IsNullOrEmpty())
                    {
                        BusinessResult<List<Guid>> breedExistsResult = BreedDal.ExistBreeds(domainId, new List<Guid>() { (Guid)farmIdentity.BreedId });

                        result.Merge(breedExistsResult);

                        if (result.IsSuccess)
                        {
                            if (!breedExistsResult.Value.Contains((Guid)farmIdentity.BreedId))
                            {
                                result.AddError(() => farmIdentity.BreedId, BusinessErrorKindsCore.SowSheet.BreedUnknown, "Core.Breeding.SowSheets.Errors.BreedUnknown");
                            }
                        }
                    }

                    // Every requested sows group must exist. Existence is judged by count: for
                    // example, 3 ids sent and 2 returned raises SowsGroupUnknown on the whole
                    // list, without naming which id is missing.
                    if (!productionUnitIdentity.SowsGroupIds.IsNullOrEmpty())
                    {
                        BusinessResult<List<Guid>> sowGroupExistsResult = SowsGroupDal.ExistSowsGroups(domainId, productionUnitIdentity.SowsGroupIds);

                        result.Merge(sowGroupExistsResult);

                        if (result.IsSuccess && sowGroupExistsResult.Value.Count != productionUnitIdentity.SowsGroupIds.Count)
                        {
                            result.AddError(() => productionUnitIdentity.SowsGroupIds, BusinessErrorKindsCore.SowSheet.SowsGroupUnknown, "Core.Breeding.SowSheets.Errors.SowsGroupUnknown");
                        }
                    }

                    // The checks inside this validation block test each lookup's own IsSuccess
                    // rather than result.IsSuccess. Several reference errors can therefore be
                    // reported together in one response instead of stopping at the first.
                    if (productionUnitIdentity.Output != null)
                    {
                        if (!productionUnitIdentity.Output.CullingCauseId.IsNullOrEmpty())
                        {
                            BusinessResult<CullingCause> cullingCauseResult = CullingCauseDal.LoadCullingCause(domainId, (Guid)productionUnitIdentity.Output.CullingCauseId, CullingCausePart.None);

                            result.Merge(cullingCauseResult);

                            // A culling cause on the output must exist and be flagged
                            // IsUsedForSow. The null case is tested first, so the flag is read
                            // only on a loaded cause.
                            if (cullingCauseResult.IsSuccess && cullingCauseResult.Value == null)
                            {
                                result.AddError(() => productionUnitIdentity.Output.CullingCauseId, BusinessErrorKindsCore.SowSheet.CullingCauseUnknown, "Core.Breeding.SowSheets.Errors.CullingCauseUnknown");
                            }
                            else if (cullingCauseResult.IsSuccess && !cullingCauseResult.Value.IsUsedForSow)
                            {
                                result.AddError(() => productionUnitIdentity.Output.CullingCauseId, BusinessErrorKindsCore.SowSheet.CullingCauseInvalid, "Core.Breeding.SowSheets.Errors.CullingCauseNotForSow");
                            }
                        }

                        // The recipient third is looked up by id, and it is an error only if the
                        // successful load does not return a third with that exact id.
                        if (!productionUnitIdentity.Output.RecipientThirdId.IsNullOrEmpty())
                        {
                            BusinessResult<List<Third>> thirdResult = ThirdDAL.LoadThirds(domainId, new List<Guid>() { (Guid)productionUnitIdentity.Output.RecipientThirdId }, ThirdPart.None);

                            result.Merge(thirdResult);

                            if (thirdResult.IsSuccess && !thirdResult.Value.Any(item => item.Id.IsEqual((Guid)productionUnitIdentity.Output.RecipientThirdId)))
                            {
                                result.AddError(() => productionUnitIdentity.Output.RecipientThirdId, BusinessErrorKindsCore.SowSheet.ThirdUnknown, "Core.Breeding.SowSheets.Errors.RecipientThirdUnknown");
                            }
                        }
                    }

                    // The transfer destination must be one of this farm's production units, and
                    // that unit's activities must include Breeding. A unit of another farm fails
                    // as unknown because only this farm's list is searched.
                    if (productionUnitIdentity.TransferOutput != null)
                    {
                        ProductionUnit destinationProductionUnit = farmProductionUnits.FirstOrDefault(item => item.Id.IsEqual(productionUnitIdentity.TransferOutput.DestinationProductionUnitId));

                        if (destinationProductionUnit == null)
                        {
                            result.AddError(() => productionUnitIdentity.TransferOutput.DestinationProductionUnitId, BusinessErrorKindsCore.SowSheet.ProductionUnitUnknown, "Core.Breeding.SowSheets.Errors.DestinationProductionUnitUnknown");
                        }
                        else if (!(destinationProductionUnit.Activities.Contains(ProductionUnitActivity.Breeding)))
                        {
                            result.AddError(() => productionUnitIdentity.TransferOutput.DestinationProductionUnitId, BusinessErrorKindsCore.SowSheet.ProductionUnitInvalid, "Core.Breeding.SowSheets.Errors.DestinationProductionUnitInvalid");
                        }
                    }

                    // The birth third is loaded so CheckMother can use it. Only the first returned
                    // third is kept, and an id that finds nothing leaves birthThird null without
                    // any error.
                    if (!farmIdentity.BirthThirdId.IsNullOrEmpty())
                    {
                        BusinessResult<List<Third>> thirdResult = ThirdDAL.LoadThirds(domainId, new List<Guid>() { (Guid)farmIdentity.BirthThirdId }, ThirdPart.None);

                        result.Merge(thirdResult);

                        if (thirdResult.IsSuccess && !thirdResult.Value.IsNullOrEmpty())
                        {
                            birthThird = thirdResult.Value[0];
                        }
                    }
                }

                // Localisation.
                if (result.IsSuccess)
                {
                    // The localization is checked only when one is given, the stored identity
                    // exists, and it differs from the stored one. Keeping the same place is never
                    // re-checked for occupancy.
                    if ((!productionUnitIdentity.LocalizationId.IsNullOrEmpty()) && (dataBaseProductionUnitIdentity != null) && (!dataBaseProductionUnitIdentity.LocalizationId.IsEqual(productionUnitIdentity.LocalizationId)))
                    {
                        BusinessResult<List<Localization>> localizationResult = LocalizationDal.LoadLocalizations(ServiceContext.Current.DomainId, new List<Guid>() { (Guid)productionUnitIdentity.LocalizationId });

                        result.Merge(localizationResult);

                        // Besides the existence test, the loaded list feeds the occupancy check,
                        // so an unknown id stops the occupancy step through result.IsSuccess.
                        if (result.IsSuccess && !localizationResult.Value.Exists(item => item.Id.IsEqual((Guid)productionUnitIdentity.LocalizationId)))
                        {
                            result.AddError(() => productionUnitIdentity.LocalizationId, BusinessErrorKindsCore.Localization.CodeUnknown, "Core.Common.Localizations.Messages.LocalizationUnknown");
                        }

                        if (result.IsSuccess)
                        {
                            // The returned dictionary is read as localization id mapped to the
                            // breeders found there. A localization with no entry counts as free.
                            BusinessResult<Dictionary<Guid, List<Lanlavik.Porc.Core.Breeding.ProductionUnitBreeder>>> localizationBreedersResult = LocalizationService.CheckMonoPlaceLocalizations(localizationResult.Value);

                            result.Merge(localizationBreedersResult);

                            if (result.IsSuccess)
                            {
                                if (localizationBreedersResult.Value.ContainsKey((Guid)productionUnitIdentity.LocalizationId))
                                {
                                    // The place counts as occupied only if some breeder other than
                                    // this sow is listed there, so a sow already sitting in the
                                    // place does not block itself. The message carries the
                                    // register number of the first listed breeder.
                                    if (localizationBreedersResult.Value[(Guid)productionUnitIdentity.LocalizationId].Exists(item => !item.Id.IsEqual(sowId)))
                                    {
                                        result.AddError(() => productionUnitIdentity.LocalizationId, BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", localizationBreedersResult.Value[(Guid)productionUnitIdentity.LocalizationId][0].RegisterNo);
                                    }
                                }
                            }
                        }
                    }

                    // On recontrôle l'unicité du numéro d'entrée uniquement si il a été modifié.
                    if ((dataBaseProductionUnitIdentity != null) && (dataBaseProductionUnitIdentity.RegisterNo != productionUnitIdentity.RegisterNo))
                    {
                        // Uniqueness is scoped to the production unit. The number is looked up and
                        // the matching RegisterNoUse, if any, decides the outcome.
                        BusinessResult<List<RegisterNoUse>> existRegisterNoResult = BreederDAL.ExistRegisterNos(domainId, productionUnitIdentity.ProductionUnitId, new List<string>() { productionUnitIdentity.RegisterNo });

                        result.Merge(existRegisterNoResult);

                        // This tests the lookup's own success, so the register number check runs
                        // even if a localization error was added just above.
                        if (existRegisterNoResult.IsSuccess)
                        {
                            RegisterNoUse registerNoUse = existRegisterNoResult.Value.FirstOrDefault(item => item.RegisterNo == productionUnitIdentity.RegisterNo);

                            if ((registerNoUse != null) && (registerNoUse.IsRegisterNoUse))
                            {
                                // A number held by a breeder that has not left (no output date) is
                                // always rejected. A number held by one that has left is accepted
                                // only when HasConfirmRegisterNoUpdate is set. Example: the number
                                // belongs to a sow with an output date and confirmation is true,
                                // so the renumber branch runs. Without confirmation,
                                // RegisterNoExist is raised.
                                if ((registerNoUse.RegisterNoOutputDate == null) || (!productionUnitIdentity.HasConfirmRegisterNoUpdate))
                                {
                                    result.AddError(() => productionUnitIdentity.RegisterNo, BusinessErrorKindsCore.SowSheet.RegisterNoInvalid, "Core.Breeding.SowSheets.Errors.RegisterNoExist", productionUnitIdentity.RegisterNo);
                                }
                                else
                                {
                                    // Renumbering frees the number from its former holder in this
                                    // production unit so it can be given to this sow. It runs
                                    // within the shared session, so it takes effect only if the
                                    // session completes.
                                    result.Merge(BreederDAL.RenumberRegisterNos(domainId, productionUnitIdentity.ProductionUnitId, new List<string>() { productionUnitIdentity.RegisterNo }));
                                }
                            }
                        }
                    }

                    // On recontrôle l'unicité du numéro de tatouage uniquement si il a été modifié.
                    if ((dataBaseProductionUnitIdentity != null) && (!string.IsNullOrWhiteSpace(productionUnitIdentity.EarTagNo)) && (dataBaseProductionUnitIdentity.EarTagNo != productionUnitIdentity.EarTagNo))
                    {
                        // Ear tag uniqueness follows the register number pattern. A blank or
                        // whitespace ear tag is never checked, and a freed ear tag is deleted from
                        // the former holder rather than renumbered.
                        BusinessResult<List<EarTagNoUse>> existEarTagNoResult = BreederDAL.ExistEarTagNos(domainId, productionUnitIdentity.ProductionUnitId, new List<string>() { productionUnitIdentity.EarTagNo });

                        result.Merge(existEarTagNoResult);

                        if (existEarTagNoResult.IsSuccess)
                        {
                            EarTagNoUse earTagNoUse = existEarTagNoResult.Value.FirstOrDefault(item => item.EarTagNo == productionUnitIdentity.EarTagNo);

                            if ((earTagNoUse != null) && (earTagNoUse.IsEarTagNoUse))
                            {
                                // Rejects when the current holder has no output date, or when the
                                // caller did not confirm taking the ear tag over.
                                if ((earTagNoUse.EarTagNoOutputDate == null) || (!productionUnitIdentity.HasConfirmEarTagNoUpdate))
                                {
                                    result.AddError(() => productionUnitIdentity.EarTagNo, BusinessErrorKindsCore.SowSheet.EarTagNoInvalid, "Core.Breeding.SowSheets.Errors.EarTagNoExist", productionUnitIdentity.EarTagNo);
                                }
                                else
                                {
                                    result.Merge(BreederDAL.DeleteEarTagNos(domainId, productionUnitIdentity.ProductionUnitId, new List<string>() { productionUnitIdentity.EarTagNo }));
                                }
                            }
                        }
                    }

                    // A transfer's numbers belong to the destination unit, so they are checked
                    // there.
                    if (productionUnitIdentity.TransferOutput != null)
                    {
                        // Compares against the sow's stored identity in the destination unit. When
                        // the sow has none there yet, every number on the transfer is checked.
                        SowSheetProductionUnitIdentity destinationDataBaseProductionUnit = dataBaseSowSheet.ProductionUnitIdentities.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitIdentity.TransferOutput.DestinationProductionUnitId));

                        // The register number on the transfer is checked whenever the destination
                        // identity is missing or holds a different number, and the same
                        // confirmation rule applies using the transfer's own
                        // HasConfirmRegisterNoUpdate flag.
                        if ((destinationDataBaseProductionUnit == null) || (destinationDataBaseProductionUnit.RegisterNo != productionUnitIdentity.TransferOutput.RegisterNo))
                        {
                            BusinessResult<List<RegisterNoUse>> existRegisterNoResult = BreederDAL.ExistRegisterNos(domainId, productionUnitIdentity.TransferOutput.DestinationProductionUnitId, new List<string>() { productionUnitIdentity.TransferOutput.RegisterNo });

                            result.Merge(existRegisterNoResult);

                            if (existRegisterNoResult.IsSuccess)
                            {
                                RegisterNoUse registerNoUse = existRegisterNoResult.Value.FirstOrDefault(item => item.RegisterNo == productionUnitIdentity.TransferOutput.RegisterNo);

                                if ((registerNoUse != null) && (registerNoUse.IsRegisterNoUse))
                                {
                                    if ((registerNoUse.RegisterNoOutputDate == null) || (!productionUnitIdentity.TransferOutput.HasConfirmRegisterNoUpdate))
                                    {
                                        result.AddError(() => productionUnitIdentity.TransferOutput.RegisterNo, BusinessErrorKindsCore.SowSheet.RegisterNoInvalid, "Core.Breeding.SowSheets.Errors.RegisterNoExist", productionUnitIdentity.TransferOutput.RegisterNo);
                                    }
                                    else
                                    {
                                        result.Merge(BreederDAL.RenumberRegisterNos(domainId, productionUnitIdentity.TransferOutput.DestinationProductionUnitId, new List<string>() { productionUnitIdentity.TransferOutput.RegisterNo }));
                                    }
                                }
                            }
                        }

                        // A blank ear tag on the transfer skips the check entirely. Otherwise the
                        // destination's stored ear tag decides whether it counts as changed.
                        if (!string.IsNullOrWhiteSpace(productionUnitIdentity.TransferOutput.EarTagNo))
                        {
                            if ((destinationDataBaseProductionUnit == null) || (destinationDataBaseProductionUnit.EarTagNo != productionUnitIdentity.TransferOutput.EarTagNo))
                            {
                                BusinessResult<List<EarTagNoUse>> existEarTagNoResult = BreederDAL.ExistEarTagNos(domainId, productionUnitIdentity.TransferOutput.DestinationProductionUnitId, new List<string>() { productionUnitIdentity.TransferOutput.EarTagNo });

                                result.Merge(existEarTagNoResult);

                                if (existEarTagNoResult.IsSuccess)
                                {
                                    EarTagNoUse earTagNoUse = existEarTagNoResult.Value.FirstOrDefault(item => item.EarTagNo == productionUnitIdentity.TransferOutput.EarTagNo);

                                    if ((earTagNoUse != null) && (earTagNoUse.IsEarTagNoUse))
                                    {
                                        // Same decision as for the unit's own ear tag. The
                                        // confirmation comes from
                                        // TransferOutput.HasConfirmEarTagNoUpdate, and a freed tag
                                        // is deleted in the destination unit.
                                        if ((earTagNoUse.EarTagNoOutputDate == null) || (!productionUnitIdentity.TransferOutput.HasConfirmEarTagNoUpdate))
                                        {
                                            result.AddError(() => productionUnitIdentity.TransferOutput.EarTagNo, BusinessErrorKindsCore.SowSheet.EarTagNoInvalid, "Core.Breeding.SowSheets.Errors.EarTagNoExist", productionUnitIdentity.TransferOutput.EarTagNo);
                                        }
                                        else
                                        {
                                            result.Merge(BreederDAL.DeleteEarTagNos(domainId, productionUnitIdentity.TransferOutput.DestinationProductionUnitId, new List<string>() { productionUnitIdentity.TransferOutput.EarTagNo }));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Reproducteur dont le numéro est saisit.
                    if (!string.IsNullOrEmpty(farmIdentity.FatherAdditionalNo))
                    {
                        // The father is looked up by the additional number typed in, within this
                        // farm. A number that finds no breeder adds no error here, and the
                        // genealogy written later still carries the number.
                        BusinessResult<Dictionary<string, Breeder>> fathersResult = BreederDAL.LoadFathers(domainId, farmId, new List<string>() { farmIdentity.FatherAdditionalNo });

                        result.Merge(fathersResult);

                        if (fathersResult.IsSuccess && !fathersResult.Value.IsNullOrEmpty() && fathersResult.Value.ContainsKey(farmIdentity.FatherAdditionalNo))
                        {
                            // The father is checked against the sow's birth date and the breeding
                            // limits. MergeViolationsOnProperty attaches the rule's violations to
                            // FatherAdditionalNo, so they are reported on that field.
                            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farmIdentity.FatherAdditionalNo, BreederRule.CheckFather(fathersResult.Value[farmIdentity.FatherAdditionalNo], farmIdentity.BirthDate, specificationPreferenceLimit)));
                        }
                    }

                    // Reproductrice du numéro est saisit.
                    if (!string.IsNullOrEmpty(farmIdentity.MotherAdditionalNo))
                    {
                        BusinessResult<Dictionary<string, Mother>> mothersResult = BreederDAL.LoadMothers(domainId, farmId, new List<string>() { farmIdentity.MotherAdditionalNo });

                        result.Merge(mothersResult);

                        if (mothersResult.IsSuccess && !mothersResult.Value.IsNullOrEmpty() && mothersResult.Value.ContainsKey(farmIdentity.MotherAdditionalNo))
                        {
                            // The mother check also gets the birth third and the farm's production
                            // units. Its violations are attached to MotherAdditionalNo.
                            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farmIdentity.MotherAdditionalNo, BreederRule.CheckMother(mothersResult.Value[farmIdentity.MotherAdditionalNo], farmIdentity.BirthDate, birthThird, farmProductionUnits, specificationPreferenceLimit)));
                        }
                    }
                }

                // Some checks above tolerate a missing stored identity in this unit. This turns it
                // into an error, so every step below may read dataBaseProductionUnitIdentity
                // without a null test.
                if (result.IsSuccess && (dataBaseProductionUnitIdentity == null))
                {
                    result.AddError(BusinessErrorKindsCore.SowSheet.SowUnknown, "Core.Breeding.SowSheets.Errors.SowUnknown");
                }

                if (result.IsSuccess)
                {
                    // A stored transfer may not be removed once breeding events are dated after
                    // it. The error is raised only when the input drops the transfer; keeping or
                    // changing it passes this check.
                    if (dataBaseProductionUnitIdentity.TransferOutput != null)
                    {
                        if (dataBaseSowSheet.BreedingEvents.Any(item => item.EventDate.IsGreaterThan(dataBaseProductionUnitIdentity.TransferOutput.EventDate)))
                        {
                            if (productionUnitIdentity.TransferOutput == null)
                            {
                                result.AddError(BusinessErrorKindsCore.SowSheet.CannotDeleteTransferOutput, "Core.Breeding.SowSheets.Errors.CantDeleteTransferOutput");
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    if (dataBaseProductionUnitIdentity.TransferOutput != null)
                    {
                        // Same guard for health treatments. Any breeder or piglet treatment dated
                        // after the stored transfer blocks removing the transfer, with its own
                        // message.
                        if (dataBaseSowSheet.BreederHealthTreatments.Any(item => item.TreatmentDate.IsGreaterThan(dataBaseProductionUnitIdentity.TransferOutput.EventDate)) || dataBaseSowSheet.PigletHealthTreatments.Any(item => item.TreatmentDate.IsGreaterThan(dataBaseProductionUnitIdentity.TransferOutput.EventDate)))
                        {
                            if (productionUnitIdentity.TransferOutput == null)
                            {
                                result.AddError(BusinessErrorKindsCore.SowSheet.CannotDeleteTransferOutput, "Core.Breeding.SowSheets.Errors.CantDeleteTransferOutputTreatment");
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Derives the parity of the new output or transfer when one is present, before
                    // anything is written.
                    if ((productionUnitIdentity.Output != null) || (productionUnitIdentity.TransferOutput != null))
                    {
                        // Picks the latest breeding event of this unit, ordered by parity, then
                        // date, then kind, all descending. Parity wins over date: an event at
                        // parity 3 is chosen over a later-dated one at parity 2. When the unit has
                        // no event, the input entry is used instead.
                        SowSheetBreedingEvent entry = dataBaseSowSheet.BreedingEvents.OrderByDescending(item => item.Parity).ThenByDescending(item => item.EventDate).ThenByDescending(item => item.Kind).FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitIdentity.ProductionUnitId));

                        if (entry == null)
                        {
                            entry = productionUnitIdentity.Entry;
                        }

                        if (entry != null)
                        {
                            // An output takes the parity first. The transfer is set only when
                            // there is no output, so an input carrying both gives the parity only
                            // to the output.
                            if (productionUnitIdentity.Output != null)
                            {
                                productionUnitIdentity.Output.Parity = entry.Parity;
                            }
                            else
                            {
                                if (productionUnitIdentity.TransferOutput != null)
                                {
                                    productionUnitIdentity.TransferOutput.Parity = entry.Parity;
                                }
                            }
                        }
                    }
                }

                // Enregistrement.
                if (result.IsSuccess)
                {
                    // Writes begin here, starting with the farm identity. Each write runs only if
                    // every earlier write succeeded.
                    result.Merge(SowSheetDal.UpdateFarmIdentity(domainId, sowId, farmIdentity));
                }

                if (result.IsSuccess)
                {
                    // Existing parent links of this sow are deleted before new ones are built from
                    // the father and mother numbers. Clearing both numbers therefore leaves the
                    // sow with no recorded parents.
                    result.Merge(BreederDAL.DeleteGenealogiesChild(domainId, new List<Guid>() { sowId }));
                }

                if (result.IsSuccess)
                {
                    // One ParentBreeder is built per parent number given, tagged male or female.
                    // When neither number is set, nothing is sent to ManageGenealogies.
                    List<ParentBreeder> genealogies = new List<ParentBreeder>();

                    if (!string.IsNullOrEmpty(farmIdentity.FatherAdditionalNo))
                    {
                        genealogies.Add(new ParentBreeder()
                                            {
                                                BreederId = sowId,
                                                ParentAdditionalNo = farmIdentity.FatherAdditionalNo,
                                                ParentSex = Sex.Male
                                            });
                    }

                    if (!string.IsNullOrEmpty(farmIdentity.MotherAdditionalNo))
                    {
                        genealogies.Add(new ParentBreeder()
                                            {
                                                BreederId = sowId,
                                                ParentAdditionalNo = farmIdentity.MotherAdditionalNo,
                                                ParentSex = Sex.Female,
                                            });
                    }

                    if (!genealogies.IsNullOrEmpty())
                    {
                        result.Merge(Lanlavik.Porc.Core.Breeding.BreederDAL.ManageGenealogies(domainId, farmId, genealogies, true));
                    }
                }

                if (result.IsSuccess)
                {
                    // The production unit identity is written after the farm identity and
                    // genealogies.
                    result.Merge(SowSheetDal.UpdateProductionUnitIdentity(domainId, sowId, productionUnitIdentity));
                }

                if (result.IsSuccess)
                {
                    // The sow's group membership in this unit is replaced by the list sent, as a
                    // single-entry map from sowId to SowsGroupIds.
                    result.Merge(BreederDAL.UpdateSowsGroupSow(domainId, productionUnitIdentity.ProductionUnitId, new Dictionary<Guid, List<Guid>>() { { sowId, productionUnitIdentity.SowsGroupIds } }));
                }

                if (result.IsSuccess)
                {
                    // Only these two entry types are written. Any other or null Entry skips this
                    // step.
                    if (productionUnitIdentity.Entry is SowSheetBreedingEntry)
                    {
                        BreedingEvent breedingEvent = ConvertToBreedingEvent(sowId, productionUnitIdentity.Entry);

                        result.Merge(BreedingEventDal.UpdateBreedingEvents(domainId, new List<BreedingEvent>() { breedingEvent }));

                        if (result.IsSuccess)
                        {
                            result.Merge(SowSheetDal.UpdateBreedingEntry(domainId, productionUnitIdentity.Entry as SowSheetBreedingEntry));
                        }
                    }
                    else if (productionUnitIdentity.Entry is SowSheetBreedingTransferEntry)
                    {
                        SowSheetBreedingTransferEntry entry = productionUnitIdentity.Entry as SowSheetBreedingTransferEntry;

                        // For a transfer entry, the matching transfer output is found on the
                        // origin unit's stored identity. First throws if the sheet has no identity
                        // for that origin unit.
                        SowSheetBreedingTransferOutput output = dataBaseSowSheet.ProductionUnitIdentities.First(item => item.ProductionUnitId.IsEqual(entry.OriginProductionUnitId)).TransferOutput;

                        // The entry's date and weight are copied onto the origin's transfer output
                        // so that both ends of the transfer carry the same values. Both are then
                        // saved as breeding events in one call.
                        output.EventDate = entry.EventDate;

                        output.Weight = entry.Weight;

                        BreedingEvent dataBaseBreedingEvent = ConvertToBreedingEvent(sowId, entry);

                        BreedingEvent dataBaseOutputEvent = ConvertToBreedingEvent(sowId, output);

                        result.Merge(BreedingEventDal.UpdateBreedingEvents(domainId, new List<BreedingEvent>() { dataBaseBreedingEvent, dataBaseOutputEvent }));

                        if (result.IsSuccess)
                        {
                            result.Merge(SowSheetDal.UpdateTransferBreedingEntry(domainId, entry));
                        }

                        if (result.IsSuccess)
                        {
                            result.Merge(SowSheetDal.UpdateBreedingTransferOutput(domainId, output));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    if (productionUnitIdentity.Output != null)
                    {
                        // When the sow leaves, breeder treatments dated after the output date are
                        // deleted, followed by piglet treatments. The output's EventDate is never
                        // null here because dateless outputs were cleared at the start.
                        List<Guid> breederHealthTreatmentIds = dataBaseSowSheet.BreederHealthTreatments.Where(item => item.TreatmentDate.IsGreaterThan(productionUnitIdentity.Output.EventDate)).Select(item => item.Id).ToList();

                        if (!breederHealthTreatmentIds.IsNullOrEmpty())
                        {
                            result.Merge(BreederHealthTreatmentDal.DeleteBreederHealthTreatments(domainId, breederHealthTreatmentIds));
                        }

                        if (result.IsSuccess)
                        {
                            List<Guid> pigletHealthTreatmentIds = dataBaseSowSheet.PigletHealthTreatments.Where(item => item.TreatmentDate.IsGreaterThan(productionUnitIdentity.Output.EventDate)).Select(item => item.Id).ToList();

                            if (!pigletHealthTreatmentIds.IsNullOrEmpty())
                            {
                                result.Merge(PigletHealthTreatmentDal.DeletePigletHealthTreatments(domainId, pigletHealthTreatmentIds));
                            }
                        }
                    }

                    // Picks the write from stored state versus new state. If nothing is stored, a
                    // new output is added, or otherwise a new transfer; when neither is sent,
                    // nothing is written.
                    if ((dataBaseProductionUnitIdentity.Output == null) && (dataBaseProductionUnitIdentity.TransferOutput == null))
                    {
                        if ((productionUnitIdentity.Output != null) || (productionUnitIdentity.TransferOutput != null))
                        {
                            if (productionUnitIdentity.Output != null)
                            {
                                result.Merge(AddBreedingOutput(domainId, sowId, productionUnitIdentity.Output));
                            }
                            else
                            {
                                result.Merge(AddBreedingTransfer(specificationId, domainId, dataBaseSowSheet, productionUnitIdentity.TransferOutput));
                            }
                        }
                    }
                    else
                    {
                        if ((dataBaseProductionUnitIdentity.Output != null) || (dataBaseProductionUnitIdentity.TransferOutput != null))
                        {
                            // When something was stored and both new values are null, the stored
                            // output is removed as a breeding event, or the stored transfer
                            // through DeleteBreedingTransfer, which also gets the sow id.
                            if ((productionUnitIdentity.Output == null) && (productionUnitIdentity.TransferOutput == null))
                            {
                                if (dataBaseProductionUnitIdentity.Output != null)
                                {
                                    result.Merge(SowSheetDal.DeleteBreedingEvents(domainId, new List<Guid>() { dataBaseProductionUnitIdentity.Output.Id }));
                                }
                                else
                                {
                                    result.Merge(SowSheetDal.DeleteBreedingTransfer(domainId, dataBaseProductionUnitIdentity.TransferOutput.Id, sowId));
                                }
                            }
                            else
                            {
                                // Switching kinds is a delete followed by an add. A stored output
                                // with a new transfer removes the output, then creates the
                                // transfer.
                                if ((dataBaseProductionUnitIdentity.Output != null) && (productionUnitIdentity.TransferOutput != null))
                                {
                                    result.Merge(SowSheetDal.DeleteBreedingEvents(domainId, new List<Guid>() { dataBaseProductionUnitIdentity.Output.Id }));

                                    if (result.IsSuccess)
                                    {
                                        result.Merge(AddBreedingTransfer(specificationId, domainId, dataBaseSowSheet, productionUnitIdentity.TransferOutput));
                                    }
                                }
                                else
                                {
                                    // The reverse switch: a stored transfer with a new output
                                    // removes the transfer, then adds the output.
                                    if ((dataBaseProductionUnitIdentity.TransferOutput != null) && (productionUnitIdentity.Output != null))
                                    {
                                        result.Merge(SowSheetDal.DeleteBreedingTransfer(domainId, dataBaseProductionUnitIdentity.TransferOutput.Id, sowId));

                                        if (result.IsSuccess)
                                        {
                                            result.Merge(AddBreedingOutput(domainId, sowId, productionUnitIdentity.Output));
                                        }
                                    }
                                    else
                                    {
                                        // With the same kind on both sides, an output is updated
                                        // in place.
                                        if ((dataBaseProductionUnitIdentity.Output != null) && (productionUnitIdentity.Output != null))
                                        {
                                            result.Merge(UpdateBreedingOutput(domainId, sowId, productionUnitIdentity.Output));
                                        }
                                        else
                                        {
                                            if ((dataBaseProductionUnitIdentity.TransferOutput != null) && (productionUnitIdentity.TransferOutput != null))
                                            {
                                                // A transfer to a different destination is rebuilt
                                                // with a delete and an add. A transfer to the same
                                                // destination is updated together with the stored
                                                // entry in that destination, and is left untouched
                                                // when that entry is missing or not a transfer
                                                // entry.
                                                if (!dataBaseProductionUnitIdentity.TransferOutput.DestinationProductionUnitId.IsEqual(productionUnitIdentity.TransferOutput.DestinationProductionUnitId))
                                                {
                                                    result.Merge(SowSheetDal.DeleteBreedingTransfer(domainId, dataBaseProductionUnitIdentity.TransferOutput.Id, sowId));

                                                    if (result.IsSuccess)
                                                    {
                                                        result.Merge(AddBreedingTransfer(specificationId, domainId, dataBaseSowSheet, productionUnitIdentity.TransferOutput));
                                                    }
                                                }
                                                else
                                                {
                                                    SowSheetProductionUnitIdentity dataBaseProductionUnitTransferIdentity = dataBaseSowSheet.ProductionUnitIdentities.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitIdentity.TransferOutput.DestinationProductionUnitId));

                                                    if ((dataBaseProductionUnitTransferIdentity != null) && (dataBaseProductionUnitTransferIdentity.Entry is SowSheetBreedingTransferEntry))
                                                    {
                                                        result.Merge(UpdateBreedingTransfer(domainId, sowId, productionUnitIdentity.TransferOutput, dataBaseProductionUnitTransferIdentity.Entry as SowSheetBreedingTransferEntry));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Remarks on the unit entry are saved only for a plain breeding entry, under
                    // the Event concept keyed by the entry id. The category limits map is passed
                    // empty.
                    if ((productionUnitIdentity.Entry != null) && productionUnitIdentity.Entry is SowSheetBreedingEntry)
                    {
                        Dictionary<Guid, RemarkValuesToSave> breedingEntryRemarkValuesToSave = new Dictionary<Guid, RemarkValuesToSave>();
                        Dictionary<RemarksCategoryControlField, decimal> breedingEntryRemarkCategoriesToSaveLimits = new Dictionary<RemarksCategoryControlField, decimal>();
                        breedingEntryRemarkValuesToSave.Add(productionUnitIdentity.Entry.Id, new RemarkValuesToSave { CategoryLimits = breedingEntryRemarkCategoriesToSaveLimits, RemarkValues = productionUnitIdentity.Entry.RemarkValues });
                        BusinessResult breedingEntryRemarkResult = RemarkDal.UpdateRemarkValues(domainId, farmId, RemarkConceptKind.Event, breedingEntryRemarkValuesToSave);
                        result.Merge(breedingEntryRemarkResult);
                    }
                }

                // Output remarks are saved under the Event concept keyed by the output id,
                // whenever an output is present after normalisation.
                if (result.IsSuccess && productionUnitIdentity.Output != null)
                {
                    Dictionary<Guid, RemarkValuesToSave> breedingOutputRemarkValuesToSave = new Dictionary<Guid, RemarkValuesToSave>();
                    Dictionary<RemarksCategoryControlField, decimal> breedingOutputRemarkCategoriesToSaveLimits = new Dictionary<RemarksCategoryControlField, decimal>();
                    breedingOutputRemarkValuesToSave.Add(productionUnitIdentity.Output.Id, new RemarkValuesToSave { CategoryLimits = breedingOutputRemarkCategoriesToSaveLimits, RemarkValues = productionUnitIdentity.Output.RemarkValues });
                    BusinessResult breedingOutputRemarkResult = RemarkDal.UpdateRemarkValues(domainId, farmId, RemarkConceptKind.Event, breedingOutputRemarkValuesToSave);
                    result.Merge(breedingOutputRemarkResult);
                }

                if (result.IsSuccess)
                {
                    Dictionary<Guid, RemarkValuesToSave> sowRemarkValuesToSave = new Dictionary<Guid, RemarkValuesToSave>();
                    Dictionary<RemarksCategoryControlField, decimal> sowRemarkCategoriesToSaveLimits = new Dictionary<RemarksCategoryControlField, decimal>();
                    // Career remarks belong to the sow itself. They are keyed by sowId under the
                    // Bred concept and always saved when every earlier step succeeded.
                    sowRemarkValuesToSave.Add(sowId, new RemarkValuesToSave { CategoryLimits = sowRemarkCategoriesToSaveLimits, RemarkValues = farmIdentity.CareerRemarks });
                    BusinessResult careerRemarkResult = RemarkDal.UpdateRemarkValues(domainId, farmId, RemarkConceptKind.Bred, sowRemarkValuesToSave);
                    result.Merge(careerRemarkResult);
                }
                
                if (result.IsSuccess)
                {
                    // Reached only when every load, check and write above succeeded. Any earlier
                    // error leaves the session uncompleted.
                    session.Complete();
                }
            }

            if (result.IsSuccess)
            {
                // The sow is reloaded after the session so the returned value reflects what was
                // saved, not the input objects.
                BusinessResult<SowSheet> sowResult = LoadSow(farmId, sowId);

                result.Merge(sowResult);

                if (result.IsSuccess)
                {
                    result.Value = sowResult.Value;
                }
            }

            if (result.IsSuccess)
            {
                // The career integrity pass runs on the reloaded sheet with the breeding limits.
                // It runs outside the session above, and its errors are merged into the same
                // result returned to the caller.
                result.Merge(CheckAndUpdateCareerIntegrity(domainId, specificationId, farmId, result.Value, specificationPreferenceLimit));
            }

            // On success, Value holds the reloaded sow. On failure it is not set by this method
            // and the errors explain why.
            return result;
        }
    }
}
