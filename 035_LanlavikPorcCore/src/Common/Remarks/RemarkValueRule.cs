/*
 * Works with remarks, which are fields defined with a kind, and the values entered for them.
 * CheckRemarkValue validates one value against its remark definition. GetFilterFields turns a list
 * of remarks into advanced-filter fields whose Id is the remark id and whose Path points at
 * position i of Values, and UpdateRemarkFilters later uses that Id to find each remark again and
 * adapt the filter values before use, dropping filters whose remark is gone.
 */
namespace Lanlavik.Porc.Core.Common.Remarks
{
    using Lanlavik.Data;
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.Porc.Common;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Remark value rule service
    /// </summary>
    public static class RemarkValueRule
    {
        /// <summary>
        /// Checks the remark value.
        /// </summary>
        /// <param name="remarkValue">Remark value to check.</param>
        /// <param name="remark">Remarks of entity.</param>
        /// <returns>List label of error</returns>
        public static BusinessResult CheckRemarkValue(RemarkValue remarkValue, Remark remark)
        {
            BusinessResult res = new BusinessResult();

            // Unset values pass without any check: a null value or missing remark id, an empty
            // boolean-list choice, or an empty Guid for a list value. The casts assume Value holds
            // a type that unboxes to the enum or Guid matching ValueKind.
            if (remarkValue == null || remarkValue.RemarkId.IsNullOrEmpty()
                || remarkValue.Value == null
                || (remarkValue.ValueKind == RemarkKind.BooleanList && (RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Empty)
                || (remarkValue.ValueKind == RemarkKind.ListValue && (Guid)remarkValue.Value == Guid.Empty))
            {
                return res;
            }

            // The checks are chained, so only the first failure is reported: missing remark,
            // different remark id, different kind, then the numeric rules. Non-numeric kinds get
            // no further content check once id and kind agree.
            if (remark == null)
            {
                res.AddError(() => remarkValue.Value, BusinessErrorKindsCore.RemarkValueIdNotFound, "//Core.Common.Errors.RemarkValueIdNotFound");
            }
            else if (!remark.Id.IsEqual(remarkValue.RemarkId))
            {
                res.AddError(() => remarkValue.Value, BusinessErrorKindsCore.RemarkValueIdNotEqual, "//Core.Common.Errors.RemarkValueIdNotEqual");
            }
            else if (remark.Kind != remarkValue.ValueKind)
            {
                res.AddError(() => remarkValue.Value, BusinessErrorKindsCore.RemarkValueKindNotEqual, "//Core.Common.Errors.RemarkValueKindNotEqual");
            }
            else if (remark.Kind == RemarkKind.Numeric)
            {
                // A numeric value must pass the helper with the remark's FormatText; when it
                // returns no value, the format error is added and the bounds are not checked.
                if (!FormatTextHelper.UpdateValueWithFormatText((decimal?)remarkValue.Value, remark.FormatText).HasValue)
                {
                    res.AddError(() => remarkValue.Value, BusinessErrorKindsCore.RemarkValueFormatTextIncorrect, "//Core.Common.Errors.RemarkValueFormatTextIncorrect");
                }
                else
                {
                    // Bounds are inclusive and each is checked only when set. The message carries
                    // the bound in FormatText under the current culture: MinValue 1.5 with "0.0"
                    // and a value of 1.2 reports "1.5".
                    if (remarkValue.Value != null && remark.MinValue.HasValue && (decimal)remarkValue.Value < remark.MinValue.Value)
                    {
                        res.AddError(() => remarkValue.Value, BusinessErrorKindsCore.RemarkValueUnderMinValue, "//Core.Common.Errors.RemarkValueUnderMinValue", remark.MinValue.Value.ToString(remark.FormatText, CultureInfo.CurrentCulture));
                    }

                    if (remarkValue.Value != null && remark.MaxValue.HasValue && (decimal)remarkValue.Value > remark.MaxValue.Value)
                    {
                        res.AddError(() => remarkValue.Value, BusinessErrorKindsCore.RemarkValueOverMaxValue, "//Core.Common.Errors.RemarkValueOverMaxValue", remark.MaxValue.Value.ToString(remark.FormatText, CultureInfo.CurrentCulture));
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Gets the filter fields.
        /// </summary>
        /// <param name="remarks">The remarks.</param>
        /// <param name="chapterName">Name of the chapter.</param>
        /// <returns>The filter fields</returns>
        public static List<FilterField> GetFilterFields(IList<Remark> remarks, string chapterName)
        {
            // A null list throws, while an empty one returns an empty list.
            if (remarks == null)
            {
                throw new ArgumentNullException("remarks");
            }

            List<FilterField> res = new List<FilterField>();

            if (!EnumerableHelper.IsNullOrEmpty(remarks))
            {
                for (int i = 0; i < remarks.Count; i++)
                {
                    Remark remark = remarks[i];
                    FilterField ff = new FilterField();

                    // Each kind sets the field type and the criteria offered. Boolean remarks use
                    // the same boolean-list lookup as BooleanList but allow only Equals; dates are
                    // typed as strings yet allow comparisons; text defaults to Alike. A kind not
                    // listed keeps FieldType and AllowedCriteria at their defaults.
                    switch (remark.Kind)
                    {
                        case RemarkKind.Boolean:
                            ff.FieldType = FieldType.Lookup;
                            ff.LookupKind = "RemarkBooleanListValueComboBoxLookup";
                            ff.AllowedCriteria = Criterion.Equals;
                            break;
                        case RemarkKind.Numeric:
                            ff.FieldType = FieldType.NullableDecimal;
                            ff.AllowedCriteria = Criterion.Equals | Criterion.In | Criterion.GreaterThan | Criterion.GreaterThanOrEqualsTo | Criterion.LessThan | Criterion.LessThanOrEqualsTo | Criterion.Null | Criterion.NotNull;
                            break;
                        case RemarkKind.ListValue:
                            ff.FieldType = FieldType.ComboBox;
                            ff.LookupKind = "RemarkListValueComboBoxLookup";
                            ff.AllowedCriteria = Criterion.Equals | Criterion.In | Criterion.Null | Criterion.NotNull;
                            break;
                        case RemarkKind.Integer:
                            ff.FieldType = FieldType.NullableInteger;
                            ff.AllowedCriteria = Criterion.Equals | Criterion.In | Criterion.GreaterThan | Criterion.GreaterThanOrEqualsTo | Criterion.LessThan | Criterion.LessThanOrEqualsTo | Criterion.Null | Criterion.NotNull;
                            break;
                        case RemarkKind.Date:
                            ff.FieldType = FieldType.String;
                            ff.AllowedCriteria = Criterion.Equals | Criterion.In | Criterion.GreaterThan | Criterion.GreaterThanOrEqualsTo | Criterion.LessThan | Criterion.LessThanOrEqualsTo | Criterion.Null | Criterion.NotNull;
                            break;
                        case RemarkKind.Text:
                            ff.FieldType = FieldType.String;
                            ff.AllowedCriteria = Criterion.Equals | Criterion.In | Criterion.Alike | Criterion.EqualsWithoutCase | Criterion.Null | Criterion.NotNull;
                            ff.DefaultCriterion = Criterion.Alike;
                            break;
                        case RemarkKind.BooleanList:
                            ff.FieldType = FieldType.Lookup;
                            ff.LookupKind = "RemarkBooleanListValueComboBoxLookup";
                            ff.AllowedCriteria = Criterion.Equals | Criterion.Null | Criterion.NotNull;
                            break;
                    }

                    ff.Chapter = chapterName;
                    // UpdateRemarkFilters parses this id back into a Guid to match filters with
                    // remarks.
                    ff.Id = remark.Id.ToString();
                    ff.IsComboField = remark.Visible;
                    ff.Label = remark.Name;
                    // The path addresses the value by list position i, so it assumes an entity's
                    // Values are stored in the same order as remarks; InvariantCulture keeps the
                    // index digits independent of the user's culture.
                    ff.Path = string.Format(CultureInfo.InvariantCulture, "Values[{0}].Value", i);

                    res.Add(ff);
                }
            }

            return res;
        }

        /// <summary>
        /// Updates the remark filters.
        /// </summary>
        /// <param name="filters">Advanced filters elements.</param>
        /// <param name="remarks">Remarks from server.</param>
        public static void UpdateRemarkFilters(List<FilterElement> filters, List<Remark> remarks)
        {
            if (filters == null)
            {
                throw new ArgumentNullException("filters");
            }

            if (remarks == null)
            {
                throw new ArgumentNullException("remarks");
            }

            List<FilterElement> deletedFilters = new List<FilterElement>();

            // Group elements are processed recursively on their own list, so removals also happen
            // inside nested groups.
            foreach (FilterElement filter in filters)
            {
                if (filter.Group != null)
                {
                    UpdateRemarkFilters(filter.Group.Filters, remarks);
                }
                else
                {
                    // FilterFieldId must be a Guid string, as new Guid throws otherwise; filters
                    // built by GetFilterFields hold the remark id here.
                    Remark remark = remarks.FirstOrDefault(item => item.Id == new Guid(filter.Filter.FilterFieldId));
                    if (remark != null)
                    {
                        if (remark.Kind == RemarkKind.Boolean)
                        {
                            // A boolean filter stores a RemarkBooleanListValue; YES becomes the
                            // value true, and any other choice turns into a test for a null value.
                            if ((RemarkBooleanListValue)filter.Filter.Value == RemarkBooleanListValue.YES)
                            {
                                filter.Filter.Value = true;
                            }
                            else
                            {
                                filter.Filter.Value = null;
                                filter.Filter.Criterion = Criterion.Null;
                            }
                        }
                        else if (remark.Kind == RemarkKind.Date && filter.Filter.Value != null)
                        {
                            // Date filters hold text, which is parsed with ParseTimeText before
                            // use; a null value is left as it is.
                            filter.Filter.Value = StringFormatHelper.ParseTimeText((string)filter.Filter.Value, "00.00");
                        }
                    }
                    else
                    {
                        // A filter whose remark no longer exists is only collected here, because
                        // removing from filters while the foreach enumerates it would make the
                        // List enumerator throw.
                        deletedFilters.Add(filter);
                    }
                }
            }

            if (!EnumerableHelper.IsNullOrEmpty(deletedFilters))
            {
                foreach (FilterElement filter in deletedFilters)
                {
                    filters.Remove(filter);
                }
            }
        }
    }
}
