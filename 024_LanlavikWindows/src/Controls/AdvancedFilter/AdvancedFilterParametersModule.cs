/*
 * Puts the allowed filter fields into the filter-field data provider, loads clones of the given
 * filters, and starts editing on each item. It exposes the edited Filter entities only once
 * editing has ended.
 */
namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    #region References
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Data.AdvancedFilter;
    using Lanlavik.Windows.Data;
    #endregion

    public class AdvancedFilterParametersModule : UIListModule<Filter, FilterParameterView>
    {
        /// <summary>
        /// Initialisation du module
        /// </summary>
        public void Initialize(IList<Filter> filters, IList<FilterField> allowedFields)
        {
            // CacheEmpty is called on the provider instance before the allowed fields are added to
            // it.
            InstanceFor(FilterFieldBusinessDataProvider.DefaultDescription).CacheEmpty();
            InstanceFor(FilterFieldBusinessDataProvider.DefaultDescription).AddRange(allowedFields);
            if (filters != null)
            {
                List<Filter> clonedList = new List<Filter>();
                // Clones are loaded, so the caller's filters stay unchanged while the dialog edits
                // them; when filters is null nothing is loaded here.
                CloneableManager.DeepCopy(filters, clonedList);
                CurrentEntities.LoadFrom(clonedList);
            }
            // Each loaded item enters edit mode and is marked PartiallyValid before the user has
            // entered any value.
            foreach (var item in CurrentItems)
            {
                item.BeginEdit();
                item.SetEditState(EditState.PartiallyValid);
            }
        }

        public IList<Filter> GetCurrentFilterElements
        {
            get
            {
                List<Filter> filters = null;
                // Throws while editing is in progress, and returns null rather than an empty list
                // when there are no items.
                if (IsEditing) throw new System.InvalidOperationException("Filtre avancé - Méthode appelée alors que le module est encore en Edit. Entity n'est donc pas à jour");
                if (CurrentItems.Count != 0)
                {
                    filters = new List<Filter>();
                    foreach (FilterParameterView item in CurrentItems)
                    {
                        filters.Add(item.Entity);
                    }
                }
                return filters;
            }
        }
    }
}
