/*
 * Reads and writes the rows of PO.UserProject and keeps each one in step with an account in the
 * user directory reached through UserDirectoryManager.DirectoryService. The load methods read
 * project rows with CreateEntity and then, where asked, fill in the directory details through
 * POUserRule.CompletePOUser. The write methods change the directory account first, then the
 * project row, then the profile rows in PO.UserProfile and the portfolio rows in PO.PortFolio.
 * Every method carries one BusinessResult: each later step runs only while it reports success, and
 * a writing method completes its session only when nothing has failed. The private helpers open
 * their own sessions inside the caller's session and report back through the result they return.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Company;
using Domain = Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    ///  Couche d'accès aux données pour les utilisateurs
    /// </summary>
    internal static class POUserDal
    {
        /// <summary>
        /// Chargement d'un utilisateur.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="userId">Identifiant de l'utilisateur.</param>
        /// <param name="userPart">Parties à charger.</param>
        /// <returns>Les données de l'utilisateur</returns>
        internal static BusinessResult<POUser> LoadUser(int domainId, Guid userId, POUserPart userPart)
        {
            // Value is set only at the end and only on success, so a caller that sees a failure
            // gets the default null rather than a half-loaded user.
            BusinessResult<POUser> result = new BusinessResult<POUser>();

            POUser user = null;
            BusinessResult businessResult = new BusinessResult();

            // The session is built on result, and the checks after each query read that same
            // result, so anything recorded while a statement runs stops the steps that follow.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Id, DomainId, FarmGroupId, IsAdmin, UserDirectoryId 
                        FROM PO.UserProject
                        WHERE DomainId = @domainId 
                            AND Id = @id "))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("id", userId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Rows are read only if nothing has failed so far.
                        if (result.IsSuccess)
                        {
                            // Id is the key being matched here, so at most one row is read. Any
                            // further row would be ignored.
                            if (dataReader.Read())
                            {
                                user = CreateEntity(dataReader);
                            }
                            else
                            {
                                // A missing row makes result fail. On the success path below, user
                                // is therefore never null.
                                result.AddError(BusinessErrorKindsCore.UserUnknown, "Errors.UnknownElement");
                            }
                        }
                    }
                }
                // The directory is only contacted when the caller asks for the UserDirectory part.
                // Otherwise the user keeps only the four columns that CreateEntity maps.
                if (result.IsSuccess && userPart.HasFlag(POUserPart.UserDirectory))
                {
                    // user cannot be null here, because a success result means a row was read. The
                    // directory outcome comes back through the out parameter and is merged right
                    // after.
                    Domain.User userDomain = UserDirectoryManager.DirectoryService.GetUser(user.UserDirectoryId, out businessResult);
                    result.Merge(businessResult);
                    // If the directory lookup succeeds but returns no user, the project data is
                    // kept and returned without the directory fields.
                    if (result.IsSuccess && userDomain != null)
                    {
                        POUserRule.CompletePOUser(user, userDomain);
                    }
                }
                // This is a read-only path, so the session is completed without checking result.
                session.Complete();
            }

            // For example, if the Id is not found, the UserUnknown error is returned and Value
            // stays null.
            if (result.IsSuccess)
            {
                result.Value = user;
            }

            return result;
        }

        /// <summary>
        /// Chargement d'un utilisateur par l'id de l'utilisateur de l'annuaire.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="userDirectoryId">Identifiant de l'utilisateur de l'annuaire.</param>
        /// <returns>Les données de l'utilisateur</returns>
        internal static BusinessResult<POUser> LoadUserByUserDirectoryId(int domainId, Guid userDirectoryId)
        {
            // This follows the same steps as LoadUser but matches on the directory id. It always
            // reads the directory, because it takes no parts flag.
            BusinessResult<POUser> result = new BusinessResult<POUser>();

            POUser user = null;
            BusinessResult businessResult = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Id, DomainId, FarmGroupId, IsAdmin, UserDirectoryId 
                        FROM PO.UserProject
                        WHERE DomainId = @domainId 
                            AND UserDirectoryId = @userDirectoryId "))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("userDirectoryId", userDirectoryId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // The read is skipped if the session has already recorded a failure. An
                        // empty result adds UserUnknown, so user is set whenever the next block
                        // runs.
                        if (result.IsSuccess)
                        {
                            if (dataReader.Read())
                            {
                                user = CreateEntity(dataReader);
                            }
                            else
                            {
                                result.AddError(BusinessErrorKindsCore.UserUnknown, "Errors.UnknownElement");
                            }
                        }
                    }
                }

                // The directory account is always fetched here, so a user found by directory id
                // comes back with its directory fields.
                if (result.IsSuccess)
                {
                    // The id comes from the row just read, not from the argument. Both are equal
                    // by the WHERE clause.
                    Domain.User userDomain = UserDirectoryManager.DirectoryService.GetUser(user.UserDirectoryId, out businessResult);
                    result.Merge(businessResult);
                    if (result.IsSuccess)
                    {
                        // Unlike LoadUser, there is no null check on the directory user at this
                        // step.
                        POUserRule.CompletePOUser(user, userDomain);
                    }
                }

                session.Complete();
            }

            if (result.IsSuccess)
            {
                result.Value = user;
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des utilisateurs.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="farmGroupId">Identifiant du groupement; null si l'application n'est pas en gestion multi-groupement.</param>
        /// <returns>La liste des utilisateurs</returns>
        internal static BusinessResult<List<POUser>> LoadUsers(int domainId, Guid? farmGroupId)
        {
            BusinessResult<List<POUser>> result = new BusinessResult<List<POUser>>();

            List<POUser> users = null;
            BusinessResult businessResult = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // A null farm group matches only rows whose FarmGroupId is NULL. For example, null
                // returns the users with no farm group, while a given Guid returns only the rows
                // holding that Guid, because NULL = @farmGroupId is never true in SQL.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Id, DomainId, FarmGroupId, IsAdmin, UserDirectoryId  
                        FROM PO.UserProject
                        WHERE DomainId = @domainId 
                            AND ((@farmGroupId IS NULL AND FarmGroupId IS NULL)
                                OR FarmGroupId = @farmGroupId) "))
                {
                    command.SetParam("domainId", domainId);
                    // The nullable Guid is passed as it is, and the IS NULL branch of the query
                    // handles the null case.
                    command.SetParam("farmGroupId", farmGroupId);

                    // The list is created before the query runs, so after a read failure it is
                    // empty rather than null.
                    users = new List<POUser>();
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                users.Add(CreateEntity(reader));
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // The whole directory population of the domain is fetched in one call and
                    // matched in memory, rather than making one directory call per project row.
                    IEnumerable<Domain.User> usersDomain = UserDirectoryManager.DirectoryService.GetUsers(domainId, out businessResult);
                    result.Merge(businessResult);
                    // IsNullOrEmpty is a project extension method. The loop runs only if at least
                    // one project row was read.
                    if (result.IsSuccess && !users.IsNullOrEmpty())
                    {
                        foreach (POUser user in users)
                        {
                            // Each project row is matched to a directory user by comparing the
                            // directory id with the IsEqual extension. The first match wins, and a
                            // row without a match keeps only its database columns.
                            Domain.User userDomain = usersDomain.FirstOrDefault(item => item.Id.IsEqual(user.UserDirectoryId));
                            if (userDomain != null)
                            {
                                POUserRule.CompletePOUser(user, userDomain);
                            }
                        }
                    }
                }
                session.Complete();
            }

            if (result.IsSuccess)
            {
                // Sorting uses the trimmed last name joined directly to the trimmed first name.
                // For example, a last name "Ab " with first name " Cd" sorts under "AbCd", ahead
                // of "Ac" with any first name.
                result.Value = users.OrderBy(user => user.LastName.Trim() + user.FirstName.Trim()).ToList();
            }

            return result;
        }

        /// <summary>
        /// Chargement des utilisateurs administrateurs.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="farmGroupId">Identifiant du groupement.</param>
        /// <returns>La liste des utilisateurs administrateurs sans leur caractéristiques</returns>
        internal static BusinessResult<List<POUser>> LoadAdminUsers(int domainId, Guid? farmGroupId)
        {
            // This reuses the full load, including the directory enrichment, and then filters in
            // memory on IsAdmin.
            BusinessResult<List<POUser>> result = LoadUsers(domainId, farmGroupId);
            // On failure the errors stay in result, but Value becomes an empty list instead of
            // null, so callers can test Count without a null check.
            result.Value = result.IsSuccess ? result.Value.Where(user => user.IsAdmin).ToList() : new List<POUser>();
            return result;
        }

        /// <summary>
        /// Création d'un utilisateur dans la base de données , et dans ad si besoin
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="clientId">Identifiant du compte client auquel se rattache l'utilisateur; null si l'utilisateur est administrateur.</param>
        /// <param name="farmGroupId">Id du groupement</param>
        /// <param name="user">Utilisateur à ajouter</param>
        /// <returns>Identifiant de l'utilisateur de l'annuaire</returns>
        internal static BusinessResult<Guid> AddUser(int domainId, string clientId, Guid? farmGroupId, POUser user)
        {
            // The result carries the directory id. Guid.Empty is returned whenever any step fails.
            BusinessResult<Guid> result = new BusinessResult<Guid>();
            BusinessResult businessResult = null;

            // Every profile is stamped with the user's id before anything is written. The profile
            // and portfolio steps rely on UserId to link rows back to this user.
            foreach (POUserProfile userProfile in user.UserProfiles)
            {
                userProfile.UserId = user.Id;
            }

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                //Gestion de l'utilisateur de l'annuaire
                Domain.User userDirectory = POUserRule.CreateUserDirectory(domainId, clientId, user);

                // An empty directory Id means the directory account does not exist yet, so it is
                // created and the returned id is stored on the user for the insert below.
                if (userDirectory.Id.IsNullOrEmpty())
                {
                    // The new directory id must be known before the insert, because it is written
                    // to the UserDirectoryId column.
                    user.UserDirectoryId = UserDirectoryManager.DirectoryService.CreateUser(userDirectory, out businessResult);
                }
                else
                {
                    // For an existing account, its presence is checked, then it is updated. Each
                    // call runs only if the previous one succeeded, because they share
                    // businessResult.
                    UserDirectoryManager.DirectoryService.GetUser(userDirectory.Id, out businessResult);
                    if (businessResult.IsSuccess)
                    {
                        UserDirectoryManager.DirectoryService.UpdateUser(userDirectory, out businessResult);
                    }

                    // A password is reset only when one is supplied. A null Password leaves the
                    // directory password unchanged.
                    if (businessResult.IsSuccess && userDirectory.Password != null)
                    {
                        UserDirectoryManager.DirectoryService.ResetPassword(userDirectory.Id, userDirectory.Password, out businessResult);
                    }
                }
                // Only the last directory call's outcome is merged. Since each call is skipped
                // after a failure, that outcome is the first failure, or success.
                result.Merge(businessResult);

                //Création de l'utilisateur
                if (result.IsSuccess)
                {
                    // FarmGroupId comes from the parameter, not from user.FarmGroupId as it does
                    // in AddUserDirectory.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        INSERT INTO PO.UserProject(Id, DomainId, FarmGroupId, IsAdmin, UserDirectoryId)
                        VALUES (@id, @domainId, @farmGroupId, @isAdmin, @userDirectoryId) "))
                    {
                        command.SetParam("id", user.Id);
                        command.SetParam("domainId", domainId);
                        command.SetParam("farmGroupId", farmGroupId);
                        command.SetParam("isAdmin", user.IsAdmin);
                        command.SetParam("userDirectoryId", user.UserDirectoryId);
                        command.ExecuteNonQuery();
                    }
                }

                //Création des profils de l'utilisateur
                if (result.IsSuccess)
                {
                    // Profiles are inserted only after the project row exists. AddUserProfiles
                    // skips empty ids and the administrator profile.
                    result.Merge(AddUserProfiles(domainId, user.Id, user.UserProfiles));
                }

                //Création du portefeuille
                if (result.IsSuccess && !farmGroupId.IsNullOrEmpty())
                {
                    // A portfolio is set up only when a farm group is given. Users without a group
                    // get no portfolio rows.
                    BusinessResult<List<Farm>> farms = FarmDal.LoadFarms(domainId, farmGroupId, null);
                    result.Merge(farms);

                    // All production units of every farm in the group are gathered. For example,
                    // two farms with 2 and 3 units give a list of 5 ids.
                    List<ProductionUnit> productionUnits = new List<ProductionUnit>();
                    foreach (Farm farm in farms.Value)
                    {
                        productionUnits.AddRange(farm.ProductionUnits);
                    }
                    // The Select is lazy and is enumerated again by each ToList in the loop below.
                    IEnumerable<Guid> productionsUnitIds = productionUnits.Select(productionUnit => productionUnit.Id);

                    // If the group has no production units, no portfolio is written at all.
                    if (!productionsUnitIds.IsEmpty())
                    {
                        //Si tous les profils sont des profils d'administration on peut sauter cette boucle
                        foreach (POUserProfile userProfile in user.UserProfiles)
                        {
                            userProfile.UserId = user.Id;
                            // Administrators are skipped, so for an admin the loop writes nothing,
                            // whatever profiles it holds.
                            if (!user.IsAdmin)
                            {
                                // Each non-admin profile gets a portfolio covering every
                                // production unit of the group.
                                result.Merge(PortFolioDal.UpdatePortFolio(domainId, new PortFolio
                                {
                                    UserProfile = userProfile,
                                    ProductionUnitIds = productionsUnitIds.ToList()
                                }));
                                // The loop stops at the first failed portfolio write, and the
                                // session below is then left incomplete.
                                if (!result.IsSuccess)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                // The session is completed only if every step above succeeded, including the
                // directory, the row, the profiles and the portfolios.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // The caller receives the directory id, which may be newly created above, not the
            // project Id.
            result.Value = result.IsSuccess ? user.UserDirectoryId : Guid.Empty;

            return result;
        }

        /// <summary>
        /// Création d'un utilisateur dans l'annuaire.
        /// </summary>
        /// <remarks>On met seulement les champs nullables.</remarks>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="user">Utilisateur à ajouter</param>
        /// <returns>Résultat métier</returns>
        internal static BusinessResult AddUserDirectory(int domainId, POUser user)
        {
            // This inserts a project row for an account that must already exist in the directory.
            // Nothing is created or changed in the directory, and no profiles or portfolios are
            // written.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                BusinessResult businessResult;

                //Vérification domaine
                UserDirectoryManager.DirectoryService.GetDomain(domainId, out businessResult);
                // The domain must exist in the directory before the user is checked. A failure
                // here skips all the later steps.
                result.Merge(businessResult);

                if (result.IsSuccess)
                {
                    // The directory user is only looked up, to confirm that it exists. Its data is
                    // not copied onto the user.
                    UserDirectoryManager.DirectoryService.GetUser(user.UserDirectoryId, out businessResult);
                    result.Merge(businessResult);

                    //Création de l'utilisateur
                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(@"
                            INSERT INTO PO.UserProject(Id, DomainId, FarmGroupId, IsAdmin, UserDirectoryId)
                            VALUES (@id, @domainId, @farmGroupId, @isAdmin, @userDirectoryId) "))
                        {
                            command.SetParam("id", user.Id);
                            command.SetParam("domainId", domainId);
                            // Unlike AddUser, the farm group is taken from the user object itself.
                            command.SetParam("farmGroupId", user.FarmGroupId);
                            command.SetParam("isAdmin", user.IsAdmin);
                            command.SetParam("userDirectoryId", user.UserDirectoryId);
                            command.ExecuteNonQuery();
                        }
                    }
                }

                // The session is completed only when the domain check, the user check and the
                // insert all succeeded.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Modifier un utilisateur dans la base de données,annuaire suivant les besoins
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="clientId">Identifiant du compte client auquel se rattache l'utilisateur; null si l'utilisateur est administrateur.</param>
        /// <param name="farmGroupId">Id du groupement</param>
        /// <param name="user">utilisateur à modifier</param>
        /// <returns>Identifiant de l'utilisateur de l'annuaire</returns>
        internal static BusinessResult<Guid> UpdateUser(int domainId, string clientId, Guid? farmGroupId, POUser user)
        {
            // This first guards against demoting the last administrator, then syncs the directory
            // account, then the project row, then the profiles and finally the portfolio.
            BusinessResult<Guid> result = new BusinessResult<Guid>();

            // UserId is stamped on every profile here because UpdateUserProfiles matches stored
            // and incoming profiles on both UserId and ProfileId.
            foreach (POUserProfile userProfile in user.UserProfiles)
            {
                userProfile.UserId = user.Id;
            }

            //Vérification du nombre d'utilisateurs administrateurs
            BusinessResult<List<POUser>> usersResult = LoadAdminUsers(domainId, farmGroupId);
            // The admin check runs before any session is opened, so a refusal writes nothing at
            // all.
            result.Merge(usersResult);
            if (result.IsSuccess)
            {
                // Refusal happens only when exactly one administrator exists, that administrator
                // is this user, and the update clears IsAdmin. For example, with admins {this
                // user} and IsAdmin false, it fails with UserLastAdmin. With two admins, it
                // passes.
                if (usersResult.Value != null && usersResult.Value.Count == 1 && user.Id.IsEqual(usersResult.Value[0].Id) && !user.IsAdmin)
                {
                    result.AddError(BusinessErrorKindsCore.UserLastAdmin, "//Core.Administration.Errors.LastAdmin");
                }
            }

            // If the last-admin check failed, the whole write block is skipped and the result
            // carries Guid.Empty.
            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    BusinessResult businessResult = new BusinessResult();

                    // The directory sync that follows repeats the one in AddUser. The account is
                    // created when it has no Id, and updated otherwise.
                    Domain.User userDirectory = POUserRule.CreateUserDirectory(domainId, clientId, user);

                    // If the directory account had to be created, its new id is written into the
                    // row by the UPDATE below.
                    if (userDirectory.Id.IsNullOrEmpty())
                    {
                        user.UserDirectoryId = UserDirectoryManager.DirectoryService.CreateUser(userDirectory, out businessResult);
                    }
                    else
                    {
                        UserDirectoryManager.DirectoryService.GetUser(userDirectory.Id, out businessResult);
                        if (businessResult.IsSuccess)
                        {
                            UserDirectoryManager.DirectoryService.UpdateUser(userDirectory, out businessResult);
                        }

                        if (businessResult.IsSuccess && userDirectory.Password != null)
                        {
                            UserDirectoryManager.DirectoryService.ResetPassword(userDirectory.Id, userDirectory.Password, out businessResult);
                        }
                    }
                    result.Merge(businessResult);

                    //modification de l'utilisateur
                    if (result.IsSuccess)
                    {
                        // Only IsAdmin and UserDirectoryId are changed. FarmGroupId keeps the
                        // value the row already has.
                        using (DataAccessCommand command = session.CreateSqlCommand(@"
                        UPDATE PO.UserProject 
                        SET IsAdmin = @isAdmin
                            , UserDirectoryId = @userDirectoryId
                        WHERE DomainId = @domainId 
                            AND Id = @userId "))
                        {
                            command.SetParam("userId", user.Id);
                            command.SetParam("domainId", domainId);
                            command.SetParam("isAdmin", user.IsAdmin);
                            command.SetParam("userDirectoryId", user.UserDirectoryId);
                            command.ExecuteNonQuery();
                        }
                    }

                    // The group's portfolios are loaded before the profiles change, so the list
                    // reflects the stored state as it was before this update.
                    BusinessResult<List<PortFolio>> portFolios = PortFolioDal.LoadPortFolios(domainId, new POContext { FarmGroupId = farmGroupId });
                    result.Merge(portFolios);

                    if (result.IsSuccess)
                    {
                        // This removes the profiles that are no longer listed, adds the new ones
                        // and updates the access flag of those kept.
                        result.Merge(UpdateUserProfiles(domainId, user.Id, user.UserProfiles));
                    }

                    if (result.IsSuccess && !farmGroupId.IsNullOrEmpty())
                    {
                        // Only the portfolios that belong to this user are passed on. For example,
                        // if the group has 3 portfolios and 1 has a UserId equal to user.Id, one
                        // portfolio is passed.
                        result.Merge(UpdateUserPortFolio(domainId, farmGroupId, user, portFolios.Value.Where(item => item.UserProfile.UserId.IsEqual(user.Id)).ToList()));
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            // On any failure, including a last-admin refusal, the caller gets Guid.Empty.
            result.Value = result.IsSuccess ? user.UserDirectoryId : Guid.Empty;
            return result;
        }

        /// <summary>
        /// Mise à jour d'un utilisateur du portefeuille.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="farmGroupId">Identifiant du groupement.</param>
        /// <param name="user">L'utilisateur.</param>
        /// <param name="portFolios">La liste des portfeuilles liés à l'utilisateur (avec differents profils).</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult UpdateUserPortFolio(int domainId, Guid? farmGroupId, POUser user, List<PortFolio> portFolios)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The empty list is the starting point, and it is replaced by one of the two
                // branches below.
                IEnumerable<Guid> productionUnitIds = new List<Guid>();
                // If the user had exactly one portfolio before, its production units are reused
                // for every profile. With none or several, the next branch falls back to all the
                // units of the group.
                if (portFolios.IsNotNullOrEmpty() && portFolios.Count == 1) //Tous les profils sont identiques
                {
                    productionUnitIds = portFolios[0].ProductionUnitIds;
                }
                else
                {
                    // As in AddUser, this gathers every production unit of every farm in the
                    // group.
                    BusinessResult<List<Farm>> farms = FarmDal.LoadFarms(domainId, farmGroupId, null);
                    result.Merge(farms);

                    List<ProductionUnit> productionUnits = new List<ProductionUnit>();
                    foreach (Farm farm in farms.Value)
                    {
                        productionUnits.AddRange(farm.ProductionUnits);
                    }
                    productionUnitIds = productionUnits.Select(productionUnit => productionUnit.Id);
                }

                // With no production units to assign, no portfolio is touched.
                if (!productionUnitIds.IsEmpty())
                {
                    //Si tous les profils sont des profils d'administration on peut sauter cette boucle
                    foreach (POUserProfile userProfile in user.UserProfiles)
                    {
                        userProfile.UserId = user.Id;
                        // Administrators get no portfolio, so for them the loop does nothing.
                        if (!user.IsAdmin)
                        {
                            // A profile without an id is looked up with Guid.Empty, because
                            // GetValueOrDefault returns that value.
                            BusinessResult<PortFolio> portFolio = PortFolioDal.LoadPortFolio(domainId, userProfile.UserId, userProfile.ProfileId.GetValueOrDefault());
                            // Only a portfolio that exists and holds zero production units is
                            // filled. A portfolio that already lists units keeps them, and so does
                            // a profile for which no portfolio is returned.
                            if (result.IsSuccess && portFolio.Value != null && portFolio.Value.ProductionUnitIds.Count == 0)
                            {
                                result.Merge(PortFolioDal.UpdatePortFolio(domainId, new PortFolio
                                {
                                    UserProfile = userProfile,
                                    ProductionUnitIds = productionUnitIds.ToList()
                                }));
                            }
                            // The loop stops at the first failure, which leaves this helper's
                            // session incomplete.
                            if (!result.IsSuccess)
                            {
                                break;
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Suppression d'un utilisateur.
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="deleteInDirectory">Indique si suppression en annuaire</param>
        /// <param name="farmGroupId">Id du groupement</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <returns>Bilan métier</returns>
        internal static BusinessResult DeleteUser(int domainId, bool deleteInDirectory, Guid? farmGroupId, Guid userId)
        {
            BusinessResult result = new BusinessResult();

            // As in UpdateUser, deleting the only remaining administrator is refused. Here there
            // is no IsAdmin condition, since the user is being removed entirely.
            BusinessResult<List<POUser>> usersResult = LoadAdminUsers(domainId, farmGroupId);
            result.Merge(usersResult);
            if (result.IsSuccess)
            {
                // For example, with the admins {userId} the call fails with UserLastAdmin. With
                // the admins {userId, other} it proceeds.
                if (usersResult.Value != null && usersResult.Value.Count == 1 && userId.IsEqual(usersResult.Value[0].Id))
                {
                    result.AddError(BusinessErrorKindsCore.UserLastAdmin, "//Core.Administration.Errors.LastAdmin");
                }
            }

            // The session opens even after a refusal, but every step inside tests result first, so
            // nothing is deleted.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                //Suppression des vues personnelles
                if (result.IsSuccess)
                {
                    // The rows that refer to the user are removed first, in this order: personal
                    // views, default values, separation preferences, portfolios and profiles. Each
                    // step runs only if the one before succeeded.
                    result.Merge(ViewDal.DeleteViews(domainId, userId));
                }

                //Suppression des préférences liées aux valeurs par défaut
                if (result.IsSuccess)
                {
                    result.Merge(DefaultValueDal.DeleteFromUsers(domainId, new List<Guid>() { userId }));
                }

                //Suppression des préférences Sépage de l'utilisateur
                if (result.IsSuccess)
                {
                    result.Merge(PreferenceDal.DeleteUserPreferenceEntity(domainId, userId, SaveLevel.AppDomainUser, PreferenceCategory.Separation));
                }

                //Suppression des portfeuilles de l'utilisateur
                if (result.IsSuccess)
                {
                    // Portfolio rows are deleted before profile rows, and both before the
                    // PO.UserProject row further down.
                    result.Merge(DeleteUserPortFolios(domainId, userId));
                }

                //Suppression des profils de l'utilisateur
                if (result.IsSuccess)
                {
                    // This removes every profile row of the user, the administrator profile
                    // included if one is stored.
                    result.Merge(DeleteUserUserProfiles(domainId, userId));
                }

                //Suppression utilisateur
                if (result.IsSuccess && deleteInDirectory)
                {
                    // The directory id is read from PO.UserProject, so this load must happen
                    // before the project row is deleted below.
                    BusinessResult<POUser> user = LoadUser(domainId, userId, POUserPart.UserDirectory);
                    result.Merge(user);
                    if (user.IsSuccess && user.Value != null)
                    {
                        BusinessResult businessResult = new BusinessResult();
                        // The directory account is deleted only when deleteInDirectory is true and
                        // the user was found. Otherwise the account stays in the directory.
                        UserDirectoryManager.DirectoryService.DeleteUser(user.Value.UserDirectoryId, out businessResult);
                        result.Merge(businessResult);
                    }
                }

                if (result.IsSuccess)
                {
                    // The project row is deleted last, after all the rows and the directory
                    // account tied to it.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE FROM PO.UserProject 
                        WHERE DomainId = @domainId 
                            AND Id = @userId "))
                    {
                        command.SetParam("domainId", domainId);
                        command.SetParam("userId", userId);
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Ajouter des profils d'un utilisateur dans la base de données.
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="userProfiles">Liste des profils liés à l'utilisateur</param>
        /// <returns>Bilan métier</returns>
        private static BusinessResult AddUserProfiles(int domainId, Guid userId, List<POUserProfile> userProfiles)
        {
            // This is called by AddUser and by UpdateUserProfiles, and it writes one row per
            // eligible profile.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // On ne créé pas les lignes de profil Administrateur dans la table POUserProfile
                foreach (POUserProfile userProfile in userProfiles)
                {
                    // Profiles with a null id, an empty id or the administrator profile id are
                    // skipped. For example, the ids {null, Empty, admin, P} insert only P.
                    if (userProfile.ProfileId.HasValue && !userProfile.ProfileId.IsEqual(Guid.Empty) && !userProfile.ProfileId.IsEqual(POFunctionHelper.AdministratorProfileId))
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(@"
                                INSERT INTO PO.UserProfile(DomainId, UserProjectId, ProfileId, AccessAllProductionUnit)
                                VALUES (@domainId, @userId, @profileId, @accessAllProductionUnit) "))
                        {
                            command.SetParam("domainId", domainId);
                            command.SetParam("userId", userId);
                            command.SetParam("profileId", userProfile.ProfileId);
                            command.SetParam("accessAllProductionUnit", userProfile.AccessAllProductionUnit);
                            command.ExecuteNonQuery();
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Mettre à jour des profils d'un utilisateur dans la base de données.
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="userProfiles">Liste des profils liés à l'utilisateur</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult UpdateUserProfiles(int domainId, Guid userId, List<POUserProfile> userProfiles)
        {
            BusinessResult result = new BusinessResult();

            // The stored profiles are the baseline that the incoming list is compared against.
            BusinessResult<List<POUserProfile>> userProfilesDomain = POProfileDal.LoadUserProfiles(domainId, userId);
            result.Merge(userProfilesDomain);

            if (result.IsSuccess)
            {
                // The first pass runs over the stored profiles and removes or trims those the
                // incoming list drops or widens.
                foreach (POUserProfile userProfile in userProfilesDomain.Value)
                {
                    // A stored profile matches an incoming one when both UserId and ProfileId are
                    // equal. The caller stamped UserId on the incoming profiles, which makes this
                    // match possible.
                    POUserProfile monUserProfile = userProfiles.Find(userP1 => userP1.UserId.IsEqual(userProfile.UserId) && userP1.ProfileId.IsEqual(userProfile.ProfileId));
                    // A profile missing from the incoming list loses its portfolio first and then
                    // its profile row. The second delete runs only if the first succeeded.
                    if (monUserProfile == null || monUserProfile.UserId.IsNullOrEmpty()) //Suppression seulement si profil utilisateur corresponds
                    {
                        result.Merge(DeletePortFolio(domainId, userId, userProfile.ProfileId.GetValueOrDefault()));
                        if (result.IsSuccess)
                        {
                            result.Merge(DeleteUserProfile(domainId, userId, userProfile.ProfileId.GetValueOrDefault()));
                        }
                    }
                    else if (monUserProfile.AccessAllProductionUnit && monUserProfile.AccessAllProductionUnit != userProfile.AccessAllProductionUnit && !userProfile.AccessAllProductionUnit)
                    {
                        // This branch runs when the incoming profile grants access to all units
                        // and the stored one does not. The per-unit portfolio is then deleted. In
                        // the reverse case, stored true and incoming false, nothing is deleted
                        // here.
                        result.Merge(DeletePortFolio(domainId, userId, userProfile.ProfileId.GetValueOrDefault()));
                    }
                }

                if (result.IsSuccess)
                {
                    //Gestion des profils supplémentaires
                    List<POUserProfile> newUserProfiles = new List<POUserProfile>();
                    // The second pass runs over the incoming profiles. Unknown ones are collected
                    // for insertion, and known ones have their access flag rewritten.
                    foreach (POUserProfile userProfile in userProfiles)
                    {
                        // The same UserId and ProfileId pair decides whether the profile is
                        // already stored.
                        if (!userProfilesDomain.Value.Exists(userP => userP.UserId.IsEqual(userProfile.UserId) && userP.ProfileId.IsEqual(userProfile.ProfileId)))
                        {
                            newUserProfiles.Add(userProfile);
                        }
                        else
                        {
                            // Each kept profile is updated in a session of its own, which
                            // completes only while result still reports success.
                            using (PODataAccessSession session = new PODataAccessSession(result))
                            {
                                using (DataAccessCommand command = session.CreateSqlCommand(@"
                                        UPDATE PO.UserProfile
                                        SET AccessAllProductionUnit = @accessAllProductionUnit
                                        WHERE DomainId = @domainId 
                                            AND UserProjectId = @userId 
                                            AND ProfileId = @profileId "))
                                {
                                    command.SetParam("accessAllProductionUnit", userProfile.AccessAllProductionUnit);
                                    command.SetParam("domainId", domainId);
                                    command.SetParam("userId", userProfile.UserId);
                                    command.SetParam("profileId", userProfile.ProfileId);
                                    command.ExecuteNonQuery();
                                }

                                if (result.IsSuccess)
                                {
                                    session.Complete();
                                }
                            }
                        }
                    }
                    // The new profiles go through AddUserProfiles, which again skips empty and
                    // administrator ids. For example, incoming {A, B} with stored {A} inserts only
                    // B.
                    result.Merge(AddUserProfiles(domainId, userId, newUserProfiles));
                }
            }

            return result;
        }

        /// <summary>
        /// Suppression des profils d'un utilisateur
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult DeleteUserUserProfiles(int domainId, Guid userId)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // This removes every profile row of the user in the domain, whatever the profile.
                // It is called by DeleteUser after the portfolios are gone.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE FROM PO.UserProfile
                        WHERE DomainId = @domainId 
                            AND UserProjectId = @userId "))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("userId", userId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Suppression d'un profil d'un utilisateur
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="profileId">Identifiant du profil</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult DeleteUserProfile(int domainId, Guid userId, Guid profileId)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // This removes a single profile row, matched on domain, user and profile. It is
                // used when a profile is dropped from the incoming list.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE FROM PO.UserProfile
                        WHERE DomainId = @domainId 
                            AND UserProjectId = @userId 
                            AND ProfileId = @profileId"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("userId", userId);
                    command.SetParam("profileId", profileId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Suppression des PortFolio de tous les profils d'un utilisateur
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult DeleteUserPortFolios(int domainId, Guid userId)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // This removes the portfolio rows of every profile of the user in the domain.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE FROM PO.PortFolio
                        WHERE DomainId = @domainId 
                            AND UserProjectId = @userId "))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("userId", userId);
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Suppression du PortFolio d'un profils d'un utilisateur
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="profileId">Identifiant du profil</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult DeletePortFolio(int domainId, Guid userId, Guid profileId)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // This removes the portfolio of one profile only, leaving the user's other
                // profiles and their portfolios untouched.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE FROM PO.PortFolio
                        WHERE DomainId = @domainId 
                            AND UserProjectId = @userId 
                            AND ProfileId = @profileId "))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("userId", userId);
                    command.SetParam("profileId", profileId);
                    command.ExecuteNonQuery();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Indique si un utilisateur est utilisé par un objet de la base de données
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="userId">Id de l'utilisateur à vérifier</param>
        /// <returns>Vrai si c'est le cas</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "domainId")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "domainId", Justification = "Enlever le suppressMessage lorsque le code sera finalisé.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "userId")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "domainId", Justification = "Enlever le suppressMessage lorsque le code sera finalisé.")]
        internal static BusinessResult<bool> IsUsedUser(int domainId, Guid userId)
        {
            return new BusinessResult<bool>() { Value = false };
        }

        /// <summary>
        /// Indique si un domaine possède des utilisateurs
        /// </summary>
        /// <param name="domainId">Id du domaine à vérifier</param>
        /// <returns>Vrai un domaine possède des utilisateurs</returns>
        internal static BusinessResult<bool> HasDomainUsers(int domainId)
        {
            // The default of false stays when the domain has no project row.
            BusinessResult<bool> result = new BusinessResult<bool>() { Value = false };

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // TOP(1) 1 stops at the first matching row. The query returns a row only when the
                // domain has at least one user.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1
                        FROM PO.UserProject 
                        WHERE DomainId = @domainId "))
                {
                    command.SetParam("domainId", domainId);

                    // A non-null scalar means a row came back. For example, an empty domain yields
                    // null, and so false.
                    result.Value = command.ExecuteScalar().CommandResult != null;
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Crée une instance de POUser à partir d'un datareader
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        /// <returns>POUser</returns>
        private static POUser CreateEntity(DataAccessReaderResult dataReader)
        {
            // Only the four columns below are mapped. Names and other directory fields are added
            // later by POUserRule.CompletePOUser when the directory is read.
            return new POUser
            {
                Id = dataReader.GetGuidValue("Id"),
                IsAdmin = dataReader.GetValue<bool>("IsAdmin"),
                FarmGroupId = dataReader.GetNullableValue<Guid>("FarmGroupId"),
                UserDirectoryId = dataReader.GetGuidValue("UserDirectoryId")
            };
        }

        /// <summary>
        /// Vérifier si un identifiant d'utilisateur appartient à un utilisateur du projet PO.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="userDirectoryId">Identifiant de l'utilisateur de l'annuaire.</param>
        /// <returns>Booléen indiquant appartenance.</returns>
        internal static BusinessResult<bool> ExistUserByUserDirectoryId(int domainId, Guid userDirectoryId)
        {
            // Only PO.UserProject is checked here, not PO.HostedUser, unlike
            // ExistUsersByUserDirectoryIds.
            BusinessResult<bool> result = new BusinessResult<bool>() { Value = false };

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1
                        FROM PO.UserProject 
                        WHERE DomainId = @domainId 
                            AND UserDirectoryId = @userDirectoryId"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("userDirectoryId", userDirectoryId);

                    // A non-null scalar means at least one row in the domain carries this
                    // directory id.
                    result.Value = command.ExecuteScalar().CommandResult != null;
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Vérifier si les identifiants d'utilisateur appartiennent à des utilisateurs du projet PO.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="userDirectoryIds">Identifiant des utilisateurs de l'annuaire.</param>
        /// <returns>Liste des identifiants présents en base.</returns>
        internal static BusinessResult<List<Guid>> ExistUsersByUserDirectoryIds(int domainId, List<Guid> userDirectoryIds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            // The list is created up front, so a call with no ids or no matches returns an empty
            // list rather than null.
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // A directory id counts as present when it appears in PO.UserProject or in
                // PO.HostedUser for the same domain. UNION removes duplicates, so for example the
                // ids {a, b, c}, with a in both tables and b in PO.HostedUser, return {a, b}.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT p.UserDirectoryId
                        FROM @table t 
                            INNER JOIN PO.UserProject p
                                ON p.DomainId = t.DomainId 
                                AND p.UserDirectoryId = t.Id
                        UNION
                        SELECT h.UserDirectoryId
                        FROM @table t 
                            INNER JOIN PO.HostedUser h
                                ON h.DomainId = t.DomainId 
                                AND h.UserDirectoryId = t.Id "))
                {
                    // The query reads DomainId and Id from the table parameter, and every row of
                    // that table is built from the one domainId and the given ids.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, userDirectoryIds, "table"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // The ids come back in whatever order the database returns them,
                                // not the order of the input list.
                                result.Value.Add(dataReader.GetGuidValue("UserDirectoryId"));
                            }
                        }
                    }
                }
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Retourner le nombre d'utilisateurs pour un compte client (métier : volumétrie).
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="clientId">Identifiant du compte client.</param>
        /// <returns>Nombre d'utilisateurs dans un client.</returns>
        internal static BusinessResult<int> GetVolumeUsersNumber(int domainId, string clientId)
        {
            // Value starts at 0 and keeps that value if the query fails or returns no row.
            BusinessResult<int> result = new BusinessResult<int>() { Value = 0 };

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command is created with empty text, and the text is chosen below depending
                // on clientId.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // A null or empty clientId counts the domain's users that have no farm group.
                    if (string.IsNullOrEmpty(clientId))
                    {
                        command.CommandText = @"
                            SELECT Count(1) AS UsersNumber
                            FROM PO.UserProject 
                            WHERE DomainId = @domainId
                                AND FarmGroupId IS NULL";
                    }
                    else
                    {
                        // With a clientId, users are counted through their farm group. A user
                        // counts when the LicenceClientId of its group equals clientId, so users
                        // with no group are never counted in this branch.
                        command.CommandText = @"
                            SELECT Count(1) AS UsersNumber
                            FROM PO.UserProject u
                                INNER JOIN PO.FarmGroup f 
                                    ON u.DomainId = f.DomainId AND u.FarmGroupId = f.Id
                            WHERE f.DomainId = @domainId
                                AND f.LicenceClientId = @clientId";
                        // The clientId parameter is added only in this branch, because only this
                        // query text uses it.
                        command.SetParam("clientId", clientId);
                    }
                    command.SetParam("domainId", domainId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess && dataReader.Read())
                        {
                            // COUNT always returns one row, so with no users the value read is 0.
                            result.Value = dataReader.GetValue<int>("UsersNumber");
                        }
                    }
                }
                session.Complete();
            }

            return result;
        }
    }
}
