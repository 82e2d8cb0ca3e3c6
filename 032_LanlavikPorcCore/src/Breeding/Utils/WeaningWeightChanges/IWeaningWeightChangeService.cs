using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges
{
    /// <summary>
    /// Service concernant les changements de poids au sevrage ou verrat.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IWeaningWeightChangeService : IServiceBase
    {
        /// <summary>
        /// Mettre à jour le poids de l'évenement sevrage ou inventaire verrat. 
        /// </summary>
        /// <param name="weaningWeightChange">Entité WeaningWeightChange.</param>
        [OperationContract]
        BusinessResult UpdateBreedingWeaningWeight(WeaningWeightChange weaningWeightChange);
    }
}
