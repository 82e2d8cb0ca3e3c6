using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Startup;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Domain
{
    /// <summary>
    /// Service d'authentification : domaines, utilisateurs, mots de passe et configuration de démarrage.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IAuthenticationService
    {
        /// <summary>
        /// Permets de créer un domaine applicatif ainsi que le premier de ses utilisateurs (Administrateur)
        /// </summary>
        [OperationContract]
        void CreateDomain(DomainDescription domainInfo, User firstUser, out BusinessResult br);

        /// <summary>
        /// Retourne la liste des domaines applicatifs disponibles pour le client spécifié et correspondant à
        /// l'application spécifiée.
        /// </summary>
        [OperationContract]
        IEnumerable<DomainContextInformation> GetDomainsList(string clientId, ApplicationDescription applicationInfo, out BusinessResult br);

        /// <summary>
        /// Effectue l'authentification de l'utilisateur avec les informations d'authentification
        /// d'authentification demandés
        /// </summary>
        [OperationContract]
        User Authenticate2(AuthenticationInfo authenticationInfo, bool checkedAccess, out bool isApplicationDomainInitialized, out BusinessResult br);

        /// <summary>
        /// Retourne un indicateur si le domaine d'identifiant <paramref name="domainId"/> existe
        /// </summary>
        [OperationContract]
        bool DomainExists(int domainId, out BusinessResult br);

        /// <summary>
        /// Envoye un email à l'utilisateur <paramref name="userMail"/> avec un nouveau mot de passe générique, puis
        /// remplace le mot de passe par celui généré
        /// </summary>
        [OperationContract]
        void SendNewPassword(int domainId, string userLogin, string userMail, string friendlyApplicationName, out BusinessResult br);

        /// <summary>
        /// Modifie le mot de passe de l'utilisateur. L'ancien mot de passe doit être fourni
        /// </summary>
        [OperationContract]
        void ChangePassword(Guid userId, string oldPassword, string newPassword, out BusinessResult br);

        /// <summary>
        /// Modifie le mot de passe de l'utilisateur. Cette méthode est réservée à un utilisateur root
        /// </summary>
        [OperationContract]
        void ResetPassword(int domainId, string userLogin, string newPassword, out BusinessResult br);

        /// <summary>
        /// Retourne un indicateur si l'utilisateur est un root
        /// </summary>
        [OperationContract]
        bool IsUserRoot(int domainId, string userLogin, out BusinessResult br);

        /// <summary>
        /// Retourne la liste des utilisateurs root pour un domaine donné
        /// </summary>
        [OperationContract]
        IEnumerable<User> GetRootUsersInDomain(DomainDescription domain, out BusinessResult br);

        /// <summary>
        /// Crée l'annuaire des utilisateurs. Cette méthode est réservée à un utilisateur root
        /// </summary>
        [OperationContract]
        void InitializeUserDirectory(out BusinessResult br);

        /// <summary>
        /// Teste si l'utilisateur a une adresse email valide
        /// </summary>
        [OperationContract]
        bool HasUserEmailAddress(int domainId, string userLogin, out BusinessResult br);

        /// <summary>
        /// Retourne les informations générales de démarrage de mise à jour client
        /// </summary>
        [OperationContract]
        StartupGeneralConfiguration GetStartupGeneralConfiguration(ApplicationDescription applicationInfo, out BusinessResult br);

        /// <summary>
        /// Retourne les informations spécifiques au serveur (Dossier client, intitulé région, serveur de mail, etc)
        /// </summary>
        [OperationContract]
        ServerConfiguration GetServerConfiguration();
    }
}
