/*
 * Imported therapeutic class reference entry: Key-marked Guid id, code and name resource id.
 */
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Repositories.Imports
{
    public class ImportRepositoryTherapeuticClass
    {
        [Key]
        public System.Guid Id { get; set; }

        public string Code { get; set; }

        public string NameResourceId { get; set; }
    }
}
