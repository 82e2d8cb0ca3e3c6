using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Lookup of the cities of a location filter (its country, narrowed by the postal code typed), keyed by the city's
    /// name, as the production unit selection filter lists the cities of its units.
    /// </summary>
    public class LookupCityModule : UICustomLookupModule<LookupCityModule, City, string, LocationFilter>
    {
        /// <summary>
        /// The cities of the filter, read through the city provider.
        /// </summary>
        protected override IEnumerable<City> LoadEntities()
        {
            BusinessResult<IEnumerable<City>> result = this.InstanceFor(CityDataProvider.Description).GetEntities(this.Params.Entity);
            this.ThrowBusinessResult(result);
            return result.Value ?? Enumerable.Empty<City>();
        }

        /// <summary>
        /// The first city of the filter with that name, or null.
        /// </summary>
        protected override City KeyToEntity(string key)
        {
            return LoadEntities().FirstOrDefault(city => city.Name == key);
        }

        protected override string EntityToKey(City entity)
        {
            return entity == null ? null : entity.Name;
        }

        protected override string ViewToText(EntityViewBase<City> view)
        {
            return this.InstanceOf(view).Name;
        }
    }
}
