/*
 * Links an imported health unit factor Guid to a short health unit id and an optional short unit
 * factor id, with import and export default flags.
 */
namespace Lanlavik.Porc.Core.Health.Repositories.Imports
{
    public class ImportRepositoryHealthUnitFactorLink
    {
        public System.Guid RepositoryHealthUnitFactorId { get; set; }

        public short HealthUnitId { get; set; }

        public System.Nullable<short> UnitFactorId { get; set; }

        public bool IsImportDefault { get; set; }

        public bool IsExportDefault { get; set; }
    }
}
