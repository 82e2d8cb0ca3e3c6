using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Progiciel.Windows.Controls.PostalAddress
{
    /// <summary>
    /// View of the filter of the postal address lookups: the country of the edited address.
    /// </summary>
    public class LocationFilterView : EntityViewBase<LocationFilter>
    {
        /// <summary>
        /// Describes the CountryCodeISO property.
        /// </summary>
        public static readonly EntityValueProperty<LocationFilter, LocationFilterView, string> CountryCodeISOProperty =
            new EntityValueProperty<LocationFilter, LocationFilterView, string>("CountryCodeISO");

        /// <summary>
        /// ISO code of the country of the edited address.
        /// </summary>
        public string CountryCodeISO
        {
            get { return GetValue(CountryCodeISOProperty); }
            set { SetValue(CountryCodeISOProperty, value); }
        }
    }
}
