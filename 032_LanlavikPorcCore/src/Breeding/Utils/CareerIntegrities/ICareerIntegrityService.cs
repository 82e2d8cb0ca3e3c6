using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    /// <summary>
    /// Service concernant l'intégrité de carrière.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ICareerIntegrityService : IServiceBase
    {
        /// <summary>
        /// Incohérences détectées pour les truies
        /// </summary>
        /// <param name="farmIds">Identifiant des exploitations</param>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        [OperationContract]
        BusinessResult CheckInvalidateCareerSow(List<Guid> farmIds, int specificationId);

        /// <summary>
        /// Démarrer la vérification de l'intégrité de carrière des truies.
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        [OperationContract(IsOneWay = true)]
        void CheckInvalidateCareerSowParameter(Guid farmId, int specificationId);

        /// <summary>
        /// Charger les incohérences de carrière des truies.
        /// </summary>
        /// <param name="farmIds">Identifiant des exploitations</param>
        /// <param name="specificationId">Identifiant du type d'élevage.</param>
        /// <param name="firstBreederId">Id du premier animal de la page.</param>
        /// <param name="nbRecord">Nombre max d'enregistrement retournés.</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, List<CareerIntegrityReport>> CheckInvalidateReportCareerSow(List<Guid> farmIds, int specificationId, Guid? firstBreederId, int nbRecord);
    }
}
