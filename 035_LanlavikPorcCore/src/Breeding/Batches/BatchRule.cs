/*
 * Builds, checks and uses a sow breeding batch schedule. It validates schedule parameters,
 * generates successive batches with dates, counters and formatted names, computes each batch's
 * expected and allowed covering, farrowing and weaning windows, and assigns breeding events and
 * artificial weanings to batches through those windows. Each batch has one EventDate whose meaning
 * follows BatchesManagementMode; GetCoveringDate, GetFarrowingDate and GetWeaningDate shift it by
 * the covering–farrowing gap and the weaning age to reach the other two dates. CreateBatches
 * chains ComputeNextBatch, each step deep-copying the previous batch and advancing it, and
 * CalculateName renders the format string, whose even positions are fields and odd positions
 * separators. CreateBatchAllocate fills the Min/Max dates that AllocateBatchBreedingEvents and
 * AllocateBatchArtificialWeanings then read, so it must run first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

using Lanlavik;
using Lanlavik.Data;

using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    public static partial class BatchRule
    {
        #region BatchScheduleParameter

        /// <summary>
        /// Check BatchSchedule Parameters
        /// </summary>
        /// <param name="batchSchedule">BatchSchedule</param>
        /// <returns>BusinessResult</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Le code est simple à lire")]
        public static BusinessResult CheckBatchParameter(BatchSchedule batchSchedule)
        {
            // Vérification des règles de saisie des paramètres de lot
            BusinessResult result = new BusinessResult();

            // A missing BatchFarrowing choice skips every other check, so it is reported alone.
            if (batchSchedule.BatchFarrowing == BatchFarrowing.None)
            {
                result.AddError<BatchFarrowing>(() => batchSchedule.BatchFarrowing, BusinessErrorKindsCore.BatchFarrowingMandatory, "Core.Breeding.Batches.InputBatchScheduleForm.BatchFarrowingMandatory");
            }
            else
            {
                // For these byte? settings, null and 0 both count as missing.
                if (batchSchedule.GroupNumber == null || batchSchedule.GroupNumber == 0)
                {
                    result.AddError<byte?>(() => batchSchedule.GroupNumber, BusinessErrorKindsCore.BatchScheduleGroupNumberMandatory, "Core.Breeding.Batches.InputBatchScheduleForm.GroupNumberMandatory");
                }

                if (batchSchedule.RegularInterval == null || batchSchedule.RegularInterval == 0)
                {
                    result.AddError<byte?>(() => batchSchedule.RegularInterval, BusinessErrorKindsCore.BatchScheduleRegularIntervalMandatory, @"\Core.Breeding.Batches.InputBatchScheduleForm.RegularIntervalMandatory");
                }

                // IsRegularBatchFarrowing returns bool?, so "== false" holds only for kinds it
                // lists as irregular. Kinds it does not list return null and are not required to
                // have an irregular interval or group here.
                if (BatchRule.IsRegularBatchFarrowing(batchSchedule.BatchFarrowing) == false)
                {
                    if (batchSchedule.IrregularInterval == null || batchSchedule.IrregularInterval == 0)
                    {
                        result.AddError<byte?>(() => batchSchedule.IrregularInterval, BusinessErrorKindsCore.BatchScheduleIrregularIntervalMandatory, @"\Core.Breeding.Batches.InputBatchScheduleForm.IrregularIntervalMandatory");
                    }
                }

                // Whatever the kind, a set irregular group number needs an irregular interval.
                if (batchSchedule.IrregularGroupNo > 0 && (batchSchedule.IrregularInterval == null || batchSchedule.IrregularInterval == 0))
                {
                    result.AddError<byte?>(() => batchSchedule.IrregularInterval, BusinessErrorKindsCore.BatchScheduleIrregularIntervalMandatory, @"\Core.Breeding.Batches.InputBatchScheduleForm.IrregularIntervalMandatory");
                }

                if (BatchRule.IsRegularBatchFarrowing(batchSchedule.BatchFarrowing) == false)
                {
                    if (batchSchedule.IrregularGroupNo == null || batchSchedule.IrregularGroupNo == 0)
                    {
                        result.AddError<byte?>(() => batchSchedule.IrregularGroupNo, BusinessErrorKindsCore.BatchScheduleIrregularGroupMandatory, @"\Core.Breeding.Batches.InputBatchScheduleForm.IrregularGroupMandatory");
                    }
                }

                // For Custom, a set irregular interval needs an irregular group, the mirror of the
                // check two blocks above.
                if (batchSchedule.BatchFarrowing == BatchFarrowing.Custom)
                {
                    if (batchSchedule.IrregularInterval > 0 && (batchSchedule.IrregularGroupNo == null || batchSchedule.IrregularGroupNo == 0))
                    {
                        result.AddError<byte?>(() => batchSchedule.IrregularGroupNo, BusinessErrorKindsCore.BatchScheduleIrregularGroupMandatory, @"\Core.Breeding.Batches.InputBatchScheduleForm.IrregularGroupMandatory");
                    }
                }

                // A weekday must be chosen, because generated batch dates are snapped to it.
                if (!batchSchedule.DayOfWeek.HasValue)
                {
                    result.AddError<DayOfWeek?>(() => batchSchedule.DayOfWeek, BusinessErrorKindsCore.BatchScheduleDayOfWeekMandatory, @"Core.Breeding.Batches.InputBatchScheduleForm.BatchScheduleDayOfWeekMandatory");
                }

                // Format checks run only when all checks above passed, so format errors never
                // appear together with parameter errors.
                if (result.IsSuccess && batchSchedule.BatchFormat.IsNullOrEmpty())
                {
                    result.AddError<string>(() => batchSchedule.BatchFormat, BusinessErrorKindsCore.BatchFormatMandatory, @"\Core.Breeding.Batches.InputBatchScheduleForm.BatchFormatMandatory");
                }

                // Validation du format de nom de lot
                if (result.IsSuccess && !batchSchedule.BatchFormat.IsNullOrEmpty())
                {
                    // Trailing blanks are trimmed first. Positions 0, 2 and 4 hold fields and
                    // positions 1 and 3 hold separators.
                    string trimBatchSchedule = batchSchedule.BatchFormat.TrimEnd();

                    string batchFormat1 = trimBatchSchedule.Substring(0, 1);
                    // Length greater than 2 is enough to read index 2, and greater than 4 to read
                    // index 4. Shorter formats give empty strings that skip the comparisons.
                    string batchFormat2 = trimBatchSchedule.Length > 2 ? trimBatchSchedule.Substring(2, 1) : string.Empty;
                    string batchFormat3 = trimBatchSchedule.Length > 4 ? trimBatchSchedule.Substring(4, 1) : string.Empty;

                    // Rejects a format using the same field twice, for example the same letter at
                    // positions 0 and 2, or a third field equal to either earlier one. Because &&
                    // binds tighter than ||, each comparison is guarded by its own emptiness test.
                    if (!string.IsNullOrEmpty(batchFormat2) && batchFormat1 == batchFormat2 || !string.IsNullOrEmpty(batchFormat3) && (batchFormat1 == batchFormat3 || batchFormat2 == batchFormat3))
                    {
                        result.AddError<string>(() => batchSchedule.BatchFormat, BusinessErrorKindsCore.BatchFormatInvalid, @"\Core.Breeding.Batches.InputBatchScheduleForm.BatchFormatInvalid");
                    }
                }
            }

            return result;
        }

        #endregion BatchScheduleParameter

        #region Save BatchSchedule

        /// <summary>
        /// Check BatchSchedule
        /// </summary>
        /// <param name="batchSchedule">BatchSchedule</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult CheckBatchSchedule(BatchSchedule batchSchedule)
        {
            // Vérification des règles de saisie des paramètres de lot
            BusinessResult result = new BusinessResult();

            // Parameter errors are merged first, then mode-specific and per-batch errors are
            // added, so one call reports every problem together.
            result.Merge(CheckBatchParameter(batchSchedule));

            // Modes other than the three listed add no mode-specific error.
            switch (batchSchedule.BatchesManagementMode)
            {
                case BatchesManagementMode.WeaningDate:
                    // The regular weaning age is required only once the schedule has batches.
                    if (!batchSchedule.Batches.IsEmpty())
                    {
                        if (batchSchedule.WeaningAgeRegular == null || batchSchedule.WeaningAgeRegular == 0)
                        {
                            result.AddError<byte?>(() => batchSchedule.WeaningAgeRegular, BusinessErrorKindsCore.WeaningAgeRegularMandatory, @"Core.Breeding.Batches.InputBatchScheduleForm.WeaningAgeRegularMandatory");
                        }
                    }

                    break;
                case BatchesManagementMode.CoveringDate:
                case BatchesManagementMode.FarrowingDate:
                    // Saisie Jour de mise bas la veille
                    if (!batchSchedule.Batches.IsEmpty() && batchSchedule.DayNumber == null)
                    {
                        // Covering and farrowing modes need a DayNumber once batches exist. Zero
                        // is accepted; only null is rejected.
                        result.AddError<byte?>(() => batchSchedule.DayNumber, BusinessErrorKindsCore.DayNumberMandatory, @"Core.Breeding.Batches.InputBatchScheduleForm.DayNumberMandatory");
                    }

                    break;
            }

            // Each unnamed batch adds its own error, so the number of BatchNameMandatory entries
            // equals the number of batches without a name.
            foreach (Batch batch in batchSchedule.Batches)
            {
                if (string.IsNullOrEmpty(batch.Name))
                {
                    result.AddError<string>(() => batch.Name, BusinessErrorKindsCore.BatchNameMandatory, @"\Core.Breeding.Batches.InputBatchScheduleForm.BatchNameMandatory");
                }
            }

            return result;
        }

        #endregion Save BatchSchedule

        #region Batches management

        /// <summary>
        /// Avec des paramètres entiers GetWeaningAgeIrregular
        /// </summary>
        /// <param name="weaningAgeRegular">Age de sevrage régulier (en jours)</param>
        /// <param name="regularInterval">Interval régulier (en semaines)</param>
        /// <param name="irregularInterval">Interval irrégulier (en semaines)</param>
        /// <returns>Age de sevrage irrégulier (en jours)</returns>
        public static byte? GetWeaningAgeIrregular(byte? weaningAgeRegular, int? regularInterval, int? irregularInterval)
        {
            // Null when either the regular weaning age or the irregular interval is missing.
            byte? result = null;

            if (weaningAgeRegular.HasValue && irregularInterval.HasValue)
            {
                // A null regularInterval makes this comparison false, so the regular age is
                // returned unchanged.
                if (irregularInterval < regularInterval)
                {
                    // The difference is negative here, so it lengthens the age by the missing
                    // weeks. Example: age 21 days, regular 3 weeks, irregular 2 weeks gives 21 −
                    // ((2 − 3) × 7) = 28 days.
                    result = (byte)(weaningAgeRegular - ((irregularInterval - regularInterval) * 7));
                }
                else
                {
                    result = weaningAgeRegular;
                }
            }

            return result;
        }

        /// <summary>
        /// Détermination de la (des) dernière date(s) de mise bas en fonction de la (des) dernière(s) date(s) de sevrage
        /// </summary>
        /// <param name="coveringFarrowingAverageValue">valeur de l'écart mise bas - saillie donnée dans les préférences de lot</param>
        /// <param name="groupNo">n° de lot saisi dans la grille recherche résultats</param>        
        /// <param name="weaningDate">date de sevrage sélectionnée dans la grille recherche résultats</param>
        /// <param name="weaningAgeRegular">âge de sevrage régulier défini pour le lot</param>
        /// <param name="irregularGroupNo">n° de lot régulier défini pour le lot</param>
        /// <param name="regularInterval">interval régulier par défaut défini pour le lot</param>
        /// <param name="irregularInterval">interval irrégulier par défaut défini pour le lot</param>
        /// <returns>La dernière(les) date(s) de chaleurs</returns>
        public static DateTime GetLastCoveringDate(int coveringFarrowingAverageValue, int groupNo, DateTime weaningDate, byte? weaningAgeRegular, int? irregularGroupNo, int? regularInterval, int? irregularInterval)
        {
            // The last covering date is the weaning date minus the weaning age and the
            // covering–farrowing gap. A null age counts as 0.
            DateTime lastCoveringDate;

            // Without an irregular interval, every group uses the regular age. Example: weaning 29
            // Jun, age 21, gap 115 steps back 136 days to 13 Feb.
            if (!irregularInterval.HasValue)
            {
                lastCoveringDate = weaningDate.AddDays(-(weaningAgeRegular.GetValueOrDefault() + coveringFarrowingAverageValue));
            }
            else
            {
                // Only the irregular group uses the irregular weaning age. With irregularGroupNo
                // null, the int/int? comparison is always unequal, so every group takes the
                // regular branch.
                if (groupNo != irregularGroupNo)
                {
                    lastCoveringDate = weaningDate.AddDays(-(weaningAgeRegular.GetValueOrDefault() + coveringFarrowingAverageValue));
                }
                else
                {
                    // The irregular age comes from GetWeaningAgeIrregular, so a shorter irregular
                    // interval moves the covering date further back.
                    lastCoveringDate = weaningDate.AddDays(-(BatchRule.GetWeaningAgeIrregular(weaningAgeRegular, regularInterval, irregularInterval).GetValueOrDefault() + coveringFarrowingAverageValue));
                }
            }

            return lastCoveringDate;
        }

        /// <summary>
        /// Détermination de la première date de chaleurs
        /// </summary>
        /// <param name="lastCoveringDate">dernière date de chaleurs</param>
        /// <param name="groupNo">n° de lot saisi dans la grille recherche résultats</param>
        /// <param name="groupNumber">nombre de lots maximal par génération défini pour le lot</param>
        /// <param name="irregularGroupNo">n° de lot régulier défini pour le lot</param>
        /// <param name="regularInterval">interval régulier par défaut défini pour le lot</param>
        /// <param name="irregularInterval">interval irrégulier par défaut défini pour le lot</param>
        /// <param name="interval">interval de lot sélectionné dans la grille recherche résultats</param>
        /// <param name="previous">date de début de chaleurs du lot précédent</param>
        /// <returns>La première date de chaleurs</returns>
        public static DateTime GetFirstCoveringDate(DateTime lastCoveringDate, int groupNo, int groupNumber, int? irregularGroupNo, int regularInterval, int? irregularInterval, int? interval, DateTime? previous)
        {
            DateTime firstCoveringDate;

            // An explicit interval is subtracted as a count of days, not weeks, so the window is
            // interval days long and ends on lastCoveringDate.
            if (interval.HasValue)
            {
                firstCoveringDate = lastCoveringDate.AddDays(-interval.Value + 1);
            }
            else
            {
                // Starts as the irregular group itself. The branch below may move it to the
                // following group.
                int? groupNoCalculated = irregularGroupNo;

                if (!irregularInterval.HasValue)
                {
                    // The regular window is regularInterval weeks long with both ends included.
                    // Example: 3 weeks puts the start 20 days before the last date.
                    firstCoveringDate = lastCoveringDate.AddDays(-regularInterval * 7 + 1);
                }
                else
                {
                    // When the irregular interval is shorter than the regular one, the irregular
                    // group itself gets the shorter window.
                    if (irregularInterval < regularInterval)
                    {
                        if (groupNo != groupNoCalculated)
                        {
                            firstCoveringDate = lastCoveringDate.AddDays(-regularInterval * 7 + 1);
                        }
                        else
                        {
                            firstCoveringDate = lastCoveringDate.AddDays(-irregularInterval.Value * 7 + 1);
                        }
                    }
                    else
                    {
                        // Otherwise the irregular-length window moves to the group right after the
                        // irregular one, wrapping to group 1 after the last group. Example:
                        // irregular group 4 of 4 gives group 1, and irregular group 2 gives group
                        // 3.
                        if (groupNoCalculated != groupNumber)
                        {
                            // A null irregular group stays null, so no group matches and every
                            // group gets the regular window.
                            groupNoCalculated = irregularGroupNo == null ? irregularGroupNo : irregularGroupNo + 1;
                        }
                        else
                        {
                            groupNoCalculated = 1;
                        }

                        if (groupNo != groupNoCalculated)
                        {
                            firstCoveringDate = lastCoveringDate.AddDays(-regularInterval * 7 + 1);
                        }
                        else
                        {
                            firstCoveringDate = lastCoveringDate.AddDays(-irregularInterval.Value * 7 + 1);
                        }
                    }
                }
            }

            // When the previous batch's last covering date is known, the start is pulled to the
            // day after it so consecutive windows meet. This happens only while that day is still
            // before lastCoveringDate. Example: previous end 10 Mar, computed start 8 Mar, last
            // date 28 Mar gives a start of 11 Mar.
            if (previous != null)
            {
                if (firstCoveringDate != previous.Value.AddDays(1))
                {
                    if (lastCoveringDate > previous.Value.AddDays(1))
                    {
                        firstCoveringDate = previous.Value.AddDays(1);
                    }
                }
            }

            return firstCoveringDate;
        }

        #region Initialization

        /// <summary>
        /// Calcul de la plus grande date permise pour la liste des lots en création (date initiale + 3 mois)
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="averageAgeInTheWeaning">Age au sevrage</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Date max</returns>
        public static DateTime GetMaxDateInitBatchSchedule(BatchesManagementMode batchesManagementMode, int coveringFarrowingAverageValue, int averageAgeInTheWeaning, DateTime today)
        {
            // Three months from today, then pushed forward by the time from covering to the mode's
            // reference event. Weaning mode adds the gap and the weaning age, farrowing mode adds
            // the gap, and covering mode adds nothing.
            DateTime maxDate = today.AddMonths(3);

            switch (batchesManagementMode)
            {
                case BatchesManagementMode.WeaningDate:
                    maxDate = maxDate.AddDays(coveringFarrowingAverageValue + averageAgeInTheWeaning);
                    break;
                case BatchesManagementMode.FarrowingDate:
                    maxDate = maxDate.AddDays(coveringFarrowingAverageValue);
                    break;
            }

            // Never earlier than 31 Dec of today's year. Example: in covering mode, 15 Mar gives
            // 15 Jun, which is raised to 31 Dec, while 20 Nov gives 20 Feb of the next year and is
            // kept.
            return (maxDate.CompareTo(new DateTime(today.Year, 12, 31)) <= 0) ? new DateTime(today.Year, 12, 31) : maxDate;
        }

        /// <summary>
        /// Calcul et retour de la liste de lots à créer lors de l'initialisation
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="averageAgeInTheWeaning">Age au sevrage</param>
        /// <param name="batchSchedule">planning des lots</param>
        /// <param name="nextBatch">lot suivant</param>
        /// <param name="country">pays</param>
        /// <param name="today">date du jour</param>
        /// <returns>BatchSchedule</returns>
        public static BatchSchedule InitializationBatchSchedule(
            BatchesManagementMode batchesManagementMode,
            int coveringFarrowingAverageValue,
            int averageAgeInTheWeaning,
            BatchSchedule batchSchedule,
            Batch nextBatch,
            string country,
            DateTime today)
        {
            // Only the schedule is checked here; nextBatch goes straight to CreateBatches, which
            // deep-copies it.
            if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            // The maximum date is always set here, so CreateBatches uses its date-bounded branch,
            // not the increment rules.
            DateTime? maxDate = GetMaxDateInitBatchSchedule(batchesManagementMode, coveringFarrowingAverageValue, averageAgeInTheWeaning, today);
            // The whole batch list is replaced, so existing batches are dropped and generation
            // starts from nextBatch's EventDate, group, counters and letter.
            batchSchedule.Batches = CreateBatches(batchesManagementMode, coveringFarrowingAverageValue, averageAgeInTheWeaning, batchSchedule, nextBatch, maxDate, country);

            return batchSchedule;
        }

        #endregion Initialization

        #region Update

        /// <summary>
        /// Calcul et retour de la liste de lots à créer lors des mises à jour
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="averageAgeInTheWeaning">Age au sevrage</param>
        /// <param name="batchSchedule">planning des lots</param>
        /// <param name="maxDate">Date maximal</param>
        /// <param name="country">pays</param>
        /// <returns>BatchSchedule</returns>
        public static BatchSchedule UpdateBatchSchedule(
            BatchesManagementMode batchesManagementMode,
            int coveringFarrowingAverageValue,
            int averageAgeInTheWeaning,
            BatchSchedule batchSchedule,
            DateTime? maxDate,
            string country)
        {
            if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            // With no batches there is nothing to continue, and the schedule is returned
            // unchanged.
            if (!batchSchedule.Batches.IsNullOrEmpty())
            {
                // Converted once and used for every date derivation below.
                BreedingEventKind breedingEventKind = BatchRule.ConvertBatchesManagementMode(batchesManagementMode);
                // The last batch in the list is treated as the latest one, and the new batch
                // continues its group, sequence, counters and letter.
                Batch previousBatch = batchSchedule.Batches.Last();

                // The interval is taken for the previous batch's group, so the gap after the
                // irregular group is the irregular interval. GroupNo wraps to 1 after GroupNumber;
                // for example, GroupNumber 7 with previous group 7 gives 1.
                Batch nextBatch = new Batch
                {
                    // Pour la création d'un Id
                    Id = Guid.NewGuid(),
                    Interval = CalculateInterval(batchSchedule, previousBatch.GroupNo),
                    GroupNo = previousBatch.GroupNo >= batchSchedule.GroupNumber ? (byte)1 : (byte)(previousBatch.GroupNo + 1)
                };

                // SequenceNo stays the same while the group number rises by one and increases on
                // the wrap to 1, so it counts full rounds of groups. Example: previous group 7,
                // sequence 3 gives group 1, sequence 4.
                nextBatch.SequenceNo = nextBatch.GroupNo == previousBatch.GroupNo + 1 ? previousBatch.SequenceNo : previousBatch.SequenceNo + 1;

                // Date lot suivant
                nextBatch.EventDate = previousBatch.EventDate.DayOfWeek == batchSchedule.DayOfWeek.GetValueOrDefault()
                                      ? previousBatch.EventDate.AddDays(nextBatch.Interval.GetValueOrDefault() * 7)
                                      : previousBatch.EventDate.AddDays(batchSchedule.DayOfWeek.GetValueOrDefault() - previousBatch.EventDate.DayOfWeek + (nextBatch.Interval.GetValueOrDefault() * 7));

                // On initialise les date des événements du lot en fonction de la date d'événement de ce lot
                DateTime coveringDate = GetCoveringDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, previousBatch.EventDate);
                // The EventDate set just above moves by whole weeks when the previous date is
                // already on the schedule's DayOfWeek. Otherwise the weekday difference is added
                // as well; for example, previous Friday, target Monday, interval 1 gives 1 − 5 + 7
                // = 3 days. The three dates here are the previous batch's dates.
                DateTime farrowingDate = GetFarrowingDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, previousBatch.EventDate);
                DateTime weaningDate = GetWeaningDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, previousBatch.EventDate);

                // The new batch's dates are the previous batch's dates plus the interval in weeks,
                // so the year tests below compare old and new dates.
                DateTime newCoveringDate = coveringDate.AddDays(nextBatch.Interval.GetValueOrDefault() * 7);
                DateTime newFarrowingDate = farrowingDate.AddDays(nextBatch.Interval.GetValueOrDefault() * 7);
                DateTime newWeaningDate = weaningDate.AddDays(nextBatch.Interval.GetValueOrDefault() * 7);

                if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.NumberOfCovering))
                {
                    // The covering counter restarts at 1 when the covering date moves into a new
                    // year, and is the previous value plus 1 otherwise. Example: a 28 Dec covering
                    // plus 1 week is 4 Jan, so it resets. Counters the format does not use are
                    // cleared.
                    nextBatch.NumberOfCovering = (byte)((newCoveringDate.Year != coveringDate.Year) ? 1 : previousBatch.NumberOfCovering + 1);
                }
                else
                {
                    nextBatch.NumberOfCovering = null;
                }

                if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.NumberOfFarrowing))
                {
                    // The farrowing counter follows the same rule, using the farrowing dates.
                    nextBatch.NumberOfFarrowing = (byte)((newFarrowingDate.Year != farrowingDate.Year) ? 1 : previousBatch.NumberOfFarrowing + 1);
                }
                else
                {
                    nextBatch.NumberOfFarrowing = null;
                }

                if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.NumberOfWeaning))
                {
                    // The weaning counter follows the same rule, using the weaning dates.
                    nextBatch.NumberOfWeaning = (byte)((newWeaningDate.Year != weaningDate.Year) ? 1 : previousBatch.NumberOfWeaning + 1);
                }
                else
                {
                    nextBatch.NumberOfWeaning = null;
                }

                if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.Figure99))
                {
                    // Figure99 cycles from 1 to 99: after 99 comes 1.
                    nextBatch.Figure99 = (byte)((previousBatch.Figure99 == 99) ? 1 : previousBatch.Figure99 + 1);
                }
                else
                {
                    nextBatch.Figure99 = null;
                }

                if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.Figure999))
                {
                    // Figure999 cycles the same way up to 999.
                    nextBatch.Figure999 = (short)((previousBatch.Figure999 == 999) ? 1 : previousBatch.Figure999 + 1);
                }
                else
                {
                    nextBatch.Figure999 = null;
                }

                if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.Letter))
                {
                    // Z wraps to A. For anything else IncrementLetter returns the next letter, or
                    // an empty string when the value is not a single letter from A to Y.
                    nextBatch.Letter = previousBatch.Letter == "Z" ? "A" : BatchRule.IncrementLetter(previousBatch.Letter);
                }
                else
                {
                    nextBatch.Letter = string.Empty;
                }

                // Name
                nextBatch.Name = CalculateName(
                    batchSchedule.BatchFormat,
                    nextBatch,
                    newCoveringDate,
                    newFarrowingDate,
                    newWeaningDate,
                    country);

                // CreateBatches deep-copies this seed, gives the copy a new Id and generates
                // batches from it up to maxDate. The list it returns is appended after the
                // existing batches.
                batchSchedule.Batches.AddRange(BatchRule.CreateBatches(
                    batchesManagementMode,
                    coveringFarrowingAverageValue,
                    averageAgeInTheWeaning,
                    batchSchedule,
                    nextBatch,
                    maxDate,
                    country));
            }

            return batchSchedule;
        }

        /// <summary>
        /// Complément des lots existants si besoin après une modification des paramètres de lot
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="averageAgeInTheWeaning">Age au sevrage</param>
        /// <param name="batchSchedule">planning des lots</param>
        /// <param name="nextBatch">lot suivant</param>
        /// <param name="country">pays</param>
        /// <returns>BatchSchedule</returns>
        public static BatchSchedule UpdateBatchScheduleWithNewParameters(
            BatchesManagementMode batchesManagementMode,
            int coveringFarrowingAverageValue,
            int averageAgeInTheWeaning,
            BatchSchedule batchSchedule,
            Batch nextBatch,
            string country)
        {
            if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            // Unlike UpdateBatchSchedule, this method needs the caller to supply the next batch,
            // with EventDate and GroupNo already set.
            if (nextBatch == null)
            {
                throw new ArgumentNullException("nextBatch");
            }

            // On a calcul le mode de gestion
            BreedingEventKind breedingEventKind = BatchRule.ConvertBatchesManagementMode(batchesManagementMode);

            // Pour la création d'un Id
            nextBatch.Id = Guid.NewGuid();

            // The interval is that of the group before nextBatch, with group 1 wrapping to the
            // last group. GroupNumber must therefore be set when nextBatch is group 1.
            nextBatch.Interval = BatchRule.CalculateInterval(
                batchSchedule,
                nextBatch.GroupNo == 1 ? batchSchedule.GroupNumber.Value : nextBatch.GroupNo - 1);

            // On initialise les date des événements du lot en fonction de la date d'événement de ce lot
            DateTime coveringDate = GetCoveringDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, nextBatch.EventDate);
            DateTime farrowingDate = GetFarrowingDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, nextBatch.EventDate);
            DateTime weaningDate = GetWeaningDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, nextBatch.EventDate);

            // Dates one interval after nextBatch's own EventDate, used only to build the name
            // below.
            DateTime newCoveringDate = coveringDate.AddDays(nextBatch.Interval.GetValueOrDefault() * 7);
            DateTime newFarrowingDate = farrowingDate.AddDays(nextBatch.Interval.GetValueOrDefault() * 7);
            DateTime newWeaningDate = weaningDate.AddDays(nextBatch.Interval.GetValueOrDefault() * 7);

            // Counters and the letter that the format uses keep the values the caller gave; the
            // ones it does not use are cleared.
            if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.NumberOfCovering))
            {
                nextBatch.NumberOfCovering = nextBatch.NumberOfCovering;
            }
            else
            {
                nextBatch.NumberOfCovering = null;
            }

            if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.NumberOfFarrowing))
            {
                nextBatch.NumberOfFarrowing = nextBatch.NumberOfFarrowing;
            }
            else
            {
                nextBatch.NumberOfFarrowing = null;
            }

            if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.NumberOfWeaning))
            {
                nextBatch.NumberOfWeaning = nextBatch.NumberOfWeaning;
            }
            else
            {
                nextBatch.NumberOfWeaning = null;
            }

            if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.Figure99))
            {
                nextBatch.Figure99 = nextBatch.Figure99;
            }
            else
            {
                nextBatch.Figure99 = null;
            }

            if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.Figure999))
            {
                nextBatch.Figure999 = nextBatch.Figure999;
            }
            else
            {
                nextBatch.Figure999 = null;
            }

            if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.Letter))
            {
                nextBatch.Letter = nextBatch.Letter;
            }
            else
            {
                nextBatch.Letter = string.Empty;
            }

            // CreateBatches is then called with a null maxDate, so it stops at the increment
            // boundary instead of a date: one batch, the rest of the group round, or the end of
            // the year.
            nextBatch.Name = CalculateName(
                batchSchedule.BatchFormat,
                nextBatch,
                newCoveringDate,
                newFarrowingDate,
                newWeaningDate,
                country);

            // Appel l'implémentation de la màj avec max null
            batchSchedule.Batches.AddRange(BatchRule.CreateBatches(
                batchesManagementMode,
                coveringFarrowingAverageValue,
                averageAgeInTheWeaning,
                batchSchedule,
                nextBatch,
                null,
                country));

            return batchSchedule;
        }

        #endregion Update

        /// <summary>
        /// Suppression des lots vides
        /// </summary>
        /// <param name="batchSchedule">BatchSchedule</param>
        public static BatchSchedule DeleteBatches(BatchSchedule batchSchedule)
        {
            if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            // The method works on a deep copy, so the input schedule is never modified. A null or
            // empty list yields a new empty BatchSchedule.
            BatchSchedule result = new BatchSchedule();

            // Si la liste de batches n'est pas vide
            if (batchSchedule.Batches != null && batchSchedule.Batches.Count > 0)
            {
                result = CloneableManager.DeepCopy<BatchSchedule>(batchSchedule);
                // Only trailing batches are examined, starting from the last one in the list.
                Batch nextBatch = result.Batches.Count > 0 ? result.Batches.Last() : new Batch();

                switch (batchSchedule.Increment)
                {
                    // Tous sevrages
                    case BatchScheduleIncrement.EveryWeaning:
                        // EveryWeaning removes at most the last batch, and only when it has no
                        // covered, farrowing or weaned sows.
                        if (nextBatch.CoveredSow + nextBatch.FarrowingSow + nextBatch.WeanedSow == 0)
                        {
                            result.Batches.Remove(nextBatch);
                        }

                        break;

                    // Hebdomadaire
                    case BatchScheduleIncrement.Weekly:
                        // Weekly removes empty batches from the end while they share the last
                        // batch's SequenceNo, stopping at the first batch that has sows.
                        int batchesGroupNo = nextBatch.SequenceNo;
                        while (nextBatch.SequenceNo == batchesGroupNo)
                        {
                            if (nextBatch.CoveredSow + nextBatch.FarrowingSow + nextBatch.WeanedSow == 0)
                            {
                                result.Batches.Remove(nextBatch);
                            }
                            else
                            {
                                break;
                            }

                            nextBatch = result.Batches.Count > 0 ? result.Batches.Last() : new Batch();
                        }

                        break;

                    // Annuel
                    case BatchScheduleIncrement.Yearly:
                        // Yearly removes trailing empty batches that fall in the same EventDate
                        // year as the last batch, stopping at the first batch that has sows.
                        int batchesGroupYear = nextBatch.EventDate.Year;
                        while (nextBatch.EventDate.Year == batchesGroupYear)
                        {
                            if (nextBatch.CoveredSow + nextBatch.FarrowingSow + nextBatch.WeanedSow == 0)
                            {
                                result.Batches.Remove(nextBatch);
                            }
                            else
                            {
                                break;
                            }

                            nextBatch = result.Batches.Count > 0 ? result.Batches.Last() : new Batch();
                        }

                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Création des Batches
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="averageAgeInTheWeaning">Age au sevrage</param>
        /// <param name="batchSchedule">planning des lots</param>
        /// <param name="nextBatch">Batch suivant</param>
        /// <param name="maxDate">Date maximal</param>
        /// <param name="country">Pays</param>
        /// <returns>Liste de Batch</returns>
        public static List<Batch> CreateBatches(
            BatchesManagementMode batchesManagementMode,
            int coveringFarrowingAverageValue,
            int averageAgeInTheWeaning,
            BatchSchedule batchSchedule,
            Batch nextBatch,
            DateTime? maxDate,
            string country)
        {
            if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            List<Batch> batches = new List<Batch>();

            // The seed is deep-copied and given a new Id, so the caller's nextBatch object is
            // never in the returned list.
            Batch batch = CloneableManager.DeepCopy<Batch>(nextBatch);
            batch.Id = Guid.NewGuid();

            BreedingEventKind breedingEventKind = BatchRule.ConvertBatchesManagementMode(batchesManagementMode);
            // The three dates are derived from the seed's EventDate according to the mode.
            DateTime coveringDate = BatchRule.GetCoveringDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, batch.EventDate);
            DateTime farrowingDate = BatchRule.GetFarrowingDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, batch.EventDate);
            DateTime weaningDate = BatchRule.GetWeaningDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, batch.EventDate);

            // Only the weaning date is stored on the batch; covering and farrowing dates serve
            // only the name.
            batch.WeaningDate = weaningDate;

            // Name
            batch.Name = CalculateName(batchSchedule.BatchFormat, batch, coveringDate, farrowingDate, weaningDate, country);

            // Without a maxDate the span follows the increment. EveryWeaning adds one batch,
            // Weekly goes from the seed's group up to GroupNumber, and Yearly continues until a
            // batch falls in a later year.
            if (maxDate == null)
            {
                switch (batchSchedule.Increment)
                {
                    case BatchScheduleIncrement.EveryWeaning:
                        batches.Add(batch);
                        break;
                    case BatchScheduleIncrement.Weekly:
                        // Example: seed group 3 with GroupNumber 5 adds groups 3, 4 and 5. A seed
                        // group above GroupNumber adds nothing.
                        for (int i = batch.GroupNo; i <= batchSchedule.GroupNumber; i++)
                        {
                            batches.Add(batch);
                            // Each step is built from the batch just added, so dates, groups and
                            // counters chain.
                            batch = BatchRule.ComputeNextBatch(batchesManagementMode, coveringFarrowingAverageValue, averageAgeInTheWeaning, batchSchedule, batch, country);
                        }

                        break;
                    case BatchScheduleIncrement.Yearly:
                        // A do-while loop, so the seed is always added. The loop stops at the
                        // first generated batch whose year is after the seed's.
                        int year = batch.EventDate.Year;
                        do
                        {
                            batches.Add(batch);
                            batch = BatchRule.ComputeNextBatch(batchesManagementMode, coveringFarrowingAverageValue, averageAgeInTheWeaning, batchSchedule, batch, country);
                        }
                        while (batch.EventDate.Year <= year);

                        break;
                }
            }
            else
            {
                // With a maxDate, every batch strictly before it is added. A seed already on or
                // after maxDate skips the loop.
                while (batch.EventDate.CompareTo(maxDate) < 0)
                {
                    batches.Add(batch);
                    batch = BatchRule.ComputeNextBatch(batchesManagementMode, coveringFarrowingAverageValue, averageAgeInTheWeaning, batchSchedule, batch, country);
                }

                // Création du dernier lot s'il est dans la même année que la date max
                if (batch.EventDate.Year == maxDate.Value.Year)
                {
                    // The first batch on or after maxDate is added too when it falls in maxDate's
                    // year. Example: with maxDate 31 Dec, a next batch on 2 Jan of the following
                    // year is dropped.
                    batches.Add(batch);
                }
            }

            return batches;
        }

        private static Batch ComputeNextBatch(BatchesManagementMode batchesManagementMode, int coveringFarrowingAverageValue, int averageAgeInTheWeaning, BatchSchedule batchSchedule, Batch batch, string country)
        {
            // The copy inherits every field of the given batch, including counters and letter,
            // which are then advanced.
            Batch newBatch = CloneableManager.DeepCopy<Batch>(batch);

            BreedingEventKind breedingEventKind = BatchRule.ConvertBatchesManagementMode(batchesManagementMode);

            DateTime coveringDate = BatchRule.GetCoveringDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, newBatch.EventDate);
            DateTime farrowingDate = BatchRule.GetFarrowingDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, newBatch.EventDate);
            DateTime weaningDate = BatchRule.GetWeaningDate(breedingEventKind, coveringFarrowingAverageValue, averageAgeInTheWeaning, newBatch.EventDate);

            // The dates before advancing are kept so the counters can detect a change of year.
            DateTime beginCoveringDate = coveringDate;
            DateTime beginFarrowingDate = farrowingDate;
            DateTime beginWeaningDate = weaningDate;

            // The interval is taken for the current batch's group, so the step after the irregular
            // group uses the irregular interval. Example: interval 3 gives 21 days.
            int nbDays = BatchRule.CalculateInterval(batchSchedule, newBatch.GroupNo).GetValueOrDefault() * 7;

            coveringDate = coveringDate.AddDays(nbDays);
            farrowingDate = farrowingDate.AddDays(nbDays);
            weaningDate = weaningDate.AddDays(nbDays);

            newBatch.WeaningDate = weaningDate;

            // Snaps the new EventDate onto the schedule's DayOfWeek, as in UpdateBatchSchedule.
            // When the current date is already on that day, it moves by whole weeks.
            newBatch.EventDate = newBatch.EventDate.DayOfWeek == batchSchedule.DayOfWeek.GetValueOrDefault()
                                 ? newBatch.EventDate.AddDays(nbDays)
                                 : newBatch.EventDate.AddDays(batchSchedule.DayOfWeek.GetValueOrDefault() - newBatch.EventDate.DayOfWeek + nbDays);

            // Interval records the actual gap from the previous batch after snapping, in weeks
            // rounded with RoundKind.Near. A step of 21 days gives exactly 3.
            newBatch.Interval = (int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, (newBatch.EventDate - batch.EventDate).Days / 7.0, 0);

            // The group wraps to 1 after GroupNumber.
            newBatch.GroupNo = batch.GroupNo >= batchSchedule.GroupNumber ? (byte)1 : (byte)(batch.GroupNo + 1);
            // SequenceNo increases only on the wrap to group 1.
            newBatch.SequenceNo = newBatch.GroupNo == batch.GroupNo + 1 ? batch.SequenceNo : batch.SequenceNo + 1;

            if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.NumberOfCovering))
            {
                // Each counter compares the advanced date with the date before advancing. A change
                // of year restarts it at 1; otherwise the copied value is increased by 1.
                newBatch.NumberOfCovering = (byte)((coveringDate.Year != beginCoveringDate.Year) ? 1 : newBatch.NumberOfCovering + 1);
            }
            else
            {
                newBatch.NumberOfCovering = null;
            }

            if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.NumberOfFarrowing))
            {
                newBatch.NumberOfFarrowing = (byte)((farrowingDate.Year != beginFarrowingDate.Year) ? 1 : newBatch.NumberOfFarrowing + 1);
            }
            else
            {
                newBatch.NumberOfFarrowing = null;
            }

            if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.NumberOfWeaning))
            {
                newBatch.NumberOfWeaning = (byte)((weaningDate.Year != beginWeaningDate.Year) ? 1 : newBatch.NumberOfWeaning + 1);
            }
            else
            {
                newBatch.NumberOfWeaning = null;
            }

            if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.Figure99))
            {
                // Same 99 and 999 cycles as in UpdateBatchSchedule.
                newBatch.Figure99 = (byte)((newBatch.Figure99 == 99) ? 1 : newBatch.Figure99 + 1);
            }
            else
            {
                newBatch.Figure99 = null;
            }

            if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.Figure999))
            {
                newBatch.Figure999 = (short?)((newBatch.Figure999 == 999) ? 1 : newBatch.Figure999 + 1);
            }
            else
            {
                newBatch.Figure999 = null;
            }

            if (BatchRule.IsUseBatchFormatField(batchSchedule.BatchFormat, BatchFormatField.Letter))
            {
                // Z wraps to A; any other value goes through IncrementLetter.
                newBatch.Letter = newBatch.Letter == "Z" ? "A" : BatchRule.IncrementLetter(newBatch.Letter);
            }
            else
            {
                newBatch.Letter = string.Empty;
            }

            // Each generated batch gets its own Id, separate from the copied one.
            newBatch.Id = Guid.NewGuid();

            // Name
            newBatch.Name = CalculateName(batchSchedule.BatchFormat, newBatch, coveringDate, farrowingDate, weaningDate, country);

            return newBatch;
        }

        /// <summary>
        /// Calcul des intervals de lot
        /// </summary>
        /// <param name="batchSchedule">BatchSchedule</param>
        /// <param name="groupNo">Numéro de lot</param>
        /// <returns>Valeur de l'intervalle en semaines</returns>
        public static int? CalculateInterval(BatchSchedule batchSchedule, int groupNo)
        {
            // Paramètres invalides
            if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            // Only the irregular group gets IrregularInterval, read with .Value, so it must be set
            // whenever IrregularGroupNo is. Every other group, and every group when
            // IrregularGroupNo is null, gets RegularInterval. Example: IrregularGroupNo 4 with
            // regular 3 and irregular 2 gives 2 for group 4 and 3 for group 3.
            byte? interval = batchSchedule.IrregularGroupNo.HasValue && groupNo == batchSchedule.IrregularGroupNo.Value
                             ? (byte?)batchSchedule.IrregularInterval.Value
                             : batchSchedule.RegularInterval;
            return interval;
        }

        /// <summary>
        /// Calcul du nom d'un lot
        /// </summary>
        /// <param name="batchFormat">Format de lot</param>
        /// <param name="batch">Lot</param>
        /// <param name="coveringDate">Date de saillie</param>
        /// <param name="farrowingDate">Date de mise bas</param>
        /// <param name="weaningDate">Date de sevrage</param>
        /// <param name="countryCode">Code du pays</param>
        /// <returns>Nom du lot</returns>
        public static string CalculateName(string batchFormat, Batch batch, DateTime coveringDate, DateTime farrowingDate, DateTime weaningDate, string countryCode)
        {
            if (batchFormat == null)
            {
                throw new ArgumentNullException("batchFormat");
            }

            if (batch == null)
            {
                throw new ArgumentNullException("batch");
            }

            string result = string.Empty;
            // Walks the format one character at a time. Even positions are parsed as
            // BatchFormatField and odd positions as BatchFormatSeparator, and the rendered pieces
            // are joined in order.
            for (int i = 0; i < batchFormat.Length; i++)
            {
                string caractere = batchFormat.Substring(i, 1);      // Recuperation caractere suivant position
                // Only one of format and separateur is non-null for a given position, so at most
                // one of the two switches below adds text.
                BatchFormatField? format = (i % 2 == 0) ? EnumHelper.GetValueOfEnum<BatchFormatField>(caractere) : (BatchFormatField?)null;
                BatchFormatSeparator? separateur = (i % 2 == 0) ? (BatchFormatSeparator?)null : EnumHelper.GetValueOfEnum<BatchFormatSeparator>(caractere);

                if (format != null)
                {
                    switch (format)
                    {
                        case BatchFormatField.GroupNumber:
                            // The group number is padded to two digits with the invariant culture;
                            // for example, 7 becomes "07".
                            result += batch.GroupNo.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
                            break;

                        case BatchFormatField.CoveringYear:
                            // When the format also holds the matching week field, the year comes
                            // from positions 2–3 of the PODateHelper.GetWeekNumber string, not
                            // from the calendar year.
                            if (BatchRule.IsUseBatchFormatField(batchFormat, BatchFormatField.WeekOfCovering))
                            {
                                result += (PODateHelper.GetWeekNumber(coveringDate, countryCode)).Substring(2, 2);
                            }
                            else
                            {
                                // Otherwise the two-digit year is formatted with the
                                // DateTimeFormat of countryCode's culture.
                                // CultureInfo.GetCultureInfo throws for an unknown culture name.
                                result += coveringDate.ToString("yy", CultureInfo.GetCultureInfo(countryCode).DateTimeFormat).PadLeft(2, '0');
                            }

                            break;

                        case BatchFormatField.FarrowingYear:
                            if (BatchRule.IsUseBatchFormatField(batchFormat, BatchFormatField.WeekOfFarrowing))
                            {
                                result += (PODateHelper.GetWeekNumber(farrowingDate, countryCode)).Substring(2, 2);
                            }
                            else
                            {
                                result += farrowingDate.ToString("yy", CultureInfo.GetCultureInfo(countryCode).DateTimeFormat).PadLeft(2, '0');
                            }

                            break;

                        case BatchFormatField.WeaningYear:
                            if (BatchRule.IsUseBatchFormatField(batchFormat, BatchFormatField.WeekOfWeaning))
                            {
                                result += (PODateHelper.GetWeekNumber(weaningDate, countryCode)).Substring(2, 2);
                            }
                            else
                            {
                                result += weaningDate.ToString("yy", CultureInfo.GetCultureInfo(countryCode).DateTimeFormat).PadLeft(2, '0');
                            }

                            break;

                        case BatchFormatField.WeekOfCovering:
                            // Week fields take the week-number string from position 4 to the end.
                            result += (PODateHelper.GetWeekNumber(coveringDate, countryCode)).Substring(4);
                            break;

                        case BatchFormatField.WeekOfFarrowing:
                            result += (PODateHelper.GetWeekNumber(farrowingDate, countryCode)).Substring(4);
                            break;

                        case BatchFormatField.WeekOfWeaning:
                            result += (PODateHelper.GetWeekNumber(weaningDate, countryCode)).Substring(4);
                            break;

                        case BatchFormatField.NumberOfCovering:
                            // Counters are nullable, and a null int? gives "" from ToString, so an
                            // unset counter renders as "00".
                            result += batch.NumberOfCovering.ToString().PadLeft(2, '0');
                            break;

                        case BatchFormatField.NumberOfFarrowing:
                            result += batch.NumberOfFarrowing.ToString().PadLeft(2, '0');
                            break;

                        case BatchFormatField.NumberOfWeaning:
                            result += batch.NumberOfWeaning.ToString().PadLeft(2, '0');
                            break;

                        case BatchFormatField.Figure99:
                            // Two-digit figure, padded; for example, 5 becomes "05", and null
                            // becomes "00".
                            result += batch.Figure99.ToString().PadLeft(2, '0');
                            break;

                        case BatchFormatField.Figure999:
                            // Three-digit figure, padded; for example, 7 becomes "007".
                            result += batch.Figure999.ToString().PadLeft(3, '0');
                            break;

                        case BatchFormatField.Letter:
                            result += batch.Letter;
                            break;

                        default:
                            break;
                    }
                }
                // Separator values other than the three listed add nothing.
                if (separateur != null)
                {
                    switch (separateur)
                    {
                        case BatchFormatSeparator.Blank:
                            result += " ";
                            break;

                        case BatchFormatSeparator.Dot:
                            result += ".";
                            break;

                        case BatchFormatSeparator.Dash:
                            result += "-";
                            break;

                        default:
                            break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifie si une valeur d'élément de format de lot est utilisée
        /// </summary>
        /// <param name="batchFormat">Format de lot</param>
        /// <param name="batchFormatField">Egalite pour lot</param>
        /// <returns>bool</returns>
        public static bool IsUseBatchFormatField(string batchFormat, BatchFormatField batchFormatField)
        {
            if (batchFormat == null)
            {
                throw new ArgumentNullException("batchFormat");
            }

            // Compares the field's data value with the characters at positions 0, 2 and 4 only,
            // the field positions. Positions past the end of the string compare with an empty
            // string.
            return EnumHelper.GetDataValue<BatchFormatField>(batchFormatField) == (batchFormat.Length >= 1 ? batchFormat.Substring(0, 1) : string.Empty)
                   || EnumHelper.GetDataValue<BatchFormatField>(batchFormatField) == (batchFormat.Length >= 3 ? batchFormat.Substring(2, 1) : string.Empty)
                   || EnumHelper.GetDataValue<BatchFormatField>(batchFormatField) == (batchFormat.Length >= 5 ? batchFormat.Substring(4, 1) : string.Empty);
        }

        /// <summary>
        /// Incrémentation lettre
        /// </summary>
        /// <param name="letter">Chaine du format de lot</param>
        /// <returns>une lettre</returns>
        private static string IncrementLetter(string letter)
        {
            // Anything other than a single character gives an empty string.
            if (string.IsNullOrEmpty(letter) || letter.Length != 1)
            {
                return string.Empty;
            }

            char onlyLetter = letter.ToUpper(CultureInfo.InvariantCulture)[0];
            // Z is rejected as well, so callers handle the Z-to-A wrap before calling. Non-letters
            // give an empty string.
            if (onlyLetter < 'A' || onlyLetter >= 'Z')
            {
                return string.Empty;
            }

            // The input is upper-cased first; for example, "c" gives "D".
            onlyLetter++;

            return onlyLetter.ToString();
        }

        /// <summary>
        /// Conversion du mode de gestion des lots en event kind
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <returns>BreedingEventKind</returns>
        public static BreedingEventKind ConvertBatchesManagementMode(BatchesManagementMode batchesManagementMode)
        {
            // Any mode not listed, such as Undefined, gives Unknown. The three date helpers then
            // return the event date itself.
            switch (batchesManagementMode)
            {
                default:
                    return BreedingEventKind.Unknown;
                case BatchesManagementMode.WeaningDate:
                    return BreedingEventKind.OutputWeaning;
                case BatchesManagementMode.CoveringDate:
                    return BreedingEventKind.InputCovering;
                case BatchesManagementMode.FarrowingDate:
                    return BreedingEventKind.OutputFarrowing;
            }
        }

        /// <summary>
        /// Calcul de la date de saillie en fonction de la date de l'événement et du mode de gestion des lots
        /// </summary>
        /// <param name="breedingEventKind">Event kind</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="averageAgeInTheWeaning">Age au sevrage</param>
        /// <param name="eventDate">Date de l'événement</param>
        /// <returns>DateTime</returns>
        public static DateTime GetCoveringDate(BreedingEventKind breedingEventKind, int coveringFarrowingAverageValue, int averageAgeInTheWeaning, DateTime eventDate)
        {
            // The time of day is dropped. Covering and Unknown kinds return the date as it is.
            DateTime result = new DateTime(eventDate.Year, eventDate.Month, eventDate.Day);

            switch (breedingEventKind)
            {
                case BreedingEventKind.OutputFarrowing:
                    // Farrowing mode: covering comes one gap before the farrowing.
                    result = result.AddDays(-coveringFarrowingAverageValue);
                    break;
                case BreedingEventKind.OutputWeaning:
                    // Example: weaning 29 Jun, age 21, gap 115 gives a covering on 13 Feb.
                    result = result.AddDays(-averageAgeInTheWeaning - coveringFarrowingAverageValue);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Calcul de la date de mise bas en fonction de la date de l'événement et du mode de gestion des lots
        /// </summary>
        /// <param name="breedingEventKind">Event kind</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="averageAgeInTheWeaning">Age au sevrage</param>
        /// <param name="eventDate">Date de l'événement</param>
        /// <returns>DateTime</returns>
        public static DateTime GetFarrowingDate(BreedingEventKind breedingEventKind, int coveringFarrowingAverageValue, int averageAgeInTheWeaning, DateTime eventDate)
        {
            // Time of day is dropped. Farrowing and Unknown kinds keep the date.
            DateTime result = new DateTime(eventDate.Year, eventDate.Month, eventDate.Day);

            switch (breedingEventKind)
            {
                case BreedingEventKind.OutputWeaning:
                    // Farrowing is one weaning age before weaning; for example, 29 Jun minus 21
                    // days is 8 Jun.
                    result = result.AddDays(-averageAgeInTheWeaning);
                    break;
                case BreedingEventKind.OutputFarrowing:
                    break;
                case BreedingEventKind.InputCovering:
                    // Example: a covering on 13 Feb plus 115 days gives 8 Jun, consistent with the
                    // weaning example above.
                    result = result.AddDays(coveringFarrowingAverageValue);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Calcul de la date de sevrage en fonction de la date de l'événement et du mode de gestion des lots
        /// </summary>
        /// <param name="breedingEventKind">Event kind</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="averageAgeInTheWeaning">Age au sevrage</param>
        /// <param name="eventDate">Date de l'événement</param>
        /// <returns>DateTime</returns>
        public static DateTime GetWeaningDate(BreedingEventKind breedingEventKind, int coveringFarrowingAverageValue, int averageAgeInTheWeaning, DateTime eventDate)
        {
            // Time of day is dropped. Weaning and Unknown kinds keep the date.
            DateTime result = new DateTime(eventDate.Year, eventDate.Month, eventDate.Day);

            switch (breedingEventKind)
            {
                case BreedingEventKind.OutputFarrowing:
                    result = result.AddDays(averageAgeInTheWeaning);
                    break;
                case BreedingEventKind.InputCovering:
                    // Example: a 13 Feb covering plus 115 + 21 days gives 29 Jun.
                    result = result.AddDays(coveringFarrowingAverageValue + averageAgeInTheWeaning);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Calcul de la date de sevrage en fonction de la date de l'événement et du mode de gestion des lots
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="averageAgeInTheWeaning">Age au sevrage</param>
        /// <param name="eventDate">Date de l'événement</param>
        /// <returns>DateTime</returns>
        public static DateTime GetWeaningDate(BatchesManagementMode batchesManagementMode, int coveringFarrowingAverageValue, int averageAgeInTheWeaning, DateTime eventDate)
        {
            // Overload that converts the mode through ConvertBatchesManagementMode first.
            return BatchRule.GetWeaningDate(BatchRule.ConvertBatchesManagementMode(batchesManagementMode), coveringFarrowingAverageValue, averageAgeInTheWeaning, eventDate);
        }

        /// <summary>
        /// Retourne le numéro de groupe en fonction du batchFarrowing
        /// </summary>
        /// <param name="batchFarrowing">Mise bas</param>
        /// <returns>Numéro de groupe</returns>
        public static byte? GetNumberGroupOfBatchFarrowing(BatchFarrowing batchFarrowing)
        {
            // Fixed group count per BatchFarrowing kind. Kinds not listed, such as None and
            // Custom, give null.
            byte? result = null;

            switch (batchFarrowing)
            {
                case BatchFarrowing.DayFarrowing:
                case BatchFarrowing.WeeksPartialFarrowingsCorrected:
                    result = 3;
                    break;
                case BatchFarrowing.DayFarrowings:
                case BatchFarrowing.DayFarrowingsCorrected:
                case BatchFarrowing.WeeksOfFarrowingsCorrected:
                    result = 4;
                    break;

                case BatchFarrowing.DayWeeksFarrowings:
                    result = 5;
                    break;

                case BatchFarrowing.DayWeeksPartialFarrowings:
                case BatchFarrowing.WeeksOfCoverings:
                case BatchFarrowing.WeeksOfCoveringsCorrected:
                    result = 7;
                    break;
                case BatchFarrowing.WeeksOfFarrowings:
                case BatchFarrowing.WeeksPartialFarrowings:
                    result = 10;
                    break;
                case BatchFarrowing.WeeksDayFarrowings:
                    result = 20;
                    break;
                case BatchFarrowing.WeekDayFarrowings:
                    result = 21;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Retourne l'intervalle régulier selon le batchFarrowing
        /// </summary>
        /// <param name="batchFarrowing">Mise bas</param>
        /// <returns>Intervalle régulier</returns>
        public static byte? GetRegularIntervalOfBatchFarrowing(BatchFarrowing batchFarrowing)
        {
            // Regular interval in weeks per kind, null for kinds not listed. Times the group
            // count, it gives the weeks of one round of groups; for example, DayFarrowings is 4 ×
            // 5 = 20 and WeekDayFarrowings is 21 × 1 = 21.
            byte? result = null;

            switch (batchFarrowing)
            {
                case BatchFarrowing.WeekDayFarrowings:
                case BatchFarrowing.WeeksDayFarrowings:
                    result = 1;
                    break;
                case BatchFarrowing.WeeksOfFarrowings:
                case BatchFarrowing.WeeksPartialFarrowings:
                    result = 2;
                    break;
                case BatchFarrowing.DayWeeksPartialFarrowings:
                case BatchFarrowing.WeeksOfCoverings:
                case BatchFarrowing.WeeksOfCoveringsCorrected:
                    result = 3;
                    break;
                case BatchFarrowing.DayWeeksFarrowings:
                    result = 4;
                    break;
                case BatchFarrowing.DayFarrowings:
                case BatchFarrowing.DayFarrowingsCorrected:
                    result = 5;
                    break;
                case BatchFarrowing.WeeksOfFarrowingsCorrected:
                    result = 6;
                    break;
                case BatchFarrowing.DayFarrowing:
                    result = 7;
                    break;
                case BatchFarrowing.WeeksPartialFarrowingsCorrected:
                    result = 8;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Retourne l'intervalle irrégulier selon le batchFarrowing
        /// </summary>
        /// <param name="batchFarrowing">Mise bas</param>
        /// <returns>Intervalle irrégulier</returns>
        public static byte? GetIrregularIntervalOfBatchFarrowing(BatchFarrowing batchFarrowing)
        {
            // Exactly the six kinds that IsRegularBatchFarrowing marks false get an irregular
            // interval. It replaces one regular step in the round; for example, WeeksOfCoverings
            // gives 6 × 3 + 2 = 20 weeks.
            byte? result = null;

            switch (batchFarrowing)
            {
                case BatchFarrowing.WeeksOfCoverings:
                    result = 2;
                    break;
                case BatchFarrowing.WeeksPartialFarrowings:
                    result = 3;
                    break;
                case BatchFarrowing.WeeksOfFarrowingsCorrected:
                case BatchFarrowing.WeeksOfCoveringsCorrected:
                    result = 5;
                    break;
                case BatchFarrowing.DayFarrowingsCorrected:
                    result = 6;
                    break;
                case BatchFarrowing.WeeksPartialFarrowingsCorrected:
                    result = 7;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Retourne true si regulier et false si irregulier
        /// </summary>
        /// <param name="batchFarrowing">Mise bas</param>
        /// <returns>Regulier ou non</returns>
        public static bool? IsRegularBatchFarrowing(BatchFarrowing batchFarrowing)
        {
            // Three-valued. Kinds in neither list, such as None and Custom, give null, and
            // CheckBatchParameter then does not require irregular settings for them.
            bool? result = null;

            switch (batchFarrowing)
            {
                case BatchFarrowing.DayFarrowing:
                case BatchFarrowing.DayFarrowings:
                case BatchFarrowing.DayWeeksFarrowings:
                case BatchFarrowing.DayWeeksPartialFarrowings:
                case BatchFarrowing.WeeksOfFarrowings:
                case BatchFarrowing.WeeksDayFarrowings:
                case BatchFarrowing.WeekDayFarrowings:
                    result = true;
                    break;
                case BatchFarrowing.DayFarrowingsCorrected:
                case BatchFarrowing.WeeksOfCoverings:
                case BatchFarrowing.WeeksPartialFarrowings:
                case BatchFarrowing.WeeksPartialFarrowingsCorrected:
                case BatchFarrowing.WeeksOfFarrowingsCorrected:
                case BatchFarrowing.WeeksOfCoveringsCorrected:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Retourne la valeur de l'âge au sevrage selon le bath farrowing
        /// </summary>
        /// <param name="batchFarrowing">Mise bas</param>
        /// <returns>Age au sevrage</returns>
        public static int? GetWeaningAgeBatchFarrowing(BatchFarrowing batchFarrowing)
        {
            // Weaning age in days per kind, always 21, 28 or 42. Kinds not listed give null.
            int? result = null;

            switch (batchFarrowing)
            {
                case BatchFarrowing.DayFarrowings:
                case BatchFarrowing.DayWeeksFarrowings:
                case BatchFarrowing.WeeksOfCoverings:
                case BatchFarrowing.WeeksOfFarrowings:
                case BatchFarrowing.WeeksDayFarrowings:
                    result = 21;
                    break;
                case BatchFarrowing.DayFarrowing:
                case BatchFarrowing.DayFarrowingsCorrected:
                case BatchFarrowing.DayWeeksPartialFarrowings:
                case BatchFarrowing.WeeksPartialFarrowings:
                case BatchFarrowing.WeekDayFarrowings:
                    result = 28;
                    break;
                case BatchFarrowing.WeeksPartialFarrowingsCorrected:
                case BatchFarrowing.WeeksOfFarrowingsCorrected:
                case BatchFarrowing.WeeksOfCoveringsCorrected:
                    result = 42;
                    break;
            }

            return result;
        }

        /// <summary>
        /// méthode qui retourne exemple correspondant à un BatchFormatField (01 pour le numéro de lot, 15 pour l'année, 52 pour la semaine...)
        /// </summary>
        /// <param name="batchFormatField">valeur d'un BatchFormatField</param>
        /// <returns>string avec un exemple du champs de saisie</returns>
        public static string GetExempleBatchFormatField(BatchFormatField? batchFormatField)
        {
            // Fixed sample text per field. A null or unlisted field gives an empty string.
            string result = string.Empty;
            if (batchFormatField.HasValue)
            {
                switch (batchFormatField)
                {
                    case BatchFormatField.GroupNumber:
                    case BatchFormatField.Figure99:
                        result = "01";
                        break;
                    case BatchFormatField.CoveringYear:
                    case BatchFormatField.FarrowingYear:
                    case BatchFormatField.WeaningYear:
                        result = "15";
                        break;
                    case BatchFormatField.WeekOfCovering:
                    case BatchFormatField.WeekOfFarrowing:
                    case BatchFormatField.WeekOfWeaning:
                        result = "52";
                        break;
                    case BatchFormatField.NumberOfCovering:
                    case BatchFormatField.NumberOfFarrowing:
                    case BatchFormatField.NumberOfWeaning:
                        result = "10";
                        break;
                    case BatchFormatField.Figure999:
                        result = "001";
                        break;
                    case BatchFormatField.Letter:
                        result = "A";
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// méthode qui retourne exemple correspondant à un BatchFormatSeparator (' ' pour l'espace, '.' pour le point et '-' pour le tiret)
        /// </summary>
        /// <param name="batchFormatSeparator">valeur d'un BatchFormatSeparator</param>
        /// <returns>string avec un exemple du séparateur</returns>
        public static string GetExempleBatchFormatSeparator(BatchFormatSeparator? batchFormatSeparator)
        {
            // Fixed sample text per separator. A null or unlisted separator gives an empty string.
            string result = string.Empty;
            if (batchFormatSeparator.HasValue)
            {
                switch (batchFormatSeparator)
                {
                    case BatchFormatSeparator.Blank:
                        result = " ";
                        break;
                    case BatchFormatSeparator.Dot:
                        result = ".";
                        break;
                    case BatchFormatSeparator.Dash:
                        result = "-";
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// conversion BatchFormat en string
        /// </summary>
        /// <param name="batchFormat1">enum BatchFormatField</param>
        /// <param name="batchFormat2">enum BatchFormatSeparator</param>
        /// <param name="batchFormat3">enum BatchFormatField</param>
        /// <param name="batchFormat4">enum BatchFormatSeparator</param>
        /// <param name="batchFormat5">enum BatchFormatField</param>
        /// <returns>string batchFormat</returns>
        public static string CalculateBatchFormat(BatchFormatField batchFormat1, BatchFormatSeparator batchFormat2, BatchFormatField batchFormat3, BatchFormatSeparator batchFormat4, BatchFormatField batchFormat5)
        {
            // Parts set to None are left out, so the string is shorter than five characters when
            // trailing parts are None.
            string bf1 = (batchFormat1 != BatchFormatField.None) ? EnumHelper.GetDataValue<BatchFormatField>(batchFormat1) : string.Empty;
            string bf2 = (batchFormat2 != BatchFormatSeparator.None) ? EnumHelper.GetDataValue<BatchFormatSeparator>(batchFormat2) : string.Empty;
            string bf3 = (batchFormat3 != BatchFormatField.None) ? EnumHelper.GetDataValue<BatchFormatField>(batchFormat3) : string.Empty;
            string bf4 = (batchFormat4 != BatchFormatSeparator.None) ? EnumHelper.GetDataValue<BatchFormatSeparator>(batchFormat4) : string.Empty;
            string bf5 = (batchFormat5 != BatchFormatField.None) ? EnumHelper.GetDataValue<BatchFormatField>(batchFormat5) : string.Empty;

            // The concatenation order (field, separator, field, separator, field) matches what
            // CalculateName and GetBatchFormat read back.
            return bf1 + bf2 + bf3 + bf4 + bf5;
        }

        /// <summary>
        /// conversion string en liste de BatchFormat
        /// </summary>
        /// <param name="batchFormat">string batchFormat</param>
        /// <returns>liste enums BatchFormat</returns>
        public static List<object> GetBatchFormat(string batchFormat)
        {
            if (batchFormat == null)
            {
                throw new ArgumentNullException("batchFormat");
            }

            List<object> result = new List<object>();
            // Reverses CalculateBatchFormat, reading positions 0 to 4 alternately as field and
            // separator. Missing positions give None.
            BatchFormatField batchFormat1 = batchFormat.Length > 0 ? EnumHelper.GetValueOfEnum<BatchFormatField>(batchFormat.Substring(0, 1)) : BatchFormatField.None;
            BatchFormatSeparator batchFormat2 = batchFormat.Length > 1 ? EnumHelper.GetValueOfEnum<BatchFormatSeparator>(batchFormat.Substring(1, 1)) : BatchFormatSeparator.None;
            BatchFormatField batchFormat3 = batchFormat.Length > 2 ? EnumHelper.GetValueOfEnum<BatchFormatField>(batchFormat.Substring(2, 1)) : BatchFormatField.None;
            BatchFormatSeparator batchFormat4 = batchFormat.Length > 3 ? EnumHelper.GetValueOfEnum<BatchFormatSeparator>(batchFormat.Substring(3, 1)) : BatchFormatSeparator.None;
            BatchFormatField batchFormat5 = batchFormat.Length > 4 ? EnumHelper.GetValueOfEnum<BatchFormatField>(batchFormat.Substring(4, 1)) : BatchFormatField.None;

            // The list always holds five entries, in position order, with fields and separators
            // mixed as objects.
            result.Add(batchFormat1);
            result.Add(batchFormat2);
            result.Add(batchFormat3);
            result.Add(batchFormat4);
            result.Add(batchFormat5);

            return result;
        }

        /// <summary>
        /// Retourne la liste de date d'intervalle pour calcul des lots
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <param name="eventDate">Date de l'événement</param>
        /// <param name="dayNumber">Jour du cycle</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="groupNo">Numéro de lot</param>
        /// <param name="groupNumber">Nombre de lot par génération</param>
        /// <param name="irregularGroupNo">Numéro de lot irrégulier</param>
        /// <param name="regularInterval">Intervalle régulier</param>
        /// <param name="irregularInterval">Intervalle irrégulier</param>
        /// <param name="weaningAgeRegular">Age au sevrage régulier</param>
        /// <param name="averageAgeInTheWeaning">Age moyen au sevrage</param>
        /// <param name="previousEventDate">Date de l'événement du lot précédent</param>
        /// <param name="nextCorrectedEventDate">Date de l'événement du lot suivant corrigée</param>
        /// <returns>Liste des dates de l'intervalle</returns>
        public static List<DateTimeInterval> CalculateBatchInterval(
            BatchesManagementMode batchesManagementMode,
            DateTime eventDate,
            byte? dayNumber,
            int coveringFarrowingAverageValue,
            int groupNo,
            byte groupNumber,
            int? irregularGroupNo,
            byte regularInterval,
            byte? irregularInterval,
            byte weaningAgeRegular,
            int averageAgeInTheWeaning,
            DateTime? previousEventDate,
            DateTime? nextCorrectedEventDate)
        {
            // Returns six intervals in this fixed order: expected and allowed covering, expected
            // and allowed farrowing, expected and allowed weaning.
            return new List<DateTimeInterval>()
            {
                BatchRule.CalculateExpectedCoveringInterval(batchesManagementMode, eventDate, dayNumber, coveringFarrowingAverageValue, groupNo, groupNumber, irregularGroupNo, regularInterval, irregularInterval, weaningAgeRegular, previousEventDate, nextCorrectedEventDate),
                BatchRule.CalculateAllowedCoveringInterval(batchesManagementMode, eventDate, coveringFarrowingAverageValue, groupNo, irregularGroupNo, regularInterval, irregularInterval, weaningAgeRegular),
                BatchRule.CalculateExpectedFarrowingInterval(batchesManagementMode, eventDate, dayNumber, coveringFarrowingAverageValue, groupNo, groupNumber, irregularGroupNo, regularInterval, irregularInterval, weaningAgeRegular, previousEventDate, nextCorrectedEventDate),
                BatchRule.CalculateAllowedFarrowingInterval(batchesManagementMode, eventDate, coveringFarrowingAverageValue, groupNo, irregularGroupNo, regularInterval, irregularInterval, weaningAgeRegular),
                BatchRule.CalculateExpectedWeaningInterval(batchesManagementMode, eventDate, dayNumber, coveringFarrowingAverageValue, groupNo, groupNumber, irregularGroupNo, regularInterval, irregularInterval, weaningAgeRegular, averageAgeInTheWeaning, previousEventDate, nextCorrectedEventDate),
                BatchRule.CalculateAllowedWeaningInterval(batchesManagementMode, eventDate, coveringFarrowingAverageValue, regularInterval, irregularInterval, averageAgeInTheWeaning)
            };
        }

        /// <summary>
        /// Calcul de l'intervalle prévu de saillie dont lequel se trouve la date du BreedingEvent (DateTimeInterval)
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <param name="eventDate">Date de l'événement</param>
        /// <param name="dayNumber">Jour du cycle</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="groupNo">Numéro de lot</param>
        /// <param name="groupNumber">Nombre de lot par génération</param>
        /// <param name="irregularGroupNo">Numéro de lot irrégulier</param>
        /// <param name="regularInterval">Intervalle régulier</param>
        /// <param name="irregularInterval">Intervalle irrégulier</param>
        /// <param name="weaningAgeRegular">Age au sevrage régulier</param>
        /// <param name="previousEventDate">Date de l'événement du lot précédent</param>
        /// <param name="nextCorrectedEventDate">Date de l'événement du lot suivant corrigée</param>
        /// <returns>Intervalle</returns>
        private static DateTimeInterval CalculateExpectedCoveringInterval(
            BatchesManagementMode batchesManagementMode,
            DateTime eventDate,
            byte? dayNumber,
            int coveringFarrowingAverageValue,
            int groupNo,
            byte groupNumber,
            int? irregularGroupNo,
            byte regularInterval,
            byte? irregularInterval,
            byte weaningAgeRegular,
            DateTime? previousEventDate,
            DateTime? nextCorrectedEventDate)
        {
            DateTimeInterval result = new DateTimeInterval();

            switch (batchesManagementMode)
            {
                case BatchesManagementMode.WeaningDate:
                    // Weaning mode: the window ends on the last covering date derived back from
                    // this batch's weaning EventDate.
                    result.EndDate = BatchRule.GetLastCoveringDate(
                        coveringFarrowingAverageValue,
                        groupNo,
                        eventDate,
                        weaningAgeRegular,
                        irregularGroupNo,
                        regularInterval,
                        irregularInterval == null ? null : (int?)irregularInterval);

                    // On initialise à null les dates suivantes pour le batch en cours
                    DateTime? previousBatchLastEventDate = null;

                    // S'il y a un lot précédent alors on calcule la date du dernier événement de ce lot précédent
                    if (previousEventDate != null)
                    {
                        // The previous batch's last covering date is computed with the previous
                        // group number, with group 1 wrapping to groupNumber. GetFirstCoveringDate
                        // can then start this window the day after it.
                        previousBatchLastEventDate = BatchRule.GetLastCoveringDate(
                            coveringFarrowingAverageValue,
                            (groupNo == 1) ? groupNumber : groupNo - 1,
                            previousEventDate.Value,
                            weaningAgeRegular,
                            irregularGroupNo,
                            regularInterval,
                            irregularInterval == null ? null : (int?)irregularInterval);
                    }

                    // A null explicit interval makes GetFirstCoveringDate pick the regular or
                    // irregular week length by group.
                    result.StartDate = BatchRule.GetFirstCoveringDate(
                        result.EndDate,
                        groupNo,
                        groupNumber,
                        irregularGroupNo,
                        regularInterval,
                        irregularInterval == null ? null : (int?)irregularInterval,
                        null,
                        previousBatchLastEventDate);
                    break;
                case BatchesManagementMode.CoveringDate:
                    // Covering mode: the window starts dayNumber days before the event and lasts
                    // one interval, with both ends included. Example: event 10 Mar, dayNumber 2, 3
                    // regular weeks gives 8 Mar to 28 Mar.
                    result.StartDate = eventDate.AddDays(-dayNumber.GetValueOrDefault());

                    // A null irregularGroupNo never equals groupNo, so every group takes the
                    // regular length.
                    result.EndDate = groupNo != irregularGroupNo
                                     ? result.StartDate.AddDays((regularInterval * 7) - 1)
                                     : result.StartDate.AddDays((irregularInterval.GetValueOrDefault() * 7) - 1);

                    // A corrected next-batch date pulls the end to the day before it, as long as
                    // that day is after the start. The next window begins on that corrected date,
                    // so consecutive windows join without overlap. Example: next corrected date 25
                    // Mar gives an end of 24 Mar.
                    if (nextCorrectedEventDate.HasValue)
                    {
                        if (result.EndDate != nextCorrectedEventDate.Value.AddDays(-1))
                        {
                            if (nextCorrectedEventDate.Value.AddDays(-1) > result.StartDate)
                            {
                                result.EndDate = nextCorrectedEventDate.Value.AddDays(-1);
                            }
                        }
                    }

                    break;
                case BatchesManagementMode.FarrowingDate:
                    // Farrowing mode: the same window, moved back by the covering–farrowing gap
                    // from the farrowing EventDate.
                    result.StartDate = eventDate.AddDays(-coveringFarrowingAverageValue - dayNumber.GetValueOrDefault());

                    result.EndDate = groupNo != irregularGroupNo
                                     ? result.StartDate.AddDays((regularInterval * 7) - 1)
                                     : result.StartDate.AddDays((irregularInterval.GetValueOrDefault() * 7) - 1);

                    if (nextCorrectedEventDate.HasValue)
                    {
                        // The corrected next date is also moved back by the gap before it is used
                        // as the bound.
                        if (result.EndDate != nextCorrectedEventDate.Value.AddDays(-coveringFarrowingAverageValue - 1))
                        {
                            if (nextCorrectedEventDate.Value.AddDays(-coveringFarrowingAverageValue - 1) > result.StartDate)
                            {
                                result.EndDate = nextCorrectedEventDate.Value.AddDays(-coveringFarrowingAverageValue - 1);
                            }
                        }
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// Calcul de l'intervalle autorisée de saillie dont lequel se trouve la date du BreedingEvent (DateTimeInterval)
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <param name="eventDate">Date de l'événement</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="groupNo">Numéro de lot</param>
        /// <param name="irregularGroupNo">Numéro de lot irrégulier</param>
        /// <param name="regularInterval">Intervalle régulier</param>
        /// <param name="irregularInterval">Intervalle irrégulier</param>
        /// <param name="weaningAgeRegular">Age au sevrage</param>
        /// <returns>Intervalle</returns>
        private static DateTimeInterval CalculateAllowedCoveringInterval(
            BatchesManagementMode batchesManagementMode,
            DateTime eventDate,
            int coveringFarrowingAverageValue,
            int groupNo,
            int? irregularGroupNo,
            byte regularInterval,
            byte? irregularInterval,
            byte weaningAgeRegular)
        {
            // Half-width is the largest of 35 days, the regular interval in days and the irregular
            // interval in days. Example: regular 3 and irregular 5 weeks give 35; regular 6 weeks
            // gives 42.
            int offset = Lanlavik.Math.Max(35, regularInterval * 7, irregularInterval.GetValueOrDefault() * 7);

            DateTimeInterval result = new DateTimeInterval();

            switch (batchesManagementMode)
            {
                case BatchesManagementMode.WeaningDate:
                    // For the irregular group with a shorter irregular interval, the expected
                    // covering moves back by the missing weeks, in line with
                    // GetWeaningAgeIrregular. Example: regular 3 and irregular 2 add 7 days.
                    DateTime expectedCoveringDate = groupNo == irregularGroupNo.GetValueOrDefault() && regularInterval > (int)irregularInterval
                                                    ? eventDate.AddDays(-weaningAgeRegular - ((regularInterval - (int)irregularInterval) * 7) - coveringFarrowingAverageValue)
                                                    : eventDate.AddDays(-weaningAgeRegular - coveringFarrowingAverageValue);

                    // The window is centred on the expected covering, with its ends 2 × offset
                    // days apart.
                    result.StartDate = expectedCoveringDate.AddDays(-offset);
                    result.EndDate = expectedCoveringDate.AddDays(offset);

                    break;
                case BatchesManagementMode.CoveringDate:
                    // Covering mode centres the window on the event itself.
                    result.StartDate = eventDate.AddDays(-offset);
                    result.EndDate = eventDate.AddDays(offset);

                    break;
                case BatchesManagementMode.FarrowingDate:
                    // Farrowing mode centres it one gap before the farrowing.
                    result.StartDate = eventDate.AddDays(-coveringFarrowingAverageValue - offset);
                    result.EndDate = eventDate.AddDays(-coveringFarrowingAverageValue + offset);

                    break;
            }

            return result;
        }

        /// <summary>
        /// Calcul de l'intervalle prévu de mise bas dont lequel se trouve la date du BreedingEvent (DateTimeInterval)
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <param name="eventDate">Date de l'événement</param>
        /// <param name="dayNumber">Jour du cycle</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="groupNo">Numéro de lot</param>
        /// <param name="groupNumber">Nombre de lot par génération</param>
        /// <param name="irregularGroupNo">Numéro de lot irrégulier</param>
        /// <param name="regularInterval">Intervalle régulier</param>
        /// <param name="irregularInterval">Intervalle irrégulier</param>
        /// <param name="weaningAgeRegular">Age au sevrage</param>
        /// <param name="previousEventDate">Date de l'événement du lot précédent</param>
        /// <param name="nextCorrectedEventDate">Date de l'événement du lot suivant corrigée</param>
        /// <returns>Intervalle</returns>
        private static DateTimeInterval CalculateExpectedFarrowingInterval(
            BatchesManagementMode batchesManagementMode,
            DateTime eventDate,
            byte? dayNumber,
            int coveringFarrowingAverageValue,
            int groupNo,
            byte groupNumber,
            int? irregularGroupNo,
            byte regularInterval,
            byte? irregularInterval,
            byte weaningAgeRegular,
            DateTime? previousEventDate,
            DateTime? nextCorrectedEventDate)
        {
            DateTimeInterval result = new DateTimeInterval();
            DateTimeInterval expected;

            switch (batchesManagementMode)
            {
                case BatchesManagementMode.WeaningDate:
                    // Weaning and covering modes reuse the expected covering window, moved forward
                    // by the covering–farrowing gap.
                    expected = BatchRule.CalculateExpectedCoveringInterval(
                        batchesManagementMode,
                        eventDate,
                        dayNumber,
                        coveringFarrowingAverageValue,
                        groupNo,
                        groupNumber,
                        irregularGroupNo,
                        regularInterval,
                        irregularInterval,
                        weaningAgeRegular,
                        previousEventDate,
                        nextCorrectedEventDate);
                    result.StartDate = expected.StartDate.AddDays(coveringFarrowingAverageValue);
                    result.EndDate = expected.EndDate.AddDays(coveringFarrowingAverageValue);

                    break;
                case BatchesManagementMode.CoveringDate:
                    expected = BatchRule.CalculateExpectedCoveringInterval(
                        batchesManagementMode,
                        eventDate,
                        dayNumber,
                        coveringFarrowingAverageValue,
                        groupNo,
                        groupNumber,
                        irregularGroupNo,
                        regularInterval,
                        irregularInterval,
                        weaningAgeRegular,
                        previousEventDate,
                        nextCorrectedEventDate);
                    result.StartDate = expected.StartDate.AddDays(coveringFarrowingAverageValue);
                    result.EndDate = expected.EndDate.AddDays(coveringFarrowingAverageValue);

                    break;
                case BatchesManagementMode.FarrowingDate:
                    // Farrowing mode builds the window directly from the farrowing EventDate minus
                    // dayNumber, with a regular or irregular week length.
                    result.StartDate = eventDate.AddDays(-dayNumber.GetValueOrDefault());

                    result.EndDate = groupNo != irregularGroupNo
                                     ? result.StartDate.AddDays((regularInterval * 7) - 1)
                                     : result.StartDate.AddDays((irregularInterval.GetValueOrDefault() * 7) - 1);

                    // Here any corrected next date sets the end to the day before it, without
                    // comparing with the start.
                    if (nextCorrectedEventDate.HasValue)
                    {
                        if (result.EndDate != nextCorrectedEventDate.Value.AddDays(-1))
                        {
                            result.EndDate = nextCorrectedEventDate.Value.AddDays(-1);
                        }
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// Calcul de l'intervalle autorisée de mise bas dont lequel se trouve la date du BreedingEvent (DateTimeInterval)
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <param name="eventDate">Date de l'événement</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="groupNo">Numéro de lot</param>
        /// <param name="irregularGroupNo">Numéro de lot irrégulier</param>
        /// <param name="regularInterval">Intervalle régulier</param>
        /// <param name="irregularInterval">Intervalle irrégulier</param>
        /// <param name="weaningAgeRegular">Age au sevrage</param>
        /// <returns>Intervalle</returns>
        private static DateTimeInterval CalculateAllowedFarrowingInterval(
            BatchesManagementMode batchesManagementMode,
            DateTime eventDate,
            int coveringFarrowingAverageValue,
            int groupNo,
            int? irregularGroupNo,
            byte regularInterval,
            byte? irregularInterval,
            byte weaningAgeRegular)
        {
            // Same half-width rule as the allowed covering window.
            int offset = Lanlavik.Math.Max(35, regularInterval * 7, irregularInterval.GetValueOrDefault() * 7);

            DateTimeInterval result = new DateTimeInterval();
            switch (batchesManagementMode)
            {
                case BatchesManagementMode.WeaningDate:
                    // Same irregular-group adjustment as the covering case, without subtracting
                    // the gap.
                    DateTime expectedFarrowingDate = groupNo == irregularGroupNo.GetValueOrDefault() && regularInterval > (int)irregularInterval
                                                     ? eventDate.AddDays(-weaningAgeRegular - ((regularInterval - (int)irregularInterval) * 7))
                                                     : eventDate.AddDays(-weaningAgeRegular);

                    result.StartDate = expectedFarrowingDate.AddDays(-offset);
                    result.EndDate = expectedFarrowingDate.AddDays(offset);

                    break;
                case BatchesManagementMode.CoveringDate:
                    // Covering mode centres the window one gap after the covering.
                    result.StartDate = eventDate.AddDays(coveringFarrowingAverageValue - offset);
                    result.EndDate = eventDate.AddDays(coveringFarrowingAverageValue + offset);

                    break;
                case BatchesManagementMode.FarrowingDate:
                    // Farrowing mode centres it on the event itself.
                    result.StartDate = eventDate.AddDays(-offset);
                    result.EndDate = eventDate.AddDays(offset);

                    break;
            }

            return result;
        }

        /// <summary>
        /// Calcul de l'intervalle prévu de sevrage dont lequel se trouve la date du BreedingEvent (DateTimeInterval)
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <param name="eventDate">Date de l'événement</param>
        /// <param name="dayNumber">Jour du cycle</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="groupNo">Numéro de lot</param>
        /// <param name="groupNumber">Nombre de lot par génération</param>
        /// <param name="irregularGroupNo">Numéro de lot irrégulier</param>
        /// <param name="regularInterval">Intervalle régulier</param>
        /// <param name="irregularInterval">Intervalle irrégulier</param>
        /// <param name="weaningAgeRegular">Age au sevrage</param>
        /// <param name="averageAgeInTheWeaning">Age moyen au sevrage</param>
        /// <param name="previousEventDate">Date de l'événement du lot précédent</param>
        /// <param name="nextCorrectedEventDate">Date de l'événement du lot suivant corrigée</param>
        /// <returns>Intervalle</returns>
        private static DateTimeInterval CalculateExpectedWeaningInterval(
            BatchesManagementMode batchesManagementMode,
            DateTime eventDate,
            byte? dayNumber,
            int coveringFarrowingAverageValue,
            int groupNo,
            byte groupNumber,
            int? irregularGroupNo,
            byte regularInterval,
            byte? irregularInterval,
            byte weaningAgeRegular,
            int averageAgeInTheWeaning,
            DateTime? previousEventDate,
            DateTime? nextCorrectedEventDate)
        {
            DateTimeInterval result = new DateTimeInterval();

            switch (batchesManagementMode)
            {
                case BatchesManagementMode.WeaningDate:
                    // Weaning mode: the window ends on the weaning EventDate itself.
                    result.EndDate = eventDate;

                    // The group right after the irregular one, or group 1 when the irregular group
                    // is the last, gets the irregular length; every other group gets the regular
                    // length. Example: irregular group 7 of 7 makes group 1 irregular.
                    result.StartDate = groupNo != (irregularGroupNo == groupNumber ? 1 : irregularGroupNo + 1)
                                       ? result.EndDate.AddDays((-regularInterval * 7) + 1)
                                       : result.EndDate.AddDays((-irregularInterval.GetValueOrDefault() * 7) + 1);

                    // When the previous batch's event date is known, the start is always set to
                    // the day after it, so consecutive weaning windows join.
                    if (previousEventDate.HasValue)
                    {
                        if (result.StartDate != previousEventDate.Value.AddDays(1))
                        {
                            result.StartDate = previousEventDate.Value.AddDays(1);
                        }
                    }

                    break;
                case BatchesManagementMode.CoveringDate:
                    // Covering mode: the expected covering window, moved by the gap plus the
                    // weaning age.
                    DateTimeInterval expected = BatchRule.CalculateExpectedCoveringInterval(
                        batchesManagementMode,
                        eventDate,
                        dayNumber,
                        coveringFarrowingAverageValue,
                        groupNo,
                        groupNumber,
                        irregularGroupNo,
                        regularInterval,
                        irregularInterval,
                        weaningAgeRegular,
                        previousEventDate,
                        nextCorrectedEventDate);
                    result.StartDate = expected.StartDate.AddDays(coveringFarrowingAverageValue + averageAgeInTheWeaning);
                    result.EndDate = expected.EndDate.AddDays(coveringFarrowingAverageValue + averageAgeInTheWeaning);

                    break;
                case BatchesManagementMode.FarrowingDate:
                    // Farrowing mode: the expected farrowing window, moved by the weaning age.
                    DateTimeInterval expectedFarrowing = BatchRule.CalculateExpectedFarrowingInterval(
                        batchesManagementMode,
                        eventDate,
                        dayNumber,
                        coveringFarrowingAverageValue,
                        groupNo,
                        groupNumber,
                        irregularGroupNo,
                        regularInterval,
                        irregularInterval,
                        weaningAgeRegular,
                        previousEventDate,
                        nextCorrectedEventDate);
                    result.StartDate = expectedFarrowing.StartDate.AddDays(averageAgeInTheWeaning);
                    result.EndDate = expectedFarrowing.EndDate.AddDays(averageAgeInTheWeaning);

                    break;
            }

            return result;
        }

        /// <summary>
        /// Calcul de l'intervalle autorisée de sevrage dont lequel se trouve la date du BreedingEvent (DateTimeInterval)
        /// </summary>
        /// <param name="batchesManagementMode">Mode gestion des lots</param>
        /// <param name="eventDate">Date de l'événement</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="regularInterval">Intervalle régulier</param>
        /// <param name="irregularInterval">Intervalle irrégulier</param>
        /// <param name="averageAgeInTheWeaning">Age moyen au sevrage</param>
        /// <returns>Intervalle</returns>
        private static DateTimeInterval CalculateAllowedWeaningInterval(BatchesManagementMode batchesManagementMode, DateTime eventDate, int coveringFarrowingAverageValue, byte regularInterval, byte? irregularInterval, int averageAgeInTheWeaning)
        {
            // Same half-width rule as the other allowed windows.
            int offset = Lanlavik.Math.Max(35, regularInterval * 7, irregularInterval.GetValueOrDefault() * 7);

            DateTimeInterval result = new DateTimeInterval();
            switch (batchesManagementMode)
            {
                case BatchesManagementMode.WeaningDate:
                    // Weaning mode centres the window on the event.
                    result.StartDate = eventDate.AddDays(-offset);
                    result.EndDate = eventDate.AddDays(offset);

                    break;
                case BatchesManagementMode.CoveringDate:
                    // Covering mode centres it one gap plus one weaning age after the covering.
                    result.StartDate = eventDate.AddDays(coveringFarrowingAverageValue + averageAgeInTheWeaning - offset);
                    result.EndDate = eventDate.AddDays(coveringFarrowingAverageValue + averageAgeInTheWeaning + offset);

                    break;
                case BatchesManagementMode.FarrowingDate:
                    // Farrowing mode centres it one weaning age after the farrowing.
                    result.StartDate = eventDate.AddDays(averageAgeInTheWeaning - offset);
                    result.EndDate = eventDate.AddDays(averageAgeInTheWeaning + offset);

                    break;
            }

            return result;
        }

        #region AllocateBatchBreedingEvent

        /// <summary>
        /// Create BatchAllocate
        /// </summary>
        /// <param name="batchManagementMode">Batch management mode</param>
        /// <param name="batchSchedule">Batch schedule</param>
        /// <param name="batches">List of BatchAllocate</param>
        /// <param name="coveringFarrowingAverageValue">Ecart saillie - mise bas</param>
        /// <param name="averageAgeInTheWeaning">Age au sevrage</param>
        /// <returns>List of BatchAllocate</returns>
        public static List<BatchAllocate> CreateBatchAllocate(BatchesManagementMode batchManagementMode, BatchSchedule batchSchedule, List<BatchAllocate> batches, int coveringFarrowingAverageValue, int averageAgeInTheWeaning)
        {
            if (batchSchedule == null)
            {
                throw new ArgumentNullException("batchSchedule");
            }

            // previousEventDate carries across iterations and is set only in weaning mode.
            // nextCorrectedEventDate is recomputed for each batch.
            DateTime? previousEventDate = null;
            DateTime? nextCorrectedEventDate = null;

            // The batches are sorted by EventDate so that previous and next below are neighbours
            // in time. The returned list is new, but the BatchAllocate objects in it are the
            // caller's and are updated in place.
            batches = batches.OrderBy(item => item.EventDate).ToList();
            for (int i = 0; i < batches.Count; i++)
            {
                BatchAllocate batch = batches[i];

                nextCorrectedEventDate = null;
                // Only covering and farrowing modes use the next batch, and the last batch has
                // none.
                if ((batchManagementMode == BatchesManagementMode.CoveringDate || batchManagementMode == BatchesManagementMode.FarrowingDate) && i + 1 < batches.Count)
                {
                    // The next batch's EventDate minus DayNumber is where its expected window
                    // starts, so this batch's window can end the day before.
                    nextCorrectedEventDate = batches[i + 1].EventDate.AddDays(-batchSchedule.DayNumber.GetValueOrDefault());
                }

                // A null GroupNumber, RegularInterval or WeaningAgeRegular is passed as 0.
                DateTimeInterval expectedCoveringInterval = BatchRule.CalculateExpectedCoveringInterval(
                    batchManagementMode,
                    batch.EventDate,
                    batchSchedule.DayNumber,
                    coveringFarrowingAverageValue,
                    batch.GroupNo,
                    batchSchedule.GroupNumber.GetValueOrDefault(),
                    batchSchedule.IrregularGroupNo == null ? null : (int?)batchSchedule.IrregularGroupNo,
                    batchSchedule.RegularInterval.GetValueOrDefault(),
                    batchSchedule.IrregularInterval,
                    batchSchedule.WeaningAgeRegular.GetValueOrDefault(),
                    previousEventDate,
                    nextCorrectedEventDate);

                DateTimeInterval expectedFarrowingInterval = BatchRule.CalculateExpectedFarrowingInterval(
                    batchManagementMode,
                    batch.EventDate,
                    batchSchedule.DayNumber,
                    coveringFarrowingAverageValue,
                    batch.GroupNo,
                    batchSchedule.GroupNumber.GetValueOrDefault(),
                    batchSchedule.IrregularGroupNo == null ? null : (int?)batchSchedule.IrregularGroupNo,
                    batchSchedule.RegularInterval.GetValueOrDefault(),
                    batchSchedule.IrregularInterval,
                    batchSchedule.WeaningAgeRegular.GetValueOrDefault(),
                    previousEventDate,
                    nextCorrectedEventDate);

                DateTimeInterval expectedWeaningInterval = BatchRule.CalculateExpectedWeaningInterval(
                    batchManagementMode,
                    batch.EventDate,
                    batchSchedule.DayNumber,
                    coveringFarrowingAverageValue,
                    batch.GroupNo,
                    batchSchedule.GroupNumber.GetValueOrDefault(),
                    batchSchedule.IrregularGroupNo == null ? null : (int?)batchSchedule.IrregularGroupNo,
                    batchSchedule.RegularInterval.GetValueOrDefault(),
                    batchSchedule.IrregularInterval,
                    batchSchedule.WeaningAgeRegular.GetValueOrDefault(),
                    averageAgeInTheWeaning,
                    previousEventDate,
                    nextCorrectedEventDate);

                // The expected windows, not the allowed ones, become the allocation bounds.
                batch.MinCoveringDate = expectedCoveringInterval.StartDate;
                batch.MaxCoveringDate = expectedCoveringInterval.EndDate;

                batch.MinFarrowingDate = expectedFarrowingInterval.StartDate;
                batch.MaxFarrowingDate = expectedFarrowingInterval.EndDate;

                batch.MinWeaningDate = expectedWeaningInterval.StartDate;
                batch.MaxWeaningDate = expectedWeaningInterval.EndDate;

                // Only weaning mode chains the previous event date; the other modes rely on the
                // next-batch correction instead.
                if (batchManagementMode == BatchesManagementMode.WeaningDate)
                {
                    previousEventDate = batch.EventDate;
                }
            }

            return batches;
        }

        /// <summary>
        /// Allocate all Breeding events
        /// </summary>
        /// <param name="productionUnitId">Production unit Id</param>
        /// <param name="batchManagementMode">Batch management mode</param>
        /// <param name="batches">List of BatchAllocate</param>
        /// <param name="events">List of BreedingEvent</param>
        /// <param name="onlyEventWithoutBatch">Is only event whitout batch</param>
        /// <returns>List of BatchEvent</returns>
        public static List<SequenceReallocate> AllocateBatchBreedingEvents(Guid productionUnitId, BatchesManagementMode batchManagementMode, List<BatchAllocate> batches, List<BreedingEvent> events, bool onlyEventWithoutBatch)
        {
            // Holds the sub-sequences kept for allocation. Their events are updated in place
            // further down.
            List<SequenceReallocate> result = new List<SequenceReallocate>();

            // #29060 - tri de la liste des événements selon l'ordre de gestion
            events = events.OrderBy(item => item.BreederId).ThenBy(item => (int?)item.Parity).ThenBy(item => (DateTime?)item.EventDate).ThenBy(item => item.Kind).ToList();

            // Le type evenement de reference suivant le mode de gestion des lots
            BreedingEventKind referenceEventKind = BreedingEventKind.Unknown;
            // Events were just sorted by sow, parity, date and kind, so each sow's parities arrive
            // as contiguous runs for the loop below to split into sub-sequences. The mode's own
            // event kind becomes the preferred reference.
            switch (batchManagementMode)
            {
                case BatchesManagementMode.WeaningDate:
                    referenceEventKind = BreedingEventKind.OutputWeaning;
                    break;
                case BatchesManagementMode.CoveringDate:
                    referenceEventKind = BreedingEventKind.InputCovering;
                    break;
                case BatchesManagementMode.FarrowingDate:
                    referenceEventKind = BreedingEventKind.OutputFarrowing;
                    break;
            }

            // The three flags describe the sub-sequence being built and are reset whenever it is
            // closed.
            SequenceReallocate sequenceToAdd = null;

            bool productionUnitIsCurrent = false;
            bool eventWithoutBatchInBatchSequence = false;
            bool previousIsCoveringEvent = false;

            // Each event first closes the current sub-sequence if the sow or parity changed, then
            // may open a new one, then updates the flags and the reference.
            for (int i = 0; i < events.Count; i++)
            {
                BreedingEvent item = events[i];

                // Si sous-séquence en cours, qu'on change de truie ou de rang, fin de sous-séquence précédente et reset des variables
                if (sequenceToAdd != null && !item.BreederId.IsEqual(sequenceToAdd.BreederId))
                {
                    // On a change of sow, the open sub-sequence is given no end date. It is kept
                    // when three conditions hold: it touched this production unit or its last
                    // event was a covering, it has an event without a batch when only those are
                    // wanted, and a reference event was found.
                    sequenceToAdd.EndDate = DateTime.MaxValue;
                    if ((productionUnitIsCurrent || previousIsCoveringEvent) && (!onlyEventWithoutBatch || eventWithoutBatchInBatchSequence) && sequenceToAdd.ReferenceEventKind != BreedingEventKind.Unknown)
                    {
                        result.Add(sequenceToAdd);
                    }

                    sequenceToAdd = null;

                    productionUnitIsCurrent = false;
                    eventWithoutBatchInBatchSequence = false;
                    previousIsCoveringEvent = false;
                }
                else if (sequenceToAdd != null)
                {
                    // La truie n'a pas changé donc change de rang, fin de sous-séquence précédente et reset des variables
                    if (item.Parity != sequenceToAdd.Parity)
                    {
                        // On a parity change alone, the last-event-was-a-covering exception does
                        // not apply, and previousIsCoveringEvent is not reset.
                        sequenceToAdd.EndDate = DateTime.MaxValue;
                        if (productionUnitIsCurrent && (!onlyEventWithoutBatch || eventWithoutBatchInBatchSequence) && sequenceToAdd.ReferenceEventKind != BreedingEventKind.Unknown)
                        {
                            result.Add(sequenceToAdd);
                        }

                        sequenceToAdd = null;

                        productionUnitIsCurrent = false;
                        eventWithoutBatchInBatchSequence = false;
                    }
                }

                // Nouvelle sous-séquence sur :
                // une saillie
                // une saillie naturelle
                // ou un sevrage avec la nature abandon
                if (item.Kind == BreedingEventKind.InputCovering || item.Kind == BreedingEventKind.Mating || (item.Kind == BreedingEventKind.OutputWeaning && item.Nature == BreedingEventNature.Desertion))
                {
                    // A covering, a mating, or a weaning of nature Desertion closes the open
                    // sub-sequence at this event's date and opens a new one.
                    if (sequenceToAdd != null)
                    {
                        sequenceToAdd.EndDate = item.EventDate.GetValueOrDefault();

                        // The closed sub-sequence is also kept when it never touched the unit, if
                        // this new event is in the unit and the event before it was a covering.
                        if (productionUnitIsCurrent || (item.ProductionUnitId.IsEqual(productionUnitId) && previousIsCoveringEvent))
                        {
                            if ((!onlyEventWithoutBatch || eventWithoutBatchInBatchSequence) && sequenceToAdd.ReferenceEventKind != BreedingEventKind.Unknown)
                            {
                                result.Add(sequenceToAdd);
                            }
                        }
                    }

                    // The unit and no-batch flags are reset for the new sub-sequence. They are set
                    // again below from the event that opened it.
                    productionUnitIsCurrent = false;
                    eventWithoutBatchInBatchSequence = false;

                    // Création d'une nouvelle sous-séquence
                    sequenceToAdd = new SequenceReallocate
                    {
                        BreederId = item.BreederId,
                        Parity = item.Parity.GetValueOrDefault(),
                        StartDate = item.EventDate.GetValueOrDefault()
                    };
                }

                // On indique qu'au moins un événement dans la sous-séquence courante se produit dans la production unit sur laquelle on se trouve
                if (item.ProductionUnitId.IsEqual(productionUnitId))
                {
                    // One event in this production unit is enough to mark the whole sub-sequence.
                    productionUnitIsCurrent = true;
                }

                // On indique si on trouve au moins un événement sans lot dans la sous-séquence courante
                if (item.BatchId.IsNullOrEmpty())
                {
                    // One event without a batch is enough for the sub-sequence to pass the
                    // onlyEventWithoutBatch filter.
                    eventWithoutBatchInBatchSequence = true;
                }

                // Test saillie mise bas et saillie femelles absorbées
                previousIsCoveringEvent = item.Kind == BreedingEventKind.InputCovering || item.Kind == BreedingEventKind.FemaleCovering && item.Nature != BreedingEventNature.FemaleAbsorption;

                // previousIsCoveringEvent, set just above, is true for an InputCovering, or for a
                // FemaleCovering whose nature is not FemaleAbsorption (&& binds tighter than ||).
                // Events seen before any sub-sequence opens are not stored.
                if (sequenceToAdd != null)
                {
                    // Mating events open sub-sequences but are not stored in them, so they never
                    // get a batch here.
                    if (item.Kind != BreedingEventKind.Mating)
                    {
                        sequenceToAdd.Events.Add(item);
                    }

                    // Si ce n'est pas encore fait évite le 21 avec nature decessation.
                    if (sequenceToAdd.ReferenceEventKind != referenceEventKind)
                    {
                        // The first covering, farrowing or non-Cessation weaning becomes the
                        // reference, and later ones replace it until one of the mode's own kind is
                        // met, which then stays. Example in weaning mode: a covering is replaced
                        // by the farrowing, which is replaced by the weaning.
                        if (item.Kind == BreedingEventKind.InputCovering || item.Kind == BreedingEventKind.OutputFarrowing || (item.Kind == BreedingEventKind.OutputWeaning && item.Nature != BreedingEventNature.Cessation))
                        {
                            sequenceToAdd.ReferenceEventDate = item.EventDate.GetValueOrDefault();
                            sequenceToAdd.ReferenceEventKind = item.Kind;
                        }
                    }
                }
            }

            // The last open sub-sequence is closed with the same tests as a change of sow, but its
            // EndDate is not set here.
            if (sequenceToAdd != null && (productionUnitIsCurrent || previousIsCoveringEvent) && (!onlyEventWithoutBatch || eventWithoutBatchInBatchSequence) && sequenceToAdd.ReferenceEventKind != BreedingEventKind.Unknown)
            {
                result.Add(sequenceToAdd);
            }

            // Each kind keeps its own starting index, and sub-sequences are handled by ascending
            // reference date, so later searches never go back before the last match. A farrowing
            // match also advances the covering index, and a weaning match advances both.
            int coveringBatchIndex = 0;
            int farrowingBatchIndex = 0;
            int weaningBatchIndex = 0;

            // Récupèration de la liste des lots ordonnée par date croissante
            List<BatchAllocate> orderedBatches = batches.OrderBy(item => item.MinCoveringDate).ToList();

            // Pour chaque sous-séquence
            foreach (SequenceReallocate sequence in result.OrderBy(item => item.ReferenceEventDate))
            {
                // Sub-sequences whose reference kind has no case here keep Batch null.
                switch (sequence.ReferenceEventKind)
                {
                    case BreedingEventKind.InputCovering:
                        // All batches from the index onward are scanned without stopping, so the
                        // last batch whose window contains the date wins, not the first.
                        for (int j = coveringBatchIndex; j < orderedBatches.Count; j++)
                        {
                            BatchAllocate item = orderedBatches[j];

                            if (DateHelper.IsLessThanOrEqualTo(item.MinCoveringDate, sequence.ReferenceEventDate, DateComparisonType.DateOnly) && DateHelper.IsGreaterThanOrEqualTo(item.MaxCoveringDate, sequence.ReferenceEventDate, DateComparisonType.DateOnly))
                            {
                                sequence.Batch = item;

                                coveringBatchIndex = j;
                            }
                        }

                        break;
                    case BreedingEventKind.OutputFarrowing:
                        // A farrowing match also moves the covering index, so later covering
                        // searches start from this batch.
                        for (int j = farrowingBatchIndex; j < orderedBatches.Count; j++)
                        {
                            BatchAllocate item = orderedBatches[j];

                            if (DateHelper.IsLessThanOrEqualTo(item.MinFarrowingDate, sequence.ReferenceEventDate, DateComparisonType.DateOnly) && DateHelper.IsGreaterThanOrEqualTo(item.MaxFarrowingDate, sequence.ReferenceEventDate, DateComparisonType.DateOnly))
                            {
                                sequence.Batch = item;

                                // Update covering batch index
                                coveringBatchIndex = j;

                                farrowingBatchIndex = j;
                            }
                        }

                        break;
                    case BreedingEventKind.OutputWeaning:
                        // A weaning match moves all three indexes.
                        for (int j = weaningBatchIndex; j < orderedBatches.Count; j++)
                        {
                            BatchAllocate item = orderedBatches[j];

                            if (DateHelper.IsLessThanOrEqualTo(item.MinWeaningDate, sequence.ReferenceEventDate, DateComparisonType.DateOnly) && DateHelper.IsGreaterThanOrEqualTo(item.MaxWeaningDate, sequence.ReferenceEventDate, DateComparisonType.DateOnly))
                            {
                                sequence.Batch = item;

                                // Update covering batch index
                                coveringBatchIndex = j;

                                // Update farrowing batch index
                                farrowingBatchIndex = j;

                                weaningBatchIndex = j;
                            }
                        }

                        break;
                }

                // Pour chaque événement
                foreach (BreedingEvent item in sequence.Events)
                {
                    // Every stored event takes the sub-sequence's batch. IsReal is set only when
                    // the BatchId actually changes.
                    if (sequence.Batch != null)
                    {
                        if (!item.BatchId.IsEqual(sequence.Batch.Id))
                        {
                            item.BatchId = sequence.Batch.Id;

                            item.IsReal = true;
                        }
                    }
                    else
                    {
                        // #29060 - Cas où il n'y a pas de batchId, sequence.Batch est null
                        if (!item.BatchId.IsNullOrEmpty())
                        {
                            // With no matching batch, any existing batch link is removed and the
                            // event is flagged.
                            item.BatchId = (Guid?)null;

                            item.IsReal = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Allocate all Artificial Weanings to Batches
        /// </summary>
        /// <param name="batches">List of BatchAllocate</param>
        /// <param name="artificialWeanings">List of ArtificialWeaning</param>
        /// <returns>List of ArtificialWeaning</returns>
        public static List<ArtificialWeaning> AllocateBatchArtificialWeanings(List<BatchAllocate> batches, List<ArtificialWeaning> artificialWeanings)
        {
            // Only the weanings list is checked here; batches must be non-null unless the weanings
            // list is empty.
            if (artificialWeanings == null)
            {
                throw new ArgumentNullException("artificialWeanings");
            }

            // Pour chaque ArtificialWeaning
            BatchAllocate currentBatch = null;
            foreach (ArtificialWeaning artificialWeaning in artificialWeanings)
            {
                // Recherche du premier batch dont l'intervalle de sevrage contient la date de sevrage de l'artificial weaning
                currentBatch = batches.FirstOrDefault(item => DateHelper.IsLessThanOrEqualTo(item.MinWeaningDate, artificialWeaning.WeaningDate, DateComparisonType.DateOnly) && DateHelper.IsGreaterThanOrEqualTo(item.MaxWeaningDate, artificialWeaning.WeaningDate, DateComparisonType.DateOnly));
                // Takes the first batch in list order whose weaning window contains the date, with
                // both bounds inclusive. Weanings with no match keep their existing BatchId, and
                // the list is updated in place and returned.
                if (currentBatch != null)
                {
                    artificialWeaning.BatchId = currentBatch.Id;
                }
            }

            return artificialWeanings;
        }

        #endregion AllocateBatchBreedingEvent

        #region Log calculation

        /// <summary>
        /// Verification du filtre
        /// </summary>
        /// <param name="filterEntity">Filtre de période du planning des lots</param>
        /// <returns>Un résultat</returns>
        public static BusinessResult CheckBatchSchedulePeriodFilter(BatchSchedulePeriodFilter filterEntity)
        {
            BusinessResult result = new BusinessResult();

            // UAT292
            if (filterEntity.DateFrom != null)
            {
                if (filterEntity.DateTo != null)
                {
                    // A start date after the end date is reported against DateTo.
                    if (DateHelper.IsGreaterThan(filterEntity.DateFrom, filterEntity.DateTo, DateComparisonType.DateOnly))
                    {
                        result.AddError<DateTime?>(() => filterEntity.DateTo, BusinessErrorKindsCore.BatchSchedulePeriodInvalid, @"Core.Breeding.Batches.InputBatchScheduleFilterPeriodForm.DateToGreaterThanDateFrom");
                    }
                }
            }

            // UAT292
            if (DateHelper.IsLessThan(filterEntity.DateFrom, filterEntity.DateFromMin, DateComparisonType.DateOnly))
            {
                // The three checks are independent, so up to three errors can be returned
                // together.
                result.AddError<DateTime?>(() => filterEntity.DateFrom, BusinessErrorKindsCore.BatchSchedulePeriodInvalid, @"Core.Breeding.Batches.InputBatchScheduleFilterPeriodForm.DateFromGreaterThanDateFromMin");
            }

            // UAT292
            if (DateHelper.IsGreaterThan(filterEntity.DateTo, filterEntity.DateToMax, DateComparisonType.DateOnly))
            {
                // An end date past DateToMax is reported against DateTo.
                result.AddError<DateTime?>(() => filterEntity.DateTo, BusinessErrorKindsCore.BatchSchedulePeriodInvalid, @"Core.Breeding.Batches.InputBatchScheduleFilterPeriodForm.DateToLessThanDateToMax");
            }

            return result;
        }
        #endregion Log Calculation

        #endregion Batches management
    }
}
