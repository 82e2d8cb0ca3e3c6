/*
 * Imported health reason family reference entry: Key-marked Guid id, code and name resource id.
 */
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Repositories.Imports
{
    public class ImportRepositoryHealthReasonFamily
    {
        [Key]
        public System.Guid Id { get; set; }

        public string Code { get; set; }

        public string NameResourceId { get; set; }
    }
}
