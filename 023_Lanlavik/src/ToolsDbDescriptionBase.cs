/*
 * Gives short access to the IW schema description through the static Instance property of
 * DataAccessSchemaDescriptionBase.
 */
using Lanlavik.Data.Maintenance;
using Lanlavik.Data.SqlClient;

namespace Lanlavik
{
    internal class ToolsDbDescriptionBase
    {
        public static SchemaIW IW
        {
            get { return DataAccessSchemaDescriptionBase<SchemaIW>.Instance; }
        }
    }
}
