namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Data.AdvancedFilter;

    /// <summary>
    /// Makes and trims the elements of an advanced filter.
    /// </summary>
    public static class AdvancedFilterHelper
    {
        /// <summary>
        /// A new blank filter (no field, no criterion, an empty key list).
        /// </summary>
        public static Filter CreateFilter()
        {
            return new Filter { ValueList = new List<EntityKey>() };
        }

        /// <summary>
        /// A group holding one blank filter.
        /// </summary>
        public static FilterElement GenerateEmptyGroup()
        {
            FilterGroup group = new FilterGroup();
            group.Filters.Add(new FilterElement { Filter = CreateFilter() });
            return new FilterElement { Group = group };
        }

        /// <summary>
        /// The last element joins nothing: its operator is removed.
        /// </summary>
        public static void RemoveUnnecessaryOperators(IList<FilterElement> elements)
        {
            if (elements != null && elements.Count > 0)
            {
                elements[elements.Count - 1].Operator = null;
            }
        }

        /// <summary>
        /// Removes the filters without field or criterion and the groups left empty, at every depth.
        /// </summary>
        public static void CleanFilters(IList<FilterElement> elements)
        {
            if (elements == null)
            {
                return;
            }
            for (int index = elements.Count - 1; index >= 0; index--)
            {
                FilterElement element = elements[index];
                bool keep;
                if (element.Group != null)
                {
                    CleanFilters(element.Group.Filters);
                    keep = element.Group.Filters != null && element.Group.Filters.Count > 0;
                }
                else
                {
                    keep = element.Filter != null && !string.IsNullOrEmpty(element.Filter.FilterFieldId)
                        && element.Filter.Criterion.HasValue && element.Filter.Criterion != Criterion.None;
                }
                if (!keep)
                {
                    elements.RemoveAt(index);
                }
            }
            RemoveUnnecessaryOperators(elements);
        }

        /// <summary>
        /// True unless the criterion is Empty or NotEmpty (the criteria that take no value).
        /// </summary>
        public static bool CriterionIsNotEmptyOrNotEmpty(Criterion? criterion)
        {
            return criterion != Criterion.Empty && criterion != Criterion.NotEmpty;
        }
    }
}
