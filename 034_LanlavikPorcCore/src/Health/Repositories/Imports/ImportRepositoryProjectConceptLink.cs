/*
 * Links an imported reference concept's Guid to a project string id, with separate import and
 * export default flags.
 */
namespace Lanlavik.Porc.Core.Health.Repositories.Imports
{
    public class ImportRepositoryProjectConceptLink
    {
        public System.Guid RepositoryConceptId { get; set; }

        public string ProjectConceptId { get; set; }

        public bool IsImportDefault { get; set; }

        public bool IsExportDefault { get; set; }
    }
}
