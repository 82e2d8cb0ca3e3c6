namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// Names shared by the deployment's setup packages and the updater's repository.
    /// </summary>
    public static class DeploymentConst
    {
        /// <summary>Extension of a setup package file (a zip file set holding its description).</summary>
        public const string SetupPackageExtention = ".dplx";

        /// <summary>Extension of the checksum file kept beside a package (package path + this).</summary>
        public const string SetupCheckSumExtention = ".md5";

        /// <summary>Folder of the updater's package repository, under the services parameters folder.</summary>
        public const string RepositoryFolder = "Repository";

        #region Fichier AutoInst.ini (réponses de l'installation, dans le dossier des paramètres)

        /// <summary>Nom du fichier des réponses de l'installation.</summary>
        public const string AutoInst = "AutoInst.ini";

        /// <summary>Section du modèle installé.</summary>
        public const string AutoInstModelSection = "Modele";

        /// <summary>Clé du modèle installé.</summary>
        public const string AutoInstModelKey = "ModeleId";

        /// <summary>Section des couches installées.</summary>
        public const string AutoInstLayerSection = "Layers";

        /// <summary>Clé de la couche client.</summary>
        public const string AutoInstClientLayerKey = "Client";

        /// <summary>Clé de la couche services.</summary>
        public const string AutoInstServicesLayerKey = "Services";

        /// <summary>Clé de la couche base de données.</summary>
        public const string AutoInstDatabaseLayerKey = "Database";

        /// <summary>Valeur d'une couche installée.</summary>
        public const string AutoInstLayerPresentValue = "1";

        #endregion

        #region Fichiers de modèle du setup

        /// <summary>Extension d'un fichier de modèle du setup.</summary>
        public const string SetupModeleExtention = ".mdl";

        /// <summary>Section de l'identifiant d'un fichier de modèle.</summary>
        public const string ModelKeySection = "Modele";

        /// <summary>Clé de l'identifiant d'un fichier de modèle.</summary>
        public const string ModelKey = "ModeleId";

        /// <summary>Identifiant de modèle qui n'en désigne aucun.</summary>
        public const string NoModelKey = "00000000-0000-0000-0000-000000000000";

        #endregion

        #region Paquets et exécutables

        /// <summary>Exécutable du setup.</summary>
        public const string SetupName = "Setup.exe";

        /// <summary>Lanceur des setups doubles (client et services), pris avant le setup quand il est là.</summary>
        public const string DualSetupLauncher = "DualSetupLauncher.exe";

        /// <summary>Fichier (Ini, section "setup", clé "command") qui désigne l'exécutable d'un paquet natif.</summary>
        public const string NativeStubFile = "Stub.ini";



        /// <summary>Début du nom d'un paquet téléchargé, suivi d'un identifiant unique.</summary>
        public const string TempFilename = "Package_";

        #endregion

        #region Dossiers

        /// <summary>Dossier d'extraction d'un paquet.</summary>
        public const string TempExtractDirectory = "Extract";

        /// <summary>Dossier (sous les paramètres) du dernier setup extrait.</summary>
        public const string LastSetupDirectory = "LastSetup";

        /// <summary>Dossier (sous les paramètres) de la copie précédente du dernier setup.</summary>
        public const string LastSetupDirectoryBackup = "LastSetup.bak";

        /// <summary>Dossier (sous les paramètres) des patchs à appliquer.</summary>
        public const string PatchDestinationFolder = "Patches";


        #endregion

        #region Options de la ligne de commande du setup

        /// <summary>Attendre la fin de l'application avant d'installer.</summary>
        public const string SetupOptionsWithWaiting = "/WAIT";

        /// <summary>Modèle à installer ({0} : fichier de modèle).</summary>
        public const string SetupOptionsWithModel = "/MODELE=\"{0}\"";

        /// <summary>Application à relancer après l'installation ({0} : exécutable).</summary>
        public const string SetupOptionsWithRestart = "/RESTART=\"{0}\"";

        /// <summary>Réponses de l'installation ({0} : fichier AutoInst.ini).</summary>
        public const string SetupOptionsAutoInst = "/AUTOINST=\"{0}\"";

        /// <summary>Quitter sans demander de confirmation.</summary>
        public const string SetupOptionsQuitWithoutConfirm = "/QUIET";

        #endregion
    }
}
