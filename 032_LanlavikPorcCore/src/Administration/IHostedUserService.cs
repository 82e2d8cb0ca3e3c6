using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Service relatif aux utilisateurs rattachés.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IHostedUserService : IServiceBase
    {
        /// <summary>
        /// Charge les utilisateurs rattachés d'un centre de travail.
        /// </summary>
        /// <returns>Le résultat de l'opération contenant les utilisateurs rattachés chargés</returns>
        [OperationContract]
        BusinessResult<List<HostedUser>> LoadHostedUsers();

        /// <summary>
        /// Charge un utilisateur rattaché à partir de son identifiant.
        /// </summary>
        /// <param name="userId">L'identifiant de l'utilisateur rattaché à charger</param>
        /// <returns>Le résultat de l'opération contenant l'utilisateur rattaché chargé s'il existe. Null sinon.</returns>
        [OperationContract]
        BusinessResult<HostedUser> LoadHostedUser(Guid userId);

        /// <summary>
        /// Charge un utilisateur rattaché à partir de l'identifiant de l'utilisateur de base référencé.
        /// </summary>
        /// <param name="userDirectoryId">L'identifiant de l'utilisateur de base référencé</param>
        /// <returns>Le résultat de l'opération contenant l'utilisateur rattaché chargé s'il existe. Null sinon.</returns>
        [OperationContract]
        BusinessResult<HostedUser> LoadHostedUserByUserDirectoryId(Guid userDirectoryId);

        /// <summary>
        /// Ajoute un utilisateur rattaché.
        /// </summary>
        /// <param name="user">L'utilisateur  rattaché à ajouter</param>
        /// <returns>Le résultat de l'opération contenant l'identifiant de l'utilisateur rattaché ajouté</returns>
        [OperationContract]
        BusinessResult<Guid> AddHostedUser(HostedUser user);

        /// <summary>
        /// Met à jour un utilisateur rattaché.
        /// </summary>
        /// <param name="user">L'utilisateur  rattaché à mettre à jour</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult UpdateHostedUser(HostedUser user);

        /// <summary>
        /// Supprime des utilisateurs rattachés.
        /// </summary>
        /// <param name="ids">Les ids des utilisateurs rattachés à supprimer</param>
        /// <returns>Le résultat de l'opération contenant les ids des utilisateurs rattachés n'ayant pas été supprimés</returns>
        [OperationContract]
        BusinessResult<List<Guid>> DeleteHostedUsers(List<Guid> ids);

        /// <summary>
        /// Vérifier pour un UserDirectory, s’il a déjà un user.
        /// </summary>
        /// <param name="userDirectoryId">L'id de l'utilisateur</param>
        /// <returns>Vrai s'il exist un user avec UserDirectoryId fourni</returns>
        [OperationContract]
        BusinessResult<bool> ExistHostedUserByUserDirectoryId(Guid userDirectoryId);

        /// <summary>
        /// Supprime des utilisateurs rattachés par UserDirectoryId.
        /// </summary>
        /// <param name="userDirectoryids">Les ids des utilisateurs dans la base utilisateur </param>
        /// <returns>Le résultat de l'opération contenant les ids des utilisateurs rattachés n'ayant pas été supprimés</returns>
        [OperationContract]
        BusinessResult<List<Guid>> DeleteHostedUsersByUserDirectoryId(List<Guid> userDirectoryids);
    }
}
