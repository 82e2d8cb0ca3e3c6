using System;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Parameters of the lookup of a collective repository's breeds.
    /// </summary>
    public class CollectiveRepositoryBreedsParams
    {
        public Guid RepositoryId { get; set; }
    }
}
