/*
 * Picks the criteria a filter field offers. An explicit set on the field wins, then a lookup kind,
 * then the field's value type, and every other type gets the comparison set.
 */
namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    using Lanlavik.Data.AdvancedFilter;

    /// <summary>
    /// What a filter field allows.
    /// </summary>
    public static class FilterFieldHelper
    {
        /// <summary>
        /// The criteria the field allows: its own list, else those that suit its kind of value.
        /// </summary>
        public static Criterion GetAllowedCriteria(FilterField field)
        {
            // Any flag set here is returned as it is, even a single one; only None falls through
            // to the defaults.
            if (field.AllowedCriteria != Criterion.None)
            {
                return field.AllowedCriteria;
            }
            const Criterion compare = Criterion.Equals | Criterion.Different | Criterion.GreaterThan | Criterion.GreaterThanOrEqualsTo
                                      | Criterion.LessThan | Criterion.LessThanOrEqualsTo | Criterion.Null | Criterion.NotNull;
            // A non-empty LookupKind takes precedence over FieldType, so a string field with a
            // lookup kind gets the lookup set, not the text set.
            if (!string.IsNullOrEmpty(field.LookupKind))
            {
                return Criterion.Equals | Criterion.Different | Criterion.In | Criterion.NotIn | Criterion.Null | Criterion.NotNull;
            }
            switch (field.FieldType)
            {
                case FieldType.String:
                    return Criterion.Equals | Criterion.Different | Criterion.Alike | Criterion.EqualsWithoutCase | Criterion.Contains
                           | Criterion.NotContains | Criterion.Empty | Criterion.NotEmpty;
                case FieldType.Boolean:
                    return Criterion.Equals;
                case FieldType.Lookup:
                case FieldType.ComboBox:
                    return Criterion.Equals | Criterion.Different | Criterion.In | Criterion.NotIn;
                // Every field type not listed above gets the ordering comparisons plus Null and
                // NotNull.
                default:
                    return compare;
            }
        }
    }
}
