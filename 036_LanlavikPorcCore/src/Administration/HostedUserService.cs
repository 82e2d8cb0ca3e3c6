/*
 * Exposes hosted-user administration as a service: each operation forwards to HostedUserDal,
 * taking the domain, and for writes also the client id, from ServiceContext.Current instead of
 * from the caller. The two delete operations always pass true for deleteInDirectory, so through
 * this service a hosted-user deletion also removes the matching directory entry.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Service associé aux administrations principales, utilisateurs hébergés par PORC
    /// </summary>
    public class HostedUserService : Lanlavik.ServiceModel.ServiceBase, IHostedUserService
    {
        /// <summary>
        /// Charger les utilisateurs
        /// </summary>
        public BusinessResult<List<HostedUser>> LoadHostedUsers()
        {
            // The domain comes from the current service context, so a caller can only list users
            // of its own domain.
            return HostedUserDal.LoadHostedUsers(ServiceContext.Current.DomainId);
        }

        /// <summary>
        /// Charger un utilisateur
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        public BusinessResult<HostedUser> LoadHostedUser(Guid userId)
        {
            // A null Value in a successful result means no user with this id exists in the current
            // domain.
            return HostedUserDal.LoadHostedUser(ServiceContext.Current.DomainId, userId);
        }

        /// <summary>
        /// Charger à partir de l'identifiant de l'utilisateur dans l'annuaire
        /// </summary>
        /// <param name="userDirectoryId">Identifiant de l'utilisateur dans l'annuaire</param>
        public BusinessResult<HostedUser> LoadHostedUserByUserDirectoryId(Guid userDirectoryId)
        {
            // Finds the hosted user linked to a given directory entry within the current domain.
            return HostedUserDal.LoadHostedUserByUserDirectoryId(ServiceContext.Current.DomainId, userDirectoryId);
        }    

        /// <summary>
        /// Ajouter un utilisateur
        /// </summary>
        /// <param name="user">Utilisateur a ajouter</param>
        public BusinessResult<Guid> AddHostedUser(HostedUser user)
        {
            // user.Id and user.UserDirectoryId must already be set; the returned id is the one
            // supplied, or Guid.Empty on failure.
            return HostedUserDal.AddUser(ServiceContext.Current.DomainId, ServiceContext.Current.ClientId, user);
        }

        /// <summary>
        /// Modifier un utilisateur
        /// </summary>
        /// <param name="user">Utilisateur a modifier</param>
        public BusinessResult UpdateHostedUser(HostedUser user)
        {
            // A null NewPassword keeps the directory password unchanged.
            return HostedUserDal.UpdateUser(ServiceContext.Current.DomainId, 
                ServiceContext.Current.ClientId, user);
        }

        /// <summary>
        /// Supprimer des utilisateurs
        /// </summary>
        /// <param name="ids">Liste des identifiant des utilisateurs</param>
        public BusinessResult<List<Guid>> DeleteHostedUsers(List<Guid> ids)
        {
            // Each id is loaded and its directory entry deleted before the rows are removed;
            // unknown ids are skipped.
            return HostedUserDal.DeleteUsers(ServiceContext.Current.DomainId, true, ids);
        }

        /// <summary>
        ///  Vérifier si existe un utilisateur hébergé associé à l'utilisateur de l'annuaire
        /// </summary>
        public BusinessResult<bool> ExistHostedUserByUserDirectoryId(Guid userDirectoryId)
        {
            // Lets callers check whether a directory user is linked to a hosted user in the
            // current domain before they remove it.
            return HostedUserDal.ExistHostedUserByUserDirectoryId(ServiceContext.Current.DomainId, userDirectoryId);
        }

        /// <summary>
        /// Supprimer un utilisateur hébergé à partir de l'identifiant de l'utilisateur de l'annuaire
        /// </summary>
        /// <param name="userDirectoryids">Liste des identifiants des utilisateur de l'annuaire</param>
        public BusinessResult<List<Guid>> DeleteHostedUsersByUserDirectoryId(List<Guid> userDirectoryids)
        {
            // Only directory users that had a hosted user in the current domain are deleted from
            // the directory.
            return HostedUserDal.DeleteHostedUsersByUserDirectoryId(ServiceContext.Current.DomainId, true, userDirectoryids);
        }
    }
}
