using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding
{
    /// <summary>
    /// Service relatif aux reproducteurs.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBreederService : IServiceBase
    {

        /// <summary>
        /// Charge les pères pour une ferme et un additionalNo donnés
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="additionalNo">Numéro du père</param>
        /// <param name="nb">Nombre de pères à charger</param>
        /// <returns>Liste des pères trouvés</returns>
        [OperationContract]
        BusinessResult<List<FatherBreeder>> LoadFathers(System.Guid farmId, string additionalNo, int nb);

        /// <summary>
        /// Charge les mères pour une ferme et un additionalNo donnés
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="additionalNo">Numéro de la mère</param>
        /// <param name="nb">Nombre de mères à charger</param>
        /// <returns>Liste des mères trouvée</returns>
        [OperationContract]
        BusinessResult<List<MotherBreeder>> LoadMothers(System.Guid farmId, string additionalNo, int nb);
    
        /// <summary>
        /// Vérifie si un VerratIA ou une truie est bien kept, en l'absence d'événement hors cycle normal,
        /// sur la ferme en cours d'utilisation
        /// </summary>
        /// <returns>BreederPresentResult</returns>
        [OperationContract]
        BusinessResult<BreederPresentResult> CheckPresentFarmOrBoarAI(System.Guid farmId, string additionalNo);

        /// <summary>
        /// Met à jour la valeur proposée en réforme par l'utilisateur 
        /// </summary>
        /// <param name="breederIds">Ids des truies</param>
        /// <param name="isToCull">Indique si la truies est à réformée</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult SetToCull(List<Guid> breederIds, bool isToCull);

        /// <summary>
        /// Connaitre le nombre de truies en volume enregistré pour l'unité de production
        /// </summary>
        /// <returns>Le nombre</returns>
        [OperationContract]
        BusinessResult<int> GetVolumeSowsNumber();

        /// <summary>
        /// Vérifie si le numero de reproducteur est déjà utilisé par un autre reproducteur.
        /// </summary>
        /// <param name="productionUnitId">L'id de l'unité de production</param>
        /// <param name="breederId">L'id du reproducteur</param>
        /// <param name="registerNo">Le numero du(x) registre(s)</param> 
        /// <returns>L'id du reproducteur si le numero de reproduction existe sinon null</returns>        
        [OperationContract]
        BusinessResult<RegisterNoUse> ExistRegisterNo(System.Guid productionUnitId, System.Guid breederId, string registerNo);

        /// <summary>
        /// Charge une liste de reproducteurs à partir de leur sexe pour une ferme
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="sex">Sexe des reproducteurs à charger</param>
        /// <returns>La liste des reproducteurs trouvée</returns>
        [OperationContract]
        BusinessResult<List<Breeder>> LoadBreeders(System.Guid farmId, Sex sex);

        /// <summary>
        /// Charger un reproducteur à partir de son registerNo. typiquement pour l’importation générique.
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="registerNo">Le registerNo du reproducteur à charger</param>
        /// <returns>Breeder</returns>
        [OperationContract]
        BusinessResult<Breeder> LoadBreederRegisterNo(System.Guid productionUnitId, string registerNo);

        /// <summary>
        /// Charger un reproducteur à partir de son numéro
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="additionalNo">Le numéro du reproducteur à charger</param>
        /// <returns>Breeder</returns>
        [OperationContract]
        BusinessResult<Breeder> LoadBreeder(System.Guid farmId, string additionalNo);
       
        /// <summary>
        /// Charge un reproducteur à partir de son id
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="breederId">Id du reproducteur</param>
        /// <returns>BreederProductionUnit</returns>
        [OperationContract]
        BusinessResult<ProductionUnitBreeder> LoadProductionUnitBreeder(System.Guid productionUnitId, System.Guid breederId);

        /// <summary>
        /// Supprime une liste de reproducteurs
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="breederIds">Liste des ids de reproducteurs à supprimer</param>
        /// <param name="genealogyDelete"></param>
        /// <returns>Liste des ids de reproducteurs qui n'ont pas été supprimés</returns>
        [OperationContract]
        BusinessResult<List<Guid>> DeleteBreeders(System.Guid farmId, List<Guid> breederIds, bool genealogyDelete);


        /// <summary>
        /// Supprime les biens pour les fermes passées en paramètre, en multi-site 
        /// Cette méthode ne fait rien de particulier en volume 
        /// (elle est appellée depuis CommonCore et Lanlavik.Porc.Core.Administration.PortFolioService.DeleteFarmGroups)
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="farmIds">Ids des fermes</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult DeleteBreedersFarms(int domainId, List<System.Guid> farmIds);

        /// <summary>
        /// (BreederResource) Pres Breeder
        /// Vérifier l'état des reproducteurs (Existe + s'il n'est pas réformé)
        /// </summary>
        /// <param name="breederIds">Les Ids des reproducteurs</param>
        /// <returns>Le résultat de l'opération contenant la présence des reproducteurs</returns>
        [OperationContract]
        BusinessResult<List<Guid>> AreParent(List<Guid> breederIds);

        /// <summary>
        /// Met à jour le lieu des truies disponibles
        /// </summary>
        /// <param name="localizationId">Le lieu des truies disponibles</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult SetFreeSowsLocalization(Guid localizationId);
    }
}
