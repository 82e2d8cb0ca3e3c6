using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// Service concernant les Flux Gestation
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IGestationFlowService: IServiceBase
    {
        /// <summary>
        /// Charger le flux d'un élevage
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage</param>
        /// <param name="filter">Filtre flux gestation</param>
        /// <param name="today">Date du jour.</param>
        [OperationContract]
        BusinessResult<GestationFlow> LoadGestationFlow(int specificationId, FilterGestationFlow filter, DateTime today);

        /// <summary>
        /// Charger trois mois de dates et les truies en gestation correspondantes
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage</param>
        /// <param name="filter">Filtre flux gestation</param>
        /// <param name="nbMax">Nombre max de mois retourné</param>
        /// <param name="firstBreederId">Identifiant de la première truie du mois à charger. Null si c'est le premier chargement.</param>
        /// <param name="today">Date du jour.</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, System.Collections.Generic.List<GestationFlowSow>> LoadGestationFlowSows(int specificationId, FilterGestationFlow filter, int nbMax, Guid? firstBreederId, DateTime today);

        /// <summary>
        /// Initialiser le filtre des truies à charger
        /// </summary>
        /// <param name="specificationId">Identifiant du type d'élevage</param>
        /// <param name="preferenceBatchesManagement">Préférences de la gestion des batches.</param>
        /// <param name="filter">Filtre flux gestation</param>
        [OperationContract]
        BusinessResult<FilterGestationFlow> InitFilter(int specificationId, PreferenceBatchesManagement preferenceBatchesManagement, FilterGestationFlow filter);

    }
}
