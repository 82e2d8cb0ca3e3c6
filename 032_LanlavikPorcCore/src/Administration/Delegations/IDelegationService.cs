using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Administration.Delegations
{
    /// <summary>
    /// Service relatif aux délégations.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IDelegationService : IServiceBase
    {
        /// <summary>
        /// Charge une Délégation pour un site donné
        /// </summary>
        /// <param name="farmGroupId">Id du site pour lequel on souhaite récupérer la Délégation</param>
        /// <returns>Le résultat de l'opération contenant la délégation s'il a été trouvé</returns>
        [OperationContract]
        BusinessResult<Delegation> LoadDelegation(Guid farmGroupId);

        /// <summary>
        /// Met à jour la délégation: supprime puis ajoute les items (unités de production)
        /// </summary>
        /// <param name="delegation">La délégation et ses Unitex de production associées</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult UpdateDelegation(System.Guid farmGroupId, Delegation delegation);

        /// <summary> 
        /// Met à jour les items de la délégation passée en paramètre (le define est mis à jour pour toutes les unités de production présentes dans la délégation)
        /// </summary>
        /// <param name="productionUnitIds">liste des Unités de Productions dont on souhaite mettre à jour la délégation</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult UpdateDelegationItems(System.Guid farmGroupId, List<Guid> productionUnitIds, bool active);

        /// <summary>
        /// Ajoute une délégation pour le site passé en paramètre
        /// </summary>
        /// <param name="farmGroupId">Le site pour lequel on souhaite ajouter la délégation</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult AddDelegation(System.Guid farmGroupId);

        /// <summary>
        /// Ajoute un unité de production dans la délégtion.
        /// </summary>
        /// <param name="farmGroupId">Le site de l'unité de production</param>
        /// <param name="productionUnitId">L'unité de production</param> 
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult AddDelegationItem(Guid farmGroupId, Guid productionUnitId);

        /// <summary>
        /// Supprime la délégation d'un site ainsi que ses unités de production associées
        /// </summary>
        /// <param name="farmGroupId">Id du site de la délégation</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult DeleteDelegation(Guid farmGroupId);

        /// <summary>
        /// Supprime une unité de production dans les délégations
        /// </summary>
        /// <param name="productionUnitIds">Liste des unités de productions a supprimées</param> 
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult DeleteDelegationItems(List<Guid> productionUnitIds);

        /// <summary>
        /// Charge les délégations pour le chargement du portefeuille  
        /// </summary>
        /// <param name="farmGroupId">Id du centre de travail. Null si mode mono-site</param>
        /// <returns>Le résultat de l'opération contenant la liste des DelegationItem</returns>
        [OperationContract]
        BusinessResult<List<DelegationItem>> LoadPortFolioDelegation(Guid? farmGroupId);
    }
}
