using Lanlavik.Rights;

namespace Lanlavik.Progiciel.Data.Deployment
{
    /// <summary>
    /// Classe des constantes des fonctions autorisées ou non pour les mises à jour du référentiel.
    /// </summary>
    public static class DeploymentFunctions
    {
        /// <summary>
        /// Fonction permettant d'indiquer si l'utilisateur peut accéder au paramétrage du déploiement.
        /// </summary>
        public static string RightDeploymentSettings = "RightDeploymentSettings";
        /// <summary>
        /// Built lazily on first read; no lock is taken, so concurrent first reads may each create
        /// a function.
        /// </summary>
        private static Function _deploymentSettingsFunction;
        /// <summary>
        /// Fonction permettant d'indiquer si l'utilisateur peut accéder au paramétrage du déploiement.
        /// </summary>
        public static Function DeploymentSettingsFunction
        {
            get
            {
                if (_deploymentSettingsFunction == null)
                {
                    // The function is keyed on the right name above and requires admin rights.
                    _deploymentSettingsFunction = FunctionHelper.CreateFunction(RightDeploymentSettings, "Paramétrage des mises à jour de l'application", RightType.Admin);
                }

                return _deploymentSettingsFunction;
            }
        }

        /// <summary>
        /// Fonction permettant d'indiquer si l'utilisateur peut accéder au centre de gestion de mise à jour du référentiel.
        /// </summary>
        public static readonly string RightUpdateManagementCenter = "RightUpdateManagementCenter";
        /// <summary>
        /// Built lazily on first read, in the same way as the deployment settings function.
        /// </summary>
        private static Function _updateManagementCenterFunction;
        /// <summary>
        /// Fonction permettant d'indiquer si l'utilisateur peut accéder au centre de gestion de mise à jour du référentiel.
        /// </summary>
        public static Function UpdateManagementCenterFunction
        {
            get
            {
                if (_updateManagementCenterFunction == null)
                {
                    _updateManagementCenterFunction = FunctionHelper.CreateFunction(RightUpdateManagementCenter, "Suivi des mises à jour de l'application", RightType.Admin);
                }

                return _updateManagementCenterFunction;
            }
        }
    } //DeploymentFunctions
}
