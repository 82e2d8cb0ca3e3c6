/*
 * Collects every filter marked ToBeDefined from a nested list of filter elements and shows the
 * parameter dialog for them. On OK it writes the entered values back, matched by filter Id, into
 * the original elements and clears their ToBeDefined flag. The method returns true only when the
 * dialog was shown and confirmed.
 */
namespace Lanlavik.Test.Windows.Controls.AdvancedFilter
{
    #region References
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.Windows.Controls.AdvancedFilter;
    #endregion
    public static class AdvancedFilterParametersHelper
    {
        #region Public
        public static bool TryCompleteFilter(IList<FilterElement> filtersListToComplete, string filterName, IList<FilterField> allowedFields, out IList<FilterElement> completedFilterList)
        {
            bool fieldCompleted = false;
            // The out list is the same instance as the input and is changed in place; it comes
            // back untouched when nothing needs defining or the dialog is not confirmed.
            completedFilterList = filtersListToComplete;
            List<Filter> filters = ExtractFilters(filtersListToComplete);
            if (filters.Count > 0)
            {
                var control = new AdvancedFilterParametersControl(filters, filterName, allowedFields);
                if (control.ShowDialog() == Lanlavik.Windows.DialogResult.OK)
                {
                    // GetFilters returns copies, so the Id is what links each edited copy back to
                    // its original filter.
                    Dictionary<Guid, object> valueFilterIndexer = IndexFilterParameters(control.GetFilters());
                    ApplyParametersOnFilter(completedFilterList, valueFilterIndexer);
                    fieldCompleted = true;
                }
            }
            return fieldCompleted;
        }

        #endregion

        #region Private
        private static Dictionary<Guid, object> IndexFilterParameters(IList<Filter> filters)
        {
            var valueFilterIndexer = new Dictionary<Guid, object>();
            foreach (Filter filter in filters)
            {
                // Value wins when it is set; otherwise ValueList is stored, even if it is null. A
                // repeated Id makes Add throw.
                if (filter.Value != null) valueFilterIndexer.Add(filter.Id, filter.Value);
                else valueFilterIndexer.Add(filter.Id, filter.ValueList);
            }
            return valueFilterIndexer;
        }

        private static void ApplyParametersOnFilter(IList<FilterElement> completedFilterList, Dictionary<Guid, object> dictionary)
        {
            foreach (FilterElement element in completedFilterList)
            {
                if (element.Group != null)
                    ApplyParametersOnFilter(element.Group.Filters, dictionary);

                if (element.Filter != null)
                    if (element.Filter.ToBeDefined)
                    {
                        element.Filter.ToBeDefined = false;
                        // For IN and NOT_IN the stored object is cast with as, so any value that
                        // is not a List<EntityKey> becomes null. A filter Id missing from the
                        // dictionary makes the indexer throw.
                        if (element.Filter.Criterion == Criterion.IN || element.Filter.Criterion == Criterion.NOT_IN)
                            element.Filter.ValueList = dictionary[element.Filter.Id] as List<EntityKey>;
                        else
                            element.Filter.Value = dictionary[element.Filter.Id];
                    }
            }
        }
        /// <summary>
        /// Depth-first, with group contents added before the element's own filter;
        /// ApplyParametersOnFilter walks the elements in the same order.
        /// </summary>
        private static List<Filter> ExtractFilters(IList<FilterElement> filtersListToComplete)
        {
            var extractedList = new List<Filter>();
            foreach (FilterElement element in filtersListToComplete)
            {
                if (element.Group != null)
                    extractedList.AddRange(ExtractFilters(element.Group.Filters));

                if (element.Filter != null)
                    if (element.Filter.ToBeDefined)
                        extractedList.Add(element.Filter);
            }
            return extractedList;
        }
        #endregion
    }
}
