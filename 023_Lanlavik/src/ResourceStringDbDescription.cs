/*
 * Describes the ResourceString database table for the data access layer, with one field
 * description for each of its four columns, each built from its property name and this table as
 * owner.
 */
using Lanlavik.Data.SqlClient;

namespace Lanlavik
{
    internal sealed class ResourceStringDbDescription : DataAccessTableDescriptionBase
    {
        public override string Name
        {
            get { return "ResourceString"; }
        }

        public ResourceStringDbDescription()
        {
            // Using nameof passes each property's own name, so renaming a property also changes
            // the name its field receives.
            Text = new(nameof(Text), this);
            ResourceId = new(nameof(ResourceId), this);
            LanguageId = new(nameof(LanguageId), this);
            CountryId = new(nameof(CountryId), this);
        }

        public DataAccessFieldDescription Text { get; set; }
        public DataAccessFieldDescription ResourceId { get; set; }
        public DataAccessFieldDescription LanguageId { get; set; }
        public DataAccessFieldDescription CountryId { get; set; }
    }
}
