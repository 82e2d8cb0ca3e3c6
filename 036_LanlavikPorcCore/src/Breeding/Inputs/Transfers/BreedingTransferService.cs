/*
 * Loads, validates and saves breeding transfers, each tied to a breeder, a breeding event output
 * id and an entry production unit, along with two per-user screen defaults. SaveBreedingTransfers
 * runs inside one transaction session: it loads the production unit, preferences, the involved
 * breeders and their stored transfers, and validates entries through CheckTransferData. It then
 * writes additions, moves qualifying females to a batch in the entry unit, replaces updated
 * transfers by delete-and-add, and removes deletions that pass their own checks. Errors collect in
 * one BusinessResult through Merge and AddError, most steps check IsSuccess first, and the session
 * is completed only when the result is still successful at the end. CheckTransferData can clear
 * the renumber and ear-tag-delete flags on the incoming transfer, so those values may change
 * before they are written.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Globalization;
    using System.Linq;

    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Common.DefaultValues;
    using Lanlavik.Porc.Core;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Filters;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Health;
    using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
    using Lanlavik.Progiciel;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.ServiceModel;

    /// <summary>Class BreedingTransferService implements the IBreedingTransferService service contract
    /// Service for BreedingTransfer</summary>
    public class BreedingTransferService : ServiceBase, IBreedingTransferService
    {
        /// <summary>Loads BreedingTransfers</summary>
        /// <param name="productionUnitId">ProductionUnitId of the BreedingTransfer</param>
        /// <param name="filter">InterruptedBreedingEventsFilter filter</param>
        /// <returns>List of BreedingTransfers with success otherwise empty list with error</returns>
        public BusinessResult<BreedingTransferLoaded> LoadBreedingTransfers(Guid productionUnitId, FilterPeriod filter)
        {
            // The value is created up front so callers get an empty BreedingTransferLoaded rather
            // than null when the load fails or finds nothing.
            var businessResult = new BusinessResult<BreedingTransferLoaded> { Value = new BreedingTransferLoaded() };

            // récupération des sorties
            var transfers = BreedingTransferDal.LoadTransfers(ServiceContext.Current.DomainId, productionUnitId, filter);
            // Merge folds the DAL result's errors into businessResult, so the IsSuccess test below
            // reflects this load.
            businessResult.Merge(transfers);

            // Breeders are loaded only when at least one transfer came back; with none, Transfers
            // and Breeders stay as the BreedingTransferLoaded constructor left them.
            if (businessResult.IsSuccess && !transfers.Value.IsNullOrEmpty())
            {
                // récupération des reproducteurs
                List<Guid> breedersId = transfers.Value.ConvertAll(item => item.BreederId).Distinct().ToList();
                businessResult.Value.Transfers = transfers.Value;
                // The breeder ids collected above are de-duplicated, so a breeder with several
                // transfers in the period is fetched once; the flag true matches the final reload
                // in SaveBreedingTransfers, while its validation load passes false.
                var detailBreeder = BreedingTransferDal.LoadTransferBreeders(ServiceContext.Current.DomainId, productionUnitId, breedersId, true);
                businessResult.Merge(detailBreeder);

                if (businessResult.IsSuccess)
                {
                    // Breeders is assigned only on success, but Transfers was already set, so a
                    // failed breeder load still returns the transfers together with the error.
                    businessResult.Value.Breeders = detailBreeder.Value;
                }
            }

            return businessResult;
        }

        /// <summary>Loads TransferBreeders </summary>
        /// <param name="specificationId">Id code of specification</param>
        /// <param name="productionUnitId">ProductionUnitId of the BreedingTransfer</param>
        /// <param name="text">Search value of breeder</param>
        /// <param name="nb">Number of breeders expected</param>
        /// <returns>List of TransferBreeders with success otherwise empty list with error</returns>
        public BusinessResult<List<TransferBreeder>> LoadTransferBreeders(int specificationId, Guid productionUnitId, string text, int nb)
        {
            // The search text and the expected count nb go straight to the DAL along with the
            // domain id from the current service context.
            return BreedingTransferDal.LoadTransferBreeders(ServiceContext.Current.DomainId, productionUnitId, text, nb);
        }

        /// <summary>Loads TransferBreeders </summary>
        /// <param name="productionUnitId">ProductionUnitId of the BreedingTransfer</param>
        /// <param name="breederIds">List of breeder ids to search</param>
        /// <returns>List of TransferBreeders with success otherwise empty list with error</returns>
        public BusinessResult<List<TransferBreeder>> LoadTransferBreeders(Guid productionUnitId, List<Guid> breederIds)
        {
            // Same breeder load that LoadBreedingTransfers uses, keyed by explicit ids and with
            // the flag set to true.
            return BreedingTransferDal.LoadTransferBreeders(ServiceContext.Current.DomainId, productionUnitId, breederIds, true);
        }

        /// <summary>Loads TransferSows </summary>
        /// <param name="farmId">FarmID of the BreedingTransfer</param>
        /// <param name="productionUnitId">ProductionUnitId of the BreedingTransfer</param>
        /// <param name="filter">Search filter value of Sow</param>
        /// <param name="today">Today Date</param>
        /// <returns>List of TransferSows with success otherwise empty list with error</returns>
        public BusinessResult<List<TransferBreeder>> LoadTransferSows(
            Guid farmId,
            Guid productionUnitId,
            SowFilter filter,
            DateTime today)
        {
            // Appel à la Dal
            return BreedingTransferDal.LoadTransferSows(ServiceContext.Current.DomainId, farmId, productionUnitId, filter, today);
        }

        /// <summary>Save the Breeding Transfer to DataBase</summary>
        /// <param name="specificationId">Specification Id</param>
        /// <param name="productionUnitId">ProductionUnitId of the BreedingTransfer</param>
        /// <param name="addedEntities">List of breeding transfer added in the screen</param>
        /// <param name="updatedEntities">List of breeding transfer updated in the screen</param>
        /// <param name="deletedEntities">List of breeding transfer deleted in the screen</param>
        /// <returns>BreedingTransferSaved saved as BusinessResult</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Code lisible")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code lisible")]
        public BusinessResult<BreedingTransferSaved> SaveBreedingTransfers(int specificationId, Guid productionUnitId, List<BreedingTransfer> addedEntities, List<BreedingTransfer> updatedEntities, List<BreedingTransfer> deletedEntities)
        {
            // All three lists are required even when empty, because they are unioned and
            // enumerated below without further null checks.
            if (addedEntities == null)
            {
                throw new ArgumentNullException("addedEntities");
            }

            if (updatedEntities == null)
            {
                throw new ArgumentNullException("updatedEntities");
            }

            if (deletedEntities == null)
            {
                throw new ArgumentNullException("deletedEntities");
            }

            // Domain id cached once for the DAL calls that follow.
            int domainId = ServiceContext.Current.DomainId;

            var businessResult = new BusinessResult<BreedingTransferSaved>();
            // Value is set before any step so later code can write NotDeletedIds and
            // TransferBreeders on it directly.
            businessResult.Value = new BreedingTransferSaved();

            // Open transaction
            using (var transactionSession = new PODataAccessSession(businessResult))
            {
                // Production unit load
                BusinessResult<ProductionUnit> loadedProductionUnit = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, productionUnitId, ProductionUnitPart.None);
                // The production unit is only checked for existence; none of its data is used
                // further in this method.
                businessResult.Merge(loadedProductionUnit);

                if (businessResult.IsSuccess && loadedProductionUnit.Value == null)
                {
                    businessResult.AddError(BusinessErrorKindsCore.ProductionUnitUnknown, "Core.Breeding.Errors.ProductionUnitUnknown");

                    // Returning here leaves the using block without calling Complete, so nothing
                    // is committed through the session.
                    return businessResult;
                }

                // chargement des transferts et des reproducteurs
                var loadedTransfers = new BusinessResult<List<BreedingTransfer>>();
                var transferBreeders = new BusinessResult<List<TransferBreeder>>();
                // Breeder ids from all three lists, de-duplicated; for example added {B1}, updated
                // {B1, B2} and deleted {B3} give [B1, B2, B3]. This list drives every breeder and
                // transfer load, so a call with three empty lists skips validation entirely.
                var breederIds = addedEntities.Select(entity => entity.BreederId).Union(updatedEntities.Select(entity => entity.BreederId)).Union(deletedEntities.Select(entity => entity.BreederId)).Distinct()
                                              .ToList();
                // Captured before any check; ids refused later are subtracted through
                // NotDeletedIds before the actual delete.
                var deletedIds = deletedEntities.Select(entity => entity.BreedingEventOutputId).ToList();

                var preferenceService = new PreferenceService();
                // Both preference results stay null when breederIds is empty; they are read later
                // only where non-empty added or deleted lists guarantee breederIds was non-empty
                // and they were loaded.
                BusinessResult<PreferenceLimit> loadedPreferenceLimit = null;
                BusinessResult<PreferenceBatchesManagement> loadedPreferenceBatchesManagement = null;

                // Each load in this block runs only if the previous one succeeded, so the first
                // failure stops the chain and keeps its errors on businessResult.
                if (breederIds.Count > 0)
                {
                    loadedPreferenceBatchesManagement = preferenceService.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
                    businessResult.Merge(loadedPreferenceBatchesManagement);

                    if (businessResult.IsSuccess)
                    {
                        loadedPreferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                        businessResult.Merge(loadedPreferenceLimit);
                    }

                    if (businessResult.IsSuccess)
                    {
                        // Loaded with the flag false, unlike the final reload; this list serves
                        // validation, the writes of added and updated transfers, and the female
                        // reallocation.
                        transferBreeders = BreedingTransferDal.LoadTransferBreeders(domainId, productionUnitId, breederIds, false);
                        businessResult.Merge(transferBreeders);
                    }

                    if (businessResult.IsSuccess)
                    {
                        // Stored transfers of every involved breeder in this unit, used to detect
                        // duplicates for added entries and to find the current record for updated
                        // and deleted ones.
                        loadedTransfers = BreedingTransferDal.LoadTransfers(domainId, productionUnitId, breederIds);
                        businessResult.Merge(loadedTransfers);
                    }

                    // contrôle de la sortie ajoutée
                    if (businessResult.IsSuccess && !addedEntities.IsNullOrEmpty())
                    {
                        foreach (BreedingTransfer transfer in addedEntities)
                        {
                            // An added transfer is refused with TransferKnown when its breeder
                            // already has any stored transfer in this unit, and its remaining
                            // checks are skipped.
                            if (loadedTransfers.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.BreederId, transfer.BreederId)) != null)
                            {
                                businessResult.AddError(() => transfer.BreederId, BusinessErrorKindsCore.Transfer.TransferKnown, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferKnown");
                                continue;
                            }

                            // A breeder not found is passed on as null, and CheckTransferData
                            // turns that into a BreederUnknown error.
                            TransferBreeder loadedTransferBreeder = transferBreeders.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, transfer.BreederId));

                            // actualTransfer is null for an added entry, so the register and ear
                            // tag uniqueness lookups always run for it.
                            businessResult.Merge(CheckTransferData(transfer, null, loadedTransferBreeder, loadedPreferenceLimit.Value));
                        }
                    }

                    // contrôle de la sortie modifié
                    if (businessResult.IsSuccess && !updatedEntities.IsNullOrEmpty())
                    {
                        // Deleted entries are validated in the same loop as updated ones, and this
                        // pass runs only when updatedEntities is non-empty.
                        foreach (BreedingTransfer transfer in updatedEntities.Union(deletedEntities))
                        {
                            // Matching is by BreedingEventOutputId rather than by breeder, so each
                            // entry must refer to a stored transfer of an involved breeder or
                            // TransferUnknown is raised.
                            BreedingTransfer actualTransfer = loadedTransfers.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.BreedingEventOutputId, transfer.BreedingEventOutputId));

                            if (actualTransfer == null)
                            {
                                businessResult.AddError(() => transfer.BreederId, BusinessErrorKindsCore.Transfer.TransferUnknown, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferUnknown");
                                continue;
                            }

                            // The stored first health treatment entry overwrites the incoming
                            // value, so the value written back by the delete-and-add of updates
                            // comes from the database rather than from the caller.
                            transfer.FirstHealthTreatmentEntry = actualTransfer.FirstHealthTreatmentEntry;
                            TransferBreeder transferBreeder = transferBreeders.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, transfer.BreederId));

                            // Passing the stored transfer lets CheckTransferData skip the register
                            // and ear tag lookups when those numbers are unchanged.
                            businessResult.Merge(CheckTransferData(transfer, actualTransfer, transferBreeder, loadedPreferenceLimit.Value));
                        }
                    }
                }

                // enregistrement des nouvelles sorties
                if (businessResult.IsSuccess && addedEntities.Any())
                {
                    // Writes the added transfers using the breeder list loaded before any write.
                    businessResult.Merge(BreedingTransferDal.AddBreedingTransfers(domainId, addedEntities, transferBreeders.Value));
                }

                // realocation d'une femelle de l'élevage de naissance vers le lot désigné dans l'évènement sortie femelle
                if (businessResult.IsSuccess && addedEntities.Any())
                {
                    // femalesNotUsed never holds more than one entry, since each qualifying female
                    // is added, reallocated and cleared before the next one.
                    var femalesNotUsed = new List<ReallocateBatchSequence>();
                    // Batch schedules cached per entry production unit, so several females moving
                    // to the same unit load its schedule only once.
                    var batchSchedules = new Dictionary<Guid, BatchSchedule>();

                    foreach (BreedingTransfer transfer in addedEntities)
                    {
                        // Only female breeders whose last event of the last parity is
                        // FemaleTransferOut, or FemaleCulled with a nature other than
                        // FemaleSwitchOut, go on to reallocation; all other breeders pass through
                        // untouched.
                        TransferBreeder breeder = transferBreeders.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, transfer.BreederId));
                        
                        // chargement du détail du reproducteur
                        if (breeder != null && breeder.Sex == Sex.Female)
                        {
                            // condition de selection selon rule
                            if (breeder.LastEventLastParityKind == BreedingEventKind.FemaleTransferOut
                                || (breeder.LastEventLastParityKind == BreedingEventKind.FemaleCulled
                                    && breeder.LastEventLastParityNature != BreedingEventNature.FemaleSwitchOut))
                            {
                                // chargement de l'ordre des bandes de lots de l'élevage de naissance
                                if (!batchSchedules.ContainsKey(transfer.ProductionUnitEntryId))
                                {
                                    // Loads the entry unit's batch schedule in its breeding
                                    // category; it is cached only when the load succeeds.
                                    BusinessResult<BatchSchedule> loadBatchSchedule = new BatchService().LoadBatchSchedule(
                                        specificationId, 
                                        transfer.ProductionUnitEntryId, 
                                        BatchPart.CategoryBreeding);
                                    businessResult.Merge(loadBatchSchedule);

                                    if (businessResult.IsSuccess)
                                    {
                                        batchSchedules.Add(transfer.ProductionUnitEntryId, loadBatchSchedule.Value);
                                    }
                                }

                                // GetDefaultBatch receives the breeder's last covering date and
                                // the transfer's output id as a FemaleTransferOut event of nature
                                // FemaleComposite, and picks a target batch from the entry unit's
                                // schedule.
                                if (businessResult.IsSuccess)
                                {
                                    // chargement du lot cible
                                    BusinessResult<Guid?> defaultBatch = BatchRule.GetDefaultBatch(new BatchBreedingEventParams
                                    {
                                        CoveringDate = breeder.LastCoveringDate, 
                                        Id = transfer.BreedingEventOutputId,
                                        Kind = BreedingEventKind.FemaleTransferOut, 
                                        Nature = BreedingEventNature.FemaleComposite,
                                    }, batchSchedules[transfer.ProductionUnitEntryId]);

                                    // si il existe on désigne la truie a etre déplacée
                                    if (defaultBatch.IsSuccess)
                                    {
                                        // A failed lookup or a lookup with no batch is not merged
                                        // into businessResult; that female is skipped without an
                                        // error and the loop continues.
                                        if (defaultBatch.Value.HasValue)
                                        {
                                            // LastCoveringDate and LastEventLastParityParity are
                                            // read with .Value, so both must be set for any female
                                            // that reaches this point.
                                            femalesNotUsed.Add(new ReallocateBatchSequence
                                            {
                                                BreederId = breeder.Id, 
                                                BatchId = defaultBatch.Value.Value,
                                                StartDate = breeder.LastCoveringDate.Value,
                                                Parity = breeder.LastEventLastParityParity.Value
                                            });

                                            // exécution du transfert des truies si il existe
                                            businessResult.Merge(BatchDal.ReallocateBatchSequences(domainId, transfer.ProductionUnitEntryId, femalesNotUsed));
                                            // Cleared after each call so the next female's
                                            // reallocation does not resend this one.
                                            femalesNotUsed.Clear();
                                        }
                                    }
                                }
                            }
                        }

                        // Any failure, from the schedule load or the reallocation, stops
                        // processing of the remaining added transfers.
                        if (!businessResult.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                // mise à jour des données dans la table des sorties
                if (businessResult.IsSuccess && updatedEntities.Any())
                {
                    // Updates are applied by replacement: the stored transfers of the updated
                    // breeders are reloaded, deleted, and the updated entities are then added
                    // again.
                    var updatedTransfers = BreedingTransferDal.LoadTransfers(ServiceContext.Current.DomainId, productionUnitId, updatedEntities.Select(entity => entity.BreederId).ToList());
                    businessResult.Merge(updatedTransfers);

                    if (businessResult.IsSuccess)
                    {
                        // Deletes every stored transfer the load returned for those breeders in
                        // this unit.
                        businessResult.Merge(BreedingTransferDal.DeleteBreedingTransfers(domainId, productionUnitId, updatedTransfers.Value));

                        // The add runs right after the delete without a check in between; an error
                        // from either one keeps the transaction from completing.
                        businessResult.Merge(BreedingTransferDal.AddBreedingTransfers(domainId, updatedEntities, transferBreeders.Value));
                    }
                }

                // This pass decides which deletions are refused; refused ids go into
                // NotDeletedIds, are returned to the caller and are left in place.
                if (businessResult.IsSuccess && !deletedEntities.IsNullOrEmpty())
                {
                    // Verification avant suppression
                    foreach (BreedingTransfer transfer in deletedEntities)
                    {
                        TransferBreeder loadedTransferBreeder = transferBreeders.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, transfer.BreederId));

                        // An unknown breeder, like an unknown stored transfer below, leads to a
                        // refusal rather than an error.
                        if (loadedTransferBreeder == null)
                        {
                            businessResult.Value.NotDeletedIds.Add(transfer.BreedingEventOutputId);
                            continue;
                        }

                        BreedingTransfer loadedTransfer = loadedTransfers.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.BreedingEventOutputId, transfer.BreedingEventOutputId));

                        if (loadedTransfer == null)
                        {
                            businessResult.Value.NotDeletedIds.Add(transfer.BreedingEventOutputId);
                            continue;
                        }

                        // Also refused when the breeder's last event falls on a later day than the
                        // transfer (date-only comparison) or the stored transfer has a first
                        // health treatment entry; a transfer on day 3 with a last event on day 10
                        // is refused, while both on the same day pass.
                        if ((loadedTransferBreeder.LastEventDate.HasValue && DateHelper.IsLessThan(loadedTransfer.TransferDate, loadedTransferBreeder.LastEventDate, DateComparisonType.DateOnly)) || loadedTransfer.FirstHealthTreatmentEntry.HasValue)
                        {
                            businessResult.Value.NotDeletedIds.Add(transfer.BreedingEventOutputId);
                        }
                    }
                }

                // suppression des données dans la table des sorties
                if (deletedIds.Any())
                {
                    // suppress deleted transfers to not delete 
                    deletedIds = deletedIds.Except(businessResult.Value.NotDeletedIds).ToList();
                    // deletedIds now excludes refused ids; for example requested {A, B, C} with
                    // NotDeletedIds {B} leaves {A, C}. The enclosing block is entered without an
                    // IsSuccess check, but any earlier error still prevents the commit.
                    if (deletedIds.Any())
                    {
                        // Stored transfers are reloaded here because the update step may have
                        // replaced some of them.
                        loadedTransfers = BreedingTransferDal.LoadTransfers(ServiceContext.Current.DomainId, productionUnitId, deletedEntities.Select(entity => entity.BreederId).ToList());
                        businessResult.Merge(loadedTransfers);
                        
                        // nettoyage des sorties reproducteur à supprimer
                        if (loadedTransfers.IsSuccess)
                        {
                            // All stored transfers of the deleted breeders were loaded, but only
                            // those whose output ids survived the checks are deleted.
                            List<BreedingTransfer> transfers = loadedTransfers.Value.Where(item => deletedIds.Contains(item.BreedingEventOutputId)).ToList();

                            businessResult.Merge(BreedingTransferDal.DeleteBreedingTransfers(domainId, productionUnitId, transfers));
                        }

                        // Skipped when batches are not managed; otherwise the breeder of each
                        // deleted transfer gets its transfer batch id reset.
                        if (businessResult.IsSuccess
                            && loadedPreferenceBatchesManagement.Value.BatchesManagementMode != BatchesManagementMode.WithoutBatch)
                        {
                            var sows = new List<Guid>();
                            foreach (Guid transferId in deletedIds)
                            {
                                // Breeder ids come from the reloaded records, so an id with no
                                // matching stored transfer adds nothing to the list.
                                BreedingTransfer transfer = loadedTransfers.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.BreedingEventOutputId, transferId));
                                if (transfer != null)
                                {
                                    sows.Add(transfer.BreederId);
                                }
                            }

                            // remise à vide du Batch courant pour chaque femelle
                            businessResult.Merge(BreederDAL.ResetTransferBatchIds(domainId, sows));
                        }
                    }
                }

                // Breeders are reloaded after all writes, with the flag true, so the caller sees
                // their state as saved; this runs and can fill TransferBreeders even after an
                // error.
                if (breederIds.Count > 0)
                {
                    // Load current transfer                    
                    transferBreeders = BreedingTransferDal.LoadTransferBreeders(ServiceContext.Current.DomainId, productionUnitId, breederIds, true);
                    businessResult.Merge(transferBreeders);

                    // Value is tested instead of IsSuccess, so the list is returned whenever the
                    // DAL supplied one, regardless of errors.
                    if (transferBreeders.Value != null)
                    {
                        // filter return breeders to return
                        businessResult.Value.TransferBreeders = transferBreeders.Value;
                    }
                }

                // Complete is the only commit point; any path reaching here with an error leaves
                // the session uncompleted.
                if (businessResult.IsSuccess)
                {
                    // Commit transaction
                    transactionSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>Check data on transfer</summary>
        /// <param name="transfer">BreedingTransfer</param>
        /// <param name="actualTransfer">Current transfer</param>
        /// <param name="breeder">Breeder</param>
        /// <param name="preferenceLimit">PreferenceLimit</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult CheckTransferData(
            BreedingTransfer transfer,
            BreedingTransfer actualTransfer,
            TransferBreeder breeder,
            PreferenceLimit preferenceLimit)
        {
            // Validates one transfer against its breeder, the entry production unit, the
            // preference limits and number uniqueness, collecting errors in its own result for the
            // caller to merge. It can also clear IsRegisterNoToRenumber and IsEarTagNoToDelete on
            // the transfer, and those values are then saved.
            var businessResult = new BusinessResult();

            if (breeder == null)
            {
                businessResult.AddError(() => transfer.BreederId, BusinessErrorKindsCore.BreederUnknown, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.BreederIdUnknown");
            }

            // contrôle de l'élevage d'entrée
            if (businessResult.IsSuccess)
            {
                // The entry unit is looked up only when the breeder was found, and a missing unit
                // is reported on ProductionUnitEntryId.
                BusinessResult<ProductionUnit> load = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, transfer.ProductionUnitEntryId, ProductionUnitPart.None);
                businessResult.Merge(load);

                if (businessResult.IsSuccess && load.Value == null)
                {
                    businessResult.AddError(() => transfer.ProductionUnitEntryId, BusinessErrorKindsCore.ProductionUnitUnknown, "Core.Breeding.Errors.ProductionUnitUnknown");
                }
            }

            // recherche de la date du traitement le plus ancien
            var healthTreatmentDates = BreederHealthTreatmentDal.GetHealthTreatmentLimitBreeder(
                ServiceContext.Current.DomainId, transfer.ProductionUnitEntryId, new List<Guid> { transfer.BreederId });
            // The rule check runs even after an earlier error here, with the four weight limits
            // from the preference and the breeder's first treatment date in the entry unit, or
            // null when no treatment limits come back. A non-empty collection is indexed by the
            // breeder id, so it must contain that id; the treatment lookup's own errors are not
            // merged.
            businessResult.Merge(
                BreedingTransferRule.CheckBreedingTransfer(
                    transfer,
                    breeder,
                    preferenceLimit.GiltEntryWeightMin,
                    preferenceLimit.CullSowWeightMax,
                    preferenceLimit.BoarEntryWeightMin,
                    preferenceLimit.CullBoarWeightMax,
                    healthTreatmentDates.Value.IsNullOrEmpty() ? (DateTime?)null : healthTreatmentDates.Value[transfer.BreederId].FirstTreatmentDate));

		    // contrôle numéro de bague unique                
            if (businessResult.IsSuccess
                && (actualTransfer == null || actualTransfer.RegisterNoEntry != transfer.RegisterNoEntry))
            {
                // The register number is looked up in the entry production unit only when the
                // transfer is new or the number changed.
                BusinessResult<List<RegisterNoUse>> loadedRegisterNo = BreederDAL.ExistRegisterNos(
                ServiceContext.Current.DomainId, transfer.ProductionUnitEntryId, new List<string> { transfer.RegisterNoEntry });
                businessResult.Merge(loadedRegisterNo);

                if (loadedRegisterNo != null
                    && !loadedRegisterNo.Value.IsNullOrEmpty())
                {
                    // Only the first returned use record is examined; an empty list leaves
                    // IsRegisterNoToRenumber as the caller sent it.
                    RegisterNoUse registerNoUse = loadedRegisterNo.Value[0];

                    if (registerNoUse != null)
                    {
                        // A number in use fails while its holder has no output date, and once an
                        // output date exists it passes only if IsRegisterNoToRenumber is set; both
                        // failures raise RegisterNoExistWithNo.
                        if (registerNoUse.IsRegisterNoUse)
                        {
                            if (!registerNoUse.RegisterNoOutputDate.HasValue)
                            {
                                businessResult.AddError(
                                    () => transfer.RegisterNoEntry,
                                    BusinessErrorKindsCore.RegisterNoExistWithNo,
                                    "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.RegisterNoExistWithNo",
                                    transfer.RegisterNoEntry);
                            }
                            else if (!transfer.IsRegisterNoToRenumber)
                            {
                                businessResult.AddError(
                                    () => transfer.RegisterNoEntry,
                                    BusinessErrorKindsCore.RegisterNoExistWithNo,
                                    "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.RegisterNoExistWithNo",
                                    transfer.RegisterNoEntry);
                            }
                        }
                        else
                        {
                            // The number is free, so no renumbering is needed and the flag is
                            // cleared before the save.
                            transfer.IsRegisterNoToRenumber = false;
                        }
                    }
                    else
                    {
                        // A null use record clears the flag in the same way.
                        transfer.IsRegisterNoToRenumber = false;
                    }
                }
            }

            // controle code boucle unique
            if (businessResult.IsSuccess && transfer.EarTagNoEntry != null)
            {
                // Skipped when EarTagNoEntry is null, or when it is unchanged on an update.
                if (actualTransfer == null
                    || actualTransfer.EarTagNoEntry != transfer.EarTagNoEntry)
                {
                    BusinessResult<List<EarTagNoUse>> loadedEarTagNo = BreederDAL.ExistEarTagNos(
                        ServiceContext.Current.DomainId, transfer.ProductionUnitEntryId, new List<string> { transfer.EarTagNoEntry });
                    businessResult.Merge(loadedEarTagNo);

                    // An empty ear tag string skips the check and leaves IsEarTagNoToDelete as the
                    // caller sent it.
                    if (!transfer.EarTagNoEntry.IsNullOrEmpty() && loadedEarTagNo.Value != null)
                    {
                        // Unlike the register check, the use record is matched by exact ear tag
                        // string instead of taking the first one.
                        EarTagNoUse earTagNoUse = loadedEarTagNo.Value.FirstOrDefault(item => item.EarTagNo == transfer.EarTagNoEntry);

                        if (earTagNoUse != null)
                        {
                            // Same rule as for register numbers: in use with no output date fails,
                            // and in use with an output date fails unless IsEarTagNoToDelete is
                            // set.
                            if (earTagNoUse.IsEarTagNoUse)
                            {
                                if (!earTagNoUse.EarTagNoOutputDate.HasValue)
                                {
                                    businessResult.AddError(
                                    () => transfer.EarTagNoEntry,
                                    BusinessErrorKindsCore.EarTagNoExistWithNo,
                                    "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.EarTagNoExistWithNo",
                                    transfer.EarTagNoEntry);
                                }
                                else if (!transfer.IsEarTagNoToDelete)
                                {
                                    businessResult.AddError(
                                        () => transfer.EarTagNoEntry,
                                        BusinessErrorKindsCore.EarTagNoExistWithNo,
                                        "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.EarTagNoExistWithNo",
                                        transfer.EarTagNoEntry);
                                }
                            }
                            else
                            {
                                // The ear tag is not in use, so the delete flag is cleared.
                                transfer.IsEarTagNoToDelete = false;
                            }
                        }
                        else
                        {
                            // No matching use record also clears the delete flag.
                            transfer.IsEarTagNoToDelete = false;
                        }
                    }
                }
            }
            
            return businessResult;
        }

        /// <summary>Loads Default parameters to update BreedingTransfers</summary>
        /// <param name="productionUnitId">ProductionUnit id</param>
        /// <param name="userId">User id</param>
        /// <returns>BreedingTransfer with success otherwise empty BreedingTransfer with error</returns>
        public BusinessResult<DefaultValueBreedingTransfer> LoadDefaultValues(Guid productionUnitId, Guid userId)
        {
            var businessResult = new BusinessResult<DefaultValueBreedingTransfer> { Value = new DefaultValueBreedingTransfer() };

            // chargement des valeurs par défaut de l'ecran
            BusinessResult<Dictionary<string, string>> defaultValues = DefaultValueDal.Load(
                ServiceContext.Current.DomainId, userId, null, null, productionUnitId, DefaultValueConceptKind.Global, DefaultValueForm.InputBreedingTransfer.GetDataValue());
            // Defaults are read per user and production unit for the InputBreedingTransfer form at
            // Global concept kind, the same scope SaveDefaultValue writes to.
            businessResult.Merge(defaultValues);

            if (businessResult.IsSuccess)
            {
                businessResult.Value.ProductionUnitOutputId = productionUnitId;

                // valeurs par défaut
                businessResult.Value.KeepRegisterNo = true;
                // Both flags default to true when no saved value exists for them.
                businessResult.Value.KeepEarTagNo = true;

                if (defaultValues.Value.ContainsKey("KeepRegisterNo"))
                {
                    // bool.Parse accepts the True or False text written by SaveDefaultValue in any
                    // letter case; any other stored text throws FormatException.
                    businessResult.Value.KeepRegisterNo = bool.Parse(defaultValues.Value["KeepRegisterNo"]);
                }

                if (defaultValues.Value.ContainsKey("KeepEarTagNo"))
                {
                    businessResult.Value.KeepEarTagNo = bool.Parse(defaultValues.Value["KeepEarTagNo"]);
                }
            }

            return businessResult;
        }

        /// <summary>Save default parameters to update BreedingTransfers</summary>
        /// <param name="productionUnitId">ProductionUnit id</param>
        /// <param name="userId">User id</param>
        /// <param name="defaultValue">object to value to save</param>
        /// <returns>Result of save operation</returns>
        public BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingTransfer defaultValue)
        {
            // A null defaultValue throws before anything is saved.
            if (defaultValue == null)
            {
                throw new ArgumentNullException("defaultValue");
            }

            // défaut values save
            var defaultValues = new Dictionary<string, string>();

            // Invariant culture yields True or False, which LoadDefaultValues parses back with
            // bool.Parse under the same key names.
            defaultValues.Add("KeepRegisterNo", defaultValue.KeepRegisterNo.ToString(CultureInfo.InvariantCulture));
            defaultValues.Add("KeepEarTagNo", defaultValue.KeepEarTagNo.ToString(CultureInfo.InvariantCulture));

            // enregistrement des valeurs par défaut de l'ecran
            return DefaultValueDal.Save(
                ServiceContext.Current.DomainId, userId, null, null, productionUnitId, DefaultValueConceptKind.Global, DefaultValueForm.InputBreedingTransfer.GetDataValue(), defaultValues);
        }
    }
}
