/*
 * Checks and then saves one set of breeding-entry edits for a production unit: new entries,
 * changed entries and ids of entries to remove. SaveBreedingEntries first loads the production
 * unit and five preference sets. Then, inside one data-access session, it asks the data layer
 * about presence, register and ear-tag numbers, parents, third parties, breeds, batches, later
 * events and health treatments. Two results are kept apart: result holds load and data-access
 * failures and gates most later steps, while warningResult collects per-entry rule errors and
 * alone decides whether additions and updates are written. Deletions and clean-up depend only on
 * result, and the warnings are merged into the returned value at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    #region Class BreedingEntryService

    /// <summary>
    /// Service to manage input entries.
    /// </summary>
    public partial class BreedingEntryService : ServiceBase, IBreedingEntryService
    {
        /// <summary>
        /// Save breeding entries.
        /// </summary>
        /// <param name="specificationId">The specification id</param>
        /// <param name="farmId">The farm id</param>
        /// <param name="productionUnitId">The production unit id</param>
        /// <param name="addedBreedingEntries">The list of entries to add</param>
        /// <param name="updatedBreedingEntries">The list of entries to update</param>
        /// <param name="deletedBreedingEntryIds">The list entry ids to delete</param>
        /// <param name="today">The today's date</param>
        /// <returns>The treatment result</returns>
        public BusinessResult<BreedingEntrySaved> SaveBreedingEntries(int specificationId, Guid farmId, Guid productionUnitId,
                                                                        List<BreedingEntry> addedBreedingEntries,
                                                                        List<BreedingEntry> updatedBreedingEntries,
                                                                        List<Guid> deletedBreedingEntryIds, DateTime today)
        {
            // The returned value is created up front so that NotDeletedIds and Entries can be
            // filled in later without a null check; on an early return the caller still gets an
            // empty BreedingEntrySaved.
            var result = new BusinessResult<BreedingEntrySaved> { Value = new BreedingEntrySaved() };

            //Création des services nécessaires
            var breedingPreferenceService = new PreferenceService();

            //Chargement des préférences
            var prodUnitResult = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, productionUnitId, ProductionUnitPart.Default);
            // The production unit lookup is merged first. The unknown-unit error below is added
            // only when the load itself succeeded but found nothing. A failed load leaves result
            // failed, so the later steps guarded by IsSuccess are skipped instead.
            result.Merge(prodUnitResult);
            if (result.IsSuccess && prodUnitResult.Value == null)
            {
                // An unknown production unit stops the method at once, before any preference is
                // loaded or the session is opened; nothing has been written at this point.
                result.AddError(BusinessErrorKindsCore.ProductionUnitUnknown, "Core.Breeding.Errors.ProductionUnitUnknown");
                return result;
            }

            // Per-entry rule errors go here rather than into result. They block the add and update
            // writes but do not stop the data lookups or deletions, and they reach the caller only
            // through the merge at the end of the method.
            var warningResult = new BusinessResult();

            // The production-unit input preferences are loaded without checking result first.
            // Their Value is later read for IsInputGenealogy, InitEntry, CheckEntry and the
            // temporary-herd clean-up.
            var preferencesPop = breedingPreferenceService.LoadPreferenceInputProductionUnit(specificationId, farmId,
                                                                                               productionUnitId);
            // Each of the following preference results starts as an empty placeholder. It is
            // replaced only when every earlier load succeeded, so a failure stops the chain at the
            // first failing preference set.
            var preferencesFarm = new BusinessResult<PreferenceInputFarm>();
            result.Merge(preferencesPop);
            if (result.IsSuccess)
            {
                // The farm preferences decide whether additional numbers are checked on entry
                // (IsInputAdditionalNo). They are also passed to the parent check, CheckEntry and
                // the temporary-herd clean-up.
                preferencesFarm = breedingPreferenceService.LoadPreferenceInputFarm(specificationId, farmId);
                result.Merge(preferencesFarm);
            }

            var preferencesAverage = new BusinessResult<PreferenceAverageValue>();
            if (result.IsSuccess)
            {
                // Average values are keyed by production unit as well as specification. Together
                // with the limits and target alerts they feed InitEntry and CheckEntry for every
                // added and updated entry.
                preferencesAverage = breedingPreferenceService.LoadPreferenceAverageValue(specificationId,
                                                                                          productionUnitId);
                result.Merge(preferencesAverage);
            }

            var preferencesLimit = new BusinessResult<PreferenceLimit>();
            if (result.IsSuccess)
            {
                // Breeding limits depend only on the specification. They are passed to the mother
                // and father checks as well as the entry rules.
                preferencesLimit = breedingPreferenceService.LoadPreferenceBreedingLimit(specificationId);
                result.Merge(preferencesLimit);
            }

            var preferencesTargetAlert = new BusinessResult<PreferenceTargetAlert>();
            if (result.IsSuccess)
            {
                // Target alerts complete the preference set that InitEntry and CheckEntry receive
                // for each entry.
                preferencesTargetAlert = breedingPreferenceService.LoadPreferenceBreedingTargetAlert(specificationId, productionUnitId);
                result.Merge(preferencesTargetAlert);
            }

            // Declared outside the session block because both entry loops read it to decide
            // whether to clear a covering's batch.
            var brBatchId = new BusinessResult<List<Guid>>();

            // Everything from here runs only when the unit and all preferences loaded. The null
            // checks on the three lists therefore throw only in that case; otherwise the method
            // returns its errors without throwing.
            if (result.IsSuccess)
            {
                // The three input lists must be non-null, though they may be empty. Empty lists
                // simply skip their checks and writes below.
                if (addedBreedingEntries == null)
                    throw new ArgumentNullException("addedBreedingEntries");

                if (updatedBreedingEntries == null)
                    throw new ArgumentNullException("updatedBreedingEntries");

                if (deletedBreedingEntryIds == null)
                    throw new ArgumentNullException("deletedBreedingEntryIds");

                // Each placeholder below is overwritten by a data-layer call only when its branch
                // runs. The entry loops test several of them for a null Value before use, so a
                // skipped lookup usually means a skipped check.
                var brRegisterNo = new BusinessResult<List<string>>();
                var brSowPiglet = new BusinessResult<List<Guid>>();
                var brBoarFather = new BusinessResult<List<Guid>>();
                var brBoarMother = new BusinessResult<List<Guid>>();
                var brBoarAI = new BusinessResult<List<string>>();
                var brExistBoar = new BusinessResult<List<Guid>>();
                var brExistRegisterNo = new BusinessResult<List<RegisterNoUse>>();
                var brExistRegisterNoBreeders = new BusinessResult<List<EntryBreeder>>();
                var brExistEarTagNo = new BusinessResult<List<EarTagNoUse>>();

                var brThirdId = new BusinessResult<List<Guid>>();
                var brOriginId = new BusinessResult<List<Guid>>();
                var brBreedId = new BusinessResult<List<Guid>>();
                var brExistEventAfterCovering = new BusinessResult<List<EntryBreederEvent>>();
                var brEntryBreederIds = new BusinessResult<List<Guid>>();
                var brLimitTreatment = new BusinessResult<Dictionary<Guid, HealthTreatmentDate>>();

                // All lookups and writes share this session, which is given result. db.Complete()
                // at the end is reached only when result is still successful, and the using block
                // disposes the session in every case.
                using (var db = new PODataAccessSession(result))
                {
                    // The country codes are not used to decide anything here; they are handed to
                    // CheckEntry for each added and updated entry.
                    var brCountryCode = PostalAddressDal.LoadCountryCodes();
                    result.Merge(brCountryCode);

                    if (result.IsSuccess)
                    {
                        // Lookups for new entries only; updated entries have their own checks
                        // below.
                        if (addedBreedingEntries.Count > 0)
                        {
                            //Contrôle de la présence pour tous les animaux à l'entrée
                            if (preferencesFarm.Value.IsInputAdditionalNo)
                            {
                                // The additional numbers of all new entries are gathered once. Any
                                // number returned by CheckPresentOrWasPresent or ExistBoarAIs is
                                // later matched against each entry's AdditionalNo.
                                var adnos = addedBreedingEntries.Select(entry => entry.Breeder.AdditionalNo).ToList();

                                // Returns the additional numbers of breeders present now or
                                // earlier on the farm. Each new entry whose number is listed gets
                                // BreederPresent in the first loop.
                                brRegisterNo = BreederDAL.CheckPresentOrWasPresent(ServiceContext.Current.DomainId,
                                                                                               farmId,
                                                                                               adnos.ToList());
                                // When IsInputAdditionalNo is off, this lookup and the AI boar
                                // lookup never run, brRegisterNo.Value and brBoarAI.Value stay
                                // unset, and the presence checks in the loop are skipped.
                                result.Merge(brRegisterNo);

                                if (result.IsSuccess)
                                {
                                    // Returns the additional numbers already used by AI boars on
                                    // the farm, so a new breeder cannot reuse one without a
                                    // BoarAIPresent error.
                                    brBoarAI = BoarDal.ExistBoarAIs(ServiceContext.Current.DomainId, farmId,
                                                                    adnos.ToList());
                                    result.Merge(brBoarAI);
                                }
                            }

                            if (result.IsSuccess)
                            {
                                //Contrôle de l'existence d'un no registre identique pour toutes les entrées 
                                var rNos = addedBreedingEntries.Select(entry => entry.Breeder.RegisterNo).ToList();
                                // Each RegisterNoUse returned carries the register number, whether
                                // it is in use, and an output date. The first loop uses these
                                // three to decide between an error and resetting
                                // IsRegisterNoToRenumber.
                                brExistRegisterNo = BreederDAL.ExistRegisterNos(ServiceContext.Current.DomainId, productionUnitId, rNos);
                                result.Merge(brExistRegisterNo);
                            }
                        }

                        // Lookups for changed entries: register-number clashes, later events,
                        // covering boars and treatment dates. Each result is used only in the
                        // second loop.
                        if (updatedBreedingEntries.Count > 0)
                        {

                            //Contrôle de l'existence d'un no registre identique 
                            if (result.IsSuccess)
                            {
                                var entryBreeder = updatedBreedingEntries.Select(entry => entry.Breeder).ToList();
                                if (entryBreeder.Count > 0)
                                {
                                    // The breeder objects are sent whole, not only their numbers.
                                    // Any EntryBreeder returned whose Id matches an updated
                                    // breeder marks that breeder's register number as already
                                    // taken.
                                    brExistRegisterNoBreeders = BreedingEntryDAL.ExistRegisterNos(ServiceContext.Current.DomainId, productionUnitId, entryBreeder);
                                    result.Merge(brExistRegisterNoBreeders);
                                }
                            }
                            //Contrôle d'existence d'un évènement postérieur à la date d'entrée
                            if (result.IsSuccess)
                            {
                                // Returns one EntryBreederEvent per breeder id. ExistAfterEvent or
                                // ExistBoarCovering on it raises ExistEvent on the entry date in
                                // the second loop.
                                brExistEventAfterCovering = BreedingEntryDAL.LoadEntryBreeders(ServiceContext.Current.DomainId,
                                                                                     productionUnitId,
                                                                                     updatedBreedingEntries.Select(
                                                                                         entry => entry.Breeder.Id).ToList());
                                result.Merge(brExistEventAfterCovering);
                            }
                            //Contrôle d'existence d'un saillant pour les femelles
                            if (result.IsSuccess)
                            {
                                // Only female breeders are checked for a covering boar; male
                                // updated entries never get a CoveringBoar error.
                                var femaleIds = updatedBreedingEntries
                                                    .Where(
                                                        entry =>
                                                        entry.Breeder.Sex ==
                                                        Breeding.Sex.Female)
                                                    .Select(entry => entry.Breeder.Id).ToList();
                                // The breeder ids returned are females that already have a
                                // covering boar; each one raises CoveringBoar in the second loop.
                                brExistBoar = BoarDal.ExistCoveringBoars(ServiceContext.Current.DomainId, femaleIds);
                                result.Merge(brExistBoar);
                            }

                            //Récupération des dates de traitement des animaux
                            var breederIds = updatedBreedingEntries.Select(entry => entry.Breeder.Id).ToList();
                            // Returns, per breeder id, a HealthTreatmentDate whose
                            // FirstTreatmentDate is compared with the entry date in the second
                            // loop. This call is not guarded by IsSuccess. The same variable is
                            // reloaded after the writes for entries whose treatments are to be
                            // deleted.
                            brLimitTreatment = BreederHealthTreatmentDal.GetHealthTreatmentLimitBreeder(ServiceContext.Current.DomainId, productionUnitId, breederIds);
                            result.Merge(brLimitTreatment);
                        }

                        // Union drops any entry that appears in both lists, so the shared checks,
                        // the batch checks and the returned Entries see each entry once.
                        var breedingEntries = addedBreedingEntries.Union(updatedBreedingEntries).ToList();

                        // Contrôle identification des entrées ajoutées ou modifiées
                        if (breedingEntries.Any())
                        {

                            // The parent checks run for added and updated entries together. Their
                            // Guid lists are compared with entry ids in the second loop.
                            if (result.IsSuccess)
                            {
                                // CheckParents uses the farm preferences while CheckMothers and
                                // CheckFathers use the breeding limits; none of the three results
                                // is merged into result.
                                brSowPiglet = BreedingEntryDAL.CheckParents(
                                    addedBreedingEntries.Union(updatedBreedingEntries).ToList(), preferencesFarm.Value);
                                brBoarMother = BreedingEntryDAL.CheckMothers(ServiceContext.Current.DomainId,
                                    farmId,
                                    addedBreedingEntries.Union(updatedBreedingEntries).ToList(),
                                    preferencesLimit.Value);
                                brBoarFather = BreedingEntryDAL.CheckFathers(ServiceContext.Current.DomainId,
                                    farmId,
                                    addedBreedingEntries.Union(updatedBreedingEntries).ToList(),
                                    preferencesLimit.Value);
                                // With genealogy input on, parent problems become warnings that
                                // block the writes. With it off, the same lists are used in the
                                // second loop to blank the parent additional numbers of the
                                // matching updated entries.
                                if (preferencesPop.Value.IsInputGenealogy)
                                {
                                    warningResult.Merge(brSowPiglet);
                                    warningResult.Merge(brBoarFather);
                                    warningResult.Merge(brBoarMother);
                                }
                            }

                            if (result.IsSuccess)
                            {
                                // La liste des entrées qui ont des numéros de boucle
                                var eartags = breedingEntries.Where(entry => !entry.Breeder.EarTagNo.IsNullOrEmpty()).Select(entry => entry.Breeder).ToList();
                                if (eartags.Count > 0)
                                {
                                    // Each EarTagNoUse returned holds the number, whether it is in
                                    // use and an output date, and is looked up by EarTagNo in both
                                    // loops.
                                    brExistEarTagNo = BreedingEntryDAL.ExistEarTagNos(ServiceContext.Current.DomainId, productionUnitId, eartags);
                                    result.Merge(brExistEarTagNo);
                                }
                            }

                            // Vérification du tiers naissance
                            if (result.IsSuccess)
                            {
                                // La liste des des ids naissances des entrées
                                var thirdIds = breedingEntries.Where(entry => !entry.Breeder.BirthThirdId.IsNullOrEmpty()).Select(entry => entry.Breeder.BirthThirdId.Value).Distinct().ToList();
                                if (thirdIds.Count > 0)
                                {
                                    // IsFarmThirds returns the ids that are valid farm thirds. In
                                    // both loops, an entry whose birth or origin third is missing
                                    // from the returned list gets FarmThirdInvalid on that field.
                                    brThirdId = ThirdDAL.IsFarmThirds(ServiceContext.Current.DomainId, thirdIds);
                                    result.Merge(brThirdId);
                                }
                            }

                            // Vérification du tiers origine
                            if (result.IsSuccess)
                            {
                                // La liste des ids origines des entrées
                                var originIds = breedingEntries.Where(entry => !entry.OriginThirdId.IsNullOrEmpty()).Select(entry => entry.OriginThirdId.Value).Distinct().ToList();
                                if (originIds.Count > 0)
                                {
                                    // The same check for origin thirds, kept in a separate result
                                    // so the loops can tell birth and origin errors apart.
                                    brOriginId = ThirdDAL.IsFarmThirds(ServiceContext.Current.DomainId, originIds);
                                    result.Merge(brOriginId);
                                }
                            }

                            // Vérification de la race
                            if (result.IsSuccess)
                            {
                                // La liste des ids races des entrées
                                var breedIds = breedingEntries.Where(entry => !entry.Breeder.BreedId.IsNullOrEmpty()).Select(entry => entry.Breeder.BreedId.Value).Distinct().ToList();
                                if (breedIds.Count > 0)
                                {
                                    // Returns the breed ids that exist. An entry whose BreedId is
                                    // missing from it gets BreedInvalid in both loops.
                                    brBreedId = BreedDal.ExistBreeds(ServiceContext.Current.DomainId, breedIds);
                                    result.Merge(brBreedId);
                                }
                            }



                            //Contrôle de la bande choisie sur toutes les entrées ayant une date de saillie
                            var coverings = new List<BatchBreedingEventParams>();
                            // Only entries with a covering date are batch-checked. This loop runs
                            // before the IsSuccess test, so SowId is set on those coverings even
                            // when earlier lookups failed.
                            foreach (BreedingEntry entry in breedingEntries.Where(entry => entry.Covering.CoveringDate.HasValue))
                            {
                                // Each covering is described as a covering event with no
                                // farrowing, weaning or previous batch. Only its own id, batch and
                                // date are checked against the schedule.
                                coverings.Add(new BatchBreedingEventParams
                                {
                                    Id = entry.Covering.Id,
                                    Kind = BreedingEventKind.Covering,
                                    Nature = BreedingEventNature.Covering,
                                    BatchId = entry.Covering.BatchId,
                                    CoveringDate = entry.Covering.CoveringDate,
                                    FarrowingDate = null,
                                    WeaningDate = null,
                                    PreviousBatchId = null
                                });
                                // Links the covering to the breeder being entered, so the covering
                                // carries its sow id when it is saved.
                                entry.Covering.SowId = entry.Breeder.Id;
                            }

                            if (result.IsSuccess)
                            {

                                //Chargement du calendrier des bandes
                                BusinessResult<BatchSchedule> brBatchSchedule =
                                    new BatchService().LoadBatchSchedule(specificationId, productionUnitId, BatchPart.All);


                                //Contrôle des bandes de saillies
                                brBatchId =
                                    BatchRule.CheckBatches(coverings,
                                                            brBatchSchedule.Value);
                            }



                        }

                        // Vérification des ids à réutiliser à l'entrée en élevage toujours par rapport à la liste des entrées ajoutées
                        if (deletedBreedingEntryIds.Count > 0 && result.IsSuccess)
                        {
                            // Returns the ids among those to delete that must be kept. They are
                            // moved to NotDeletedIds below, and only the others are passed to
                            // DeleteBreedingEntries.
                            brEntryBreederIds =
                                BreedingEntryDAL.CheckDeleteEntries(ServiceContext.Current.DomainId,
                                                                    deletedBreedingEntryIds);
                            result.Merge(brEntryBreederIds);
                        }

                        // Boucle qui  exécute les règles liées à l'entité
                        foreach (BreedingEntry entry in addedBreedingEntries)
                        {
                            // InitEntry fills the entry from the preferences before CheckEntry
                            // checks it, so the checks see the initialised values. The two empty
                            // strings are passed as they stand.
                            BreedingEntryRule.InitEntry(entry, preferencesPop.Value, preferencesAverage.Value, preferencesLimit.Value, preferencesTargetAlert.Value);
                            // CheckEntry's errors go to warningResult, so any of them stops the
                            // add and update writes but not the deletions further down.
                            warningResult.Merge(BreedingEntryRule.CheckEntry(entry, "", "", preferencesFarm.Value, preferencesPop.Value,
                                        preferencesAverage.Value, preferencesLimit.Value, preferencesTargetAlert.Value, brCountryCode.Value, today));

                            // A listed AdditionalNo means the breeder is, or was, on the farm.
                            if (brRegisterNo.Value != null && brRegisterNo.Value.Contains(entry.Breeder.AdditionalNo))
                            {
                                warningResult.AddError(() => entry.Breeder.AdditionalNo, BusinessErrorKindsCore.BreederPresent, "Core.Breeding.Inputs.Entries.Errors.BreederPresent");
                            }

                            // The number clashes with an AI boar on the farm; reported on the same
                            // AdditionalNo field.
                            if (brBoarAI.Value != null && brBoarAI.Value.Contains(entry.Breeder.AdditionalNo))
                            {
                                warningResult.AddError(
                                    () => entry.Breeder.AdditionalNo,
                                    BusinessErrorKindsCore.BoarAIPresent,
                                    "Core.Breeding.Inputs.Entries.Errors.BoarAIPresent");
                            }

                            //Contrôle du no registre
                            if (!entry.Breeder.RegisterNo.IsNullOrEmpty() && brExistRegisterNo.Value != null)
                            {
                                // An entry with no register number, or with the lookup skipped,
                                // passes this check untouched and keeps its IsRegisterNoToRenumber
                                // flag.
                                RegisterNoUse registerNoUse = brExistRegisterNo.Value.FirstOrDefault(item => item.RegisterNo == entry.Breeder.RegisterNo);
                                if (registerNoUse != null)
                                {
                                    // Example: a number in use with no output date always raises
                                    // RegisterNoExistWithNo. If it is in use but has an output
                                    // date, it raises the error only when IsRegisterNoToRenumber
                                    // is false, so asking to renumber lets it through.
                                    if (registerNoUse.IsRegisterNoUse)
                                    {
                                        if (registerNoUse.RegisterNoOutputDate == null)
                                            warningResult.AddError(() => entry.Breeder.RegisterNo, BusinessErrorKindsCore.RegisterNoExistWithNo, "Core.Breeding.Inputs.Entries.Errors.RegisterNoExistWithNo", entry.Breeder.RegisterNo);
                                        else if (!entry.Breeder.IsRegisterNoToRenumber)
                                            warningResult.AddError(() => entry.Breeder.RegisterNo, BusinessErrorKindsCore.RegisterNoExistWithNo, "Core.Breeding.Inputs.Entries.Errors.RegisterNoExistWithNo", entry.Breeder.RegisterNo);
                                    }
                                    else
                                    {
                                        // The number is not in use, so no renumbering is needed
                                        // and the flag is reset before saving.
                                        entry.Breeder.IsRegisterNoToRenumber = false;
                                    }
                                }
                                else
                                {
                                    // The number is unknown in the unit, so the renumber flag is
                                    // likewise reset.
                                    entry.Breeder.IsRegisterNoToRenumber = false;
                                }
                            }

                            //Contrôle du numéro boucle
                            if (!entry.Breeder.EarTagNo.IsNullOrEmpty() && brExistEarTagNo.Value != null)
                            {
                                // Same rule as the register number, with IsEarTagNoToDelete as the
                                // flag that lets a used tag with an output date through.
                                var earTagNoUse = brExistEarTagNo.Value.FirstOrDefault(item => item.EarTagNo == entry.Breeder.EarTagNo);
                                if (earTagNoUse != null)
                                {
                                    if (earTagNoUse.IsEarTagNoUse)
                                    {
                                        // A tag in use with no output date is always an error for
                                        // a new entry, whatever IsEarTagNoToDelete says.
                                        if (earTagNoUse.EarTagNoOutputDate == null)
                                        {
                                            warningResult.AddError(() => entry.Breeder.EarTagNo,
                                                BusinessErrorKindsCore.EarTagNoExistWithNo,
                                                "Core.Breeding.Inputs.Entries.Errors.EarTagNoExistWithNo",
                                                entry.Breeder.EarTagNo);
                                        }
                                        else if (!entry.Breeder.IsEarTagNoToDelete)
                                        {
                                            warningResult.AddError(() => entry.Breeder.EarTagNo,
                                                BusinessErrorKindsCore.EarTagNoExistWithNo,
                                                "Core.Breeding.Inputs.Entries.Errors.EarTagNoExistWithNo",
                                                entry.Breeder.EarTagNo);
                                        }
                                    }
                                    else
                                    {
                                        // The tag is known but not in use, so there is nothing to
                                        // delete and the flag is reset.
                                        entry.Breeder.IsEarTagNoToDelete = false;
                                    }
                                }
                                else
                                {
                                    // An unknown tag also resets the delete flag; the third, breed
                                    // and batch checks follow in the same order as in the second
                                    // loop.
                                    entry.Breeder.IsEarTagNoToDelete = false;
                                }
                            }

                            //Contrôle tiers naissance
                            if (entry.Breeder.BirthThirdId.HasValue)
                                if (brThirdId == null || !brThirdId.Value.Contains(entry.Breeder.BirthThirdId.Value))
                                    warningResult.AddError(() => entry.Breeder.BirthThirdId, BusinessErrorKindsCore.FarmThirdInvalid, "Core.Breeding.Inputs.Entries.Errors.FarmThirdInvalid");

                            //Contrôle tiers origine
                            if (entry.OriginThirdId.HasValue)
                                if (brOriginId == null || !brOriginId.Value.Contains(entry.OriginThirdId.Value))
                                    warningResult.AddError(() => entry.OriginThirdId, BusinessErrorKindsCore.FarmThirdInvalid, "Core.Breeding.Inputs.Entries.Errors.FarmThirdInvalid");

                            //Contrôle race
                            if (entry.Breeder.BreedId.HasValue)
                                if (brBreedId == null || !brBreedId.Value.Contains(entry.Breeder.BreedId.Value))
                                    warningResult.AddError(() => entry.Breeder.BreedId, BusinessErrorKindsCore.BreedInvalid, "Core.Breeding.Inputs.Entries.Errors.BreedInvalid");

                            // Nettoyer la bande de saillies
                            if (!entry.Covering.CoveringDate.HasValue
                                || (entry.Covering.BatchId.HasValue && !brBatchId.Value.IsNullOrEmpty() && brBatchId.Value.Contains(entry.Covering.BatchId.Value)))
                                entry.Covering.BatchId = null;
                        }

                        // Boucle qui exécute les règles liées à l'entité et qui contrôle le saillant et l'existence des événements
                        foreach (BreedingEntry entry in updatedBreedingEntries)
                        {
                            // With genealogy input off, parent check results are not warnings.
                            // Instead, each updated entry whose id is in one of the three lists
                            // has the matching parent additional number set to empty, so it is
                            // saved without that parent.
                            if (!preferencesPop.Value.IsInputGenealogy)
                            {
                                if (!brSowPiglet.Value.FirstOrDefault(i => i.IsEqual(entry.Id)).IsNullOrEmpty())
                                    entry.Breeder.MotherAdditionalNo = "";
                                if (!brBoarFather.Value.FirstOrDefault(i => i.IsEqual(entry.Id)).IsNullOrEmpty())
                                    entry.Breeder.FatherAdditionalNo = "";
                                // A hit from the mother check, like one from the parent check,
                                // clears MotherAdditionalNo; only the father check touches
                                // FatherAdditionalNo.
                                if (!brBoarMother.Value.FirstOrDefault(i => i.IsEqual(entry.Id)).IsNullOrEmpty())
                                    entry.Breeder.MotherAdditionalNo = "";
                            }

                            // Updated entries go through InitEntry, then CorrectEntry, then
                            // CheckEntry; added entries skip CorrectEntry.
                            BreedingEntryRule.InitEntry(entry, preferencesPop.Value, preferencesAverage.Value, preferencesLimit.Value, preferencesTargetAlert.Value);
                            BreedingEntryRule.CorrectEntry(entry, preferencesPop.Value, preferencesAverage.Value, preferencesLimit.Value);
                            warningResult.Merge(BreedingEntryRule.CheckEntry(entry, "", "", preferencesFarm.Value, preferencesPop.Value,
                                        preferencesAverage.Value, preferencesLimit.Value, preferencesTargetAlert.Value, brCountryCode.Value, today));



                            //Contrôle du numéro de registre 
                            if (!entry.Breeder.RegisterNo.IsNullOrEmpty() && brExistRegisterNoBreeders.Value != null && brExistRegisterNoBreeders.Value.FirstOrDefault(item => item.Id.IsEqual(entry.Breeder.Id)) != null)
                            {
                                // Any breeder returned by the update register-number lookup gets
                                // the error; unlike new entries, there is no renumber flag to let
                                // it through.
                                warningResult.AddError(() => entry.Breeder.RegisterNo, BusinessErrorKindsCore.RegisterNoExistWithNo, "Core.Breeding.Inputs.Entries.Errors.RegisterNoExistWithNo",
                                    entry.Breeder.RegisterNo);
                            }

                            //Contrôle du numéro boucle
                            if (!entry.Breeder.EarTagNo.IsNullOrEmpty() && brExistEarTagNo.Value != null)
                            {
                                var earTagNoUse = brExistEarTagNo.Value.FirstOrDefault(item => item.EarTagNo == entry.Breeder.EarTagNo);
                                if (earTagNoUse != null)
                                {
                                    if (earTagNoUse.IsEarTagNoUse)
                                    {
                                        // For updated entries, a tag in use without an output date
                                        // raises nothing here. Only a tag with an output date and
                                        // IsEarTagNoToDelete false raises EarTagNoExistWithNo.
                                        if (earTagNoUse.EarTagNoOutputDate != null && !entry.Breeder.IsEarTagNoToDelete)
                                        {
                                            warningResult.AddError(() => entry.Breeder.EarTagNo,
                                                BusinessErrorKindsCore.EarTagNoExistWithNo,
                                                "Core.Breeding.Inputs.Entries.Errors.EarTagNoExistWithNo",
                                                entry.Breeder.EarTagNo);
                                        }
                                    }
                                    else
                                    {
                                        // Tag known but not in use: the delete flag is reset, as
                                        // for new entries.
                                        entry.Breeder.IsEarTagNoToDelete = false;
                                    }
                                }
                                else
                                {
                                    entry.Breeder.IsEarTagNoToDelete = false;
                                }
                            }

                            // Either a later event or an existing covering boar for this breeder
                            // blocks moving the entry, reported on EntryDate.
                            EntryBreederEvent entryBreedersAnyCoveringEvent = brExistEventAfterCovering.Value.FirstOrDefault(item => item.BreederId.IsEqual(entry.Breeder.Id));
                            //Contrôle de l'existence d'un événement postérieur à la date d'entrée ou d'un saillant
                            if (entryBreedersAnyCoveringEvent != null)
                                if (entryBreedersAnyCoveringEvent.ExistAfterEvent || entryBreedersAnyCoveringEvent.ExistBoarCovering)
                                    warningResult.AddError(() => entry.EntryDate, BusinessErrorKindsCore.ExistEvent, "Core.Breeding.Inputs.Entries.Errors.ExistEvent");

                            //Contrôle tiers naissance
                            if (entry.Breeder.BirthThirdId.HasValue)
                                if (brThirdId == null || !brThirdId.Value.Contains(entry.Breeder.BirthThirdId.Value))
                                    warningResult.AddError(() => entry.Breeder.BirthThirdId, BusinessErrorKindsCore.FarmThirdInvalid, "Core.Breeding.Inputs.Entries.Errors.FarmThirdInvalid");

                            //Contrôle tiers origine
                            if (entry.OriginThirdId.HasValue)
                                if (brOriginId == null || !brOriginId.Value.Contains(entry.OriginThirdId.Value))
                                    warningResult.AddError(() => entry.OriginThirdId, BusinessErrorKindsCore.FarmThirdInvalid, "Core.Breeding.Inputs.Entries.Errors.FarmThirdInvalid");

                            //Contrôle race
                            if (entry.Breeder.BreedId.HasValue)
                                if (brBreedId == null || !brBreedId.Value.Contains(entry.Breeder.BreedId.Value))
                                    warningResult.AddError(() => entry.Breeder.BreedId, BusinessErrorKindsCore.BreedInvalid, "Core.Breeding.Inputs.Entries.Errors.BreedInvalid");

                            // Nettoyer la bande de saillies
                            if (!entry.Covering.CoveringDate.HasValue
                                || (entry.Covering.BatchId.HasValue && !brBatchId.Value.IsNullOrEmpty() && brBatchId.Value.Contains(entry.Covering.BatchId.Value)))
                                entry.Covering.BatchId = null;

                            //Contrôle de l'existence d'un saillant pour la femelle
                            if (brExistBoar.Value != null && brExistBoar.Value.Count > 0 && brExistBoar.Value.Contains(entry.Breeder.Id))
                                warningResult.AddError(() => entry.Breeder.AdditionalNo, BusinessErrorKindsCore.CoveringBoar, "Core.Breeding.Inputs.Entries.Errors.CoveringBoar");

                            //Vérification de la date de traitement de la truie par rapport à l'entrée en élevage
                            if (!entry.IsTreatmentToDelete && brLimitTreatment.Value != null && brLimitTreatment.Value.Count > 0 && brLimitTreatment.Value.ContainsKey(entry.Breeder.Id) &&
                                (brLimitTreatment.Value[entry.Breeder.Id].FirstTreatmentDate).IsLessThan(entry.EntryDate, DateComparisonType.DateOnly))
                            {
                                // Example: a first treatment on the 3rd and an entry dated the 5th
                                // compare as earlier by date only, so the error is raised with the
                                // treatment date as its argument. The check is skipped when the
                                // entry's treatments are to be deleted.
                                warningResult.AddError(() => entry.EntryDate, BusinessErrorKindsCore.Health.TreatmentDateEntryDateInvalid, "Core.Breeding.Inputs.Entries.Errors.TreatmentDateEntryDateInvalid",
                                    brLimitTreatment.Value[entry.Breeder.Id].FirstTreatmentDate.Value);
                            }
                        }

                        // Ids cleared for deletion; NotDeletedIds collects the ones
                        // CheckDeleteEntries kept back and is always set, even if empty.
                        List<Guid> ids =
                            new List<Guid>();
                        result.Value.NotDeletedIds = new List<Guid>();

                        // Boucle qui permet de séparer les entrées à supprimer de celles qui ne peuvent pas l'être
                        foreach (Guid id in deletedBreedingEntryIds)
                        {
                            // Each requested id goes into exactly one of the two lists: kept back
                            // when it appears in the CheckDeleteEntries result, otherwise queued
                            // for deletion.
                            if (brEntryBreederIds != null)
                                if (brEntryBreederIds.Value.Contains(id))
                                    result.Value.NotDeletedIds.Add(id);
                                else
                                    // On met dans la liste des ids supprimés
                                    ids.Add(id);
                        }

                        // Additions, updates, genealogy, treatment dates and temporary-herd
                        // clean-up are written only when no entry raised a warning. The deletions
                        // and unused-breeder clean-up after this block depend on result alone.
                        if (warningResult.IsSuccess)
                        {
                            if (addedBreedingEntries.Count > 0)
                            {
                                //Sauvegarde de l'événement
                                BusinessResult brAdd = BreedingEntryDAL.AddBreedingEntries(ServiceContext.Current.DomainId, farmId, productionUnitId, addedBreedingEntries);
                                // The tattoo updates below run only after the new entries have
                                // been written successfully.
                                result.Merge(brAdd);

                                // Mise à jour des tatouages des entrées ajoutées
                                if (result.IsSuccess)
                                {
                                    // Liste des ids tatouages à contrôler
                                    var tattooings = addedBreedingEntries.Where(item => !item.TattooingId.IsNullOrEmpty()).Select(item => item.TattooingId.Value).ToList();

                                    // Only tattoo ids that exist are changed; ids returned here
                                    // are used to filter both updates.
                                    var brExistTattooings = TattooingDal.ExistTattooings(ServiceContext.Current.DomainId, tattooings);

                                    // Les tatouages existants non renouvelés sont mis en vendus
                                    if (result.IsSuccess && brExistTattooings.Value.Any())
                                    {
                                        // Existing tattoos not marked for renewal are set as sold.
                                        result.Merge(TattooingDal.SetTattooingAreSold(ServiceContext.Current.DomainId, addedBreedingEntries.Where(item => !item.TattooingId.IsNullOrEmpty() && !item.IsTattooingRenewal && brExistTattooings.Value.Contains(item.TattooingId.Value)).Select(item => item.TattooingId.Value).ToList()));
                                    }

                                    // Les tatouages existants à renouveler sont mis en renouvellement
                                    if (result.IsSuccess && brExistTattooings.Value.Any())
                                    {
                                        // Existing tattoos marked for renewal are set for renewal
                                        // instead; the 1 is passed as given.
                                        result.Merge(TattooingDal.SetTattooingAreRenewal(ServiceContext.Current.DomainId, addedBreedingEntries.Where(item => !item.TattooingId.IsNullOrEmpty() && item.IsTattooingRenewal && brExistTattooings.Value.Contains(item.TattooingId.Value)).Select(item => item.TattooingId.Value).ToList(), 1));
                                    }
                                }
                            }

                            if (result.IsSuccess && updatedBreedingEntries.Count > 0)
                            {
                                // Updates are written only after the additions succeeded.
                                BusinessResult brUpdate = BreedingEntryDAL.UpdateBreedingEntries(ServiceContext.Current.DomainId, farmId, productionUnitId, updatedBreedingEntries);
                                result.Merge(brUpdate);
                            }

                            // Gestion des géniteurs
                            if (result.IsSuccess)
                            {
                                // The breeders of both lists are merged with Union so that each is
                                // passed once to ManageGenealogy.
                                var animals = addedBreedingEntries.Select(entry => entry.Breeder).Union(updatedBreedingEntries.Select(entry => entry.Breeder));
                                if (!animals.IsEmpty())
                                {
                                    var brGenealogy = BreedingEntryDAL.ManageGenealogy(ServiceContext.Current.DomainId, farmId, animals.ToList());
                                    result.Merge(brGenealogy);
                                }
                            }

                            //On recherche les premières dates de traitement des entrées dont les traitements sont à supprimer
                            var entriesWithTreatment = breedingEntries.Where(item => item.IsTreatmentToDelete).Select(item => item.Breeder.Id).ToList();
                            // Entries flagged IsTreatmentToDelete skipped the treatment-date
                            // error. After the writes, their first treatment dates are reloaded
                            // into brLimitTreatment, and each entry found in the result gets its
                            // FirstHealthTreatmentDate set from it.
                            if (entriesWithTreatment.Any())
                            {
                                brLimitTreatment = BreederHealthTreatmentDal.GetHealthTreatmentLimitBreeder(ServiceContext.Current.DomainId, productionUnitId, entriesWithTreatment);
                                result.Merge(brLimitTreatment);
                                if (result.IsSuccess)
                                {
                                    foreach (BreedingEntry entry in breedingEntries.Where(item => item.IsTreatmentToDelete))
                                    {
                                        // Breeders with no treatment left in the result keep
                                        // whatever FirstHealthTreatmentDate they already had.
                                        if (brLimitTreatment.Value != null && brLimitTreatment.Value.ContainsKey(entry.Breeder.Id))
                                        {
                                            entry.FirstHealthTreatmentDate = brLimitTreatment.Value[entry.Breeder.Id].FirstTreatmentDate;
                                        }
                                    }
                                }
                            }

                            // Suppression dans la table temporaire des lignes ajoutées ou mises à jour
                            if (result.IsSuccess)
                            {
                                // The country code comes from the installed licence, and the rows
                                // for the saved entries are removed from the temporary herd table
                                // using both preference sets.
                                BusinessResult brDeleteTempHerd = BreedingEntryDAL.DeleteTempHerdItems(ServiceContext.Current.DomainId, 
                                    Lanlavik.Porc.Core.Thirds.POCountryHelper.GetCountryCode(ServiceContext.Current.InstalledLicence.Country), farmId, 
                                    preferencesFarm.Value, preferencesPop.Value, addedBreedingEntries.Union(updatedBreedingEntries).ToList());
                                result.Merge(brDeleteTempHerd);
                            }
                        }

                        // Deletion runs even when warnings blocked the writes above, as long as
                        // result is successful and at least one id was not kept back.
                        if (result.IsSuccess && ids.Count > 0)
                        {
                            BusinessResult brDelete = BreedingEntryDAL.DeleteBreedingEntries(ServiceContext.Current.DomainId, productionUnitId, ids);
                            result.Merge(brDelete);
                        }

                        // Suppression des géniteurs non utilisés
                        if (result.IsSuccess)
                        {
                            // Unused breeders of the farm are removed after every write and
                            // delete, whether or not anything was saved in this call.
                            result.Merge(BreederDAL.DeleteUnusedBreeders(ServiceContext.Current.DomainId, farmId));
                        }

                        if (result.IsSuccess)
                        {
                            // The combined added and updated entries, as changed by the rules
                            // above, are returned only on success, and the session is completed at
                            // the same time.
                            result.Value.Entries = breedingEntries;
                            db.Complete();
                        }
                    }
                }
            }

            // Warnings are merged last, after the session is completed, so the caller sees both
            // data errors and rule errors in one result.
            result.Merge(warningResult);
            return result;
        }
    }
    #endregion
}
