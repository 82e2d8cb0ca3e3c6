using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Service relatifs au PortFolio.    
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPortFolioService : IServiceBase
    {
        /// <summary>
        /// Au niveau de la couche Service, le PortFolios qui est mis à jour est constitué des unités de production avec
        /// droit d'accès en lecture et mise à jour.
        /// Les unités de production sont triées par Référence.
        /// </summary>
        /// <param name="userId">L'identifiant de l'utilisateur</param>
        /// <param name="profileId">L'identifiant du profil</param>
        /// <returns>Le résultat de I'opération contenant le portefeuille de l'utilisateur trouvé</returns>
        [OperationContract]
        BusinessResult<PortFolio> LoadPortFolio(Guid userId, Guid profileId);

        /// <summary>
        /// Charge tous les profils et les portfolios 
        /// </summary>
        /// <param name="poContext">Le contexte courant de l'utilisateur</param>
        /// <returns>Le résultat de I'opération contenant les portefeuilles trouvés</returns>
        [OperationContract]
        BusinessResult<List<PortFolio>> LoadPortFolios(POContext poContext);

        /// <summary>
        /// Récupère la liste des Unités de Production du site (si multi-sites) ou de tous les sites (si mono-site) accessibles à l'utilisateur
        /// </summary>
        /// <param name="farmGroupId">L'id du centre de travail propriétaire des Unités de Production. Null si Isarecol, y compris celles qui ne sont associées à personne</param> 
        /// <returns>Le résultat de l'opération contenant la liste des Identifiants d'Unité de Production associées</returns>
        [OperationContract]
        BusinessResult<List<Guid>> LoadAllAvailableProductionUnitIds(Guid? farmGroupId);

        /// <summary>
        /// Met à jour un portefeuille.
        /// </summary>
        /// <param name="portFolio">Le portefeuille à mettre à jour</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult UpdatePortFolio(PortFolio portFolio);

        /// <summary>
        /// Supprime le(s) portefeuille(s) de la liste des unités de production passée en paramètre.
        /// </summary>
        /// <param name="productionUnitIds">Liste des unités de production dont on souhaite supprimer le portefeuille associé</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult DeleteProductionUnitsPortFolios(List<Guid> productionUnitIds);
    }
}
