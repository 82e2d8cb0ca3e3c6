using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
    /// <summary>
    /// Service relatif aux imports de délivrance directe.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IImportDeliveryService : IServiceBase
    {

        /// <summary>
        /// Importe les reproducteurs de la délivrance direct et retourne le rapport d'import.
        /// </summary>
        /// <param name="specificationId">L'Id de la spec</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="reportEditorId">Id de l'éditeur de rapport</param>
        /// <param name="deliveryBreeders">Liste des reproducteurs pour délivrance direct</param>
        /// <param name="today">Aujourd'hui</param>
        /// <returns>BusinessResult</returns>
        [OperationContract]
        BusinessResult<ImportDeliveryReport> ImportDeliveryBreeder(int specificationId, System.Guid farmId, int? reportEditorId, List<ImportDeliveryBreeder> deliveryBreeders, DateTime today);

        

        /// <summary>
        /// Charger l'importation de la délivrance direct
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <returns>ImportDeliveryFile</returns>
        [OperationContract]     
        BusinessResult<ImportDeliveryFile> LoadImportDeliveryFile(System.Guid productionUnitId);

        /// <summary>
        /// Enregistrer l'importation de la délivrance direct
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="importDeliveryFile">Données de l'import de délivrance direct</param>
        [OperationContract(IsOneWay = true)]
        void SaveImportDeliveryFile(System.Guid productionUnitId, ImportDeliveryFile importDeliveryFile);
    }
}
