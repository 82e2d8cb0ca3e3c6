using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Data;
using Lanlavik.Deployment;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Provides information about current application during startup process.
    /// </summary>
    public interface IApplicationInfoProvider
    {
        /// <summary>
        /// The description of current application.
        /// </summary>
        ApplicationDescription ApplicationInfo { get; }

        /// <summary>
        /// Gets the radical application corresponding to current progiciel.
        /// </summary>
        /// <returns>Returns the radical application corresponding to current progiciel</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        RadicalApplication GetRadicalApplication();

        /// <summary>
        /// Gets the minimum version of the database for this progiciel
        /// </summary>
        /// <returns>Returns the minimum version of the database for this progiciel</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        Version GetActivationMinVersion();

        /// <summary>
        /// Gets the expiry date of the evaluation of the progiciel.
        /// </summary>
        /// <returns>Returns the expiry date of the evaluation of the progiciel</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        DateTime GetExpiryDate();

        /// <summary>
        /// Gets the application version.
        /// </summary>
        /// <returns>Returns the application version</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        Version GetApplicationVersion();

        /// <summary>
        /// Sets the current authenticate user.
        /// </summary>
        /// <param name="authenticatedUser">The authenticated user</param>
        void SetCurrentInfoInContext(User authenticatedUser, InstalledLicence currentLicence);

        /// <summary>
        /// Sets the current domain environnement in current context
        /// </summary>
        /// <param name="domainId">The identifier of current domain</param>
        /// <param name="dataSetLabel">The current dataset label</param>
        void SetCurrentDomainInContext(int domainId, string dataSetLabel);

        /// <summary>
        /// Gets the currently authenticated user
        /// </summary>
        /// <returns>Returns the currently authenticated user</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        User GetCurrentUserFromContext();

        /// <summary>
        /// Check if it'possible to communicate with the data repository.
        /// </summary>
        /// <returns>True if the server is available otherwise false</returns>
        bool CheckInternetConnection();

        /// <summary>
        /// The licence selection mode for the application
        /// </summary>
        LicenceSelectionMode LicenceSelectionMode { get; }

        /// <summary>
        /// Type of Identification ( None, UserName/Password, Windows Identity)
        /// Default : None
        /// <remarks>
        /// must be updated by product client for management user establishing the connection
        /// </remarks>
        /// </summary>
        IdentificationKind IdentificationKind { get; set; }


        /// <summary>
        /// Method to send parameters to Native
        /// </summary>
        void SendParametersToNative();


        /// <summary>
        /// Method to notify the gateway that we have selected a "primary/secondary locked" licence.
        /// </summary>
        void NotifyLockedSecondaryLicence(InstalledLicence lockedLicence);
    
        /// <summary>
        /// Method to notify the gateway that we have selected an invalid licence.
        /// </summary>
        /// <remarks>
        /// A "primary/secondary locked" licence is an invalid licence.
        /// </remarks>
        void NotifyInvalidLicence();


        /// <summary>
        /// Méthode à implémenter dans les clients pour pouvoir exécuter les étapes de migration avant que
        /// l'architecture ne soit construite (PostPROD)
        /// </summary>
        /// <param name="applicationInfo">Information sur le Radical de l'application (incluant la version installée)</param>
        /// <param name="oldInstances">Listes des instances existantes</param>
        /// <param name="newInstance">Nom de la nouvelle instance</param>
        /// <returns>retourne true en cas de succès false en cas d'erreur</returns>
        BusinessResult BeforeDomainInitialization(ApplicationDescription applicationInfo, String[] oldInstances, String newInstance);

      
    }
}
