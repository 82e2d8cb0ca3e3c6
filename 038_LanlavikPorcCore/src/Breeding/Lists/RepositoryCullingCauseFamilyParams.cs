using System;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Parameters of the lookup of a repository's culling cause families.
    /// </summary>
    public class RepositoryCullingCauseFamilyParams
    {
        public Guid RepositoryId { get; set; }
    }
}
