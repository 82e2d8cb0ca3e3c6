/*
 * Describes the database schema named IW and exposes its two table descriptions,
 * MaintenancePlanning and ResourceString, as properties.
 */
using Lanlavik.Maintenance;

namespace Lanlavik
{
    internal sealed class SchemaIW : Lanlavik.Data.SqlClient.DataAccessSchemaDescriptionBase<SchemaIW>
    {
        public override string Name
        {
            get { return "IW"; }
        }

        private MaintenancePlanningDbDescription _maintenancePlanning;
        public MaintenancePlanningDbDescription MaintenancePlanning
        {
            // The backing field goes by reference to GetTableInstance together with this schema,
            // so the call can store the instance it returns.
            get { return this.GetTableInstance(ref _maintenancePlanning, this); }
        }

        private ResourceStringDbDescription _resourceString;
        public ResourceStringDbDescription ResourceString
        {
            get { return this.GetTableInstance(ref _resourceString, this); }
        }
    }
}
