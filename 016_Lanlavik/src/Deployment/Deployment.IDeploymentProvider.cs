namespace Lanlavik.Deployment
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Data;
    using Lanlavik.Data.Deployment;

    /// <summary>
    /// Act as an adapter of the deployment structure to the application.
    /// Provide the methods to check, prepare, launch and cancel the deployment of an application, update a computer using special rules (set a proxy, ...), ...
    /// </summary>
    public interface IDeploymentProvider
    {
        /// <summary>
        /// Vérifie s'il existe des mises à jour disponibles et prépare leur installation éventuelle.
        /// </summary>
        /// <param name="applicationInfos">Informations sur l'application.</param>
        /// <param name="filter">Filtre qui indique le type de mise à jour à rechercher.</param>
        /// <param name="br">Bilan de l'exécution.</param>
        /// <returns>Un booléen qui indique si tout s'est bien déroulé.</returns>
        bool CheckAndPrepareAvailableUpdates(ApplicationDescription applicationInfos, UpdateKindFiltersV1 filter, out BusinessResult br);

        /// <summary>
        /// Vérifie s'il existe des patches de mises à jour disponibles et en prépare leur installation éventuelle.
        /// </summary>
        /// <param name="applicationInfos">Informations sur l'application.</param>
        /// <param name="br">Bilan de l'exécution.</param>
        /// <returns>Un booléen qui indique si tout s'est bien déroulé.</returns>
        bool CheckAndPreparePatchUpdates(ApplicationDescription applicationInfos, out BusinessResult br);

        /// <summary>
        /// Méthode permettant de forcer le lancement des mises à jour (uniquement les paramètres) pour un moyen d'identification particulier
        /// </summary>
        /// <param name="applicationInfos">Informations sur l'application.</param>
        /// <param name="specificUpdate">Si indiqué, cette mise à jour spécifique sera traitée.</param>
        /// <returns>Le Business Result contenant les informations sur le lancement des mises à jour</returns>
        BusinessResult LaunchParamUpdates(ApplicationDescription applicationInfos, Guid? specificUpdate = null);

        /// <summary>
        /// Retourne les informations sur l'état du DeploymentProvider pour l'application spécifiée.
        /// </summary>
        /// <param name="applicationInfos">Informations sur l'application.</param>
        /// <returns>Un objet contenant les informations sur le déploiement.</returns>
        DeploymentProviderInfos GetDeploymentProviderInfos(ApplicationDescription applicationInfos);

        /// <summary>
        /// Indique au DeploymentProvider qu'il doit lancer un éventuel fichier de set-up fraîchement téléchargé lors d'un cycle précédent.
        /// </summary>
        /// <param name="isForcedUpdate">Un booléen qui indique que c'est une mise à jour forcée.</param>
        /// <param name="isQuietUpdate">Un booléen qui indique que c'est une mise à jour silencieuse.</param>
        void LaunchSetupIfExist(bool isForcedUpdate = false, bool isQuietUpdate = false);

        /// <summary>
        /// Arrête un éventuel process de mise à jour en cours. Doit être completée par un CheckForUpdate.
        /// </summary>
        void CancelSetup();

        /// <summary>
        /// Donne le contexte d'exécution de l'application pour permettre au Setup de terminer son lancement si besoin d'être dans le context d'exécution.
        /// </summary>
        void GetSetupRunContext();

        /// <summary>
        /// Méthode permettant de controler si des moyens d'authentification pour les notifications sont configurés sur le serveur des mises à jours. s'il y a un problème,
        /// ils sont configurés sur cette machine
        /// </summary>
        /// <param name="applicationName">Le nom de l'application cliente</param>
        /// <param name="applicationPath">Le chemin de l'application cliente</param>
        /// <returns>false si un problème est détecté, true sinon</returns>
        bool CheckAndInformAboutLackingNotificationMeans(string applicationName, string applicationPath);

        /// <summary>
        /// Méthode permettant de renseigner les dernières informations d'authentification de l'application cliente
        /// </summary>
        /// <param name="applicationName">Le nom de l'application cliente</param>
        /// <param name="applicationPath">Le chemin de l'application cliente</param> 
        /// <param name="clientId">Identifiant de l'application cliente</param>
        /// <param name="currentVersion">Le numero de version de l'application</param>
        /// <param name="identificationKind">Le moyen d'identification actuellement utilisé</param>
        /// <param name="modelId">L'identifiant d'un modèle client s'il y a</param>
        /// <param name="clientLayerRevision">Numéro de la RévisionDeCoucheCliente</param>
        /// <param name="serviceRevision">Numéro de la révision du service</param>
        void SetLastAuthenticationInformations(string applicationName, string applicationPath, string clientId, Version currentVersion, IdentificationKind identificationKind, string modelId, int clientLayerRevision, int serviceRevision);

        /// <summary>
        /// Méthode permettant de récupérer la clé du modèle
        /// </summary>
        /// <returns>la clé du modèle</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        string GetModelKey();
    }
}
