/*
 * Exposes authentication and user directory operations as a service: creating and checking
 * application domains, authenticating a user into a User object or a token, and sending, resetting
 * or changing passwords. Most operations first open a RootAuthenticator in a using block and call
 * Authenticate, return early when its BusinessResult has violations, and then delegate to
 * UserDirectoryManager.DirectoryService. Authentication goes through Authenticate2, which writes
 * the domain id, location and data set label into the shared ServiceContext.Current before
 * building an InProcessAuthenticationProvider from that context. AuthenticateForToken relies on
 * that context having been filled when it builds its claims. Failures are reported through the out
 * BusinessResult rather than by exceptions, and most steps reassign br, so the caller normally
 * sees the result of the last call made.
 */
namespace Lanlavik.Progiciel.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Net.Mail;
    using System.Security.Claims;
    using Lanlavik.Data;
    using Lanlavik.Data.Internal;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.IdentityModel;
    using Lanlavik.Net;
    using Lanlavik.Progiciel.Data;
    using Lanlavik.Progiciel.Data.Authentication;
    using Lanlavik.Progiciel.Data.Domain;
    using Lanlavik.Progiciel.Net;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Progiciel.ServiceModel.IdentityModel;
    using Lanlavik.Progiciel.Startup;
    using Lanlavik.Security;
    using Lanlavik.ServiceModel.Configuration;

    /// <summary>
    /// Classe proposant des fonctionnalités liées à l'authentification, à la création d'un domaine applicatif, d'un
    /// utilisateur et à la gestion de mot de passe
    /// </summary>
    public class AuthenticationService : Lanlavik.ServiceModel.ServiceBase, IAuthenticationService, Lanlavik.ServiceModel.IServiceBase
    {
        /// <summary>
        /// Permets de créer un domaine applicatif ainsi que le premier de ses utilisateurs (Administrateur)
        /// </summary>
        /// <param name="domainInfo">Informations du domaine applicatif à créer</param>
        /// <param name="firstUser">Informations de l'utilisateur à créer (Administrateur)</param>
        /// <param name="br">Résultat de la création</param>
        public void CreateDomain(DomainDescription domainInfo, User firstUser, out BusinessResult br)
        {
            // The root authenticator lives for the whole block and is disposed on every exit,
            // including the early returns, so every directory call below runs under it.
            using (RootAuthenticator authenticator = new RootAuthenticator())
            {
                // Authenticate fills br; any violation stops the method before the directory is
                // touched, so no domain or user is created without root authentication.
                authenticator.Authenticate(out br);
                if (br.HasViolations())
                {
                    return;
                }

                // Existence is decided only by a non-null return. The br from this lookup is
                // replaced by the next call, so a not-found result here never reaches the caller.
                bool domainAlreadyExists = (UserDirectoryManager.DirectoryService.GetDomain(domainInfo.Id, out br) != null);
                if (!domainAlreadyExists)
                {
                    UserDirectoryManager.DirectoryService.CreateDomain(domainInfo, out br);
                    if (br.HasViolations())
                    {
                        return;
                    }
                }

                // The user is created whether the domain is new or already existed.
                UserDirectoryManager.DirectoryService.CreateUser(firstUser, out br);
                // Rollback applies only to a domain this call created, so a failed request leaves
                // no empty domain behind, while an existing domain is never deleted. Example:
                // domain 12 is missing, gets created, CreateUser reports a violation, domain 12 is
                // deleted and br still holds the user creation violations.
                if (br.HasViolations() && !domainAlreadyExists)
                {
                    // The delete outcome goes into its own variable so br keeps the reason the
                    // user could not be created, not the result of the cleanup.
                    BusinessResult resultDeleteDomain;
                    UserDirectoryManager.DirectoryService.DeleteDomain(domainInfo.Id, out resultDeleteDomain);
                }
            }
        }

        /// <summary>
        /// Retourne la liste des domaines applicatifs disponibles pour le client spécifié et correspondant à
        /// l'application spécifiée.
        /// </summary>
        /// <param name="clientId">Client à inclure dans la recherche</param>
        /// <param name="applicationInfo">Application à inclure dans la recherche</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>
        /// La liste des domaines applicatifs disponibles pour le client spécifié et correspondant à l'application
        /// spécifiée
        /// </returns>
        public IEnumerable<DomainContextInformation> GetDomainsList(string clientId, ApplicationDescription applicationInfo, out BusinessResult br)
        {
            // No root authentication is done here, unlike the surrounding domain methods; the
            // static provider does the lookup with the client and application given.
            return InProcessAuthenticationProvider.GetDomainsList(clientId, applicationInfo, out br);
        }

        /// <summary>
        /// Retourne les informations d'un domaine applicatif identifié par son identifiant fournit en paramètre
        /// </summary>
        /// <param name="domainId">Identifiant du domaine applicatif</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Les informations du domaine applicatif</returns>
        public DomainDescription GetDomain(int domainId, out BusinessResult br)
        {
            using (RootAuthenticator authenticator = new RootAuthenticator())
            {
                // Root authentication must succeed before the domain is read; on violations null
                // is returned and br carries them.
                authenticator.Authenticate(out br);
                if (br.HasViolations())
                {
                    return null;
                }

                // br is replaced by the lookup result, so the caller sees only the directory
                // outcome once authentication has passed.
                return UserDirectoryManager.DirectoryService.GetDomain(domainId, out br);
            }
        }

        /// <summary>
        /// Effectue l'authentification de l'utilisateur avec les informations d'authentification
        /// <paramref name="authenticationInfo"/> fournit et retourne les informations de l'utilisateur les informations
        /// d'authentification demandés
        /// </summary>
        /// <param name="authenticationInfo">Critères d'authentification de l'utilisateur</param>
        /// <param name="isApplicationDomainInitialized">Si <b>true</b> c'est un indicateur que le domaine applicatif utilisateur n'est pas encore créé</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Les informations des utilisateurs corresondant au critères d'authentification</returns>
        public User Authenticate(AuthenticationInfo authenticationInfo, out bool isApplicationDomainInitialized, out BusinessResult br)
        {
            // Delegates with checkedAccess set to false, so only authentication is done and no
            // access check.
            return this.Authenticate2(authenticationInfo, false, out isApplicationDomainInitialized, out br);
        }

        /// <summary>
        /// Effectue l'authentification de l'utilisateur avec les informations d'authentification
        /// <paramref name="authenticationInfo"/> fournit et retourne les informations de l'utilisateur les informations
        /// d'authentification demandés
        /// </summary>
        /// <param name="authenticationInfo">Critères d'authentification de l'utilisateur</param>
        /// <param name="checkedAccess">Si cette valeur est <b>true</b>, la vérification d'accès est effectuée en plus de l'authentification</param>
        /// <param name="isApplicationDomainInitialized">Si <b>true</b> c'est un indicateur que le domaine applicatif utilisateur n'est pas encore créé</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Les informations de l'utilisateur correspondant aux critères d'authentification</returns>
        public User Authenticate2(AuthenticationInfo authenticationInfo, bool checkedAccess, out bool isApplicationDomainInitialized, out BusinessResult br)
        {
            // Guard placed before authenticationInfo is read and modified below.
            Requires.NotNull(authenticationInfo, "authenticationInfo");

            // The requested id is written into the shared service context first, because the rest
            // of the method, including the provider construction, reads the domain from the
            // context rather than from authenticationInfo.
            ServiceContext.Current.DomainId = authenticationInfo.DomainId;

            // Set before any early return so the out parameter has a value on the domain-not-found
            // path, which does not reach the provider.
            isApplicationDomainInitialized = true;
            InProcessAuthenticationProvider authenticator = null;

            // A domain id of -1 makes the method resolve the domain from
            // authenticationInfo.DomainName instead of using the id directly.
            if (ServiceContext.Current.DomainId == -1)
            {
                // Candidates come from every configured data source, limited to the domains of the
                // current application name.
                var dataSources = DomainSqlHelper.GetApplicationDomains(SqlHelper.GetDataSources(), ConfigDeployment.ApplicationInformations.ApplicationName);

                // A candidate must have exactly the same name (case-sensitive) and the same data
                // set label compared upper-cased with the invariant culture, with null treated as
                // empty. Example: "prod" and "PROD" match, while "prod" and a null context label
                // do not.
                var selectedDataSources =
                    from domainLocation in dataSources.Cast<DomainLocation>()
                    where
                        domainLocation.Name == authenticationInfo.DomainName &&
                        (domainLocation.DataSetLabel ?? string.Empty).ToUpperInvariant() == (ServiceContext.Current.DataSetLabel ?? string.Empty).ToUpperInvariant()
                    select
                        domainLocation;

                // Any and First each run the query; when several domains match, the first one
                // returned is used.
                if (selectedDataSources.Any())
                {
                    DomainLocation domainLocation = selectedDataSources.First();
                    // authenticationInfo is changed in place so the provider receives the resolved
                    // id rather than -1; the context is updated as well, so the token claims built
                    // later reflect the resolved domain.
                    authenticationInfo.DomainId = domainLocation.Id;
                    ServiceContext.Current.DomainLocation = domainLocation;
                    ServiceContext.Current.DomainId = domainLocation.Id;
                    // The context label is overwritten with the domain's own label, so the case
                    // stored on the domain is what the provider and the claims see.
                    ServiceContext.Current.DataSetLabel = domainLocation.DataSetLabel;
                }
                else
                {
                    // A fresh result holds only this violation; the method returns null with
                    // isApplicationDomainInitialized left at true and without calling the
                    // provider.
                    br = new BusinessResult();
                    br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainNameNotFound, BusinessViolationLevel.Error, ResourceTypes.FRAMEWORK_RES, "Startup.Errors.DomainNameNotFound");
                    return null;
                }
            }

            // Construit le fournisseur d'authentification InProcess.
            var inProcessAuthenticationContextInfo = new InProcessAuthenticationContextInfo
            {
                DomainId = ServiceContext.Current.DomainId,
                DatasetLabel = ServiceContext.Current.DataSetLabel,
                ClientId = ServiceContext.Current.ClientId
            };

            // A new provider is built on every call from a snapshot of the context values, so it
            // sees the domain as resolved above.
            authenticator = new InProcessAuthenticationProvider(inProcessAuthenticationContextInfo);

            // The provider sets the user, isApplicationDomainInitialized and br; checkedAccess is
            // passed through unchanged to decide whether access is checked too.
            User user = authenticator.Authenticate(authenticationInfo, checkedAccess, out isApplicationDomainInitialized, out br);

            // A null user means authentication failed; the reasons are only in br and nothing is
            // traced here.
            if (user != null)
            {
                // A successful authentication whose user has no domain is only traced as an error;
                // the user is still returned to the caller.
                if (user.Domain == null)
                {
                    Lanlavik.Diagnostics.Trace.WriteLine(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "AuthenticationService: Authentification avec succès, mais Domain non-valué sur l'utilisateur retourné. Client: null, Domain: null Utilisateur: {0} ({1})",
                            user.Id,
                            user.Login ?? "<null>"),
                        Lanlavik.Diagnostics.TraceLevel.Error);
                }
                else
                {
                    // The level test skips building the formatted message when verbose tracing is
                    // off; null names are shown as "<null>".
                    if (Lanlavik.Diagnostics.Trace.CurrentTraceLevel >= Lanlavik.Diagnostics.TraceLevel.Verbose)
                    {
                        Lanlavik.Diagnostics.Trace.WriteLine(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                "AuthenticationService: Authentification avec succès. Client: {0}, Domain: {1} ({2}) Utilisateur: {3} ({4})",
                                user.Domain.ProviderClientId ?? "<null>",
                                user.Domain.Id,
                                user.Domain.Name ?? "<null>",
                                user.Id,
                                user.Login ?? "<null>"),
                            Lanlavik.Diagnostics.TraceLevel.Verbose);
                    }
                }
            }

            return user;
        }

        /// <summary>
        /// Effectue l'authentification de l'utilisateur avec les informations d'authentification
        /// <paramref name="authenticationInfo"/> fournit et retourne un jeton d'authentification pour cet utilisateur
        /// </summary>
        /// <param name="authenticationInfo">Critères d'authentification de l'utilisateur</param>
        /// <param name="checkedAccess">Si cette valeur est <b>true</b>, la vérification d'accès est effectuée en plus de l'authentification</param>
        /// <param name="isApplicationDomainInitialized">Si <b>true</b> c'est un indicateur que le domaine applicatif utilisateur n'est pas encore créé</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Le jeton d'authentification de l'utilisateur, ou <b>null</b> si l'authentification a échoué</returns>
        public string AuthenticateForToken(AuthenticationInfo authenticationInfo, bool checkedAccess, out bool isApplicationDomainInitialized, out BusinessResult br)
        {
            // Stays null when authentication fails, so callers detect failure by a null token and
            // read br for the reasons.
            string token = null;
            // Besides returning the user, Authenticate2 fills ServiceContext.Current, which the
            // context claims below read, so this call must come first.
            var user = this.Authenticate2(authenticationInfo, checkedAccess, out isApplicationDomainInitialized, out br);

            if (user != null)
            {
                // User claims are added first, then claims built from the service context, which
                // now holds the domain id, data set label and client id used for the
                // authentication.
                List<Claim> claims = new List<Claim>();
                claims.AddRange(JsonWebTokenUserHelper.BuildClaims(user));
                claims.AddRange(JsonWebTokenContextHelper.BuildClaims(ServiceContext.Current));

                // The token is produced only from this combined list of claims; nothing else about
                // the user goes into it.
                token = JsonWebTokenManager.GenerateToken(claims, 720);
            }

            return token;
        }

        /// <summary>
        /// Retourne un indicateur si le domaine d'identifiant <paramref name="domainId"/> existe
        /// </summary>
        /// <param name="domainId">Identifiant du domaine recherché</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Un indicateur si le domaine recherché existe</returns>
        public bool DomainExists(int domainId, out BusinessResult br)
        {
            br = new BusinessResult();
            using (RootAuthenticator authenticator = new RootAuthenticator())
            {
                // br is replaced by the authentication result; on violations the method answers
                // false and br explains why.
                authenticator.Authenticate(out br);
                if (br.HasViolations())
                {
                    return false;
                }

                BusinessResult resultGetDomain;
                bool custDomainExists = false;
                // The lookup result is kept in its own variable so it can be filtered before it is
                // merged into br.
                custDomainExists = (UserDirectoryManager.DirectoryService.GetDomain(domainId, out resultGetDomain) != null);

                // A DomainIdNotFound violation is the expected outcome for a missing domain and is
                // not merged, so the caller gets false with no violation; any other failure is
                // merged. Example: domain 7 missing gives false and a clean br, while a directory
                // error gives false with that error in br.
                if (!resultGetDomain.IsSuccess)
                {
                    if (!resultGetDomain.HasViolations(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound))
                    {
                        br.Merge(resultGetDomain);
                    }
                }

                return custDomainExists;
            }
        }

        /// <summary>
        /// Envoye un email à l'utilisateur <paramref name="userMail"/> avec un nouveau mot de passe générique, puis
        /// remplace le mot de passe par celui généré
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="userLogin">Login de l'utilisateur</param>
        /// <param name="userMail">Adresse email à qui est envoyé le nouveau mot de passe</param>
        /// <param name="friendlyApplicationName">Nom de l'application</param>
        /// <param name="br">Résultat de l'opération</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void SendNewPassword(int domainId, string userLogin, string userMail, string friendlyApplicationName, out BusinessResult br)
        {
            using (RootAuthenticator authenticator = new RootAuthenticator())
            {
                // Root authentication is required before any user data is read or any mail is
                // sent.
                authenticator.Authenticate(out br); 
                if (br.HasViolations())
                {
                    return;
                }

                // br is replaced by the user lookup, and any violation stops the method before the
                // address check.
                User user = UserDirectoryManager.DirectoryService.GetUser(domainId, userLogin, out br);
                if (br.HasViolations())
                {
                    return;
                }

                // The given address must match the stored one ignoring case; on mismatch nothing
                // is generated or sent, and the violation message receives the user's last and
                // first names.
                if (!StringHelper.EqualsIgnoreCase(user.Email, userMail))
                {
                    br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.WrongUserMail, BusinessViolationLevel.Error, ResourceTypes.FRAMEWORK_RES, "Startup.Errors.WrongUserMail", user.LastName, user.FirstName);
                    return;
                }

                // The new password exists in clear here; it is put into the mail body and later
                // handed to the directory, in clear or crypted depending on the security mode.
                string newPassword = UserDirectoryHelper.GenerateUserPassword(8);
                // The sender's display name is friendlyApplicationName and the recipient is the
                // stored user address; subject and body come from the overridable resource
                // lookups, both of which read user.Domain.Name.
                MailMessage message = new MailMessage(new MailAddress("noreply@mailer.example", friendlyApplicationName), new MailAddress(user.Email))
                {
                    Subject = GetOverridableMailSubject(user),
                    Body = GetOverridableMailContent(friendlyApplicationName, user, newPassword),
                    IsBodyHtml = false
                };

                // The sending helper reports some failures through this string instead of
                // throwing, so both that string and exceptions are handled below.
                string mailSendingErrorMessage = null;
                try
                {
                    SendMailFromLanlavikService.SendEMail(message, out mailSendingErrorMessage);
                    // A non-empty error message becomes a MailSendingFailed violation and an error
                    // trace, and the method returns before the password is reset, so the stored
                    // password changes only after the mail was sent.
                    if (!String.IsNullOrEmpty(mailSendingErrorMessage))
                    {
                        br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.MailSendingFailed, BusinessViolationLevel.Error, ResourceTypes.FRAMEWORK_RES, "Startup.Errors.MailSendingFailed", mailSendingErrorMessage);
                        Lanlavik.Diagnostics.Trace.WriteLine(FrameworkResources.Instance.GetString("Startup.Errors.MailSendingFailed", mailSendingErrorMessage), Lanlavik.Diagnostics.TraceLevel.Error);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from sending is turned into the same violation kind using the
                    // exception message, the full exception is traced, and the stored password is
                    // left unchanged.
                    br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.MailSendingFailed, BusinessViolationLevel.Error, ResourceTypes.FRAMEWORK_RES, "Startup.Errors.MailSendingFailed", ex.Message);
                    Lanlavik.Diagnostics.Trace.Write(ex, Lanlavik.Diagnostics.TraceLevel.Error);
                    return;
                }

                // With embedded security the directory receives the CryptPassword form of the new
                // password; otherwise it receives the clear value and handles it itself.
                // InitializeUserDirectory prepares the root password the same way.
                if (UserDirectoryManager.DirectoryService.UseEmbeddedSecurity)
                {
                    string encryptedPassword = PasswordHelper.CryptPassword(newPassword);
                    // br is replaced by the reset result, which is the final outcome the caller
                    // sees.
                    UserDirectoryManager.DirectoryService.ResetPassword(user.Id, encryptedPassword, out br);
                }
                else
                {
                    UserDirectoryManager.DirectoryService.ResetPassword(user.Id, newPassword, out br);
                }
            }
        }

        /// <summary>
        /// Retourne le contenu du mail envoyé à l'utilisateur contenant son nouveau mot de passe et pouvant être personnalisé
        /// </summary>
        /// <param name="friendlyApplicationName">Le nom de l'application</param>
        /// <param name="user">L'utilisateur auquel on va envoyer le mail</param>
        /// <param name="newPassword">Le nouveau mot de passe</param>
        /// <returns>Le corps du mail</returns>
        private static string GetOverridableMailContent(string friendlyApplicationName, User user, string newPassword)
        {
            // Application resources are tried first so an application can override the text. The
            // format arguments are first name, last name, domain name, login, new password and
            // application name, in that order.
            string resKey = "Startup.SendNewPassword.MailContent";
            string content = ApplicationResources.Instance.GetString(resKey, user.FirstName, user.LastName, user.Domain.Name, user.Login, newPassword, friendlyApplicationName);
            // An unchanged key is taken to mean the application has no such resource, and the
            // framework text is used with the same arguments.
            if (content == resKey)
            {
                content = FrameworkResources.Instance.GetString(resKey, user.FirstName, user.LastName, user.Domain.Name, user.Login, newPassword, friendlyApplicationName);
            }

            return content;
        }

        /// <summary>
        /// Retourne le sujet du mail envoyé à l'utilisateur contenant son nouveau mot de passe et pouvant être personnalisé
        /// </summary>
        /// <param name="user">L'utilisateur auquel on va envoyer le mail</param>
        /// <returns>Le sujet du mail</returns>
        private static string GetOverridableMailSubject(User user)
        {
            string resKey = "Startup.SendNewPassword.MailSubject";
            // Same override rule as the mail content, with the domain name as the only format
            // argument; falls back to framework resources when the key comes back unchanged.
            string subject = ApplicationResources.Instance.GetString(resKey, user.Domain.Name);
            if (subject == resKey)
            {
                subject = FrameworkResources.Instance.GetString(resKey, user.Domain.Name);
            }

            return subject;
        }

        /// <summary>
        /// Modifie le mot de passe de l'utilisateur. L'ancien mot de passe doit être fourni
        /// </summary>
        /// <param name="userId">L'identifiant de l'utilisateur modifié</param>
        /// <param name="oldPassword">Le mot de passe actuel de l'utilisateur</param>
        /// <param name="newPassword">Le nouveau mot de passe de l'utilisateur</param>
        /// <param name="br">Le résultat de l'opération</param>
        public void ChangePassword(Guid userId, string oldPassword, string newPassword, out BusinessResult br)
        {
            // No root authentication is done here; checking oldPassword is left to the directory
            // service.
            UserDirectoryManager.DirectoryService.ChangePassword(userId, oldPassword, newPassword, out br);
        }

        /// <summary>
        /// Modifie le mot de passe de l'utilisateur. Cette méthode est réservée à un utilisateur root
        /// </summary>
        /// <param name="domainId">l'identifiant du domaine de l'utilisateur</param>
        /// <param name="userLogin">le login de l'utilisateur</param>
        /// <param name="newPassword">le nouveau mot de passe</param>
        /// <param name="br">le résultat de l'opération</param>
        public void ResetPassword(int domainId, string userLogin, string newPassword, out BusinessResult br)
        {
            using (RootAuthenticator authenticator = new RootAuthenticator())
            {
                // Root authentication is required because the target user is chosen by domain and
                // login, not proven by an old password.
                authenticator.Authenticate(out br);
                if (br.HasViolations())
                {
                    return;
                }

                // A lookup violation stops the method before the reset; br carries it.
                User user = UserDirectoryManager.DirectoryService.GetUser(domainId, userLogin, out br);
                if (br.HasViolations())
                {
                    return;
                }

                // newPassword is passed to the directory exactly as received, with no
                // CryptPassword step in this method.
                UserDirectoryManager.DirectoryService.ResetPassword(user.Id, newPassword, out br);
            }
        }

        /// <summary>
        /// Retourne un indicateur si l'utilisateur est un root
        /// </summary>
        /// <param name="domainId">l'identifiant du domaine de l'utilisateur</param>
        /// <param name="userLogin">le login de l'utilisateur</param>
        /// <param name="br">le résultat du contrôle</param>
        /// <returns>Un indicateur si l'utilisateur est un root</returns>
        public bool IsUserRoot(int domainId, string userLogin, out BusinessResult br)
        {
            using (RootAuthenticator authenticator = new RootAuthenticator())
            {
                // On authentication violations the method answers false and br holds them.
                authenticator.Authenticate(out br);
                if (br.HasViolations())
                {
                    return false;
                }

                // br comes from this lookup; an unknown user gives false, so false alone does not
                // tell whether the user exists.
                User user = UserDirectoryManager.DirectoryService.GetUser(domainId, userLogin, out br);
                if (user != null)
                {
                    return user.IsRoot;
                }

                return false;
            }
        }

        /// <summary>
        /// Retourne la liste des utilisateurs root pour un domaine donné
        /// </summary>
        /// <param name="domain">Le domaine sur lequel on souhaite lire les utilisateurs root</param>
        /// <param name="br">Le résultat de l'opération</param>
        /// <returns>La liste des utilisateurs root</returns>
        public IEnumerable<User> GetRootUsersInDomain(DomainDescription domain, out BusinessResult br)
        {
            using (RootAuthenticator authenticator = new RootAuthenticator())
            {
                // Root authentication is required before users are listed.
                authenticator.Authenticate(out br);
                if (br.HasViolations())
                {
                    return null;
                }

                // A null list from the directory gives a null result rather than an empty
                // sequence.
                if (UserDirectoryManager.DirectoryService.GetUsers(domain.Id, out br) == null)
                {
                    return null;
                }
                else
                {
                    // Only users with IsRoot are kept; Where is lazy, so the filter runs when the
                    // caller enumerates, after the authenticator block has ended.
                    return UserDirectoryManager.DirectoryService.GetUsers(domain.Id, out br).Where(user => user.IsRoot);
                }
            }
        }

        /// <summary>
        /// Crée l'annuaire des utilisateurs. Cette méthode est réservée à un utilisateur root
        /// </summary>
        /// <param name="br">le résultat de l'opération</param>
        public void InitializeUserDirectory(out BusinessResult br)
        {
            // Default form: no migration and no new domain, so only the tool root user is created.
            this.InitializeUserDirectory(false, null, out br);
        }

        /// <summary>
        /// Crée l'annuaire des utilisateurs. Cette méthode est réservée à un utilisateur root
        /// </summary>
        /// <param name="migrateExistingUsersToNewDomain">Indicateur qui sert à informer s'il faut modifier les domaines des utilisateurs se trouvant déjà dans l'annuaire et leur attribuer le nouveau domaine. Ce flag n'a aucun effet si l'annuaire n'est pas multi-domaine avant l'initialisation</param>
        /// <param name="newDomain">Nouveau domaine créé et auquel les utilisateurs déjà existant seront attribués</param>
        /// <param name="br">le résultat de l'opération</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public void InitializeUserDirectory(bool migrateExistingUsersToNewDomain, DomainDescription newDomain, out BusinessResult br)
        {
            // br starts empty and collects merged results; no root authentication is done in this
            // method.
            br = new BusinessResult();
            BusinessResult resultCreateUserDirectoryAdmin;

            string rootPassword = null;
            // The root password is prepared like a reset password: crypted with embedded security,
            // passed in clear otherwise.
            if (UserDirectoryManager.DirectoryService.UseEmbeddedSecurity)
            {
                rootPassword = PasswordHelper.CryptPassword(UserDirectoryManager.ToolRootPassword);
            }
            else
            {
                rootPassword = UserDirectoryManager.ToolRootPassword;
            }

            // The tool root user has no domain and the fixed login "tools_admin", which the
            // migration below relies on to leave it out.
            var rootUser = new User
            {
                Domain = null,
                Login = "tools_admin",
                Password = rootPassword,
                IsRoot = true
            };

            UserDirectoryManager.DirectoryService.CreateUserDirectoryAdmin(rootUser, out resultCreateUserDirectoryAdmin);
            // An already existing admin is not reported, so initialization can run again; any
            // other violation is merged into br.
            if (resultCreateUserDirectoryAdmin.HasViolations(FrameworkBusinessErrorKinds.DomainRef.UserAlreadyExists) == false)
            {
                br.Merge(resultCreateUserDirectoryAdmin);
            }

            BusinessResult resultGetDomain;
            bool domainAlreadyExists;
            BusinessResult resultMigration;

            // Si le flag 'migrateExistingUsersToNewDomain' est à true, les utilisateurs déjà en base se verront attribués le domaine spécifié dans newDomain
            if (migrateExistingUsersToNewDomain && UserDirectoryManager.DirectoryService.AreDomainsSupported)
            {
                // A migration asked for without a domain returns at once, leaving only the admin
                // creation result in br.
                if (newDomain == null)
                {
                    return;
                }

                // On teste s'il existe déjà un domaine avec l'identifiant du nouveau domaine à créer
                UserDirectoryManager.DirectoryService.GetDomain(newDomain.Id, out resultGetDomain);
                // Only a DomainIdNotFound violation counts as missing; any other outcome,
                // including another error, is treated as an existing domain and no migration
                // happens.
                domainAlreadyExists = !resultGetDomain.HasViolations(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound);

                if (!domainAlreadyExists)
                {
                    // resultMigration first holds the domain creation outcome, which decides
                    // whether users are moved.
                    UserDirectoryManager.DirectoryService.CreateDomain(newDomain, out resultMigration);

                    // On ne migre les utilisateurs que si le nouveau domaine a pu être créé
                    if (resultMigration.IsSuccess == true)
                    {
                        // GetUsers is called with -1 and replaces resultMigration; "tools_admin"
                        // is filtered out so the tool root user keeps no domain.
                        var users = UserDirectoryManager.DirectoryService.GetUsers(-1, out resultMigration).Cast<User>().Where(user => user.Login != "tools_admin");

                        // On changera le domaine de l'ensemble des utilisateurs déjà en BDD pour le domaine créé précédemment
                        foreach (User user in users)
                        {
                            // Each user is changed and saved on its own; a failed update is merged
                            // into br but does not stop the loop, so a partial migration is
                            // possible.
                            user.Domain = newDomain;
                            BusinessResult resultUpdateUser;
                            UserDirectoryManager.DirectoryService.UpdateUser(user, out resultUpdateUser);
                            br.Merge(resultUpdateUser);
                        }
                    }

                    // Holds the domain creation failure when creation failed, otherwise the result
                    // of reading the users.
                    br.Merge(resultMigration);
                }
            }
        }

        /// <summary>
        /// Teste si l'utilisateur a une adresse email valide
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="userLogin">Login de l'utilisateur</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>Un indicateur si l'utilisateur a une adresse email valide</returns>
        public bool HasUserEmailAddress(int domainId, string userLogin, out BusinessResult br)
        {
            using (RootAuthenticator authenticator = new RootAuthenticator())
            {
                // On authentication violations the method answers false and br holds them.
                authenticator.Authenticate(out br);
                if (br.HasViolations())
                {
                    return false;
                }

                User user = UserDirectoryManager.DirectoryService.GetUser(domainId, userLogin, out br);
                // A missing user or a null or empty address gives false; only the presence of an
                // address is checked, not its format.
                if (user == null || string.IsNullOrEmpty(user.Email))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Retourne les informations générales de démarrage de mise à jour client
        /// </summary>
        /// <param name="applicationInfo">L'application ciblée</param>
        /// <param name="br">Le résultat de retour</param>
        /// <returns>Les informations générales de démarrage de mise à jour client</returns>
        public StartupGeneralConfiguration GetStartupGeneralConfiguration(ApplicationDescription applicationInfo, out BusinessResult br)
        {
            // No root authentication is done; the static provider reads the startup configuration
            // for the given application.
            return InProcessAuthenticationProvider.GetStartupGeneralConfiguration(applicationInfo, out br);
        }

        /// <summary>
        /// Retourne les informations spécifiques au serveur (Dossier client, intitulé région, serveur de mail, etc)
        /// </summary>
        /// <returns>Les informations spécifiques au serveur (Dossier client, intitulé région, serveur de mail, etc)</returns>
        public ServerConfiguration GetServerConfiguration()
        {
            // Delegates directly to the static provider, without authentication and without a
            // BusinessResult.
            return InProcessAuthenticationProvider.GetServerConfiguration();
        }

        /// <summary>
        /// Retourne <b>true</b> si le serveur a accès à internet (accès DNS compris)
        /// </summary>
        /// <returns><b>true</b> si le serveur a accès à internet</returns>
        public bool HasServerInternetConnexion()
        {
            return InternetConnection.CheckInternetConnection(true);
        }
    }
}
