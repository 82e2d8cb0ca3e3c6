/*
 * Manages the hosted users of a domain, which are split between two stores: the PO.HostedUser
 * table holds the id, domain, type, profile and directory link, while name, email, login and
 * password live in the user directory reached through UserDirectoryManager.DirectoryService. Each
 * method opens a PODataAccessSession bound to its BusinessResult, merges every database and
 * directory outcome into that result and checks IsSuccess before each further step. Complete is
 * called only when every step succeeded. Reads fill the directory fields onto the loaded rows, and
 * writes call the directory before or after the table depending on what the later step needs.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Porc.Core.Administration 
{
    internal static class HostedUserDal
    {
        #region Public methods

        /// <summary>
        /// Charger les utilisateurs
        /// </summary>
        /// <returns>Liste des utilisateurs</returns>
        internal static BusinessResult<List<HostedUser>> LoadHostedUsers(int domainId)
        {
            // The result is handed to the session and to every directory call, so one failure
            // anywhere turns IsSuccess false and skips all later steps.
            BusinessResult<List<HostedUser>> result = new BusinessResult<List<HostedUser>>();
            List<HostedUser> hostedUsers = new List<HostedUser>();
           
            // The session receives the result, which is why IsSuccess is tested right after it is
            // opened.
            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand dcmd = dataSession.CreateSqlCommand(@" 
                        SELECT Id, DomainId, Type, ProfileId, UserDirectoryId 
                        FROM PO.HostedUser
                        WHERE DomainId = @domainId "))
                    {
                        dcmd.SetParam("domainId", domainId);

                        using (DataAccessReaderResult dataReader = dcmd.ExecuteReader())
                        {
                            // Checked again because running the reader can itself record a failure
                            // in the result.
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    hostedUsers.Add(CreateEntity(dataReader));
                                }
                            }
                        }
                    }
                }

                // Récupérer les informations de l'utilisateur
                if (result.IsSuccess)
                {
                    // Each row costs one directory call, so a domain with 50 users makes 50
                    // GetUser calls inside the open session.
                    foreach (var user in hostedUsers)
                    {
                        BusinessResult resultOperation;
                        User userDirectory = UserDirectoryManager.DirectoryService.GetUser(user.UserDirectoryId, out resultOperation);
                        result.Merge(resultOperation);

                        if (!result.IsSuccess)
                        {
                            // Stops at the first directory failure; the users already filled in
                            // are discarded further down.
                            break;
                        }

                        // Only these four fields come from the directory; the table supplies the
                        // rest through CreateEntity.
                        user.LastName = userDirectory.LastName;
                        user.FirstName = userDirectory.FirstName;
                        user.Email = userDirectory.Email;
                        user.Login = userDirectory.Login;
                    }
                }

                if (result.IsSuccess)
                {
                    // Reached only when the query and every directory lookup succeeded.
                    dataSession.Complete();
                }
            }

            // Trier le résultat sur le nom de l'utilisateur
            if (result.IsSuccess)
            {
                // Sorting runs after the session is closed and uses LastName as filled from the
                // directory; OrderBy is stable and puts null names first, so "Martin", null,
                // "Bernard" becomes null, "Bernard", "Martin".
                hostedUsers = hostedUsers.OrderBy(item => item.LastName).ToList();
            }

            // Supprimer la liste en cas d'erreur
            if (!result.IsSuccess)
            {
                // On failure the caller gets an empty list, never a partial one, so an empty list
                // with IsSuccess true means the domain has no hosted users.
                hostedUsers.Clear();
            } 

            // Retourner le résultat
            result.Value = hostedUsers;

            return result;
        }

        /// <summary>
        /// Charger un utilisateur
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <returns>Entité de base de l'utilisateur</returns>
        internal static BusinessResult<HostedUser> LoadHostedUser(int domainId, Guid userId)
        {
            // The user stays null when no row matches, so a successful result with a null Value
            // means not found rather than an error.
            BusinessResult<HostedUser> result = new BusinessResult<HostedUser>();
            HostedUser hostedUser = null;

            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand dcmd = dataSession.CreateSqlCommand(@"
                        SELECT Id, DomainId, Type, ProfileId, UserDirectoryId 
                        FROM PO.HostedUser
                        WHERE DomainId = @domainId
                            AND Id = @userId "))
                    {
                        dcmd.SetParam("domainId", domainId);
                        dcmd.SetParam("userId", userId);

                        using (DataAccessReaderResult dataReader = dcmd.ExecuteReader())
                        {
                            // Only the first row is read; the lookup matches on both the domain
                            // and the id, so an id from another domain is treated as not found.
                            if (result.IsSuccess && dataReader.Read())
                            {
                                hostedUser = CreateEntity(dataReader);
                            }
                        }
                    }
                }

                // Récupérer les informations de l'utilisateur
                if (result.IsSuccess && hostedUser != null)
                {
                    BusinessResult resultOperation;
                    User userDirectory = UserDirectoryManager.DirectoryService.GetUser(hostedUser.UserDirectoryId, out resultOperation);
                    result.Merge(resultOperation);
                    
                    if (result.IsSuccess)
                    {
                        hostedUser.LastName = userDirectory.LastName;
                        hostedUser.FirstName = userDirectory.FirstName;
                        hostedUser.Email = userDirectory.Email;
                        hostedUser.Login = userDirectory.Login;
                    }
                }

                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            // Supprimer l'utilisateur si erreur
            if (!result.IsSuccess)
            {
                // Clearing the user on failure means a caller never receives a half-filled entity.
                hostedUser = null;
            }

            // Retourner le résultat
            result.Value = hostedUser;

            return result;
        }

        /// <summary>
        /// Works like LoadHostedUser but matches the directory link instead of the hosted id; if
        /// several rows in the domain share that directory id, only the first one read is returned.
        /// </summary>
        internal static BusinessResult<HostedUser> LoadHostedUserByUserDirectoryId(int domainId, Guid userDirectoryId)
        {
            BusinessResult<HostedUser> result = new BusinessResult<HostedUser>();
            HostedUser hostedUser = null;

            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand dcmd = dataSession.CreateSqlCommand(@"
                        SELECT Id, DomainId, Type, ProfileId, UserDirectoryId 
                        FROM PO.HostedUser
                        WHERE DomainId = @domainId
                            AND UserDirectoryId = @userDirectoryId "))
                    {
                        dcmd.SetParam("domainId", domainId);
                        dcmd.SetParam("userDirectoryId", userDirectoryId);

                        using (DataAccessReaderResult dataReader = dcmd.ExecuteReader())
                        {
                            if (result.IsSuccess && dataReader.Read())
                            {
                                hostedUser = CreateEntity(dataReader);
                            }
                        }
                    }
                }

                // Récupérer les informations de l'utilisateur
                if (result.IsSuccess && hostedUser != null)
                {
                    BusinessResult resultOperation;
                    User userDirectory = UserDirectoryManager.DirectoryService.GetUser(hostedUser.UserDirectoryId, out resultOperation);
                    result.Merge(resultOperation);

                    if (result.IsSuccess)
                    {
                        hostedUser.LastName = userDirectory.LastName;
                        hostedUser.FirstName = userDirectory.FirstName;
                        hostedUser.Email = userDirectory.Email;
                        hostedUser.Login = userDirectory.Login;
                    }
                }

                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            // Supprimer l'utilisateur si erreur
            if (!result.IsSuccess)
            {
                hostedUser = null;
            }

            // Retourner le résultat
            result.Value = hostedUser;

            return result;
        }
        
        /// <summary>
        /// Ajouter un utilisateur
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="user">Entité de base de l'utilisateur a modifier</param>
        internal static BusinessResult<Guid> AddUser(int domainId, string clientId, HostedUser user)
        {
            // Writes to the directory first, then to the table, and returns the caller-supplied
            // user.Id on success or Guid.Empty on any failure.
            BusinessResult<Guid> result = new BusinessResult<Guid>();

            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // Ajouter l'utilisateur dans l'annuaire
                if (result.IsSuccess)
                {
                    BusinessResult operationResult1;
                    // The caller must already have set user.UserDirectoryId and user.Id; this
                    // method generates neither, and NewPassword becomes the initial directory
                    // password.
                    User userDirectory = new User()
                    {
                        Id = user.UserDirectoryId,
                        ClientId = clientId,
                        Domain = new DomainDescription() { Id = domainId },
                        FirstName = user.FirstName,
                        LastName = user.LastName,
                        Email = user.Email,
                        Login = user.Login,
                        Password = user.NewPassword,
                        IsRoot = false
                    };
                    // The directory entry is created before the table row, so the insert below
                    // runs only if the directory accepted the user.
                    UserDirectoryManager.DirectoryService.CreateUser(userDirectory, out operationResult1);
                    result.Merge(operationResult1);
                }

                if (result.IsSuccess)
                {
                    using (DataAccessCommand dcmd = dataSession.CreateSqlCommand(@"
                        INSERT INTO PO.HostedUser(Id, DomainId, Type, ProfileId, UserDirectoryId)
                        VALUES (@id, @domainId, @type, @profileId, @userDirectoryId) "))
                    {
                        dcmd.SetParam("id", user.Id);
                        dcmd.SetParam("domainId", domainId);
                        // HostedUserType and IntegratedProfileId are the same values CreateEntity
                        // reads back from the Type and ProfileId columns.
                        dcmd.SetParam("type", user.HostedUserType);
                        dcmd.SetParam("profileId", user.IntegratedProfileId);
                        dcmd.SetParam("userDirectoryId", user.UserDirectoryId);

                        dcmd.ExecuteNonQuery();
                    }
                }

                // Valider session d'accès aux données
                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            // Retourner l'identifiant de l'utilisateur ajouté
            result.Value = result.IsSuccess ? user.Id : Guid.Empty;

            return result;
        }
                
        /// <summary>
        /// Modifier un utilisateur
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="user">Entité de l'utilisateur a modifier</param>
        internal static BusinessResult UpdateUser(int domainId, string clientId, HostedUser user)
        {
            // Runs three steps in order: update the directory entry, reset the password when one
            // was supplied, then update the table row matched by domain and id.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // Modifier l'utilisateur dans l'annuaire
                BusinessResult operationResult1;
                User userDirectory = new User()
                {
                    Id = user.UserDirectoryId,
                    ClientId = clientId,
                    Domain = new DomainDescription(domainId),
                    FirstName = user.FirstName,
                    LastName = user.LastName,
                    Email = user.Email,
                    Login = user.Login,
                    Password = user.NewPassword,
                    IsRoot = false
                };
                // This directory update is issued without first testing the result the session was
                // given.
                UserDirectoryManager.DirectoryService.UpdateUser(userDirectory, out operationResult1);
                result.Merge(operationResult1);

                // Réinitialiser le mot de passe sur demande
                if (result.IsSuccess && userDirectory.Password != null)
                {
                    // operationResult1 is reused as the out variable, and each outcome is merged
                    // right after its call so no outcome is lost.
                    UserDirectoryManager.DirectoryService.ResetPassword(userDirectory.Id, userDirectory.Password, out operationResult1);
                    result.Merge(operationResult1);
                }

                if (result.IsSuccess)
                {
                    using (DataAccessCommand dcmd = dataSession.CreateSqlCommand(@"
                        UPDATE PO.HostedUser
                        SET Type = @type,
                            ProfileId = @profileId,
                            UserDirectoryId = @userDirectoryId
                        WHERE DomainId = @domainId 
                            AND Id = @userId "))
                    {
                        dcmd.SetParam("userId", user.Id);
                        dcmd.SetParam("domainId", domainId);
                        dcmd.SetParam("type", user.HostedUserType);
                        dcmd.SetParam("profileId", user.IntegratedProfileId);
                        dcmd.SetParam("userDirectoryId", user.UserDirectoryId);

                        dcmd.ExecuteNonQuery();
                    }
                }

                // Valider session d'accès aux données
                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprimer des utilisateurs
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="deleteInDirectory">Suppression dans l'annuaire</param>
        /// <param name="ids">Liste des identifiant des utilisateurs</param>
        internal static BusinessResult<List<Guid>> DeleteUsers(int domainId, bool deleteInDirectory, List<Guid> ids)
        {
            // Value starts as an empty list so a caller always gets a non-null list, and nothing
            // in this method adds to it.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };
           
            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                if (deleteInDirectory)
                {
                    // Supprimer les utilisateurs de l'annuaire
                    foreach (Guid id in ids)
                    {
                        BusinessResult<HostedUser> hostedUserRes = HostedUserDal.LoadHostedUser(domainId, id);
                        result.Merge(hostedUserRes);

                        // Ids with no row in this domain load as null and are skipped without an
                        // error.
                        if (result.IsSuccess && hostedUserRes.Value != null)
                        {
                            BusinessResult operationResult1 = new BusinessResult();
                            UserDirectoryManager.DirectoryService.DeleteUser(hostedUserRes.Value.UserDirectoryId, out operationResult1);
                            result.Merge(operationResult1);
                        }

                        // The first failed load or directory deletion ends the loop, and the table
                        // delete below is then skipped.
                        if (!result.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // All ids go in one statement through a table-valued parameter; the join on
                    // both Id and DomainId limits the delete to this domain, and an empty id list
                    // deletes nothing.
                    using (DataAccessCommand dcmd = dataSession.CreateSqlCommand(@"
                        DELETE hu
                        FROM PO.HostedUser hu
                            INNER JOIN @tableIds t ON hu.Id = t.Id AND hu.DomainId = t.DomainId "))
                    {
                        // CreateTableIdSqlParameter is given the domain and the ids, matching the
                        // t.Id and t.DomainId columns the join reads.
                        dcmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));
                                        
                        dcmd.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return result;
        }

        #endregion

        #region Methodes privees

        /// <summary>
        /// Créer un utilisateur hébergé à partir du curseur de base de donnée
        /// </summary>
        private static HostedUser CreateEntity(DataAccessReaderResult dataReader)
        {
            // The column names must match those in the SELECT statements above; Type is stored as
            // an int and converted to HostedUserType, and ProfileId may be null.
            return new HostedUser()
            {
                Id = dataReader.GetGuidValue("Id"),
                HostedUserType = EnumHelper.GetValueOfEnum<HostedUserType>(dataReader.GetValue<int>("Type")),
                IntegratedProfileId = dataReader.GetNullableValue<Guid>("ProfileId"),
                UserDirectoryId = dataReader.GetGuidValue("UserDirectoryId")
            };
        }

        /// <summary>
        /// Answers whether any hosted user in the domain is linked to the given directory user;
        /// Value starts false, so a failed query also reads as false.
        /// </summary>
        internal static BusinessResult<bool> ExistHostedUserByUserDirectoryId(int domainId, Guid userDirectoryId)
        {
            BusinessResult<bool> result = new BusinessResult<bool>() { Value = false };

            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand dcmd = dataSession.CreateSqlCommand(@"
                        SELECT TOP(1) 1
                        FROM PO.HostedUser
                        WHERE DomainId = @domainId 
                            AND UserDirectoryId = @userDirectoryId "))
                    {
                        dcmd.SetParam("domainId", domainId);
                        dcmd.SetParam("userDirectoryId", userDirectoryId);

                        DataAccessScalarResult dataResult = dcmd.ExecuteScalar();
                        result.Value = (dataResult.CommandResult != null);
                    }
                }
                // Complete is called here whether or not the query succeeded.
                dataSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Removes hosted users by their directory link, then optionally their directory entries;
        /// the order of the three steps matters because of the existence check.
        /// </summary>
        internal static BusinessResult<List<Guid>> DeleteHostedUsersByUserDirectoryId(int domainId, bool deleteInDirectory, List<Guid> userDirectoryIds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            List<Guid> deletedHostedUsers = new List<Guid>();
            List<Guid> domainUserDirectoryIds = new List<Guid>();
            
            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // Retenir les utilisateurs de l'annuaire rattachés au domaine
                if (result.IsSuccess && deleteInDirectory)
                {
                    // Existence is checked before the table delete because afterwards every link
                    // would read as absent; only directory ids that had a hosted user in this
                    // domain are kept for directory deletion.
                    foreach (Guid userDirectoryId in userDirectoryIds)
                    {
                        BusinessResult<bool> existResult = HostedUserDal.ExistHostedUserByUserDirectoryId(domainId, userDirectoryId);
                        result.Merge(existResult);

                        if (!result.IsSuccess)
                        {
                            break;
                        }

                        if (existResult.Value)
                        {
                            // Directory ids with no hosted user in this domain are left in the
                            // directory, so this call cannot remove directory users that belong
                            // elsewhere.
                            domainUserDirectoryIds.Add(userDirectoryId);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    using (DataAccessCommand dcmd = dataSession.CreateSqlCommand(@"
                        DELETE hu
                        FROM PO.HostedUser hu
                            INNER JOIN @tableIds t ON hu.UserDirectoryId = t.Id AND hu.DomainId = t.DomainId "))
                    {
                        dcmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, userDirectoryIds, "tableIds"));
                                        
                        dcmd.ExecuteNonQuery();
                    }
                }

                // Supprimeer les utilisateurs de l'annuaire
                if (result.IsSuccess && deleteInDirectory)
                {
                    // The directory entries are removed after the table rows, and the loop stops
                    // at the first failure.
                    foreach (Guid userDirectoryId in domainUserDirectoryIds)
                    {
                        BusinessResult operationResult1 = new BusinessResult();
                        UserDirectoryManager.DirectoryService.DeleteUser(userDirectoryId, out operationResult1);
                        result.Merge(operationResult1);

                        if (!result.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            // The value returned here is the deletedHostedUsers list created at the start of the
            // method.
            result.Value = deletedHostedUsers;
            return result;
        }
        #endregion
    }
}
