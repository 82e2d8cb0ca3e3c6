namespace Lanlavik.Porc.Core.Health.Results.BreederPersistences
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.Progiciel.ServiceModel;

    /// <summary>
    /// Service Lanlavik.Porc.Core.Health
    /// </summary>
    public class BreederPersistenceService : ServiceBase, IBreederPersistenceService
    {
        /// <summary>
        /// Rechercher une liste paginée de BreederPersistences (reproducteurs) répondant aux critères passés en paramètre
        /// </summary>
        /// <param name="filter">Les critères de recherche</param>
        /// <param name="nbRecord">Nombre maximum attendu de résultats</param>
        /// <param name="firstBreederId">Identifiant du premier élément</param>
        /// <param name="today">La date du jour du serveur</param>
        /// <returns>Une liste paginée de Reproducteurs correspondant aux critères</returns>
        public PaginatedBusinessResult<Guid?, List<BreederPersistence>> LoadBreederPersistencePaginated(FilterBreederPersistence filter, Guid? firstBreederId, int nbRecord, DateTime today)
        {
            // The domain comes from the caller's service context, never from the client. Every
            // query is limited to that domain.
            var domainId = ServiceContext.Current.DomainId;
            // The argument order differs from this method's signature: nbRecord comes before
            // firstBreederId.
            return BreederPersistenceDal.LoadBreederPersistencePaginated(domainId, filter, nbRecord, firstBreederId, today);
        }
    }
}
