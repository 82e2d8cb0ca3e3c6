using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Service relatif aux bandes.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBatchService : IServiceBase
    {
        /// <summary>
        /// Charge l'évènement de groupe correspondant au calendrier de bande partielle ou complète
        /// </summary>
        /// <param name="specificationId">Id de la spécification</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="batchPart">Partie de la bande</param>
        /// <returns>BatchSchedule</returns>
        [OperationContract]
        BusinessResult<BatchSchedule> LoadBatchSchedule(int specificationId, Guid productionUnitId, BatchPart batchPart);

        /// <summary>
        /// Supprime l'évènement de groupe correspondant au calendrier de bande partielle ou complète
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult DeleteBatchSchedule(Guid productionUnitId);

        /// <summary>
        /// Ajoute, modifie ou supprime l'évènement de groupe correspondant au calendrier de bande partielle ou complète
        /// Réalloue les groupes des évènements si l'intervalle de distribution a changé
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="batchSchedule">Evènement de Groupe correspondant au calendrier de bande</param>
        /// <param name="batchesManagementMode">Mode de gestion des groupes</param>
        /// <param name="coveringFarrowingAverageValue">Valeur de moyenne monte mise-bas</param>
        /// <param name="averageAgeInTheWeaning">Valeur de moyenne de l'âge</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult SaveBatchSchedule(Guid productionUnitId, BatchSchedule batchSchedule, BatchesManagementMode batchesManagementMode, int coveringFarrowingAverageValue, int averageAgeInTheWeaning);

        /// <summary>
        /// Vérifie si le calendrier de bande partielle ou complète est utilisé
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <returns>true si utilisé, false sinon</returns>
        [OperationContract]
        BusinessResult<bool> IsUsedBatchSchedule(Guid productionUnitId);

        /// <summary>
        /// Charge les informations des truies de la bande passée en paramètre
        /// </summary>
        /// <param name="productionUnitId">L'id de l'unité de production</param>
        /// <param name="batchId">L'id de la bande</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult<List<BatchSow>> LoadBatchSow(Guid productionUnitId, Guid batchId);

        /// <summary>
        /// Charge les informations des reproducteurs de la bande passée en paramètre
        /// </summary>
        /// <param name="productionUnitId">L'id de l'unité de production</param>
        /// <param name="batchId">L'id de la bande</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult<List<BatchBreeder>> LoadBatchBreeders(Guid productionUnitId, Guid batchId);

        /// <summary>
        /// Met à jour les évènements d'une bande passée en paramètre par une autre bande
        /// </summary>
        /// <param name="productionUnitId">L'id de l'unité de production</param>
        /// <param name="batchIdSource">L'id de la bande à mettre à jour</param>
        /// <param name="batchIdTarget">L'id de la bande standard à appliquer</param>
        /// <param name="breedingEventIds">Les id des évènements d'élevage de la bande à mettre à jour</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult UpdateBatchBreedingEvent(Guid productionUnitId, Guid batchIdSource, Guid batchIdTarget, List<Guid> breedingEventIds);

        /// <summary>
        /// Permet de réallouer toutes les bandes en fonction des interctions elligibles à la stratégie de gestion des groupes
        /// </summary>        
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult ReallocateAllEvents(int specificationId, Guid productionUnitId);

        /// <summary>
        /// Récupère la date du premier evenement du type T trié par ordre de date descendant
        /// </summary>
        /// <param name="productionUnitId">L'id de l'unité de site</param> 
        /// <param name="kind">Le type des evenements chargé</param>
        /// <returns>resultat de l'opération contenant la date du premier evenement du type T</returns>
        [OperationContract]
        BusinessResult<DateTime?> GetFirstDateOfEventKind(Guid productionUnitId, BreedingEventKind kind);

        /// <summary>
        /// Permet de vérifier que la date d'un événement a été modifié
        /// </summary>
        /// <param name="productionUnitId">L'id de l'unité de site</param> 
        /// <param name="regularInterval">L'intervalle régulier</param> 
        /// <param name="irregularInterval">L'intervalle d'irrégularité</param> 
        /// <param name="batchId">L'id de la bande</param> 
        /// <param name="newEventDate">La nouvelle date</param> 
        /// <returns>sresultat de l'opération</returns>
        [OperationContract]
        BusinessResult<bool> CheckEventDateChanged(Guid productionUnitId, byte? regularInterval, byte? irregularInterval, Guid batchId, DateTime newEventDate);

        /// <summary>
        /// Charge les 5 derniers codes bandes utilisées
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <returns>Liste des ids des 5 dernières bandes utilisées</returns>
        [OperationContract]
        BusinessResult<List<Guid>> LoadLastBatchesUsed(Guid productionUnitId);

        /// <summary>
        /// Charge les statistiques des bandes
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <returns>Un dictionnaire d'objets contenant BatchId et une liste des différents types d'évènements avec nombre d'animaux associés</returns>
        [OperationContract]
        BusinessResult<Dictionary<Guid, BatchStatistics>> LoadBatchStatistics(Guid productionUnitId);
    }
}
