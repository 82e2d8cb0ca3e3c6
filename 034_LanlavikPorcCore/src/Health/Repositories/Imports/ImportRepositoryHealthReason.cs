/*
 * Imported health reason reference entry with code, name and comment resource ids and an optional
 * Guid link to a health reason family.
 */
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Repositories.Imports
{
    public class ImportRepositoryHealthReason
    {
        [Key]
        public System.Guid Id { get; set; }

        public string Code { get; set; }

        public string NameResourceId { get; set; }

        public string CommentResourceId { get; set; }

        public System.Nullable<System.Guid> HealthReasonFamilyId { get; set; }
    }
}
