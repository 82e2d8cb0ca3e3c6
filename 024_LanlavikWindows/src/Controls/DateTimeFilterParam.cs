using System;
using System.Windows;
using Lanlavik.Data.AdvancedFilter;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Param for filter on a DateTime.
    /// It can have a single value, or two, by using the FilterOperator.Between.
    /// Warning : filter with null value is not supported !
    /// </summary>
    public class DateTimeFilterParam : SingleValueFilterParam<DateTime>
    {
        /// <summary>
        /// Date filters open with a range, so the default operator is overridden to Between for
        /// this type only; other single value params keep LessThanOrEqual.
        /// </summary>
        static DateTimeFilterParam()
        {
            OperatorProperty.OverrideMetadata(typeof(DateTimeFilterParam), new PropertyMetadata(FilterOperator.Between));
        }

        public DateTimeFilterParam()
        {
            // Tags the filter field as a date so the filter engine compares the values as dates.
            FieldType = Lanlavik.Data.AdvancedFilter.FieldType.DateTime;
        }
    }
}
