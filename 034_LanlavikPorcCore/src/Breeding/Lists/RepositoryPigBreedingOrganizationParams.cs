namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;

    /// <summary>
    /// Paramètres de selection d'une organisation de production du repository
    /// </summary>
    public class RepositoryPigBreedingOrganizationParams
    {

        /// <summary>
        /// Gets or sets Le repository
        /// </summary>
        public Guid RepositoryId { get; set; }
    }
}
