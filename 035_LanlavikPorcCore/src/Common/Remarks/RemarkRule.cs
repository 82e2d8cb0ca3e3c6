/*
 * Static helpers that turn recorded remark values into display text and check remark definitions.
 * GetAllRemarksWithCount groups values by remark and counts or collects them, then writes one
 * segment per remark, formatting each value through ValueToString. GetAllAlerts narrows the input
 * to alert remarks and hands it to that same method, while GetAllRemarkValues writes one segment
 * per value with no grouping. GetSortedPreviewedRemarkValues builds an ordered list of previewed
 * remarks by category, and CheckRemark, FormatTextValid and the AreEqual methods validate or
 * compare remark definitions. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core;
using Lanlavik;
using Lanlavik.Porc.Core.Common;


namespace Lanlavik.Porc.Core.Common.Remarks
{
    public static class RemarkRule
    {
        /// <summary>
        /// Builds a single summary line in two passes. The first pass sorts each value into a
        /// kind-specific bucket keyed by remark Id: counts for boolean, string, boolean-list and
        /// list remarks, a running sum for quantitative remarks with the TimSpan concept, and plain
        /// lists for the other kinds. The second pass writes the buckets kind by kind: booleans,
        /// strings, boolean lists, lists, summed quantities, other quantities, dates, then time
        /// spans. Each segment starts with remarkSeparator, and the leading separator is cut at the
        /// end. Example: two true values for boolean remark "Lame" and one string "Abc" for "Note"
        /// give "Lame(2) - Note: Abc".
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
        public static String GetAllRemarksWithCount(List<RemarkValue> remarkValues, List<Remark> remarks, String remarkSeparator = " - ", String remarkValueListSeparator = " ; ")
        {
            if (remarkValues == null)
                throw new ArgumentNullException("remarkValues");
            if (remarkSeparator == null)
                throw new ArgumentNullException("remarkSeparator");
            if (remarkValueListSeparator == null)
                throw new ArgumentNullException("remarkValueListSeparator");
            // Accumulates segments, each prefixed with remarkSeparator.
            String remarkText = String.Empty;
            // Number of true values per boolean remark.
            Dictionary<Guid, Int32> remarkBooleanIds = new Dictionary<Guid, Int32>();
            // Per string remark, a count per normalized text (spaces removed, lowercased), so "Ab
            // c" and "abc" share one count.
            Dictionary<Guid, Dictionary<String, Int32>> remarkStringIds = new Dictionary<Guid, Dictionary<String, Int32>>();
            // Per boolean-list remark, a count per chosen enum value.
            Dictionary<Guid, Dictionary<RemarkBooleanListValue, Int32>> remarkBooleanListIds = new Dictionary<Guid, Dictionary<RemarkBooleanListValue, Int32>>();
            // Per list remark, a count per selected list item Id.
            Dictionary<Guid, Dictionary<Guid, Int32>> remarkListIds = new Dictionary<Guid, Dictionary<Guid, Int32>>();
            // Running total for quantitative remarks whose ConceptKind is TimSpan; it is rendered
            // once as the summed value.
            Dictionary<Guid, Decimal> remarkQuantitativeIds = new Dictionary<Guid, Decimal>();
            // Other quantitative values are kept one by one and listed separately.
            Dictionary<Guid, List<Decimal>> remarkQuantitativeNotIncrementalIds = new Dictionary<Guid, List<Decimal>>();
            Dictionary<Guid, List<DateTime>> remarkDateTimeIds = new Dictionary<Guid, List<DateTime>>();
            Dictionary<Guid, List<Decimal>> remarkTimSpanIds = new Dictionary<Guid, List<Decimal>>();

            foreach (RemarkValue remarkValue in remarkValues)
            {
                // Values whose remark is absent from remarks, or whose Value is null, are skipped.
                // The lookup is a linear search for every value.
                Remark remark = remarks.FirstOrDefault(rq => rq.Id.IsEqual(remarkValue.RemarkId));
                if (remark == null || remarkValue.Value == null)
                    continue;
                switch (remark.Kind)
                {
                    case RemarkKind.BooleanRemark:
                        // Only true values are counted; a false value leaves no trace. The cast
                        // throws if Value is not a Boolean.
                        if (!(Boolean)remarkValue.Value)
                            continue;
                        if (remarkBooleanIds.ContainsKey(remark.Id))
                            remarkBooleanIds[remark.Id]++;
                        else
                            remarkBooleanIds.Add(remark.Id, 1);
                        break;
                    case RemarkKind.StringRemark:
                        if (String.IsNullOrEmpty((String)remarkValue.Value))
                            continue;
                        // The normalized text is only the grouping key; the text shown later is
                        // taken from the first raw value with the same key.
                        String stringRemarkValue = ((String)remarkValue.Value).Replace(" ", String.Empty).ToLower(CultureInfo.CurrentCulture);
                        if (!remarkStringIds.ContainsKey(remark.Id))
                            remarkStringIds.Add(remark.Id, new Dictionary<String, Int32>());
                        if (remarkStringIds[remark.Id].ContainsKey(stringRemarkValue))
                            remarkStringIds[remark.Id][stringRemarkValue]++;
                        else
                            remarkStringIds[remark.Id].Add(stringRemarkValue, 1);
                        break;
                    case RemarkKind.BooleanListRemark:
                        // None means nothing was chosen, so it is not counted, and values of
                        // another type are ignored.
                        if (!(remarkValue.Value is RemarkBooleanListValue) || (RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.None)
                            continue;
                        RemarkBooleanListValue booleanListValue = (RemarkBooleanListValue)remarkValue.Value;
                        if (!remarkBooleanListIds.ContainsKey(remark.Id))
                            remarkBooleanListIds.Add(remark.Id, new Dictionary<RemarkBooleanListValue, Int32>());
                        if (remarkBooleanListIds[remark.Id].ContainsKey(booleanListValue))
                            remarkBooleanListIds[remark.Id][booleanListValue]++;
                        else
                            remarkBooleanListIds[remark.Id].Add(booleanListValue, 1);
                        break;
                    case RemarkKind.ListRemark:
                        // A null or empty Guid means no list item was selected.
                        if (GuidHelper.IsNullOrEmpty((Guid?)remarkValue.Value))
                            continue;
                        Guid remarkListValue = (Guid)remarkValue.Value;
                        if (!remarkListIds.ContainsKey(remark.Id))
                            remarkListIds.Add(remark.Id, new Dictionary<Guid, Int32>());
                        if (remarkListIds[remark.Id].ContainsKey(remarkListValue))
                            remarkListIds[remark.Id][remarkListValue]++;
                        else
                            remarkListIds[remark.Id].Add(remarkListValue, 1);
                        break;
                    case RemarkKind.QuantitativeRemark:

                        // Values that are not decimals are ignored for quantitative remarks.
                        if (!(remarkValue.Value is Decimal))
                            continue;

                        // Example: TimSpan values 30 and 45 for the same remark are added to give
                        // one entry of 75.
                        if (remark.ConceptKind == RemarkConceptKind.TimSpan)
                        {
                            if (remarkQuantitativeIds.ContainsKey(remark.Id))
                                remarkQuantitativeIds[remark.Id] += (Decimal)remarkValue.Value;
                            else
                                remarkQuantitativeIds.Add(remark.Id, (Decimal)remarkValue.Value);
                        }
                        else
                        {
                            if (remarkQuantitativeNotIncrementalIds.ContainsKey(remark.Id))
                                remarkQuantitativeNotIncrementalIds[remark.Id].Add((Decimal)remarkValue.Value);
                            else
                                remarkQuantitativeNotIncrementalIds.Add(remark.Id, new List<Decimal>() { (Decimal)remarkValue.Value });
                        }
                        break;
                    case RemarkKind.DateTimeRemark:
                        if (!(remarkValue.Value is DateTime))
                            continue;
                        if (remarkDateTimeIds.ContainsKey(remark.Id))
                            remarkDateTimeIds[remark.Id].Add((DateTime)remarkValue.Value);
                        else
                            remarkDateTimeIds.Add(remark.Id, new List<DateTime>() { (DateTime)remarkValue.Value });
                        break;
                    case RemarkKind.TimeSpanRemark:
                        // Time-span values that are not decimals are dropped without error.
                        if (remarkValue.Value is Decimal)
                        {
                            if (remarkTimSpanIds.ContainsKey(remark.Id))
                                remarkTimSpanIds[remark.Id].Add((Decimal)remarkValue.Value);
                            else
                                remarkTimSpanIds.Add(remark.Id, new List<Decimal>() { (Decimal)remarkValue.Value });
                        }
                        break;
                }
            }
            foreach (var remarkId in remarkBooleanIds.Keys)
            {
                Remark remark = remarks.FirstOrDefault(rq => rq.Id.IsEqual(remarkId));
                if (remark != null)
                {
                    // The count appears in parentheses only when above one: "Lame(3)" versus
                    // "Lame".
                    if (remarkBooleanIds[remarkId] > 1)
                        remarkText += String.Format(CultureInfo.CurrentCulture, "{0}{1}({2})", remarkSeparator, remark.Name, remarkBooleanIds[remarkId].ToString(CultureInfo.CurrentCulture));
                    else
                        remarkText += String.Format(CultureInfo.CurrentCulture, "{0}{1}", remarkSeparator, remark.Name);
                }
            }
            foreach (var remarkId in remarkStringIds.Keys)
            {
                Remark remark = remarks.FirstOrDefault(rq => rq.Id.IsEqual(remarkId));
                if (remark != null)
                {
                    String remarkValue = String.Empty;
                    foreach (var keyRemarkValue in remarkStringIds[remarkId].Keys)
                    {
                        // Recovers a raw value whose normalized form equals the key, so the
                        // display keeps the casing and spacing of the first occurrence. For
                        // example, "Ab c" then "abc" are shown as "Ab c(2)".
                        RemarkValue rV = remarkValues.FirstOrDefault(rv => rv.RemarkId.IsEqual(remarkId) && rv.Value != null &&
                                                                           keyRemarkValue == ((String)rv.Value).Replace(" ", String.Empty).ToLower(CultureInfo.CurrentCulture));
                        if (remarkStringIds[remarkId][keyRemarkValue] > 1)
                            remarkValue += String.Format(CultureInfo.CurrentCulture, "{0}{1}({2})", remarkValueListSeparator, (String)rV.Value, remarkStringIds[remarkId][keyRemarkValue].ToString(CultureInfo.CurrentCulture));
                        else
                            remarkValue += String.Format(CultureInfo.CurrentCulture, "{0}{1}", remarkValueListSeparator, (String)rV.Value);
                    }
                    // Every inner piece starts with the list separator, so the first one is
                    // removed. A bucket exists only after one value was added, so the string is
                    // never empty here.
                    remarkValue = remarkValue.Substring(remarkValueListSeparator.Length);
                    remarkText += String.Format(CultureInfo.CurrentCulture, "{0}{1}: {2}", remarkSeparator, remark.Name, remarkValue);
                }
            }
            foreach (var remarkId in remarkBooleanListIds.Keys)
            {
                Remark remark = remarks.FirstOrDefault(rq => rq.Id.IsEqual(remarkId));
                if (remark != null)
                {
                    String remarkValue = String.Empty;
                    foreach (var boolenListValue in remarkBooleanListIds[remarkId])
                    {
                        // Boolean-list values always show their count, even when it is 1, unlike
                        // booleans and strings.
                        String value = ValueToString(boolenListValue.Key, remark.Kind);
                        remarkValue += String.Format(CultureInfo.CurrentCulture, "{0}{1}({2})", remarkValueListSeparator, value, boolenListValue.Value.ToString(CultureInfo.CurrentCulture));
                    }
                    remarkValue = remarkValue.Substring(remarkValueListSeparator.Length);
                    remarkText += String.Format(CultureInfo.CurrentCulture, "{0}{1}: {2}", remarkSeparator, remark.Name, remarkValue);
                }
            }
            foreach (var remarkId in remarkListIds.Keys)
            {
                Remark remark = remarks.FirstOrDefault(rq => rq.Id.IsEqual(remarkId));
                if (remark != null)
                {
                    String remarkValue = String.Empty;
                    foreach (var remarkListValueId in remarkListIds[remarkId])
                    {
                        // The item Id is resolved to its text through remark.RemarkListValues. An
                        // Id that matches no item yields an empty text, but its count is still
                        // shown.
                        String value = ValueToString(remarkListValueId.Key, remark.Kind, null, remark.RemarkListValues);
                        remarkValue += String.Format(CultureInfo.CurrentCulture, "{0}{1}({2})", remarkValueListSeparator, value, remarkListValueId.Value.ToString(CultureInfo.CurrentCulture));
                    }
                    remarkValue = remarkValue.Substring(remarkValueListSeparator.Length);
                    remarkText += String.Format(CultureInfo.CurrentCulture, "{0}{1}: {2}", remarkSeparator, remark.Name, remarkValue);
                }
            }
            foreach (var remarkId in remarkQuantitativeIds.Keys)
            {
                Remark remark = remarks.FirstOrDefault(rq => rq.Id.IsEqual(remarkId));
                if (remark != null)
                {
                    // The summed total is formatted once with the remark's FormatText.
                    String value = ValueToString(remarkQuantitativeIds[remarkId], remark.Kind, remark.FormatText);
                    remarkText += String.Format(CultureInfo.CurrentCulture, "{0}{1}: {2}", remarkSeparator, remark.Name, value);
                }

            }
            foreach (var remarkId in remarkQuantitativeNotIncrementalIds.Keys)
            {
                Remark remark = remarks.FirstOrDefault(rq => rq.Id.IsEqual(remarkId));
                if (remark != null)
                {
                    String value = String.Empty;
                    // Each value is listed separately, in input order, with no counts.
                    foreach (var remarkQuantitativeNotIncrementalValue in remarkQuantitativeNotIncrementalIds[remarkId])
                        value += String.Format(CultureInfo.CurrentCulture, "{0}{1}", remarkValueListSeparator, ValueToString(remarkQuantitativeNotIncrementalValue, remark.Kind, remark.FormatText));
                    value = value.Substring(remarkValueListSeparator.Length);
                    remarkText += String.Format(CultureInfo.CurrentCulture, "{0}{1}: {2}", remarkSeparator, remark.Name, value);
                }
            }
            foreach (var remarkId in remarkDateTimeIds.Keys)
            {
                Remark remark = remarks.FirstOrDefault(rq => rq.Id.IsEqual(remarkId));
                if (remark != null)
                {
                    String value = String.Empty;
                    // Each date is rendered with the current culture's short date pattern by
                    // ValueToString.
                    foreach (var remarkDateTimeValue in remarkDateTimeIds[remarkId])
                        value += String.Format(CultureInfo.CurrentCulture, "{0}{1}", remarkValueListSeparator, ValueToString(remarkDateTimeValue, remark.Kind));
                    value = value.Substring(remarkValueListSeparator.Length);
                    remarkText += String.Format(CultureInfo.CurrentCulture, "{0}{1}: {2}", remarkSeparator, remark.Name, value);
                }
            }
            foreach (var remarkId in remarkTimSpanIds.Keys)
            {
                Remark remark = remarks.FirstOrDefault(rq => rq.Id.IsEqual(remarkId));
                if (remark != null)
                {
                    String value = String.Empty;
                    // Each decimal is rendered through
                    // StringFormatHelper.GetFormatedStringFromMinutes inside ValueToString.
                    foreach (var remarkTimespan in remarkTimSpanIds[remarkId])
                        value += String.Format(CultureInfo.CurrentCulture, "{0}{1}", remarkValueListSeparator, ValueToString(remarkTimespan, remark.Kind));
                    value = value.Substring(remarkValueListSeparator.Length);
                    remarkText += String.Format(CultureInfo.CurrentCulture, "{0}{1}: {2}", remarkSeparator, remark.Name, value);
                }
            }
            // Removes the leading remarkSeparator; callers get null, not an empty string, when
            // nothing was written.
            if (remarkText.Length != 0)
                return remarkText.Substring(remarkSeparator.Length);
            else
                return null;
        }

        /// <summary>
        /// Keeps only remarks whose Alert equals alertValue and the values that point at them, then
        /// formats them with GetAllRemarksWithCount. The default list separator here is ", " rather
        /// than " ; ". ToDictionary throws if two alert remarks share an Id.
        /// </summary>
        public static String GetAllAlerts(List<RemarkValue> remarkValues, List<Remark> remarks, RemarkAlert alertValue, String remarkSeparator = " - ", String remarkValueListSeparator = ", ")
        {
            Dictionary<Guid, Remark> alerts = remarks.Where(r => r.Alert.HasValue && r.Alert.Value.Equals(alertValue)).ToDictionary(r => r.Id);
            List<RemarkValue> alertRemarkValues = remarkValues.Where(rv => alerts.ContainsKey(rv.RemarkId)).ToList();
            return GetAllRemarksWithCount(alertRemarkValues, alerts.Values.ToList(), remarkSeparator, remarkValueListSeparator);
        }

        /// <summary>
        /// Writes one segment per value in input order, without grouping or counting. A value is
        /// skipped when its remark is unknown, its ValueKind differs from the remark's Kind, its
        /// ConceptKind differs from conceptKind when one is given, or the remark is previewed and
        /// withPreviewed is false. The separator is checked only when remarkValues is not null, so
        /// a null list returns null without throwing.
        /// </summary>
        public static String GetAllRemarkValues(List<RemarkValue> remarkValues, List<Remark> remarks, string separator = "\r\n", bool withPreviewed = false, RemarkConceptKind? conceptKind = null)
        {
            String remarkText = String.Empty;
            if (remarkValues != null)
            {
                if (separator == null)
                    throw new ArgumentNullException("separator");

                foreach (var remarkValue in remarkValues)
                {
                    Remark remark = remarks.FirstOrDefault(rq => rq.Id.IsEqual(remarkValue.RemarkId));
                    if (remark != null && remark.Kind == remarkValue.ValueKind)
                    {
                        if (conceptKind.HasValue && remark.ConceptKind != conceptKind.Value)
                            continue;

                        if (!withPreviewed && remark.IsPreviewed)
                            continue;

                        String value = ValueToString(remarkValue.Value, remark.Kind, remark.FormatText, remark.RemarkListValues);
                        // An empty text occurs for every boolean value and for unmatched list
                        // items. With withPreviewed, such values are dropped unless the boolean is
                        // true. Without it, the name alone is written, even for a false boolean.
                        if (value.IsEmpty())
                        {
                            if (withPreviewed && !(remark.Kind == RemarkKind.BooleanRemark && remarkValue.Value is Boolean && (Boolean)remarkValue.Value))
                                continue;

                            // Segments with a value use "Name : value", with a space before the
                            // colon, unlike the "Name: value" of the counting method.
                            remarkText += String.Format(CultureInfo.CurrentCulture, "{0}{1}", separator, remark.Name);
                        }
                        else
                            remarkText += String.Format(CultureInfo.CurrentCulture, "{0}{1} : {2}", separator, remark.Name, value);
                    }
                }
                // Removes the leading separator; an empty result is then returned as null.
                if (!remarkText.IsEmpty())
                    remarkText = remarkText.Substring(separator.Length);
            }
            if (!remarkText.IsEmpty())
                return remarkText;
            else
                return null;
        }

        /// <summary>
        /// Formats one value by remark kind. It returns an empty string for a null value, for
        /// boolean remarks, for list items that cannot be resolved and for kinds without a case.
        /// The Convert calls throw when the value cannot be converted.
        /// </summary>
        public static String ValueToString(object value, RemarkKind kind, String formatText = null, List<RemarkListValue> remarkListValues = null)
        {
            String controlString = String.Empty;
            if (value != null)
            {
                switch (kind)
                {
                    case RemarkKind.BooleanListRemark:
                        // A value that is not the enum is shown as the None resource text.
                        if (value is RemarkBooleanListValue)
                            controlString = ((RemarkBooleanListValue)value).GetResourceString();
                        else
                            controlString = RemarkBooleanListValue.None.GetResourceString();
                        break;
                    case RemarkKind.DateTimeRemark:
                        // "d" is the short date pattern of the current culture.
                        controlString = Convert.ToDateTime(value, CultureInfo.CurrentCulture).ToString("d", CultureInfo.CurrentCulture);
                        break;
                    case RemarkKind.ListRemark:
                        // Only Guid values are resolved; a null or empty remarkListValues leaves
                        // the text empty.
                        if (value is Guid && !remarkListValues.IsNullOrEmpty())
                        {
                            RemarkListValue remarkListValue = remarkListValues.FirstOrDefault(rlv => rlv.Id == (Guid)value);
                            if (remarkListValue != null)
                                controlString = remarkListValue.Value;
                        }
                        break;
                    case RemarkKind.QuantitativeRemark:
                        // Example: 3.456 with format "0.0" gives "3.5", using the current
                        // culture's decimal separator.
                        if (formatText != null)
                            controlString = Convert.ToDecimal(value, CultureInfo.CurrentCulture).ToString(formatText, CultureInfo.CurrentCulture);
                        else
                            controlString = Convert.ToDecimal(value, CultureInfo.CurrentCulture).ToString(CultureInfo.CurrentCulture);
                        break;
                    case RemarkKind.BooleanRemark:
                        controlString = String.Empty;
                        break;
                    case RemarkKind.TimeSpanRemark:
                        // The value is converted to decimal and formatted with
                        // StringFormatHelper.DefaultTimeFormatText.
                        controlString = StringFormatHelper.GetFormatedStringFromMinutes(Convert.ToDecimal(value, CultureInfo.CurrentCulture), StringFormatHelper.DefaultTimeFormatText);
                        break;
                    case RemarkKind.StringRemark:
                        controlString = value.ToString();
                        break;
                }
            }
            return controlString;
        }

        /// <summary>
        /// Returns visible previewed remarks with their category names and a default value for
        /// boolean kinds. Remarks are listed category by category, and the remarks with no category
        /// or with a category left out of the ordering follow at the end. Categories and remarks
        /// within a category share one ordering: IsPreviewed first, then a positive PreviewOrder
        /// ascending, with zero or negative values placed last, then Name.
        /// </summary>
        public static List<PreviewedRemarkValue> GetSortedPreviewedRemarkValues(IList<Remark> remarks, IList<RemarksCategory> categories)
        {
            var values = new List<PreviewedRemarkValue>();
            // Deferred query: it is evaluated again each time it is enumerated below.
            var previewedRemarks = from r in remarks
                                   where r.Visible && r.IsPreviewed
                                   select r;
            // Categories referenced by any remark, previewed or not, are kept.
            var categoryIds = from r in remarks where r.RemarksCategoryId.HasValue select r.RemarksCategoryId.Value;
            categoryIds = categoryIds.Distinct();
            // IList<RemarksCategory> does not have the RemoveAll method
            categories = (from c in categories where categoryIds.Contains(c.Id) select c).ToList();
            // Example: PreviewOrder values 2, 0 and 1 sort as 1, 2, then 0, because zero is mapped
            // to Int32.MaxValue; ties are ordered by Name.
            var orderedCategories = from c in categories
                                    where c.Visible
                                    orderby c.IsPreviewed descending,
                                            c.PreviewOrder > 0 ? c.PreviewOrder : Int32.MaxValue,
                                            c.Name
                                    select c;
            // orderedCategories stays deferred and is enumerated again by the Any in the trailing
            // query, over the already materialized categories list.
            foreach (RemarksCategory category in orderedCategories)
            {
                // CategoryName comes from the enclosing category, not from the remark.
                values.AddRange(from r in previewedRemarks
                                where r.RemarksCategoryId.HasValue && r.RemarksCategoryId.Value.IsEqual(category.Id)
                                orderby r.IsPreviewed descending,
                                        r.PreviewOrder > 0 ? r.PreviewOrder : Int32.MaxValue,
                                        r.Name
                                select new PreviewedRemarkValue()
                                {
                                    RemarkId = r.Id,
                                    RemarkName = r.Name,
                                    CategoryId = r.RemarksCategoryId,
                                    CategoryName = category.Name,
                                    FormatText = r.FormatText,
                                    Kind = r.Kind
                                });
            }
            // display Remarks that are not linked to a RemarkCategory or that are not linked to a visble or previewed RemarkGategory 
            // these Remark will be in the end of the list by alphabetic order
            values.AddRange(from r in previewedRemarks
                            where (!r.RemarksCategoryId.HasValue ||
                                   !orderedCategories.Any(c => c.Id.IsEqual(r.RemarksCategoryId.Value)))
                            orderby r.IsPreviewed descending,
                                    r.PreviewOrder > 0 ? r.PreviewOrder : Int32.MaxValue,
                                    r.Name
                            select new PreviewedRemarkValue()
                            {
                                RemarkId = r.Id,
                                RemarkName = r.Name,
                                CategoryId = null,
                                CategoryName = String.Empty,
                                FormatText = r.FormatText,
                                Kind = r.Kind
                            });
            // DefaultValue is set only for boolean and boolean-list kinds; other kinds keep
            // whatever PreviewedRemarkValue gives by default.
            foreach (var remarkValue in values)
            {
                // Valeurs par défaut des remarques booléennes et liste booléenne
                switch (remarkValue.Kind)
                {
                    case RemarkKind.BooleanRemark:
                        remarkValue.DefaultValue = false;
                        break;
                    case RemarkKind.BooleanListRemark:
                        remarkValue.DefaultValue = RemarkBooleanListValue.None;
                        break;
                    default:
                        break;
                }
            }
            return values;
        }

        /// <summary>
        /// Collects every problem instead of stopping at the first, so one call reports all errors.
        /// Each error is tied to a property through the lambda, together with an error kind and a
        /// resource key.
        /// </summary>
        public static BusinessResult CheckRemark(Remark remark)
        {
            BusinessResult result = new BusinessResult();
            if (String.IsNullOrEmpty(remark.Code))
                result.AddError(() => remark.Code, BusinessErrorKindsCore.RemarkCodeMandatory, @"//Core.Common.Errors.RemarkCodeMandatory");
            if (String.IsNullOrEmpty(remark.Name))
                result.AddError(() => remark.Name, BusinessErrorKindsCore.RemarkNameMandatory, @"//Core.Common.Errors.RemarkNameMandatory");

            // Sow remarks need IsUsedForSow or IsUsedForBoar to be true; a null value counts as
            // false. The error is attached to IsUsedForSow.
            if (remark.ConceptKind == RemarkConceptKind.SowRemark)
                if (!remark.IsUsedForSow.GetValueOrDefault() && !remark.IsUsedForBoar.GetValueOrDefault())
                    result.AddError(() => remark.IsUsedForSow, BusinessErrorKindsCore.RemarkIsUsedFor, @"//Core.Common.Errors.RemarkIsUsedFor");

            // The same rule applies to tattooing remarks, with its own resource key.
            if (remark.ConceptKind == RemarkConceptKind.TattooingRemark)
                if (!remark.IsUsedForSow.GetValueOrDefault() && !remark.IsUsedForBoar.GetValueOrDefault())
                    result.AddError(() => remark.IsUsedForSow, BusinessErrorKindsCore.RemarkIsUsedFor, @"Core.Common.Errors.RemarkIsUsedForTattooing");

            // Quantitative remarks need a format text, and that format must pass FormatTextValid.
            // Only then are the limits checked against the format.
            if (remark.Kind == RemarkKind.QuantitativeRemark)
            {
                if (String.IsNullOrEmpty(remark.FormatText))
                    result.AddError(() => remark.FormatText, BusinessErrorKindsCore.RemarkFormatTextMandatory, @"//Core.Common.Errors.RemarkFormatTextMandatory");
                else if (RemarkRule.FormatTextValid(remark.Kind, remark.FormatText))
                {
                    // A limit is reported when UpdateValueWithFormatText returns a value different
                    // from it. The message carries the limit and the format in user notation.
                    if (remark.MinValue != remark.MinValue.UpdateValueWithFormatText(remark.FormatText))
                        result.AddError(() => remark.MinValue, BusinessErrorKindsCore.RemarkMinIncorrect, @"//Core.Common.Errors.RemarkLimitsIncorrect", remark.MinValue, remark.FormatText.SystemToUserFormatText(CultureInfo.CurrentCulture));
                    if (remark.MaxValue != remark.MaxValue.UpdateValueWithFormatText(remark.FormatText))
                        result.AddError(() => remark.MaxValue, BusinessErrorKindsCore.RemarkMaxIncorrect, @"//Core.Common.Errors.RemarkLimitsIncorrect", remark.MaxValue, remark.FormatText.SystemToUserFormatText(CultureInfo.CurrentCulture));
                    // Min above max is reported only when both are set. The message values are
                    // rounded to the number of decimals in the format.
                    if (remark.MinValue.HasValue &&
                        remark.MaxValue.HasValue &&
                        remark.MinValue > remark.MaxValue)
                        result.AddError(() => remark.MinValue, BusinessErrorKindsCore.RemarkMinSupMax, @"//Core.Common.Errors.RemarkMinSupMax", Math.Round(Math.RoundKind.Near, remark.MinValue.Value, remark.FormatText.NbDecimalInFormat()), Math.Round(Math.RoundKind.Near, remark.MaxValue.Value, remark.FormatText.NbDecimalInFormat()));
                }
                else
                    result.AddError(() => remark.FormatText, BusinessErrorKindsCore.RemarkFormatTextIncorrect, @"//Core.Common.Errors.RemarkFormatTextIncorrect");
            }

            // A visible list remark needs at least one list value; hidden list remarks are exempt.
            if (remark.Kind == RemarkKind.ListRemark && remark.Visible)
            {
                if (remark.RemarkListValues == null || remark.RemarkListValues.Count == 0)
                    result.AddError(BusinessErrorKindsCore.RemarkListValueMandatory, @"//Core.Common.Errors.RemarkListValueMandatory");
            }

            return result;
        }
        /// <summary>
        /// An empty format is invalid for quantitative remarks and valid for other kinds. A
        /// non-empty format is valid when it holds at most one current-culture decimal separator
        /// and at most one '.'. Example: "0.00" passes, while "0.0.0" fails. With ',' as the
        /// separator, "0,0.0" passes because each character appears once.
        /// </summary>
        public static bool FormatTextValid(RemarkKind remarkKind, String formatText)
        {
            // Checker de la validité de la chaine de format
            if (remarkKind == RemarkKind.QuantitativeRemark && String.IsNullOrEmpty(formatText))
                return false;

            if (remarkKind != RemarkKind.QuantitativeRemark && String.IsNullOrEmpty(formatText))
                return true;

            if ((from c in formatText
                 where c.ToString() == CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator
                 select c).Count() <= 1)
            {
                if ((from c in formatText
                     where c == '.'
                     select c).Count() <= 1)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only PigletFarrowing maps to its own sub-concept; every other control field, including
        /// FarrowingPigletDistribution, maps to Common.
        /// </summary>
        public static RemarkSubConceptKind GetPigletRemarkSubConceptKind(RemarksCategoryControlField controlField)
        {
            switch (controlField)
            {
                case RemarksCategoryControlField.PigletFarrowing:
                    return RemarkSubConceptKind.PigletFarrowing;
                case RemarksCategoryControlField.FarrowingPigletDistribution:
                    return RemarkSubConceptKind.Common;
                default:
                    return RemarkSubConceptKind.Common;
            }
        }

        /// <summary>
        /// Compatibility table. The three distribution, weaning and non-productive fields accept
        /// FarrowingNonProductive or PigletFarrowing. PigletFarrowing accepts PigletFarrowing or
        /// Piglet. Lactation, heat check and pregnancy check accept any sub-concept, and any other
        /// field yields false.
        /// </summary>
        public static Boolean IsRemarkControlFieldCompatible(RemarksCategoryControlField controlField, RemarkSubConceptKind subConceptKind)
        {
            Boolean compatibility = false;
            switch (controlField)
            {
                case RemarksCategoryControlField.FarrowingPigletDistribution:
                case RemarksCategoryControlField.PigletsWeaned:
                case RemarksCategoryControlField.SowBreedingFarrowingNonProductive:
                    compatibility = subConceptKind == RemarkSubConceptKind.FarrowingNonProductive || subConceptKind == RemarkSubConceptKind.PigletFarrowing;
                    break;
                case RemarksCategoryControlField.PigletFarrowing:
                    compatibility = subConceptKind == RemarkSubConceptKind.PigletFarrowing || subConceptKind == RemarkSubConceptKind.Piglet;
                    break;
                case RemarksCategoryControlField.SowLactation:
                case RemarksCategoryControlField.SowBreedingHeatCheck:
                case RemarksCategoryControlField.SowBreedingPregnancyCheck:
                    compatibility = true;
                    break;
            }
            return compatibility;
        }

        /// <summary>
        /// Compares the attributes that a weak link needs: concept kind, sub-concept kind and kind.
        /// FormatText is compared only for quantitative remarks, and list values only for list
        /// remarks. Ids, codes and names are not compared.
        /// </summary>
        public static Boolean AreEqualWeakLinkMinimalAttributes(Remark remark, RepositoryRemark repositoryRemark)
        {
            if (remark == null)
            {
                throw new ArgumentNullException("remark");
            }
            if (repositoryRemark == null)
            {
                throw new ArgumentNullException("repositoryRemark");
            }

            bool areEqual = true;
            // Short-circuiting means RemarkListValues is read only for list remarks.
            areEqual = remark.ConceptKind == repositoryRemark.ConceptKind
                       && remark.SubConceptKind == repositoryRemark.SubConceptKind
                       && remark.Kind == repositoryRemark.Kind
                       && (remark.Kind != RemarkKind.QuantitativeRemark || remark.FormatText == repositoryRemark.FormatText)
                       && (remark.Kind != RemarkKind.ListRemark || remark.RemarkListValues.Count == repositoryRemark.RemarkListValues.Count);
            // Besides equal counts, each list value of the remark must have a repository value
            // with the same Value and Sort.
            if (remark.Kind == RemarkKind.ListRemark)
            {
                foreach (RemarkListValue remarkListValue in remark.RemarkListValues)
                {
                    if (repositoryRemark.RemarkListValues.FirstOrDefault(item => item.Value == remarkListValue.Value && item.Sort == remarkListValue.Sort) == null)
                    {
                        areEqual = false;
                        break;
                    }
                }
            }
            return areEqual;
        }

        /// <summary>
        /// A strong link also requires equal Code and Name, compared with AreEqual, before the
        /// weak-link checks run.
        /// </summary>
        public static Boolean AreEqualStrongLinkMinimalAttributes(Remark remark, RepositoryRemark repositoryRemark)
        {
            if (remark == null)
            {
                throw new ArgumentNullException("remark");
            }
            if (repositoryRemark == null)
            {
                throw new ArgumentNullException("repositoryRemark");
            }

            return remark.Code.AreEqual(repositoryRemark.Code)
                    && remark.Name.AreEqual(repositoryRemark.Name)
                    && AreEqualWeakLinkMinimalAttributes(remark, repositoryRemark);
        }

    }
}
