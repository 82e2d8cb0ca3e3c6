using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Class BatchService.
    /// </summary>
    public class BatchService : ServiceBase, IBatchService
    {
        #region Implementation of IBatchService

        /// <summary>
        /// Méthode de chargement d'un objet de type BatchSchedule.
        /// </summary>
        /// <param name="specificationId">Identifiant base de données du référentiel.</param>
        /// <param name="productionUnitId">Identifiant base de données de l'élevage.</param>
        /// <param name="batchPart">Définit le type de données à charger, par défaut l'enregistrement et la liste des lots.</param>
        /// <returns>Opération sortante.</returns>
        public BusinessResult<BatchSchedule> LoadBatchSchedule(int specificationId, Guid productionUnitId, BatchPart batchPart)
        {
            BusinessResult<BatchSchedule> result;
            BusinessResult<List<Batch>> batchesResult;
            BusinessResult<PreferenceBatchesManagement> preferenceBatchesManagement = null;
            PreferenceService preferenceService = new PreferenceService();

            // Every data call is scoped to the domain of the current ServiceContext together with
            // the given production unit.
            result = BatchDal.LoadBatchSchedule(ServiceContext.Current.DomainId, productionUnitId);

            // Batches are loaded only when requested and only if the schedule record loaded, and
            // the list is assigned after merging its status into the result.
            if (result.IsSuccess && batchPart.HasFlag(BatchPart.Batches))
            {
                batchesResult = BatchDal.LoadBatches(ServiceContext.Current.DomainId, productionUnitId, batchPart);
                result.Merge(batchesResult);
                result.Value.Batches = batchesResult.Value;
            }

            // Each later step runs only while every earlier load has succeeded, so the first
            // failure stops the remaining loads and computations.
            if (result.IsSuccess)
            {
                preferenceBatchesManagement = preferenceService.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
                result.Merge(preferenceBatchesManagement);
            }

            if (result.IsSuccess)
            {
                BusinessResult<PreferenceAverageValue> preferenceAverageValue = preferenceService.LoadPreferenceAverageValue(specificationId, productionUnitId);
                result.Merge(preferenceAverageValue);
                if (result.IsSuccess)
                {
                    // preferenceBatchesManagement is non-null here because a successful result at
                    // this point means the previous block ran and assigned it.
                    result.Value.BatchesManagementMode = preferenceBatchesManagement.Value.BatchesManagementMode;
                    // Unset averages become 0 through GetValueOrDefault, so the weaning dates and
                    // intervals computed below then use a zero-day offset.
                    result.Value.CoveringFarrowingAverageValue = preferenceAverageValue.Value.CoveringFarrowingAverageValue.GetValueOrDefault();
                    result.Value.AverageAgeInTheWeaning = preferenceAverageValue.Value.AverageAgeInTheWeaning.GetValueOrDefault();
                }
            }

            // This pass only fills WeaningDate when the full schedule is not requested. Otherwise
            // the schedule block below sets WeaningDate together with the intervals.
            if (result.IsSuccess && !batchPart.HasFlag(BatchPart.BatchesSchedule))
            {
                foreach (Batch batch in result.Value.Batches)
                {
                    // In Anouilage mode the batch event date is the weaning date itself. In the
                    // reference modes it is derived from the event date treated as a weaning or a
                    // farrowing, and any other mode leaves WeaningDate untouched.
                    switch (result.Value.BatchesManagementMode)
                    {
                        case BatchesManagementMode.Anouilage:
                            batch.WeaningDate = batch.EventDate;
                            break;
                        case BatchesManagementMode.ReferenceAnouilage:
                            batch.WeaningDate = BatchRule.GetWeaningDate(BreedingEventKind.Weaning, result.Value.CoveringFarrowingAverageValue, result.Value.AverageAgeInTheWeaning, batch.EventDate);
                            break;
                        case BatchesManagementMode.ReferenceMiseBas:
                            batch.WeaningDate = BatchRule.GetWeaningDate(BreedingEventKind.Farrowing, result.Value.CoveringFarrowingAverageValue, result.Value.AverageAgeInTheWeaning, batch.EventDate);
                            break;
                    }
                }
            }

            if (result.IsSuccess && batchPart.HasFlag(BatchPart.BatchesSchedule))
            {
                // In Anouilage mode this holds the event date of the previous batch in the sorted
                // list, despite its name, because it is set only after the current batch's
                // intervals are computed. The first batch, and every batch in other modes, always
                // gets null.
                DateTime? eventDateNextBatch = null;
                DateTime? weaningDateNextBatch = null;
                Batch batchCurrent = new Batch();

                // Sorting by EventDate ascending is required because both the previous-batch date
                // and the i + 1 lookup assume neighbours in the list are neighbours in time. The
                // sorted list replaces the loaded one, so callers also receive the batches in date
                // order.
                result.Value.Batches = result.Value.Batches.OrderBy(item => item.EventDate).ToList();

                for (int i = 0; i < result.Value.Batches.Count; i++)
                {
                    batchCurrent = result.Value.Batches[i];

                    if ((result.Value.BatchesManagementMode == BatchesManagementMode.ReferenceAnouilage ||
                         result.Value.BatchesManagementMode == BatchesManagementMode.ReferenceMiseBas) &&
                        i + 1 < result.Value.Batches.Count)
                    {
                        // The next batch's event date minus DayNumber, for example a next event on
                        // 10 March with DayNumber 7 gives 3 March. A missing DayNumber counts as
                        // 0, so the value is then the next event date itself.
                        weaningDateNextBatch = result.Value.Batches[i + 1].EventDate.AddDays(-result.Value.DayNumber.GetValueOrDefault());
                    }
                    else
                    {
                        // The last batch has no successor, and Anouilage mode never uses this
                        // value, so both get null. It must be reset here because the variable is
                        // reused across iterations.
                        weaningDateNextBatch = null;
                    }

                    List<DateTimeInterval> dateTimeIntervals = BatchRule.CalculateBatchInterval(result.Value.BatchesManagementMode,
                                                                                                batchCurrent.EventDate,
                                                                                                result.Value.DayNumber,
                                                                                                result.Value.CoveringFarrowingAverageValue,
                                                                                                batchCurrent.GroupNo,
                                                                                                result.Value.GroupNumber.GetValueOrDefault(),
                                                                                                result.Value.IrregularGroupNo,
                                                                                                result.Value.RegularInterval.GetValueOrDefault(),
                                                                                                result.Value.IrregularInterval,
                                                                                                result.Value.WeaningAgeRegular.GetValueOrDefault(),
                                                                                                result.Value.AverageAgeInTheWeaning,
                                                                                                eventDateNextBatch,
                                                                                                weaningDateNextBatch);

                    // The six intervals are read by position: covering expected, covering allowed,
                    // farrowing expected, farrowing allowed, weaning expected, weaning allowed.
                    // Any change to the order or count returned by CalculateBatchInterval must be
                    // mirrored here.
                    batchCurrent.CoveringExpectedDateMin = dateTimeIntervals[0].StartDate;
                    batchCurrent.CoveringExpectedDateMax = dateTimeIntervals[0].EndDate;
                    batchCurrent.CoveringAllowedDateMin = dateTimeIntervals[1].StartDate;
                    batchCurrent.CoveringAllowedDateMax = dateTimeIntervals[1].EndDate;
                    batchCurrent.FarrowingExpectedDateMin = dateTimeIntervals[2].StartDate;
                    batchCurrent.FarrowingExpectedDateMax = dateTimeIntervals[2].EndDate;
                    batchCurrent.FarrowingAllowedDateMin = dateTimeIntervals[3].StartDate;
                    batchCurrent.FarrowingAllowedDateMax = dateTimeIntervals[3].EndDate;
                    batchCurrent.WeaningExpectedDateMin = dateTimeIntervals[4].StartDate;
                    batchCurrent.WeaningExpectedDateMax = dateTimeIntervals[4].EndDate;
                    batchCurrent.WeaningAllowedDateMin = dateTimeIntervals[5].StartDate;
                    batchCurrent.WeaningAllowedDateMax = dateTimeIntervals[5].EndDate;

                    // This must stay after CalculateBatchInterval so that the value passed for a
                    // batch is the earlier batch's date, not its own. Moving it above the call
                    // would pass each batch its own event date.
                    if (result.Value.BatchesManagementMode == BatchesManagementMode.Anouilage)
                    {
                        eventDateNextBatch = batchCurrent.EventDate;
                    }

                    switch (result.Value.BatchesManagementMode)
                    {
                        case BatchesManagementMode.Anouilage:
                            batchCurrent.WeaningDate = batchCurrent.EventDate;
                            break;
                        case BatchesManagementMode.ReferenceAnouilage:
                            batchCurrent.WeaningDate = BatchRule.GetWeaningDate(BreedingEventKind.Weaning, result.Value.CoveringFarrowingAverageValue, result.Value.AverageAgeInTheWeaning, batchCurrent.EventDate);
                            break;
                        case BatchesManagementMode.ReferenceMiseBas:
                            batchCurrent.WeaningDate = BatchRule.GetWeaningDate(BreedingEventKind.Farrowing, result.Value.CoveringFarrowingAverageValue, result.Value.AverageAgeInTheWeaning, batchCurrent.EventDate);
                            break;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Méthode de suppression d'un objet de type BatchSchedule.
        /// </summary>
        /// <param name="productionUnitId">Identifiant base de données de l'élevage.</param>
        /// <returns>Opération sortante.</returns>
        public BusinessResult DeleteBatchSchedule(Guid productionUnitId)
        {
            return BatchDal.DeleteBatchSchedule(ServiceContext.Current.DomainId, productionUnitId);
        }
        /// <summary>
        /// Méthode de sauvegarde d'un objet de type BatchSchedule.
        /// </summary>
        /// <param name="productionUnitId">Identifiant base de données de l'élevage.</param>
        /// <param name="batchSchedule">Echéance de lots à sauvegarder.</param>
        /// <param name="batchesManagementMode">Mode de fonctionnement.</param>
        /// <param name="coveringFarrowingAverageValue">Intervalle moyen entre la saillie et la mise bas.</param>
        /// <param name="averageAgeInTheWeaning">Age moyen au sevrage.</param>
        /// <returns>Opération sortante.</returns>
        public BusinessResult SaveBatchSchedule(Guid productionUnitId, BatchSchedule batchSchedule, BatchesManagementMode batchesManagementMode, int coveringFarrowingAverageValue, int averageAgeInTheWeaning)
        {
            // Events are reallocated only after the schedule is saved successfully, so a failed
            // save leaves the existing allocation as it is. The allocation status is merged into
            // the same result.
            BusinessResult result = BatchDal.SaveBatchSchedule(ServiceContext.Current.DomainId, productionUnitId, batchSchedule);
            if (result.IsSuccess)
            {
                // The mode and averages come from the caller here, whereas ReallocateAllEvents
                // reads them from the preferences and passes false as the last argument.
                result.Merge(BatchDal.AllocateBatchEvents(ServiceContext.Current.DomainId, productionUnitId, batchesManagementMode, coveringFarrowingAverageValue, averageAgeInTheWeaning, true));
            }
            return result;
        }
        /// <summary>
        /// Méthode indiquant si une échéance de lots est utilisée dans l'élevage.
        /// </summary>
        /// <param name="productionUnitId">Identifiant base de données de l'élevage.</param>
        /// <returns>Opération sortante.</returns>
        public BusinessResult<bool> IsUsedBatchSchedule(Guid productionUnitId)
        {
            return BatchDal.IsUsedBatchSchedule(ServiceContext.Current.DomainId, productionUnitId);
        }
        /// <summary>
        /// Méthode de chargement d'une liste d'objets BatchSow.
        /// </summary>
        /// <param name="productionUnitId">Identifiant base de données de l'élevage.</param>
        /// <param name="batchId">Identifiant base de données du lot.</param>
        /// <returns>Opération sortante.</returns>
        public BusinessResult<List<BatchSow>> LoadBatchSow(Guid productionUnitId, Guid batchId)
        {
            return BatchDal.LoadBatchSow(ServiceContext.Current.DomainId, productionUnitId, batchId);
        }
        /// <summary>
        /// Méthode de chargement d'une liste d'objets BatchBreeder.
        /// </summary>
        /// <param name="productionUnitId">Identifiant base de données de l'élevage.</param>
        /// <param name="batchId">Identifiant base de données du lot.</param>
        /// <returns>Opération sortante.</returns>
        public BusinessResult<List<BatchBreeder>> LoadBatchBreeders(Guid productionUnitId, Guid batchId)
        {
            return BatchDal.LoadBatchBreeders(ServiceContext.Current.DomainId, productionUnitId, batchId);
        }
        /// <summary>
        /// Mise à jour des évenements reproduction avec un nouveau lot.
        /// </summary>
        /// <param name="productionUnitId">Identifiant base de données de l'élevage.</param>
        /// <param name="batchIdSource">Identifiant base de données du lot source.</param>
        /// <param name="batchIdTarget">Identifiant base de données du lot cible.</param>
        /// <param name="breedingEventIds">Liste des évènements de reproduction à réallouer.</param>
        /// <returns>Résultat.</returns>
        public BusinessResult UpdateBatchBreedingEvent(Guid productionUnitId, Guid batchIdSource, Guid batchIdTarget, List<Guid> breedingEventIds)
        {
            return BatchDal.UpdateBatchBreedingEvent(ServiceContext.Current.DomainId, productionUnitId, batchIdSource, batchIdTarget, breedingEventIds);
        }
        /// <summary>
        /// Méhode de réallocation de tous les événements en paramètre.
        /// </summary>
        /// <param name="specificationId">Identifiant base de données du référentiel.</param>
        /// <param name="productionUnitId">Identifiant base de données de l'élevage.</param>
        /// <returns>Opération sortante.</returns>
        public BusinessResult ReallocateAllEvents(int specificationId, Guid productionUnitId)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult<PreferenceBatchesManagement> preferenceBatchesManagement = null;
            PreferenceService preferenceService = new PreferenceService();
            // Average values load first, then the management mode. Either failure stops the
            // reallocation, and the merged result carries the error.
            BusinessResult<PreferenceAverageValue> preferenceAverageValue = preferenceService.LoadPreferenceAverageValue(specificationId, productionUnitId);
            result.Merge(preferenceAverageValue);
            if (result.IsSuccess)
            {
                preferenceBatchesManagement = preferenceService.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
                result.Merge(preferenceBatchesManagement);
            }
            if (result.IsSuccess)
            {
                // Both preference results are non-null here because a successful result means both
                // loads ran. Missing averages are passed as 0.
                result.Merge(BatchDal.AllocateBatchEvents(ServiceContext.Current.DomainId, productionUnitId, preferenceBatchesManagement.Value.BatchesManagementMode, preferenceAverageValue.Value.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.Value.AverageAgeInTheWeaning.GetValueOrDefault(), false));
            }
            return result;
        }
        /// <summary>
        /// Méthode retourne la première date d'un type d'évènement.
        /// </summary>
        /// <param name="productionUnitId">Identifiant base de données de l'élevage.</param>
        /// <param name="kind">Type d'événement.</param>
        /// <returns>Première date d'un type d'évènement.</returns>
        public BusinessResult<DateTime?> GetFirstDateOfEventKind(Guid productionUnitId, BreedingEventKind kind)
        {
            return BreedingEventDal.GetFirstDateOfEventKind(ServiceContext.Current.DomainId, productionUnitId, kind);
        }
        /// <summary>
        /// Vérifie si la date d'événement modifiée est acceptée.
        /// </summary>
        /// <param name="productionUnitId">Identifiant base de données de l'élevage.</param>
        /// <param name="regularInterval">Intervalle théorique entre deux lots.</param>
        /// <param name="irregularInterval">Intervalle réel entre deux lots.</param>
        /// <param name="batchId">Identifiant base de données du lot modifié.</param>
        /// <param name="newEventDate">La nouvelle date d'événement à tester.</param>
        /// <returns>Opération sortante.</returns>
        public BusinessResult<bool> CheckEventDateChanged(Guid productionUnitId, byte? regularInterval, byte? irregularInterval, Guid batchId, DateTime newEventDate)
        {
            return BatchDal.CheckEventDateChanged(ServiceContext.Current.DomainId, productionUnitId, regularInterval, irregularInterval, batchId, newEventDate);
        }
        /// <summary>
        /// Méthode de chargement des identifiants des derniers lots utilisés.
        /// </summary>
        /// <param name="productionUnitId">Identifiant base de données de l'élevage.</param>
        /// <returns>Opération sortante.</returns>
        public BusinessResult<List<Guid>> LoadLastBatchesUsed(Guid productionUnitId)
        {
            return BatchDal.LoadLastBatchesUsed(ServiceContext.Current.DomainId, productionUnitId);
        }
        /// <summary>
        /// Méthode de chargement des statistiques des lots.
        /// </summary>
        /// <param name="productionUnitId">Identifiant base de données de l'élevage.</param>
        /// <returns>Opération sortante.</returns>
        public BusinessResult<Dictionary<Guid, BatchStatistics>> LoadBatchStatistics(Guid productionUnitId)
        {
            return BatchDal.LoadBatchStatistics(ServiceContext.Current.DomainId, productionUnitId);
        }

        #endregion
    }
}
