/*
 * Turns a batch schedule into one MobileBatch per batch, each carrying expected and allowed
 * covering, farrowing and weaning windows plus a theoretical weaning date. Batches are first
 * sorted by event date in place on the schedule, then walked in order so each one can see a
 * neighbour. In Segmented or Scheduled mode the following batch bounds the windows; in Free mode
 * the preceding one does. The window arithmetic itself is delegated to
 * BatchRule.CalculateBatchInterval and BatchRule.GetWeaningDate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Mobility.Breeding
{
    public static class MobileBatchRule
    {
        public static List<MobileBatch> CalculateWeanedMobileBatches(Guid productionUnitId, BatchesManagementMode batchesManagementMode, BatchSchedule batchSchedule, PreferenceAverageValue prefAverageValue)
        {
            // Both the schedule and the averages are dereferenced throughout, so they are checked
            // up front; productionUnitId is copied as is.
            if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            if (prefAverageValue == null)
            {
                throw new ArgumentNullException("prefAverageValue");
            }

            List<MobileBatch> lstMobileBatches = new List<MobileBatch>();
            MobileBatch mobileBatch = null;

            // lastBatchDate stays null for the first batch and is only updated in Free mode, while
            // nextBatchDate is only set in Segmented or Scheduled mode, so in Free mode it stays
            // null.
            DateTime? lastBatchDate = null;
            DateTime? nextBatchDate = null;
            Batch batch = new Batch();

            // order by eventDate
            batchSchedule.Batches = batchSchedule.Batches.OrderBy(item => item.EventDate).ToList();

            for (int i = 0; i < batchSchedule.Batches.Count; i++)
            {
                batch = batchSchedule.Batches[i];

                if ((batchesManagementMode == BatchesManagementMode.Segmented) || (batchesManagementMode == BatchesManagementMode.Scheduled))
                {
                    // The last batch has no successor, so its upper neighbour is null. Example: a
                    // next batch on 10 March with DayNumber 3 gives 7 March, and a null DayNumber
                    // counts as 0, giving 10 March.
                    if (i + 1 < batchSchedule.Batches.Count)
                    {
                        nextBatchDate = batchSchedule.Batches[i + 1].EventDate.AddDays(-batchSchedule.DayNumber.GetValueOrDefault());
                    }
                    else
                    {
                        nextBatchDate = null;
                    }
                }

                mobileBatch = new MobileBatch();

                mobileBatch.ProductionUnitId = productionUnitId;
                mobileBatch.Id = batch.Id;
                mobileBatch.Name = batch.Name;
                mobileBatch.ReferenceDate = batch.EventDate;

                // Missing nullable averages and schedule settings are passed as 0, while
                // IrregularGroupNo and IrregularInterval stay nullable.
                List<DateTimeInterval> lstDateTimeIntervals = Lanlavik.Porc.Core.Breeding.Batches.BatchRule.CalculateBatchInterval(batchesManagementMode, batch.EventDate, batchSchedule.DayNumber, prefAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), batch.GroupNo, batchSchedule.GroupNumber.GetValueOrDefault(), batchSchedule.IrregularGroupNo == null ? null : (int?)batchSchedule.IrregularGroupNo, batchSchedule.RegularInterval.GetValueOrDefault(), batchSchedule.IrregularInterval, batchSchedule.WeaningAgeRegular.GetValueOrDefault(), prefAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), lastBatchDate, nextBatchDate);

                // The result is read by position: indexes 0 and 1 are covering expected and
                // allowed, 2 and 3 farrowing, and 4 and 5 weaning, so the list must hold at least
                // six entries.
                mobileBatch.CoveringExpectedDateMin = lstDateTimeIntervals[0].StartDate;
                mobileBatch.CoveringExpectedDateMax = lstDateTimeIntervals[0].EndDate;
                mobileBatch.CoveringAllowedDateMin = lstDateTimeIntervals[1].StartDate;
                mobileBatch.CoveringAllowedDateMax = lstDateTimeIntervals[1].EndDate;
                mobileBatch.FarrowingExpectedDateMin = lstDateTimeIntervals[2].StartDate;
                mobileBatch.FarrowingExpectedDateMax = lstDateTimeIntervals[2].EndDate;
                mobileBatch.FarrowingAllowedDateMin = lstDateTimeIntervals[3].StartDate;
                mobileBatch.FarrowingAllowedDateMax = lstDateTimeIntervals[3].EndDate;
                mobileBatch.WeaningExpectedDateMin = lstDateTimeIntervals[4].StartDate;
                mobileBatch.WeaningExpectedDateMax = lstDateTimeIntervals[4].EndDate;
                mobileBatch.WeaningAllowedDateMin = lstDateTimeIntervals[5].StartDate;
                mobileBatch.WeaningAllowedDateMax = lstDateTimeIntervals[5].EndDate;

                // This switch reads the schedule's own mode rather than the parameter used above.
                // Free takes the event date as the weaning date itself. Segmented treats the event
                // date as a farrowing and Scheduled treats it as a covering when projecting
                // forward with the averages. Any other mode leaves WeaningTheoreticalDate at its
                // default.
                switch (batchSchedule.BatchesManagementMode)
                {
                    case BatchesManagementMode.Free:
                        mobileBatch.WeaningTheoreticalDate = batch.EventDate;
                        break;

                    case BatchesManagementMode.Segmented:
                        mobileBatch.WeaningTheoreticalDate = Lanlavik.Porc.Core.Breeding.Batches.BatchRule.GetWeaningDate(BreedingEventKind.Farrowing, prefAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), prefAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), batch.EventDate);
                        break;

                    case BatchesManagementMode.Scheduled:
                        mobileBatch.WeaningTheoreticalDate = Lanlavik.Porc.Core.Breeding.Batches.BatchRule.GetWeaningDate(BreedingEventKind.Covering, prefAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), prefAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), batch.EventDate);
                        break;
                }

                lstMobileBatches.Add(mobileBatch);

                // This is set after the batch is built so that the next iteration sees this batch
                // as its predecessor.
                if (batchesManagementMode == BatchesManagementMode.Free)
                {
                    lastBatchDate = batch.EventDate;
                }
            }

            return lstMobileBatches;
        }
    }
}
