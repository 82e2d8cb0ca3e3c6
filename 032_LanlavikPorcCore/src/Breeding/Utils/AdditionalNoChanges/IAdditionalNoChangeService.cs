using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges
{
    /// <summary>
    /// Service concernant les changements de n° locaux.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IAdditionalNoChangeService : IServiceBase
    {
        /// <summary>
        /// Mettre à jour le n° local d'une truie.
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="breederId">Identifiant du reproducteur dont le n° local est mis à jour.</param>
        /// <param name="additionalNoTarget">Nouveau n° local cible.</param>
        [OperationContract]
        BusinessResult UpdateBreederAdditionalNo(Guid farmId, Guid productionUnitId, Guid breederId, string additionalNoTarget);
    }
}
