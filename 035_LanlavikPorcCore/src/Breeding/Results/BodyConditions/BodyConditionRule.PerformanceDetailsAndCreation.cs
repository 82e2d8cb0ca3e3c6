/*
 * Turns sow careers and body condition values into per-breeder, per-parity details, picks the
 * details that sit behind one chart point, and builds the localized title shown above them.
 * CreateBodyConditionDetails walks each sow's events inside the production unit and closes one
 * parity each time the parity changes. It keys every detail by breeder and parity, and it pages
 * through sows through NextKey when nbMax is set. GetBodyConditionDetailGraphPerformance then
 * keeps the details whose rounded measure, written as a three-digit id, equals the id of the
 * chosen point. GetBodyConditionDetailTitle turns that same id and a chartSummary code back into
 * readable text.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Results;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Common.Remarks;

    public static partial class BodyConditionRule
    {
        /// <summary>
        /// Returns the details that make up one chart point: the point's id is a three-digit
        /// string, and a detail is kept when one of its included values for the requested kind
        /// gives that string. For example, a ham value of 7 gives "007". The criterion of
        /// bodyConditionKey then picks which event and which derived figure must match.
        /// </summary>
        public static List<BodyConditionDetail> GetBodyConditionDetailGraphPerformance(List<BodyConditionDetail> details, bool excludedToOutput, BodyConditionKey bodyConditionKey, string id)
        {
            // Only details is checked; bodyConditionKey and id are used without a check.
            Requires.NotNull(details, "details");

            // Keyed by detail key, so a detail matched by several of its values, or by several
            // branches below, appears only once in the result.
            Dictionary<BodyConditionDetailKey, BodyConditionDetail> detailsFilter = new Dictionary<BodyConditionDetailKey, BodyConditionDetail>();
            foreach (BodyConditionDetail detail in details)
            {
                // When excludedToOutput is set, details carrying an output date are dropped before
                // any value is looked at.
                if (excludedToOutput)
                {
                    if (detail.OutputDate.HasValue)
                    {
                        continue;
                    }
                }

                foreach (BodyConditionValue bodyConditionValue in detail.Values)
                {
                    // Only the event of each value is compared against a fixed list below; the
                    // event and criterion of the requested key are not compared here.
                    if (bodyConditionValue.BodyConditionKey.BodyConditionKind == bodyConditionKey.BodyConditionKind && bodyConditionValue.IsInclude)
                    {
                        // Values for any other event can never feed this chart, so they are
                        // skipped.
                        if (bodyConditionValue.BodyConditionKey.BodyConditionEvent != BodyConditionEvent.Covering
                             && bodyConditionValue.BodyConditionKey.BodyConditionEvent != BodyConditionEvent.Farrowing
                             && bodyConditionValue.BodyConditionKey.BodyConditionEvent != BodyConditionEvent.ElaboratedFarrowing)
                        {
                            continue;
                        }

                        decimal value;
                        string idValue = string.Empty;

                        // Backfat is divided by 10 before rounding to zero decimals, so a backfat
                        // of 120 gives 12 and the id "012". Other kinds are rounded as stored. The
                        // "000" format pads to three digits so the result can be compared with the
                        // chart's id as a string.
                        if (bodyConditionValue.BodyConditionKey.BodyConditionKind == BodyConditionKind.Backfat)
                        {
                            value = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, bodyConditionValue.Value / 10, 0);
                            idValue = value.ToString("000", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            value = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, bodyConditionValue.Value, 0);
                            idValue = value.ToString("000", CultureInfo.InvariantCulture);
                        }

                        // Covering
                        if (bodyConditionValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Covering)
                        {
                            // A covering value counts only for its own parity and only when the
                            // chart is built on the Covering criterion.
                            if (bodyConditionValue.Parity == detail.BodyConditionDetailKey.Parity && bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.Covering)
                            {
                                if (idValue.Equals(id) && !detailsFilter.ContainsKey(detail.BodyConditionDetailKey))
                                {
                                    detailsFilter.Add(detail.BodyConditionDetailKey, detail);
                                }
                            }
                        }
                        // Detour + farrowing normal
                        else if (bodyConditionValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Farrowing)
                        {
                            // A normal farrowing value at the detail's own parity serves all six
                            // weaning criteria listed below, whatever the kind.
                            if (bodyConditionValue.Parity == detail.BodyConditionDetailKey.Parity && idValue.Equals(id))
                            {
                                if (bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.WeaningBackfat
                                     || bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.WeaningHam
                                     || bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.WeaningLoin
                                     || bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.WeaningChest
                                     || bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.WeaningShoulder
                                     || bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.WeaningRatio)
                                {
                                    if (!detailsFilter.ContainsKey(detail.BodyConditionDetailKey))
                                    {
                                        detailsFilter.Add(detail.BodyConditionDetailKey, detail);
                                    }
                                }
                            }
                        }
                        // Detour + farrowing elaboree
                        else if (bodyConditionValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.ElaboratedFarrowing)
                        {
                            // Elaborated farrowing at the detail's own parity serves the
                            // ElaboratedWeaningBackfat criterion.
                            if (idValue.Equals(id) && bodyConditionValue.Parity == detail.BodyConditionDetailKey.Parity)
                            {
                                if (bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.ElaboratedWeaningBackfat)
                                {
                                    if (!detailsFilter.ContainsKey(detail.BodyConditionDetailKey))
                                    {
                                        detailsFilter.Add(detail.BodyConditionDetailKey, detail);
                                    }
                                }
                            }

                            // The next-parity criterion also needs a semi-elaborated record with
                            // at least one qualified covering. The value itself is the same
                            // elaborated farrowing value at the detail's parity.
                            if (detail.NextParitySemiElaboratedCriterion != null)
                            {
                                if (detail.NextParitySemiElaboratedCriterion.QualifiedCoveringNumber > 0 && idValue.Equals(id) && bodyConditionValue.Parity == detail.BodyConditionDetailKey.Parity)
                                {
                                    if (bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.NextParitySemiElaboratedCriterion)
                                    {
                                        if (!detailsFilter.ContainsKey(detail.BodyConditionDetailKey))
                                        {
                                            detailsFilter.Add(detail.BodyConditionDetailKey, detail);
                                        }
                                    }
                                }
                            }

                            // Looks for the value with the same key one parity earlier; for parity
                            // 1 this asks for parity 0. This earlier value feeds the two criteria
                            // that look back one parity.
                            BodyConditionValue nParityBodyConditionValue = detail.Values.FirstOrDefault(item => item.BodyConditionKey == bodyConditionValue.BodyConditionKey && item.Parity == bodyConditionValue.Parity - 1);

                            if (nParityBodyConditionValue != null)
                            {
                                string idValueN1 = string.Empty;

                                if (bodyConditionValue.BodyConditionKey.BodyConditionKind == BodyConditionKind.Backfat)
                                {
                                    // Same rounding and three-digit format as above, applied to
                                    // the value of the earlier parity.
                                    idValueN1 = (Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, nParityBodyConditionValue.Value / 10, 0)).ToString("000", CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    idValueN1 = (Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, nParityBodyConditionValue.Value, 0)).ToString("000", CultureInfo.InvariantCulture);
                                }

                                if (idValueN1.Equals(id))
                                {
                                    // This branch serves only the N-1 parity criterion, which
                                    // compares the earlier parity's elaborated value with the id.
                                    if (bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.ElaboratedWeaningBackfatNMinusOneParity)
                                    {
                                        if (!detailsFilter.ContainsKey(detail.BodyConditionDetailKey))
                                        {
                                            detailsFilter.Add(detail.BodyConditionDetailKey, detail);
                                        }
                                    }
                                }

                                // For the same kind and the earlier parity, fetches the value
                                // taken at normal farrowing, so the change between farrowing and
                                // elaborated farrowing can be measured.
                                BodyConditionValue nMinusOneParityBodyConditionValue = detail.Values.FirstOrDefault(item => item.BodyConditionKey == new BodyConditionKey() { BodyConditionKind = bodyConditionValue.BodyConditionKey.BodyConditionKind, BodyConditionEvent = BodyConditionEvent.Farrowing } && item.Parity == bodyConditionValue.Parity - 1);

                                if (nMinusOneParityBodyConditionValue != null)
                                {
                                    // The difference is farrowing value minus elaborated value,
                                    // both from the earlier parity, and can be negative.
                                    decimal dValue = nMinusOneParityBodyConditionValue.Value - nParityBodyConditionValue.Value;
                                    if (bodyConditionValue.BodyConditionKey.BodyConditionKind == BodyConditionKind.Backfat)
                                    {
                                        // Adds 500 so that negative differences still give a
                                        // three-digit id. A backfat difference of -30 becomes -3,
                                        // then 497, then "497". The title method subtracts the 500
                                        // again.
                                        idValueN1 = (Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, dValue / 10, 0) + 500).ToString("000", CultureInfo.InvariantCulture);
                                    }
                                    else
                                    {
                                        idValueN1 = (Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, dValue, 0) + 500).ToString("000", CultureInfo.InvariantCulture);
                                    }

                                    if (idValueN1.Equals(id))
                                    {
                                        if (bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.ElaboratedWeaningBackfatDevelopmentWeaningParity)
                                        {
                                            if (!detailsFilter.ContainsKey(detail.BodyConditionDetailKey))
                                            {
                                                detailsFilter.Add(detail.BodyConditionDetailKey, detail);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Each matching detail appears once, whichever branch matched it.
            return detailsFilter.Values.ToList();
        }

        /// <summary>
        /// Builds the chart detail title in two parts. The first part describes the filter on its
        /// own line; it is skipped for chartSummary 3 and 12. The second part describes the point,
        /// and the chartSummary code decides how id is read. Codes 0, 1, 2, 3, 10, 11 and 12 add
        /// text; any other code gets only the filter line.
        /// </summary>
        public static string GetBodyConditionDetailTitle(BodyConditionFilter filter, int chartSummary, BodyConditionKey bodyConditionKey, string id, PreferenceBodyConditionClass preferenceBodyConditionClass, List<PreferenceBodyConditionRemark> preferenceBodyConditionRemarks, List<Remark> remarks, List<Batch> batches)
        {
            string title = string.Empty;
            // Codes 3 and 12 already name a batch or a period in their point text, so the filter
            // line is left out for them.
            switch (chartSummary)
            {
                case 3:
                case 12:
                    break;

                default:
                    // Titre
                    if (filter.IsPeriodSelected)
                    {
                        // A period filter gives a "from-to", "from" or "to" text, depending on
                        // which bounds are set. With neither bound set the line stays empty.
                        if (filter.FirstDate.HasValue)
                        {
                            if (filter.LastDate.HasValue)
                            {
                                title = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFromTo", filter.FirstDate.Value.ToString("d", CultureInfo.CurrentCulture), filter.LastDate.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                title = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodFrom", filter.FirstDate.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                        }
                        else
                        {
                            if (filter.LastDate.HasValue)
                            {
                                title = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodTo", filter.LastDate.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                title = string.Empty;
                            }
                        }
                    }
                    else if (filter.IsGroupSelected)
                    {
                        // A group filter shows its number together with the localized name of its
                        // group kind.
                        title = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterListFirstElement2", filter.GroupNumber, EnumHelper.GetResourceString(filter.GroupKind));
                    }
                    else if (filter.IsBatchSelected)
                    {
                        // Batch names are joined with a leading separator before each one. The
                        // Substring below then strips the first separator, so three batches read
                        // as "A, B, C" when the separator is ", ".
                        string batchesString = string.Empty;
                        Batch batch = new Batch();
                        string separator = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

                        foreach (Guid batchId in filter.BatchIds)
                        {
                            // Each batch id from the filter is looked up in the batches list that
                            // was passed in.
                            batch = batches.FirstOrDefault(item => item.Id.IsEqual(batchId));
                            batchesString += separator + batch.Name;
                        }

                        title = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterListFirstElement", ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.FilterBodyConditionControl.Batch"), batchesString.Substring(separator.Length));
                    }
                    // The line break is added on every non-3/12 code, even when the filter line is
                    // empty.
                    title += "\r\n";
                    break;
            }

            if (chartSummary == 0)
            {
                // For code 0 the id is a class on the value axis: the event's header is followed
                // by the class label. The label is built from id, the class preferences and the
                // decimal count that GetValueDecimal returns for this kind and event.
                title += GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKey.BodyConditionKind, bodyConditionKey.BodyConditionEvent.Value, false) + " ";

                int? valueString = GetValueDecimal(bodyConditionKey.BodyConditionKind, new BodyConditionEvent?(bodyConditionKey.BodyConditionEvent.Value), preferenceBodyConditionRemarks, remarks);

                title += GetLabelAbscisseClass(id, preferenceBodyConditionClass, valueString);
            }
            else if (chartSummary == 1)
            {
                int parity;
                // For code 1 the id is a parity number. An id that does not parse adds nothing.
                if (int.TryParse(id, NumberStyles.Integer, CultureInfo.InvariantCulture, out parity))
                {
                    title += ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionDetailForm.Parity", parity);
                }
            }
            else if (chartSummary == 2)
            {
                // For code 2 the criterion picks the header's event, which mirrors the events
                // matched in GetBodyConditionDetailGraphPerformance. The two elaborated backfat
                // criteria also add a parity N or N-1 label.
                switch (bodyConditionKey.BodyConditionCriterion.Value)
                {
                    case BodyConditionCriterion.WeaningBackfat:
                    case BodyConditionCriterion.WeaningHam:
                    case BodyConditionCriterion.WeaningLoin:
                    case BodyConditionCriterion.WeaningChest:
                    case BodyConditionCriterion.WeaningShoulder:
                    case BodyConditionCriterion.WeaningRatio:
                        title += GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKey.BodyConditionKind, BodyConditionEvent.Farrowing, false) + " ";
                        break;

                    case BodyConditionCriterion.ElaboratedWeaningBackfat:
                        title += GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKey.BodyConditionKind, BodyConditionEvent.ElaboratedFarrowing, false) + " ";
                        title += ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionDetailForm.ParityN");
                        break;

                    case BodyConditionCriterion.ElaboratedWeaningBackfatNMinusOneParity:
                        title += GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKey.BodyConditionKind, BodyConditionEvent.ElaboratedFarrowing, false) + " ";
                        title += ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionDetailForm.ParityN1");
                        break;

                    case BodyConditionCriterion.NextParitySemiElaboratedCriterion:
                        title += GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKey.BodyConditionKind, BodyConditionEvent.ElaboratedFarrowing, false) + " ";
                        break;

                    case BodyConditionCriterion.ElaboratedWeaningBackfatDevelopmentWeaningParity:
                        // The development criterion uses a fixed farrowing-to-lactation label
                        // instead of an event header.
                        title += ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionDetailForm.FarrowingLactation");
                        break;

                    case BodyConditionCriterion.Covering:
                        title += GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKey.BodyConditionKind, BodyConditionEvent.Covering, false) + " ";
                        break;
                }

                if (bodyConditionKey.BodyConditionCriterion.Value == BodyConditionCriterion.ElaboratedWeaningBackfatDevelopmentWeaningParity)
                {
                    int intValue;
                    if (int.TryParse(id, out intValue))
                    {
                        // Undoes the 500 offset added when the id was built, so the id "497" is
                        // shown as " = -3".
                        title += " = " + (intValue - 500).ToString(CultureInfo.CurrentCulture);
                    }
                }
                else
                {
                    // Strips the padding zeros, so "012" shows as "12". "000" is special-cased,
                    // because trimming it would leave an empty string.
                    title += " = " + (id.Equals("000") ? "0" : id.TrimStart('0'));
                }
            }
            else if (chartSummary == 3)
            {
                if (filter.IsBatchSelected || filter.IsGroupSelected)
                {
                    // For code 3 with a batch or group filter, the id is the batch event date in
                    // yyMMdd, and it is matched with the invariant culture. If no batch matches,
                    // nothing is added.
                    Batch batch = batches.FirstOrDefault(item => item.EventDate.ToString("yyMMdd", CultureInfo.InvariantCulture).Equals(id));
                    if (batch != null)
                    {
                        title += ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionDetailForm.Batch", batch.Name);
                    }
                }
                else if (filter.IsPeriodSelected)
                {
                    // With a period filter, the id is a period start written as yyMM in the
                    // current culture. The periods come from GetPeriods with 99 as its second
                    // argument, and the title shows the month and year.
                    DateTimeInterval intervale = GetPeriods(filter, 99).FirstOrDefault(item => item.StartDate.ToString("yyMM", CultureInfo.CurrentCulture).Equals(id));
                    if (intervale != null)
                    {
                        title += ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.PeriodResultKind.Period") + " " + intervale.StartDate.ToString("MMM yy", CultureInfo.CurrentCulture);
                    }
                }
            }
            else if (chartSummary == 10)
            {
                // Code 10 builds the same class-label title as code 0.
                title += GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKey.BodyConditionKind, bodyConditionKey.BodyConditionEvent.Value, false) + " ";

                int? valueString = GetValueDecimal(bodyConditionKey.BodyConditionKind, new BodyConditionEvent?(bodyConditionKey.BodyConditionEvent.Value), preferenceBodyConditionRemarks, remarks);

                title += GetLabelAbscisseClass(id, preferenceBodyConditionClass, valueString);
            }
            else if (chartSummary == 11)
            {
                // Code 11 picks the header as code 2 does, minus the development criterion, and
                // then adds a class label as code 0 does.
                switch (bodyConditionKey.BodyConditionCriterion.Value)
                {
                    case BodyConditionCriterion.WeaningBackfat:
                    case BodyConditionCriterion.WeaningHam:
                    case BodyConditionCriterion.WeaningLoin:
                    case BodyConditionCriterion.WeaningChest:
                    case BodyConditionCriterion.WeaningShoulder:
                    case BodyConditionCriterion.WeaningRatio:
                        title += GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKey.BodyConditionKind, BodyConditionEvent.Farrowing, false) + " ";
                        break;

                    case BodyConditionCriterion.ElaboratedWeaningBackfat:
                        title += GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKey.BodyConditionKind, BodyConditionEvent.ElaboratedFarrowing, false) + " ";
                        title += ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionDetailForm.ParityN");
                        break;

                    case BodyConditionCriterion.ElaboratedWeaningBackfatNMinusOneParity:
                        title += GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKey.BodyConditionKind, BodyConditionEvent.ElaboratedFarrowing, false) + " ";
                        title += ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionDetailForm.ParityN1");
                        break;

                    case BodyConditionCriterion.NextParitySemiElaboratedCriterion:
                        title += GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKey.BodyConditionKind, BodyConditionEvent.ElaboratedFarrowing, false) + " ";
                        break;

                    case BodyConditionCriterion.Covering:
                        title += GetBodyConditionHeader(preferenceBodyConditionRemarks, remarks, bodyConditionKey.BodyConditionKind, BodyConditionEvent.Covering, false) + " ";
                        break;
                }

                // Unlike codes 0 and 10, the nullable event is passed on as it is.
                int? valueString = GetValueDecimal(bodyConditionKey.BodyConditionKind, bodyConditionKey.BodyConditionEvent, preferenceBodyConditionRemarks, remarks);

                title += GetLabelAbscisseClass(id, preferenceBodyConditionClass, valueString);
            }
            else if (chartSummary == 12)
            {
                // Code 12 repeats code 3, but its periods come from GetPeriods with 12, and the
                // interval found is used without a null check.
                if (filter.IsBatchSelected || filter.IsGroupSelected)
                {
                    Batch batch = batches.FirstOrDefault(item => item.EventDate.ToString("yyMMdd", CultureInfo.InvariantCulture).Equals(id));
                    if (batch != null)
                    {
                        title += ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionDetailForm.Batch", batch.Name);
                    }
                }
                else if (filter.IsPeriodSelected)
                {
                    DateTimeInterval intervale = GetPeriods(filter, 12).FirstOrDefault(item => item.StartDate.ToString("yyMM", CultureInfo.CurrentCulture).Equals(id));
                    title += ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.PeriodResultKind.Period") + " " + intervale.StartDate.ToString("MMM yy", CultureInfo.CurrentCulture);
                }
            }

            return title;
        }

        /// <summary>
        /// Builds details for every sow found in both careers and bodyConditionValues, with one
        /// detail per parity. A parity is kept when it passes the parity filter and has at least
        /// one included value. The breeder, semi-elaborated criteria and body condition values of
        /// each sow are looked up by dictionary index, so a missing entry throws. With nbMax set,
        /// NextKey holds the first sow that was not processed, so a later call can go on from
        /// there.
        /// </summary>
        public static PaginatedBusinessResult<Guid?, Dictionary<BodyConditionDetailKey, BodyConditionDetail>> CreateBodyConditionDetails(Dictionary<Guid, List<BodyConditionValue>> bodyConditionValues, Dictionary<string, BodyConditionBreeder> breeders, Dictionary<Guid, List<SowCareerResultBreedingEvent>> careers, Dictionary<Guid, List<SowCareerResultSemiElaboratedCriterion>> sowCareerResultSemiElaboratedCriterions, BodyConditionFilter filter, int? nbMax)
        {
            Requires.NotNull(careers, "careers");
            Requires.NotNull(bodyConditionValues, "bodyConditionValues");
            Requires.NotNull(filter, "filter");
            Requires.NotNull(breeders, "breeders");
            Requires.NotNull(sowCareerResultSemiElaboratedCriterions, "sowCareerResultSemiElaboratedCriterions");

            PaginatedBusinessResult<Guid?, Dictionary<BodyConditionDetailKey, BodyConditionDetail>> paginatedBusinessResult = new PaginatedBusinessResult<Guid?, Dictionary<BodyConditionDetailKey, BodyConditionDetail>>();
            paginatedBusinessResult.Value = new Dictionary<BodyConditionDetailKey, BodyConditionDetail>();

            // Sows are visited in the key order of the careers dictionary, and NextKey refers to
            // that order.
            foreach (Guid porcId in careers.Keys)
            {
                SowCareerResultBreedingEvent previousEvent;
                // Sows without body condition values are passed over entirely and never count
                // towards nbMax.
                if (bodyConditionValues.ContainsKey(porcId))
                {
                    if (nbMax.HasValue)
                    {
                        // The limit is checked only before each sow is started. One sow can add
                        // several parities, so the result can go past nbMax. For example, with
                        // nbMax 10 and 9 details so far, a sow with three valid parities leaves
                        // 12.
                        if (paginatedBusinessResult.Value.Count >= nbMax.Value)
                        {
                            paginatedBusinessResult.NextKey = porcId;
                            break;
                        }
                    }

                    // Reset for each sow, so that parity changes are detected only between events
                    // of the same sow.
                    previousEvent = null;

                    SowCareerResultBreedingEvent mating = null;
                    SowCareerResultBreedingEvent farrowing = null;
                    SowCareerResultBreedingEvent weaning = null;
                    // Each sow's events are expected to be grouped by parity. If a parity showed
                    // up again after another one, it would be closed twice, and Dictionary.Add
                    // would throw on the duplicate key.
                    foreach (SowCareerResultBreedingEvent breedingEvent in careers[porcId])
                    {
                        // Only events flagged EventInUP take part; other events neither set
                        // mating, farrowing or weaning nor mark a parity change.
                        if (breedingEvent.EventInUP)
                        {
                            // A change of parity closes the previous parity with the events
                            // gathered so far, before the current event is recorded.
                            if (previousEvent != null && previousEvent.Parity != breedingEvent.Parity)
                            {
                                if (IsFilterParityValid(previousEvent.Parity, filter.ParityOperator, filter.Parity, filter.ParityMax))
                                {
                                    // A parity without any included body condition value yields no
                                    // detail, even if it passes the filter.
                                    if (bodyConditionValues[porcId].Any(item => item.Parity == previousEvent.Parity && item.IsInclude))
                                    {
                                        // The breeder comes from the previous event's production
                                        // unit event id, so each parity is tied to the breeder of
                                        // its last counted event.
                                        BodyConditionBreeder breeder = breeders[CreateBodyConditionBreederKey(previousEvent.ProductionUnitEventId, porcId)];
                                        BodyConditionDetailKey key = new BodyConditionDetailKey() { BreederId = breeder.Id, Parity = previousEvent.Parity };
                                        // The last event of the sow's whole career, counted or
                                        // not, is passed along with the events of this parity.
                                        paginatedBusinessResult.Value.Add(key, CreateBodyConditionDetail(key, breeder, mating, farrowing, weaning, careers[porcId][careers[porcId].Count - 1], bodyConditionValues[porcId], sowCareerResultSemiElaboratedCriterions[porcId]));
                                    }
                                }

                                // Cleared even when no detail was made, so events of one parity
                                // never carry into the next.
                                mating = null;
                                farrowing = null;
                                weaning = null;
                            }

                            if (breedingEvent.Kind == BreedingEventKind.Mating)
                            {
                                mating = breedingEvent;
                            }
                            else if (breedingEvent.Kind == BreedingEventKind.Farrowing)
                            {
                                farrowing = breedingEvent;
                            }
                            else if (breedingEvent.Kind == BreedingEventKind.Weaning && breedingEvent.Nature != BreedingEventNature.EmbryoAbortion)
                            {
                                weaning = breedingEvent;
                            }

                            // Remembers the last counted event, which gives the parity and breeder
                            // when this parity is closed.
                            previousEvent = breedingEvent;
                        }
                    }

                    // This flushes the last parity, which no later parity change closes.
                    // previousEvent is null when the sow has no events inside the production unit,
                    // so such a sow is skipped here.
                    if (previousEvent != null && IsFilterParityValid(previousEvent.Parity, filter.ParityOperator, filter.Parity, filter.ParityMax))
                    {
                        // Same check as inside the loop, applied to the parity that is still open.
                        if (bodyConditionValues[porcId].Any(item => item.Parity == previousEvent.Parity && item.IsInclude))
                        {
                            BodyConditionBreeder breeder = breeders[CreateBodyConditionBreederKey(previousEvent.ProductionUnitEventId, porcId)];
                            BodyConditionDetailKey key = new BodyConditionDetailKey() { BreederId = breeder.Id, Parity = previousEvent.Parity };
                            paginatedBusinessResult.Value.Add(key, CreateBodyConditionDetail(key, breeder, mating, farrowing, weaning, careers[porcId][careers[porcId].Count - 1], bodyConditionValues[porcId], sowCareerResultSemiElaboratedCriterions[porcId]));
                        }
                    }
                }
            }

            return paginatedBusinessResult;
        }

        /// <summary>
        /// Tells whether a parity passes the parity filter. When the operator or the parity is
        /// missing, every parity passes, and an operator outside the listed cases also leaves the
        /// result true.
        /// </summary>
        private static bool IsFilterParityValid(int currentParity, CompareOperator? filterOperator, int? filterParity, int? filterParityMax)
        {
            bool isValid = true;

            if (filterParity.HasValue && filterOperator.HasValue)
            {
                if (filterOperator != null)
                {
                    switch (filterOperator.Value)
                    {
                        case CompareOperator.Equal:
                            // The HasValue checks in each case repeat the guard above, so each
                            // case comes down to the plain comparison.
                            isValid = currentParity == filterParity.GetValueOrDefault()
                                      && filterParity.HasValue;
                            break;
                        case CompareOperator.NotEqual:
                            isValid = currentParity != filterParity.GetValueOrDefault()
                                      && filterParity.HasValue;
                            break;
                        case CompareOperator.Greater:
                            isValid = currentParity > filterParity.GetValueOrDefault()
                                      && filterParity.HasValue;
                            break;
                        case CompareOperator.GreaterOrEqual:
                            isValid = currentParity >= filterParity.GetValueOrDefault()
                                      && filterParity.HasValue;
                            break;
                        case CompareOperator.Smaller:
                            isValid = currentParity < filterParity.GetValueOrDefault()
                                      && filterParity.HasValue;
                            break;
                        case CompareOperator.SmallerOrEqual:
                            isValid = currentParity <= filterParity.GetValueOrDefault()
                                      && filterParity.HasValue;
                            break;
                        case CompareOperator.EqualBetweenTwoValues:
                            // Both bounds are inclusive, and a missing maximum means no upper
                            // bound. With parity 2 and maximum 4, parities 2 to 4 pass and 5
                            // fails.
                            isValid = currentParity >= filterParity.GetValueOrDefault()
                                      && filterParity.HasValue
                                      && currentParity <= filterParityMax.GetValueOrDefault(int.MaxValue);
                            break;
                    }
                }
            }

            // Returns true unless an operator case above set it to false.
            return isValid;
        }
    }
}
