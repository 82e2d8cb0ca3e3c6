/*
 * Stores and reads application users in the PO.UserDirectory table. Each method opens its own
 * PODataAccessSession and reports its outcome through a BusinessResult instead of throwing.
 * AddUser and UpdateUser first call the lookup methods ExistUserId, ExistUserLogin and LoadUser,
 * merge their results, and open the write session only when nothing has failed so far. Logins are
 * scoped by domain: a null domain matches only rows whose DomainId is null, so the same login can
 * exist once per domain and once with no domain. Loaded users get their Domain from
 * PODomainDirectoryDal, while CreateUser maps the shared column set for all four loaders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Security;

namespace Lanlavik.Porc.Common.UserDirectories
{
    /// <summary>
    /// Classe d'accès base de données pour le répertoire des utilisateurs
    /// </summary>
    internal static class POUserDirectoryDal
    {
        /// <summary>
        /// Ajoute un utilisateur de l'application
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        internal static BusinessResult AddUser(User user)
        {
            // This result collects the errors from both existence checks and from the insert. Each
            // later step runs only while it is still successful, so the first failure stops
            // everything after it.
            BusinessResult result = new BusinessResult();

            // domainId stays null when the user has no Domain. The same value is used for the
            // login uniqueness check and is written to the DomainId column, so a user without a
            // domain is stored with a null DomainId.
            int? domainId = null;
            if (user.Domain != null)
                domainId = user.Domain.Id;

            // The Id must not exist yet. ExistUserId runs in its own session, and Merge copies its
            // errors into result, so a database failure during the check also prevents the insert.
            BusinessResult<bool> exist = ExistUserId(user.Id);
            result.Merge(exist);
            // Value is read only after IsSuccess is checked. A failed check leaves Value false,
            // which must not be taken to mean the Id is free.
            if (result.IsSuccess && exist.Value)
            {
                // A taken Id and a taken login add the same UserAlreadyExists error, so the caller
                // cannot tell which of the two caused the rejection.
                result.AddError(Lanlavik.Progiciel.Data.FrameworkBusinessErrorKinds.DomainRef.UserAlreadyExists,
                                                ResourceTypes.Martini,
                                                "Startup.Errors.UserAlreadyExists");
            }
            if (result.IsSuccess)
            {
                // A null excluded id means every row with this login in the same domain counts.
                // For example, login "jdoe" in domain 3 blocks a new "jdoe" in domain 3, but not
                // one in domain 4 or one with no domain.
                exist = ExistUserLogin(user.Login, domainId, null);
                result.Merge(exist);
                if (result.IsSuccess && exist.Value)
                {
                    result.AddError(Lanlavik.Progiciel.Data.FrameworkBusinessErrorKinds.DomainRef.UserAlreadyExists,
                                                    ResourceTypes.Martini,
                                                    "Startup.Errors.UserAlreadyExists");
                }
            }
            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // The result is checked again right after the session is created, because the
                    // session is constructed with this same result object.
                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(@"
                        INSERT INTO PO.[UserDirectory](Id, DomainId, ClientId, FirstName, LastName, Email, Login, Password, IsRoot)
                        VALUES(@id, @domainId, @clientId, @firstName, @lastName, @email, @login, @password, @isRoot) "))
                        {
                            command.SetParam("id", user.Id);
                            command.SetParam("domainId", domainId);
                            command.SetParam("clientId", user.ClientId);
                            command.SetParam("firstName", user.FirstName);
                            command.SetParam("lastName", user.LastName);
                            command.SetParam("email", user.Email);
                            command.SetParam("login", user.Login);

                            // Si aucun mot de passe n'est fourni, un mot de passe vide crypté est utilisé
                            string plainPwd = (user.Password == null) ? PasswordHelper.CryptPassword(string.Empty) : user.Password;
                            // encoder le mot de passe avant de le mettre en base de données
                            command.SetParam("password", PasswordHelper.EncodePassword(plainPwd));

                            // Before this, Password is prepared: a null Password is replaced by
                            // CryptPassword of an empty string, and the chosen value then always
                            // goes through EncodePassword before it is stored.
                            command.SetParam("isRoot", user.IsRoot);
                            // The number of affected rows is not read. Success is judged only by
                            // result.IsSuccess afterwards.
                            command.ExecuteNonQuery();

                        }
                    }
                    // Complete is called only when nothing failed. If something did, the session
                    // is disposed without it.
                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Mise à jour d'un utilisateur de l'application
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        internal static BusinessResult UpdateUser(User user)
        {
            BusinessResult result = new BusinessResult();

            // The domain is derived the same way as in AddUser. It is compared against the stored
            // domain below and then written back.
            int? domainId = null;
            if (user.Domain != null)
                domainId = user.Domain.Id;

            // The stored row is loaded to compare domains. For an unknown Id, LoadUser adds
            // UserIdNotFound, so updating a user that does not exist fails here, before any SQL
            // update runs.
            BusinessResult<User> userLoad = LoadUser(user.Id);
            result.Merge(userLoad);
            // The domain ids are compared as nullable ints. Stored 3 and new 3 pass, while 3
            // against 4, or 3 against null, add UserDomainIdChangeNotAllowed. As a result, the
            // DomainId written by the update always equals the stored one.
            if (result.IsSuccess && userLoad.Value != null
                && (userLoad.Value.Domain == null ? (int?)null : userLoad.Value.Domain.Id) != domainId)
            {
                result.AddError(Lanlavik.Progiciel.Data.FrameworkBusinessErrorKinds.DomainRef.UserDomainIdChangeNotAllowed,
                                                ResourceTypes.Martini,
                                                "Startup.Errors.UserDomainIdChangeNotAllowed");
            }
            if (result.IsSuccess)
            {
                // The user's own Id is excluded, so keeping an unchanged login is not a conflict.
                // Taking a login that another user already holds in the same domain is rejected.
                BusinessResult<bool> exist = ExistUserLogin(user.Login, domainId, user.Id);
                result.Merge(exist);
                if (result.IsSuccess && exist.Value)
                {
                    result.AddError(Lanlavik.Progiciel.Data.FrameworkBusinessErrorKinds.DomainRef.UserAlreadyExists,
                                                    ResourceTypes.Martini,
                                                    "Startup.Errors.UserAlreadyExists");
                }
            }
            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    if (result.IsSuccess)
                    {
                        // Password is not part of the SET list, so an update never touches it. In
                        // this class, only ChangePassword rewrites that column.
                        using (DataAccessCommand command = session.CreateSqlCommand(@"
                        UPDATE PO.[UserDirectory]
                        SET DomainId = @domainId,
                            ClientId = @clientId,
                            FirstName = @firstName,
                            LastName = @lastName,
                            Email = @email,
                            Login = @login,
                            IsRoot = @isRoot
                        WHERE Id = @id "))
                        {
                            command.SetParam("id", user.Id);
                            command.SetParam("domainId", domainId);
                            command.SetParam("clientId", user.ClientId);
                            command.SetParam("firstName", user.FirstName);
                            command.SetParam("lastName", user.LastName);
                            command.SetParam("email", user.Email);
                            command.SetParam("login", user.Login);
                            command.SetParam("isRoot", user.IsRoot);
                            // A missing row would go undetected here, but LoadUser has already
                            // required the row to exist earlier in this method.
                            command.ExecuteNonQuery();

                        }
                    }
                    if (result.IsSuccess)
                        session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Retourne si un utilisateur existe en fonction de son id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        internal static BusinessResult<bool> ExistUserId(Guid id)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();

            // Value starts at false, so a failed session leaves "not found" in it. Callers must
            // check IsSuccess before trusting Value.
            result.Value = false;
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1
                        FROM PO.UserDirectory
                        WHERE Id = @id "))
                    {
                        command.SetParam("id", id);
                        // SELECT TOP(1) 1 returns either one value or nothing. A non-null
                        // CommandResult therefore means at least one row has this Id.
                        result.Value = (command.ExecuteScalar().CommandResult != null);
                    }
                }

                // Complete is called whatever the outcome, since this method only reads.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Retourne si un utilisateur existe en fonction de son login
        /// </summary>
        /// <param name="login"></param>
        /// <param name="domainId"></param>
        /// <param name="userId"> Id de l'utilisateur à ne pas prendre en compte</param>
        /// <returns></returns>
        internal static BusinessResult<bool> ExistUserLogin(string login, int? domainId, Guid? userId)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();

            result.Value = false;
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // DomainId = NULL is never true in SQL, so the null case is spelled out: a
                    // null @domainId matches only rows with a null DomainId. A null @userId
                    // disables the self-exclusion, as AddUser needs, while UpdateUser passes its
                    // own Id.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1
                        FROM PO.UserDirectory
                        WHERE Login = @login
                            AND ((@domainId IS NULL AND DomainId IS NULL)
                            OR (@domainId IS NOT NULL AND DomainId = @domainId))
                            AND (@userId IS NULL OR Id != @userId) "))
                    {
                        command.SetParam("login", login);
                        command.SetParam("domainId", domainId);
                        command.SetParam("userId", userId);
                        // As in ExistUserId, any returned value means the login is already in use
                        // within that domain scope.
                        result.Value = (command.ExecuteScalar().CommandResult != null);
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Retourne en fonction d'un login l'utilisateur associé s'il existe
        /// </summary>
        /// <param name="userLogin"> Login de l'utilisateur </param>
        /// <returns></returns>
        internal static BusinessResult<User> LoadUser(string userLogin, int? domainId)
        {
            // user stays null until a row is mapped. It is also reset to null at the end on any
            // failure, so a failed load never hands back a partial object.
            BusinessResult<User> result = new BusinessResult<User>();
            User user = null;
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        @"
                        SELECT Id, DomainId, ClientId, FirstName, LastName,
                            Email, Login, Password, IsRoot
                        FROM PO.[UserDirectory]
                        WHERE Login = @login
                            AND ((@domainId is null AND DomainId IS NULL) OR (@domainId IS NOT NULL AND DomainId = @domainId)) "))
                    {
                        command.SetParam("login", userLogin);
                        command.SetParam("domainId", domainId);
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            // Only the first matching row is mapped. When no row matches,
                            // UserLogOnNotFound is added, which also blocks the domain lookup that
                            // follows.
                            if (dataReader.Read() && result.IsSuccess)
                            {
                                user = CreateUser(dataReader);
                            }
                            else
                            {
                                result.AddError(Lanlavik.Progiciel.Data.FrameworkBusinessErrorKinds.DomainRef.UserLogOnNotFound,
                                                                ResourceTypes.Martini,
                                                                "Startup.Errors.UserLoginNotFound");
                            }
                        }
                    }
                }
                // Complete is called even after a not-found error, since nothing was written.
                session.Complete();
            }

            // The domain is loaded from the domainId argument after the reader is closed. Because
            // the query matched DomainId against that same value, it is the user's stored domain.
            // With a null domainId, Domain is left unset.
            if (result.IsSuccess && domainId != null)
            {
                BusinessResult<DomainDescription> domain = PODomainDirectoryDal.LoadDomain(domainId.Value);
                result.Merge(domain);
                // If LoadDomain fails, its merged error sets user to null just below, even though
                // the row itself was found.
                user.Domain = domain.Value;
            }
            if (!result.IsSuccess)
                user = null;
            result.Value = user;
            return result;
        }

        /// <summary>
        /// Charge un utilisateur à partir de son id
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        internal static BusinessResult<User> LoadUser(Guid userId)
        {
            BusinessResult<User> result = new BusinessResult<User>();
            User user = null;

            int? domainId = null;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        @"
                        SELECT Id, DomainId, ClientId, FirstName, LastName,
                            Email, Login, Password, IsRoot
                        FROM PO.[UserDirectory]
                        WHERE Id = @id "))
                    {
                        command.SetParam("id", userId);
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read() && result.IsSuccess)
                            {
                                user = CreateUser(dataReader);
                                // DomainId is read here because CreateUser does not map it.
                                // GetNullableValue yields null for a user with no domain, which
                                // then skips the domain lookup.
                                domainId = dataReader.GetNullableValue<int>("DomainId");
                            }
                            else
                            {
                                result.AddError(Lanlavik.Progiciel.Data.FrameworkBusinessErrorKinds.DomainRef.UserIdNotFound,
                                                                ResourceTypes.Martini,
                                                                "Startup.Errors.UserIdNotFound");
                            }
                        }
                    }
                }
                session.Complete();
            }

            // The domain is fetched only after the session block ends, and only when the row had a
            // DomainId.
            if (result.IsSuccess && domainId != null)
            {
                BusinessResult<DomainDescription> domain = PODomainDirectoryDal.LoadDomain(domainId.Value);
                result.Merge(domain);
                user.Domain = domain.Value;
            }
            // Any failure, including a failed domain load, turns the returned user into null.
            if (!result.IsSuccess)
                user = null;
            result.Value = user;
            return result;
        }

        /// <summary>
        /// Créer un user à partir d'un result set
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        private static User CreateUser(DataAccessReaderResult dataReader)
        {
            // Maps every selected column except DomainId; callers set Domain themselves. Password
            // holds the stored value, which AddUser has passed through EncodePassword.
            return new User
            {
                Id = dataReader.GetGuidValue("Id"),
                FirstName = dataReader.GetStringValue("FirstName"),
                LastName = dataReader.GetStringValue("LastName"),
                Email = dataReader.GetStringValue("Email"),
                Login = dataReader.GetStringValue("Login"),
                Password = dataReader.GetStringValue("Password"),
                ClientId = dataReader.GetStringValue("ClientId"),
                IsRoot = dataReader.GetValue<bool>("IsRoot")
            };
        }

        /// <summary>
        /// Charger les utilisateurs d'un domaine
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <returns></returns>
        internal static BusinessResult<List<User>> LoadUsers(int domainId)
        {
            BusinessResult<List<User>> result = new BusinessResult<List<User>>();
            List<User> users = new List<User>();

            // The domain is loaded once, before the query, and the same DomainDescription instance
            // is assigned to every user in the list. If it fails, the user query never runs.
            BusinessResult<DomainDescription> domain = PODomainDirectoryDal.LoadDomain(domainId);
            result.Merge(domain);
            DomainDescription domainDesc = domain.Value;
            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT Id, DomainId, ClientId, FirstName, LastName,
                            Email, Login, Password, IsRoot
                        FROM PO.[UserDirectory]
                        WHERE DomainId = @domainId
                        ORDER BY Login "))
                        {
                            command.SetParam("domainId", domainId);
                            using (DataAccessReaderResult dataReader = command.ExecuteReader())
                            {
                                // The loop also stops as soon as result fails. A partly filled
                                // list is then replaced by null below.
                                while (dataReader.Read() && result.IsSuccess)
                                {
                                    User user = CreateUser(dataReader);
                                    user.Domain = domainDesc;
                                    users.Add(user);
                                }
                            }
                        }
                    }
                    session.Complete();
                }
            }
            // A domain with no users returns an empty list, not null. Null means failure.
            if (!result.IsSuccess)
                users = null;

            result.Value = users;
            return result;
        }

        /// <summary>
        /// Retourne la liste des utilisateurs de l'application
        /// </summary>
        /// <returns></returns>
        internal static BusinessResult<IEnumerable<User>> LoadUsers()
        {
            BusinessResult<IEnumerable<User>> result = new BusinessResult<IEnumerable<User>>();
            List<User> users = new List<User>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // All domains are fetched once and matched in memory for each row, instead of
                // being loaded per user.
                BusinessResult<List<DomainDescription>> domainDescs = PODomainDirectoryDal.LoadDomains();
                result.Merge(domainDescs);
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT Id, DomainId, ClientId, FirstName, LastName,
                        Email, Login, Password, IsRoot
                    FROM PO.[UserDirectory]
                    ORDER BY Login "))
                    {
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    User user = CreateUser(dataReader);

                                    // FirstOrDefault leaves Domain null when no loaded domain has
                                    // the row's id. For example, a row with DomainId 5 and loaded
                                    // domains 3 and 4 gives a null Domain. Each row does a linear
                                    // search over the domain list.
                                    user.Domain = domainDescs.Value.FirstOrDefault(item => item.Id == dataReader.GetValue<int>("DomainId"));

                                    users.Add(user);
                                }
                            }
                        }
                    }
                }
                // Unlike the other read methods, Complete is called here only when the result is
                // still successful.
                if (result.IsSuccess)
                    session.Complete();
            }

            // On failure the caller gets null rather than the users read so far.
            if (!result.IsSuccess)
                users = null;

            result.Value = users;
            return result;
        }

        /// <summary>
        /// Retourne l'id d'un utilisateur s'il est unique dans le domaine
        /// </summary>
        /// <param name="domainId"></param>
        /// <returns></returns>
        internal static BusinessResult<Guid?> GetUniqueUserId(int domainId)
        {
            BusinessResult<Guid?> result = new BusinessResult<Guid?>();
            Guid? id = null;
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // TOP 2 is enough to tell zero, one and several users apart. With 0 rows the
                    // result is null, with 1 row it is that row's Id, and with 2 or more it is
                    // null, so null means both "none" and "not unique".
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT TOP 2 Id
                            FROM PO.[UserDirectory]
                            WHERE DomainId = @domainId "))
                    {
                        command.SetParam("domainId", domainId);
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read() && result.IsSuccess)
                                id = dataReader.GetGuidValue("Id");

                            if (dataReader.Read())//1 premier résultat obtenu on regarde s'il y en a un 2ème
                                id = null;
                        }
                    }
                }
                session.Complete();
            }
            // A failed session also yields null, so callers must check IsSuccess to tell an error
            // from "not unique".
            if (!result.IsSuccess)
                id = null;

            result.Value = id;
            return result;
        }

        /// <summary>
        /// Supprime un utilisateur par son id
        /// </summary>
        /// <param name="userId"></param>
        internal static BusinessResult DeleteUser(Guid userId)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE FROM PO.UserDirectory
                        WHERE Id = @id "))
                    {
                        command.SetParam("id", userId);
                        // Deleting an unknown Id affects no rows and still succeeds.
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Supprime un utilisateur via son login
        /// </summary>
        /// <param name="userLogin"></param>
        internal static BusinessResult DeleteUser(string userLogin, int? domainId)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // Uses the same null-aware domain match as ExistUserLogin. Passing no domain
                    // removes only the domainless user with that login, never one with the same
                    // login inside a domain.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE FROM PO.UserDirectory
                        WHERE Login = @login 
                            AND ((@domainId is null AND DomainId IS NULL) OR (@domainId IS NOT NULL AND DomainId = @domainId)) "))
                    {
                        command.SetParam("login", userLogin);
                        command.SetParam("domainId", domainId);
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Supprime tous les utilisateurs du domaine
        /// </summary>
        /// <param name="domainId"></param>
        internal static BusinessResult DeleteUsers(int domainId)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        DELETE FROM PO.UserDirectory
                        WHERE DomainId = @domainId "))
                    {
                        // DomainId = @domainId with a non-null int never matches rows whose
                        // DomainId is null, so domainless users are untouched.
                        command.SetParam("domainId", domainId);
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Change le mot de passe d'un utilisateur
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="newPassword"></param>
        /// <returns></returns>
        internal static BusinessResult ChangePassword(Guid userId, string newPassword)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        UPDATE PO.[UserDirectory]
                        SET Password = @password
                        WHERE Id = @id "))
                {
                    command.SetParam("id", userId);
                    // The new value goes through EncodePassword, the same final step AddUser
                    // applies. No CryptPassword step or null substitution happens here.
                    command.SetParam("password", PasswordHelper.EncodePassword(newPassword));
                    command.ExecuteNonQuery();

                }

                // An unknown userId updates no rows and still reports success.
                if (result.IsSuccess)
                    session.Complete();

            }
            return result;
        }

        /// <summary>
        ///  Indique si l'utilisateur connecté est administrateur du projet.
        /// </summary>
        /// <param name="domainId"></param>
        /// <param name="userId"></param>   
        /// <returns></returns> 
        internal static BusinessResult<bool> IsApplicationAdmin(int domainId, Guid userId)
        {
            // Value is assigned only when a PO.UserProject row exists for this domain and user
            // pair. Otherwise it keeps the result's initial value.
            BusinessResult<bool> result = new BusinessResult<bool>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // on teste en multi-session si l'utilisateur connecté est ADMIN pour le projet en cours
                // si le retour est vide -> utilisateur non admin
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT IsAdmin
                            FROM PO.UserProject
                            WHERE DomainId = @domainId 
                                AND UserDirectoryId = @userId"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("userId", userId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Only the first matching row is read. Its IsAdmin bit becomes the answer.
                        if (result.IsSuccess && dataReader.Read())
                        {
                            result.Value = dataReader.GetValue<bool>("IsAdmin");

                        }
                    }
                }
                // Complete is called unconditionally, since this method only reads.
                session.Complete();

            }

            return result;
        }

    }
}
