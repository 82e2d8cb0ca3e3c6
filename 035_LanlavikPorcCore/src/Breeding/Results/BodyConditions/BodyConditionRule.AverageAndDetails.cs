/*
 * Computes body-condition averages across details and picks the details behind one chart point or
 * grid cell. CalculateBodyConditionAverage first sums the values of each detail's own parity per
 * kind-and-event pair and then divides each sum by its count. It also accumulates eight gain and
 * loss averages in a caller-supplied array, which it rewrites in place. The four Get...Detail
 * methods each scan a list of details and test every value against a key, an include flag and an
 * id string. That id is built from an event date, a batch date, a class index or the parity, and
 * each matching detail is collected once in a dictionary keyed by BodyConditionDetailKey. The
 * methods share no state; class indices come from GetIndexOfClass under the caller's class
 * preference.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.Porc.Core.Breeding.Batches;

    /// <summary>
    /// Static class for execute rules on entity Result
    /// </summary>
    public static partial class BodyConditionRule
    {
        /// <summary>
        /// CalculateBodyConditionAverage
        /// </summary>
        /// <param name="details">details</param>
        /// <param name="averageBodyConditionGainLoss">averageBodyConditionGainLoss</param>
        /// <returns>CalculateBodyConditionAverage</returns>
        public static List<BodyConditionValue> CalculateBodyConditionAverage(IEnumerable<BodyConditionDetail> details, decimal?[] averageBodyConditionGainLoss)
        {
            // check pre-conditions
            Requires.NotNull(details, "details");
            // The array is both input and output: slots 0 to 7 are written below, so it needs at
            // least eight elements or IndexOutOfRangeException is raised. On return, each slot
            // that received data holds an average rather than a sum.
            Requires.NotNull(averageBodyConditionGainLoss, "averageBodyConditionGainLoss");

            // instantiate variable
            List<BodyConditionValue> averageBodyConditionValues = new List<BodyConditionValue>();
            BodyConditionValue averagePregnancyBodyConditionValue = new BodyConditionValue();
            // Running counts per kind-and-event pair are kept as BodyConditionValue items whose
            // Value is the count. The sums list and this list are matched on the same two key
            // fields when dividing at the end.
            List<BodyConditionValue> countPregnancyBodyConditionValues = new List<BodyConditionValue>();
            BodyConditionValue countPregnancyBodyConditionValue = new BodyConditionValue();
            // Runs parallel to averageBodyConditionGainLoss: slot i counts how many details added
            // a figure to slot i, and that count becomes the divisor in the last loop.
            int[] countGainLoss = new int[averageBodyConditionGainLoss.Length];

            foreach (BodyConditionDetail bodyConditionDetail in details)
            {
                foreach (BodyConditionValue bCvalue in bodyConditionDetail.Values)
                {
                    // Only values recorded for the detail's own parity enter the per-pair
                    // averages; values of other parities are skipped here.
                    if (bCvalue.Parity == bodyConditionDetail.BodyConditionDetailKey.Parity)
                    {
                        // pregnancy values
                        averagePregnancyBodyConditionValue = averageBodyConditionValues.FirstOrDefault(item => item.BodyConditionKey.BodyConditionKind == bCvalue.BodyConditionKey.BodyConditionKind && item.BodyConditionKey.BodyConditionEvent == bCvalue.BodyConditionKey.BodyConditionEvent);
                        // The lookup matches on kind and event only, ignoring the criterion, so
                        // same-pair values from every detail fold into one running sum.
                        if (averagePregnancyBodyConditionValue == null)
                        {
                            // The new key copies just kind and event, leaving its other fields at
                            // their defaults, and the first value seeds the sum.
                            averagePregnancyBodyConditionValue = new BodyConditionValue
                            {
                                BodyConditionKey = new BodyConditionKey { BodyConditionKind = bCvalue.BodyConditionKey.BodyConditionKind, BodyConditionEvent = bCvalue.BodyConditionKey.BodyConditionEvent },
                                Value = bCvalue.Value,
                            };

                            averageBodyConditionValues.Add(averagePregnancyBodyConditionValue);
                        }
                        else
                        {
                            // Later values for the same pair are added on; e.g. values 2.5 and 3.5
                            // from two details give a sum of 6.
                            averagePregnancyBodyConditionValue.Value += bCvalue.Value;
                        }

                        // Counting is per value, not per detail, so a detail holding two same-pair
                        // values at its parity adds twice to both sum and count.
                        countPregnancyBodyConditionValue = countPregnancyBodyConditionValues.FirstOrDefault(item => item.BodyConditionKey.BodyConditionKind == bCvalue.BodyConditionKey.BodyConditionKind && item.BodyConditionKey.BodyConditionEvent == bCvalue.BodyConditionKey.BodyConditionEvent);
                        if (countPregnancyBodyConditionValue == null)
                        {
                            // The first occurrence starts the count at 1, matching the seeded sum;
                            // in the example above the count reaches 2.
                            countPregnancyBodyConditionValue = new BodyConditionValue
                            {
                                BodyConditionKey = new BodyConditionKey { BodyConditionKind = bCvalue.BodyConditionKey.BodyConditionKind, BodyConditionEvent = bCvalue.BodyConditionKey.BodyConditionEvent },
                                Value = 1
                            };

                            countPregnancyBodyConditionValues.Add(countPregnancyBodyConditionValue);
                        }
                        else
                        {
                            // Sum and count always move together in this branch, which keeps each
                            // pair's mean correct.
                            countPregnancyBodyConditionValue.Value += 1;
                        }
                    }
                }

                // Each of the four kinds is passed to both helpers in turn, filling the slots in
                // pairs. Even slots take GetBodyConditionPregnancyGain and odd slots take
                // GetBodyConditionLactationLoss, in the order EnterInGestation,
                // ClassificationInGestation, EnterInLactation, ClassificationInLactation.
                decimal? gain;

                // gain in early pregnancy
                gain = GetBodyConditionPregnancyGain(bodyConditionDetail.Values, BodyConditionKind.EnterInGestation, bodyConditionDetail.BodyConditionDetailKey.Parity);
                // A null result means the detail gives no figure for this slot, so neither sum nor
                // count moves and the detail does not pull the average toward zero.
                if (gain != null)
                {
                    countGainLoss[0]++;
                    // GetValueOrDefault treats a null slot as zero for the first addition; a value
                    // already present on entry is added to but is never counted.
                    averageBodyConditionGainLoss[0] = averageBodyConditionGainLoss[0].GetValueOrDefault() + gain;
                }

                // gain or loss in lactation
                gain = GetBodyConditionLactationLoss(bodyConditionDetail.Values, BodyConditionKind.EnterInGestation, bodyConditionDetail.BodyConditionDetailKey.Parity);
                if (gain != null)
                {
                    countGainLoss[1]++;
                    averageBodyConditionGainLoss[1] = averageBodyConditionGainLoss[1].GetValueOrDefault() + gain;
                }

                // gain in early pregnancy
                gain = GetBodyConditionPregnancyGain(bodyConditionDetail.Values, BodyConditionKind.ClassificationInGestation, bodyConditionDetail.BodyConditionDetailKey.Parity);
                // Slots 2 and 3 repeat the pattern for ClassificationInGestation, again with the
                // detail's own parity.
                if (gain != null)
                {
                    countGainLoss[2]++;
                    averageBodyConditionGainLoss[2] = averageBodyConditionGainLoss[2].GetValueOrDefault() + gain;
                }

                // gain or loss in lactation
                gain = GetBodyConditionLactationLoss(bodyConditionDetail.Values, BodyConditionKind.ClassificationInGestation, bodyConditionDetail.BodyConditionDetailKey.Parity);
                if (gain != null)
                {
                    countGainLoss[3]++;
                    averageBodyConditionGainLoss[3] = averageBodyConditionGainLoss[3].GetValueOrDefault() + gain;
                }

                // gain in early pregnancy
                gain = GetBodyConditionPregnancyGain(bodyConditionDetail.Values, BodyConditionKind.EnterInLactation, bodyConditionDetail.BodyConditionDetailKey.Parity);
                // Slots 4 to 7 continue the same pairing for the two lactation kinds.
                if (gain != null)
                {
                    countGainLoss[4]++;
                    averageBodyConditionGainLoss[4] = averageBodyConditionGainLoss[4].GetValueOrDefault() + gain;
                }

                // gain or loss in lactation
                gain = GetBodyConditionLactationLoss(bodyConditionDetail.Values, BodyConditionKind.EnterInLactation, bodyConditionDetail.BodyConditionDetailKey.Parity);
                if (gain != null)
                {
                    countGainLoss[5]++;
                    averageBodyConditionGainLoss[5] = averageBodyConditionGainLoss[5].GetValueOrDefault() + gain;
                }

                // gain in early pregnancy
                gain = GetBodyConditionPregnancyGain(bodyConditionDetail.Values, BodyConditionKind.ClassificationInLactation, bodyConditionDetail.BodyConditionDetailKey.Parity);
                if (gain != null)
                {
                    countGainLoss[6]++;
                    averageBodyConditionGainLoss[6] = averageBodyConditionGainLoss[6].GetValueOrDefault() + gain;
                }

                // gain or loss in lactation
                gain = GetBodyConditionLactationLoss(bodyConditionDetail.Values, BodyConditionKind.ClassificationInLactation, bodyConditionDetail.BodyConditionDetailKey.Parity);
                if (gain != null)
                {
                    countGainLoss[7]++;
                    averageBodyConditionGainLoss[7] = averageBodyConditionGainLoss[7].GetValueOrDefault() + gain;
                }
            }

            // The second pass turns each per-pair sum into a mean by finding the count with the
            // same kind and event.
            foreach (BodyConditionValue bCValue in averageBodyConditionValues)
            {
                countPregnancyBodyConditionValue = countPregnancyBodyConditionValues.FirstOrDefault(item => item.BodyConditionKey.BodyConditionKind == bCValue.BodyConditionKey.BodyConditionKind && item.BodyConditionKey.BodyConditionEvent == bCValue.BodyConditionKey.BodyConditionEvent);
                // Every pair added to the sums list was added to the counts list in the same
                // branch, so a matching count is present for each sum.
                if (countPregnancyBodyConditionValue != null)
                {
                    // With the earlier example, the sum of 6 over a count of 2 becomes 3,
                    // overwriting the sum in place.
                    bCValue.Value = bCValue.Value / countPregnancyBodyConditionValue.Value;
                }
            }

            // Slots still null had no contribution and stay null, which keeps them distinct from a
            // true average of zero.
            for (int i = 0; i < averageBodyConditionGainLoss.Length; i++)
            {
                if (averageBodyConditionGainLoss[i] != null)
                {
                    // Dividing by the slot's own count gives the mean; e.g. gains 0.5, 1.0 and
                    // null from three details leave 1.5 over 2, giving 0.75. A slot that is
                    // non-null on entry with a count of zero raises DivideByZeroException.
                    averageBodyConditionGainLoss[i] = averageBodyConditionGainLoss[i] / countGainLoss[i];
                }
            }

            // Only the per-pair averages are returned; the gain and loss averages reach the caller
            // through the array it passed in.
            return averageBodyConditionValues;
        }

        /// <summary>
        /// GetBodyConditionDetailGraphEvolution
        /// </summary>
        /// <param name="details">details</param>
        /// <param name="isPeriod">isPeriod</param>
        /// <param name="isBatches">isBatches</param>
        /// <param name="batches">batches</param>
        /// <param name="bodyConditionKey">bodyConditionKey</param>
        /// <param name="id">id</param>
        /// <returns>GetBodyConditionDetailGraphEvolution</returns>
        public static List<BodyConditionDetail> GetBodyConditionDetailGraphEvolution(List<BodyConditionDetail> details, bool isPeriod, bool isBatches, List<Batch> batches, BodyConditionKey bodyConditionKey, string id)
        {
            // check pre-condition
            Requires.NotNull(details, "details");

            // instantiate variable
            Dictionary<BodyConditionDetailKey, BodyConditionDetail> dictionaryBcDetail = new Dictionary<BodyConditionDetailKey, BodyConditionDetail>();
            Batch batch = new Batch();

            // Each value is tested in turn, and isPeriod takes precedence over isBatches. With
            // both flags false, nothing is added and an empty list is returned.
            foreach (BodyConditionDetail detailItem in details)
            {
                foreach (BodyConditionValue bodyConditionValue in detailItem.Values)
                {
                    if (isPeriod)
                    {
                        // A match needs the full key to equal bodyConditionKey, the include flag
                        // to be set, and the value to belong to the detail's own parity.
                        if (bodyConditionValue.BodyConditionKey == bodyConditionKey && bodyConditionValue.IsInclude && detailItem.BodyConditionDetailKey.Parity == bodyConditionValue.Parity)
                        {
                            // For a period, the id is the value's event date written as a
                            // two-digit year and a two-digit month under the invariant culture.
                            // The caller's id must use the same form for any value to match.
                            if (bodyConditionValue.EventDate.ToString("yyMM", CultureInfo.InvariantCulture).Equals(id))
                            {
                                // A detail joins once, the first time any of its values matches;
                                // later matches are ignored.
                                if (!dictionaryBcDetail.ContainsKey(detailItem.BodyConditionDetailKey))
                                {
                                    dictionaryBcDetail.Add(detailItem.BodyConditionDetailKey, detailItem);
                                }
                            }
                        }
                    }
                    else if (isBatches)
                    {
                        // The batch is looked up for every value before the key test, so batches
                        // must not be null whenever isBatches is used without isPeriod.
                        batch = batches.FirstOrDefault(item => item.Id.IsEqual(bodyConditionValue.BatchId));
                        if (bodyConditionValue.BodyConditionKey == bodyConditionKey && bodyConditionValue.IsInclude && detailItem.BodyConditionDetailKey.Parity == bodyConditionValue.Parity)
                        {
                            // In batch mode the date comes from the batch found by BatchId, not
                            // from the value, and is written down to the day with two digits each
                            // for year, month and day.
                            if (batch.EventDate.ToString("yyMMdd", CultureInfo.InvariantCulture).Equals(id))
                            {
                                if (!dictionaryBcDetail.ContainsKey(detailItem.BodyConditionDetailKey))
                                {
                                    dictionaryBcDetail.Add(detailItem.BodyConditionDetailKey, detailItem);
                                }
                            }
                        }
                    }
                }
            }

            // Each qualifying detail appears once, however many of its values matched.
            return dictionaryBcDetail.Values.ToList();
        }

        /// <summary>
        /// GetBodyConditionDetailGridClass
        /// </summary>
        /// <param name="details">details</param>
        /// <param name="preferenceBodyConditionClass">preferenceBodyConditionClass</param>
        /// <param name="excludedToOutput">excludedToOutput</param>
        /// <param name="bodyConditionKey">bodyConditionKey</param>
        /// <param name="id">id</param>
        /// <returns>GetBodyConditionDetailGridClass</returns>
        public static List<BodyConditionDetail> GetBodyConditionDetailGridClass(List<BodyConditionDetail> details, PreferenceBodyConditionClass preferenceBodyConditionClass, bool excludedToOutput, BodyConditionKey bodyConditionKey, string id)
        {
            // check pre-condition
            Requires.NotNull(details, "details");

            // instantiate variable
            Dictionary<BodyConditionDetailKey, BodyConditionDetail> dictionaryBcDetail = new Dictionary<BodyConditionDetailKey, BodyConditionDetail>();
            // Holds the current value's class index as a two-digit string, the form in which id is
            // compared; e.g. index 3 becomes "03".
            string classValue;

            // Unlike the graph selectors, this method compares only the kind of the key and looks
            // at values of every parity. The value's event and the criterion of bodyConditionKey
            // then decide which class is matched against id.
            foreach (BodyConditionDetail detailItem in details)
            {
                // When excludedToOutput is set, a detail with an OutputDate is skipped whole,
                // before any of its values are examined.
                if (excludedToOutput)
                {
                    if (detailItem.OutputDate != null)
                    {
                        continue;
                    }
                }

                foreach (BodyConditionValue value in detailItem.Values)
                {
                    if (value.BodyConditionKey.BodyConditionKind == bodyConditionKey.BodyConditionKind)
                    {
                        if (value.IsInclude)
                        {
                            // GetIndexOfClass places the value in one of the classes defined by
                            // preferenceBodyConditionClass. The index is computed for every
                            // included value, even when its event is not handled below.
                            int index = GetIndexOfClass(value.Value, preferenceBodyConditionClass);
                            classValue = index.ToString("00", CultureInfo.InvariantCulture);

                            // Only Mated, EnterInGestation and WeanedWithMotherPlace values can
                            // select a detail; the branches below test each event in turn.
                            if (value.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Mated || value.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.EnterInGestation || value.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.WeanedWithMotherPlace)
                            {
                                // A Mated value counts only for the
                                // MatedOrWeanedWithMotherPlaceGap criterion and only when its own
                                // class equals id.
                                if (value.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Mated && bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.MatedOrWeanedWithMotherPlaceGap && classValue.Equals(id))
                                {
                                    if (dictionaryBcDetail.ContainsKey(detailItem.BodyConditionDetailKey))
                                    {
                                        // continue moves on to the next value of the same detail;
                                        // because a value has one event, the later branches would
                                        // not have matched it anyway.
                                        continue;
                                    }

                                    dictionaryBcDetail.Add(detailItem.BodyConditionDetailKey, detailItem);
                                }

                                if (value.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.EnterInGestation && classValue.Equals(id))
                                {
                                    // An EnterInGestation value in the id class selects the detail
                                    // for any of these six criteria; other criteria ignore it.
                                    if (bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.EnterOrWeanedWithMotherPlaceGap || bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.EnterInGestationLactationLoss || bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.LactationLossOrWeanedWithMotherPlaceGap || bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.ToMated || bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.GapToMated || bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.GapToWeanedWithMotherPlaceToWeened)
                                    {
                                        if (dictionaryBcDetail.ContainsKey(detailItem.BodyConditionDetailKey))
                                        {
                                            continue;
                                        }

                                        dictionaryBcDetail.Add(detailItem.BodyConditionDetailKey, detailItem);
                                    }
                                }

                                // A WeanedWithMotherPlace value can select the detail in three
                                // ways: by its own class, by the class of the same event one
                                // parity earlier, or by the class of a change between two values
                                // of that earlier parity.
                                if (value.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.WeanedWithMotherPlace)
                                {
                                    if (classValue.Equals(id))
                                    {
                                        // The current value's own class serves only these two
                                        // criteria.
                                        if (bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.GainWeanedWithMotherPlaceToWeanedWithoutMotherPlace || bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.GainOfToWeaned)
                                        {
                                            if (!dictionaryBcDetail.ContainsKey(detailItem.BodyConditionDetailKey))
                                            {
                                                dictionaryBcDetail.Add(detailItem.BodyConditionDetailKey, detailItem);
                                            }
                                        }
                                    }

                                    // Finds the same-kind WeanedWithMotherPlace value of the
                                    // previous parity, taking the first in Values order if several
                                    // exist. This runs whether or not the current value's class
                                    // matched id.
                                    BodyConditionValue prevValue = detailItem.Values.FirstOrDefault(item => item.BodyConditionKey.BodyConditionKind == bodyConditionKey.BodyConditionKind && item.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.WeanedWithMotherPlace && item.Parity == value.Parity - 1);
                                    // When the detail holds no such value for the previous parity,
                                    // both earlier-parity checks are skipped.
                                    if (prevValue != null)
                                    {
                                        index = GetIndexOfClass(prevValue.Value, preferenceBodyConditionClass);
                                        if (index.ToString("00", CultureInfo.InvariantCulture).Equals(id))
                                        {
                                            // The previous parity's weaned value, classified on
                                            // its own, selects only for
                                            // WeanedWithoutMotherPlaceToWeanedWithMotherPlace.
                                            if (bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.WeanedWithoutMotherPlaceToWeanedWithMotherPlace && !dictionaryBcDetail.ContainsKey(detailItem.BodyConditionDetailKey))
                                            {
                                                dictionaryBcDetail.Add(detailItem.BodyConditionDetailKey, detailItem);
                                            }
                                        }

                                        // The EnterInGestation value of that same previous parity
                                        // is the starting point of the change computed next.
                                        BodyConditionValue prevParityValue = detailItem.Values.FirstOrDefault(item => item.BodyConditionKey.BodyConditionKind == bodyConditionKey.BodyConditionKind && item.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.EnterInGestation && item.Parity == value.Parity - 1);
                                        if (prevParityValue != null)
                                        {
                                            // The class is taken of the difference, weaned value
                                            // minus entry value; e.g. 3.0 at weaning and 3.5 at
                                            // entry give -0.5, which is then classified like any
                                            // value.
                                            index = GetIndexOfClass(prevValue.Value - prevParityValue.Value, preferenceBodyConditionClass);
                                            if (index.ToString("00", CultureInfo.InvariantCulture).Equals(id))
                                            {
                                                // The difference class selects only for
                                                // GainWeanedWithoutMotherPlaceToWeanedWithMotherPlace,
                                                // and the detail is still added at most once.
                                                if (bodyConditionKey.BodyConditionCriterion == BodyConditionCriterion.GainWeanedWithoutMotherPlaceToWeanedWithMotherPlace && !dictionaryBcDetail.ContainsKey(detailItem.BodyConditionDetailKey))
                                                {
                                                    dictionaryBcDetail.Add(detailItem.BodyConditionDetailKey, detailItem);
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

            return dictionaryBcDetail.Values.ToList();
        }

        /// <summary>
        /// GetBodyConditionDetailGraphClass
        /// </summary>
        /// <param name="details">details</param>
        /// <param name="preferenceBodyConditionClass">preferenceBodyConditionClass</param>
        /// <param name="excludedToOutput">excludedToOutput</param>
        /// <param name="bodyConditionKey">bodyConditionKey</param>
        /// <param name="id">id</param>
        /// <returns>GetBodyConditionDetailGraphClass</returns>
        public static List<BodyConditionDetail> GetBodyConditionDetailGraphClass(List<BodyConditionDetail> details, PreferenceBodyConditionClass preferenceBodyConditionClass, bool excludedToOutput, BodyConditionKey bodyConditionKey, string id)
        {
            // check pre-condition
            Requires.NotNull(details, "details");

            // instantiate variable
            Dictionary<BodyConditionDetailKey, BodyConditionDetail> dictionaryBcDetail = new Dictionary<BodyConditionDetailKey, BodyConditionDetail>();

            // Selects details whose included value for the exact key, at the detail's own parity,
            // falls in the class named by id. It works like the grid selector but without the
            // event and criterion branching.
            foreach (BodyConditionDetail detailItem in details)
            {
                if (excludedToOutput)
                {
                    if (detailItem.OutputDate != null)
                    {
                        continue;
                    }
                }

                // Filtering to the detail's own parity keeps values of other parities out of the
                // class match.
                foreach (BodyConditionValue v in detailItem.Values.Where(item => item.Parity == detailItem.BodyConditionDetailKey.Parity))
                {
                    if (v.BodyConditionKey == bodyConditionKey)
                    {
                        if (v.IsInclude)
                        {
                            // Only included values are classified; the index is formatted with two
                            // digits, e.g. 7 as "07", so id must be padded the same way.
                            int index = GetIndexOfClass(v.Value, preferenceBodyConditionClass);
                            if (index.ToString("00", CultureInfo.InvariantCulture).Equals(id))
                            {
                                // The dictionary check keeps a detail with several matching values
                                // from being added twice, which Add would reject.
                                if (!dictionaryBcDetail.ContainsKey(detailItem.BodyConditionDetailKey))
                                {
                                    dictionaryBcDetail.Add(detailItem.BodyConditionDetailKey, detailItem);
                                }
                            }
                        }
                    }
                }
            }

            return dictionaryBcDetail.Values.ToList();
        }

        /// <summary>
        /// GetBodyConditionDetailGraphParity
        /// </summary>
        /// <param name="details">details</param>
        /// <param name="excludedToOutput">excludedToOutput</param>
        /// <param name="bodyConditionKey">bodyConditionKey</param>
        /// <param name="id">id</param>
        /// <returns>GetBodyConditionDetailGraphParity</returns>
        public static List<BodyConditionDetail> GetBodyConditionDetailGraphParity(List<BodyConditionDetail> details, bool excludedToOutput, BodyConditionKey bodyConditionKey, string id)
        {
            // check pre-condition
            Requires.NotNull(details, "details");

            // instantiate variable
            Dictionary<BodyConditionDetailKey, BodyConditionDetail> dictionaryBcDetail = new Dictionary<BodyConditionDetailKey, BodyConditionDetail>();

            // Uses the same selection as the class graph, except that id names a parity rather
            // than a class, so no class preference is needed.
            foreach (BodyConditionDetail detailItem in details)
            {
                if (excludedToOutput)
                {
                    if (detailItem.OutputDate != null)
                    {
                        continue;
                    }
                }

                // The parity filter here means only values of the detail's own parity can match.
                foreach (BodyConditionValue v in detailItem.Values.Where(item => item.Parity == detailItem.BodyConditionDetailKey.Parity))
                {
                    if (v.BodyConditionKey == bodyConditionKey)
                    {
                        if (v.IsInclude)
                        {
                            // Because the filter forces v.Parity to equal the detail's parity,
                            // this compares the detail's parity with id two digits wide: parity 2
                            // matches "02" but not "2".
                            if (v.Parity.ToString("00", CultureInfo.InvariantCulture).Equals(id))
                            {
                                if (!dictionaryBcDetail.ContainsKey(detailItem.BodyConditionDetailKey))
                                {
                                    dictionaryBcDetail.Add(detailItem.BodyConditionDetailKey, detailItem);
                                }
                            }
                        }
                    }
                }
            }

            // As in the other selectors, a detail appears once no matter how many of its values
            // matched.
            return dictionaryBcDetail.Values.ToList();
        }
    }
}
