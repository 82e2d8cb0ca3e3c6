using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions
{
    /// <summary>
    /// Implémentation du service des éleveurs supprimables
    /// </summary>
    public class BreederDeletionService : ServiceBase, IBreederDeletionService
    {
        /// <summary>
        /// Retourne les éleveurs supprimables.
        /// </summary>
        /// <param name="filter">Filtre sur le type d'animal, leur sortie </param>
        /// <param name="nbRecord">Nombre d'éléments par page</param>
        /// <param name="firstBreederId">Page sélectionnée</param>
        /// <param name="today">La date du jour</param>
        /// <returns>Liste des éleveurs supprimables</returns>
        public PaginatedBusinessResult<Guid?, List<BreederDeletion>> LoadBreederDeletion(FilterBreederDeletion filter, int nbRecord, Guid? firstBreederId, DateTime today)
        {
            // The domain comes from the service context, while filter.ProductionUnitId picks the
            // unit that is listed.
            return BreederDeletionDal.LoadBreederDeletion(ServiceContext.Current.DomainId, filter, nbRecord, firstBreederId, today);
        }
    }
}
