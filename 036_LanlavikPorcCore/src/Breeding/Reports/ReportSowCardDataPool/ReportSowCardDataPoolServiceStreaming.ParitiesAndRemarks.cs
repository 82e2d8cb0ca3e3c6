/*
 * Builds the parity-windowed parts of a sow card report: the lowest parity to show, the breeding
 * events from that parity upward, a table of remark values by parity, and the summed piglet
 * mortality. GetParityMin derives the window from an individual sow card parameter and the
 * _sowBreedingEvents list. GetSowBreedingEventLastParities filters that list against the
 * _parityMin field, so _parityMin must hold the window before GetRemarksItem or
 * GetMaternalMortalityTotal run. GetRemarksItem walks the filtered events and passes each event's
 * remark values to CountBreedingEventRemarks. That method looks each value up in
 * _breedingEventRemarks and fills one row per remark, with one text cell per parity.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.Reports.Iterations;
using Lanlavik.Porc.Core.Breeding.SowSheets;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool
{
    /// <summary>
    /// Report SowCardDataPool streaming.
    /// </summary>
    public partial class ReportSowCardDataPoolServiceStreaming : ServiceBase, IReportSowCardDataPoolServiceStreaming
    {
        #region Private methods

        /// <summary>
        /// Returns the lowest parity the report should cover, so that only the last N parities
        /// appear when an individual sow card parameter asks for N; otherwise every parity from 1
        /// up is kept.
        /// </summary>
        private int GetParityMin()
        {
            // The floor is 1: even when the requested count is larger than the sow's parity
            // history, the window never starts below parity 1.
            var paritiesMin = 1;
            // Only the individual sow card parameter carries a parity count; any other parameter
            // type, or no parameter at all, leaves the minimum at 1.
            if (_report.ReportParameterDetail != null &&
                _report.ReportParameterDetail is IndividualSowCardReportParameter)
            {
                var individualSowReportParameter =
                    _report.ReportParameterDetail as IndividualSowCardReportParameter;

                if (individualSowReportParameter != null)
                {
                    var reportParamaterParityNumber = individualSowReportParameter.ParityNumber;
                    // A null ParityNumber means no limit was requested, so the minimum stays at 1
                    // and all parities are kept.
                    if (reportParamaterParityNumber.HasValue)
                    {
                        // Takes the highest parity across all the sow's events, with a null parity
                        // counted as 0. A sow with no breeding event yet gives a highest parity
                        // of 0.
                        int parityMax = _sowBreedingEvents.Select(item => item.Parity.GetValueOrDefault(0)).DefaultIfEmpty(0).Max();
                        // Counts back N parities from the highest one, inclusive. For example, a
                        // highest parity of 7 with N = 3 gives 7 - 3 + 1 = 5, so parities 5, 6 and
                        // 7 are kept. A highest parity of 2 with N = 3 gives 0, which Math.Max
                        // raises to 1. A sow with no events (highest 0) also ends at 1.
                        paritiesMin = Math.Max(paritiesMin,
                            parityMax - reportParamaterParityNumber.Value + 1);
                    }
                }
            }
            return paritiesMin;
        }

        /// <summary>
        /// Returns a new list of the events whose parity is at or above the _parityMin field, in
        /// their original order. Both the remark table and the mortality total are built only from
        /// these events.
        /// </summary>
        private List<SowSheetBreedingEvent> GetSowBreedingEventLastParities()
        {
            // The lifted comparison on a nullable Parity is false when Parity is null, so events
            // without a parity are always dropped here, whatever _parityMin holds.
            return
                _sowBreedingEvents.Where(item => item.Parity >= _parityMin)
                    .ToList();
        }

        /// <summary>
        /// Get remarks table row item dictionnary
        /// </summary>
        /// <returns>results remarks table row item dictionnary</returns>
        private Dictionary<Guid, ReportIterationRemarkTabItem> GetRemarksItem()
        {
            // One row per remark definition, keyed by remark id. A remark seen on several events
            // therefore shares a single row whose parity cells are filled one by one.
            var remarksItem = new Dictionary<Guid, ReportIterationRemarkTabItem>();
            // The filter runs before the guard below, so the windowed event list is built even
            // when there are no remark definitions to match against.
            List<SowSheetBreedingEvent> sowBreedingEventsWithMinParity =
                GetSowBreedingEventLastParities().ToList();

            // Without remark definitions, or with no breeding events, nothing can be matched and
            // an empty dictionary is returned.
            if (_breedingEventRemarks != null && !_sowBreedingEvents.IsNullOrEmpty())
            {
                //depending on their kind count remarks
                foreach (SowSheetBreedingEvent sowBreedingEvent in sowBreedingEventsWithMinParity)
                {
                    // Only litter, sterilization, farrowing and weaning events contribute remarks;
                    // events of any other kind are skipped even when they carry remark values.
                    if (sowBreedingEvent.Kind == BreedingEventKind.Litter ||
                        sowBreedingEvent.Kind == BreedingEventKind.Sterilization ||
                        sowBreedingEvent.Kind == BreedingEventKind.Farrowing ||
                        sowBreedingEvent.Kind == BreedingEventKind.Weaning)
                    {
                        // Every event reaching this point passed the parity filter, so Parity is
                        // non-null and GetValueOrDefault just unwraps it. The event's own remarks
                        // go into the cell for that parity.
                        CountBreedingEventRemarks(sowBreedingEvent.RemarkValues,
                            sowBreedingEvent.Parity.GetValueOrDefault(), remarksItem);

                        // Farrowings also carry remarks about the piglets, which are counted into
                        // the same dictionary under the same parity.
                        if (sowBreedingEvent.Kind == BreedingEventKind.Farrowing)
                        {
                            // If the event is tagged as a farrowing but is not a
                            // SowSheetBreedingFarrowing instance, the cast yields null and only
                            // its general remarks are counted.
                            var farrowing = sowBreedingEvent as SowSheetBreedingFarrowing;
                            if (farrowing != null)
                            {
                                CountPigletRemarks(farrowing.PigletsRemarkValues,
                                    farrowing.Parity.GetValueOrDefault(), remarksItem);
                            }
                        }
                        else if (sowBreedingEvent.Kind == BreedingEventKind.Weaning &&
                                 sowBreedingEvent.Nature == BreedingEventNature.Adoption)
                        {
                            // Only adoption-type weanings are treated as carrying piglet remarks.
                            // An adoption weaning that is not a SowSheetBreedingAdoptiveWeaning
                            // instance contributes only its general remarks.
                            var adoptiveWeaning = sowBreedingEvent as SowSheetBreedingAdoptiveWeaning;
                            if (adoptiveWeaning != null)
                            {
                                CountPigletRemarks(adoptiveWeaning.PigletsRemarkValues,
                                    adoptiveWeaning.Parity.GetValueOrDefault(), remarksItem);
                            }
                        }
                    }
                }
            }

            // Rows are returned keyed by remark id. Dictionary enumeration order is not a sort
            // order, so any ordering of the rows has to be applied by the caller.
            return remarksItem;
        }

        /// <summary>
        /// Sums the piglet mortality numbers of the farrowings and adoption weanings inside the
        /// parity window. Other event kinds never add to the total.
        /// </summary>
        private int? GetMaternalMortalityTotal()
        {
            // Null is kept to mean that no farrowing or adoption weaning was found. It differs
            // from 0, which means such events exist but recorded no deaths.
            int? total = null;

            List<SowSheetBreedingEvent> sowBreedingEventsWithMinParity =
                GetSowBreedingEventLastParities();

            foreach (SowSheetBreedingEvent sowBreedingEvent in sowBreedingEventsWithMinParity)
            {
                if (sowBreedingEvent.Kind == BreedingEventKind.Farrowing)
                {
                    var farrowing = sowBreedingEvent as SowSheetBreedingFarrowing;
                    if (farrowing != null)
                    {
                        // Enumerable.Sum returns 0 for an empty sequence and skips null items, so
                        // sumTotal is never null. Any farrowing found therefore turns the total
                        // from null into a number.
                        int? sumTotal = farrowing.PigletMortalityValues.Sum(item => item.Number);

                        if (sumTotal != null)
                        {
                            // Starts from 0 on the first contributing event. For example,
                            // mortality numbers [2, 1] on one farrowing and [] on another give 0 +
                            // 3 = 3, then 3 + 0 = 3.
                            total = total.GetValueOrDefault() + sumTotal;
                        }
                    }
                }
                else if (sowBreedingEvent.Kind == BreedingEventKind.Weaning &&
                         sowBreedingEvent.Nature == BreedingEventNature.Adoption)
                {
                    // Adoption weanings are summed the same way as farrowings. A weaning that is
                    // not an adoption, or whose instance is not a SowSheetBreedingAdoptiveWeaning,
                    // adds nothing.
                    var adoptiveWeaning = sowBreedingEvent as SowSheetBreedingAdoptiveWeaning;
                    if (adoptiveWeaning != null)
                    {
                        int? sumTotal = adoptiveWeaning.PigletMortalityValues.Sum(item => item.Number);
                        if (sumTotal != null)
                        {
                            total = total.GetValueOrDefault() + sumTotal;
                        }
                    }
                }
            }
            // Null only when the window held no farrowing or adoption weaning of the expected
            // type; otherwise the sum, which may be 0.
            return total;
        }

        /// <summary>
        /// Writes one event's remark values into the row dictionary, in the cell matching the
        /// event's parity. Rows are created on first use, and the dictionary passed in is changed
        /// in place.
        /// </summary>
        private void CountBreedingEventRemarks(RemarkValues remarkValues, int parity,
            Dictionary<Guid, ReportIterationRemarkTabItem> reportIterationRemarkTabItems)
        {
            // A null or empty value set, or missing definitions, leaves the dictionary untouched.
            if (_breedingEventRemarks != null && remarkValues != null && !remarkValues.Values.IsNullOrEmpty())
            {
                foreach (RemarkValue remarkValue in remarkValues.Values)
                {
                    // Finds the definition for this value by id. Values whose id matches no
                    // definition are skipped, so they never create a row.
                    Remark breedingEventRemark = _breedingEventRemarks.FirstOrDefault(
                        r => r.Id.IsEqual(remarkValue.RemarkId));
                    // The kind test in the next condition runs first and short-circuits, so the
                    // cast to RemarkBooleanListValue is made only on boolean-list remarks. A
                    // boolean-list value of No is skipped entirely and creates no row on its own.
                    if (breedingEventRemark != null)
                    {
                        //for remark of kind boolean list, before counting, check remark value needs to be taken into account (remark value <> 0)
                        if (breedingEventRemark.Kind != RemarkKind.BooleanList ||
                            (RemarkBooleanListValue)remarkValue.Value != RemarkBooleanListValue.No)
                        {
                            // The row's descriptive fields are copied from the definition only
                            // when the row is created; later values for the same remark reuse the
                            // row and leave those fields as they are.
                            if (!reportIterationRemarkTabItems.ContainsKey(remarkValue.RemarkId))
                            {
                                var item = new ReportIterationRemarkTabItem();
                                item.Code = breedingEventRemark.Code;
                                item.Name = breedingEventRemark.Name;
                                item.ConceptKind = breedingEventRemark.ConceptKind;
                                item.SubConceptKind = breedingEventRemark.SubConceptKind;
                                reportIterationRemarkTabItems.Add(remarkValue.RemarkId, item);
                            }

                            // Parities 1 to 15 each have their own column. Any other value, such
                            // as 0 or 16, 17 and higher, falls to the default and lands in
                            // Parity16. A later event with the same parity overwrites the earlier
                            // cell, so the last event in list order wins.
                            switch (parity)
                            {
                                case 1:
                                    // Cell text rules, shared by every case: a numeric remark
                                    // shows its value rounded to an integer, and Convert.ToInt32
                                    // on a decimal rounds halves to even (2.5 gives "2", 3.5 gives
                                    // "4"). A boolean-list Yes shows "X", and any other
                                    // boolean-list value that got past the No filter shows "-".
                                    // Every other remark kind shows "X".
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity1 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 2:
                                    // Same formatting as parity 1, written to the Parity2 column;
                                    // the cases below differ only in the target column.
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity2 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 3:
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity3 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 4:
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity4 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 5:
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity5 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 6:
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity6 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 7:
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity7 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 8:
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity8 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 9:
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity9 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 10:
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity10 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 11:
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity11 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 12:
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity12 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 13:
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity13 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 14:
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity14 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                case 15:
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity15 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                                // Catch-all column: parities above 15 share it, so with several of
                                // them for one remark only the last one written remains visible.
                                default:
                                    // Uses the same value formatting as the numbered cases, so a
                                    // change to the cell text must be repeated in all sixteen
                                    // branches to stay consistent.
                                    reportIterationRemarkTabItems[remarkValue.RemarkId].Parity16 =
                                        breedingEventRemark.Kind == RemarkKind.Numeric
                                            ? Convert.ToInt32((decimal)remarkValue.Value).ToString(CultureInfo.CurrentCulture)
                                            : breedingEventRemark.Kind != RemarkKind.BooleanList ||
                                              (RemarkBooleanListValue)remarkValue.Value ==
                                              RemarkBooleanListValue.Yes
                                                ? "X"
                                                : "-";
                                    break;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
