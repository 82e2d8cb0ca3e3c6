using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows.Forms;

using Microsoft.Win32;
using Lanlavik.Progiciel.Deployment.Patch.Shared;

namespace Lanlavik.Progiciel.Deployment.Patch.Installer
{
    /// <summary>
    /// Classe principale de patch
    /// </summary>
    [SuppressMessage("Préconisations", "IN3002:String / Guid comparison.", Justification = "Hors cadre, pas d'accès aux méthodes")]
    sealed class Patcher
    {
        /// <summary>
        /// Nom du manifest de description du patch
        /// </summary>
        internal const String ManifestName = "LayerDescription.xml";

        /// <summary>
        /// Nom du fichier de description du layer
        /// </summary>
        internal const String LayerDescriptionName = "LayerDescription";

        /// <summary>
        /// Dossier temporaire
        /// </summary>
        internal const string TemporaryFolderName = "TMP";

        /// <summary>
        /// Dossier temporaire
        /// </summary>
        internal const string TemporaryBackupFolderName = "TMPBackup";

        /// <summary>
        /// Chemin vers la clé de base de registre des applications lanlavik
        /// </summary>
        internal const string LanlavikApplicationsKey = @"SOFTWARE\Lanlavik\Applications\";

        /// <summary>
        /// Chemin vers la clé de base de registre des applications lanlavik sur architecture x64
        /// </summary>
        internal const string LanlavikApplicationsKey64 = @"SOFTWARE\WOW6432Node\Lanlavik\Applications\";


        /// <summary>
        /// Nom de la clé contenant les chemins de pogs de cette applications
        /// </summary>
        internal const string LanlavikApplicationInstallPathsKey = "InstallPaths";

        /// <summary>
        /// Nom du layer web
        /// </summary>
        internal const string Services = "Services";

        /// <summary>
        /// Nom du layer client
        /// </summary>
        internal const string Clients = "Client";

        /// <summary>
        /// Le gestionnaire d'erreur pour le patch
        /// </summary>
        readonly PatchErrorManager _patchErrorManager; //instanciation d'un Manager, de façon à gérer les erreurs qui nous seront retournée et ensuite les classer par application

        /// <summary>
        /// Un objet permettant d'écrire dans un fichier structuré des services à redémarrer
        /// </summary>
        TemporaryFileHelper _temporaryServiceFileHelper;

        /// <summary>
        /// Fenêtre d'attente du patch
        /// </summary>
        static WaitForm _waitForm;

        /// <summary>
        /// Disons qu'on a trouvé une application, mais qui n'en a pas forcément exactement la même version
        /// </summary>
        bool _hasFoundAtLeastOneAvailableCorrepondingApplication = false;

        /// <summary>
        /// Indique la présence d'application qui a déjà été patchée avec d'autres layers
        /// </summary>
        bool _hasFoundAtLeastOneAlreadyPatchedApplication = false;

        /// <summary>
        /// Indique si tous les services ont été correctement stoppés
        /// </summary>
        bool _areAllServicesStopped = false;

        /// <summary>
        /// "Rien à afficher en fin de patch si true"
        /// </summary>
        readonly bool _isSilent;

        /// <summary>
        /// Si vrai, des applications sont en cours d'utilisation et seront redémarrées après patch
        /// </summary>
        readonly bool _isAppRestartScheduled;

        /// <summary>
        /// "Patch jusqu'au bout malgré tout si vrai"
        /// </summary>
        readonly bool _isForcedMode;

        /// <summary>
        /// Chemin d'accès au dossier temporaire
        /// </summary>
        DirectoryInfo _temporaryFolder;

        /// <summary>
        /// Chemin d'accès au dossier temporaire de backup
        /// </summary>
        DirectoryInfo _temporaryBackupFolder;

        /// <summary>
        /// Nom de l'application du layer
        /// </summary>
        string _applicationName;

        /// <summary>
        /// Version de l'application du layer
        /// </summary>
        Version _applicationVersion;

        internal readonly List<PackageDescription> _packagesDescriptions = new List<PackageDescription>();

        /// <summary>
        /// Liste des applications potentielles à patcher
        /// </summary>
        readonly List<InstallDescription> installDescriptions = new List<InstallDescription>();

        /// <summary>
        /// Crée une nouvelle instance du patcher en convertissant les paramètres de chemin en info
        /// </summary>
        /// <param name="isSilent">mode silencieux</param>
        /// <param name="temporaryConfigDirectoryPath">chemin temporaire</param>
        /// <param name="isForcedMode">forçage du patch</param>
        /// <param name="isAppRestartScheduled">redémarrage d'application</param>
        internal Patcher( bool isSilent, string temporaryConfigDirectoryPath, bool isForcedMode, bool isAppRestartScheduled )
        {
            _isSilent = isSilent;
            _isAppRestartScheduled = isAppRestartScheduled;
            _isForcedMode = isForcedMode;
            _patchErrorManager = new PatchErrorManager( this );
            _temporaryServiceFileHelper = new TemporaryFileHelper( temporaryConfigDirectoryPath );
        }

        #region Properties

        /// <summary>
        /// Indique si le patcher est silencisieux
        /// </summary>
        internal bool IsSilent { get { return _isSilent; } }

        /// <summary>
        /// Indique si le patcher doit relancer une application après le patch
        /// </summary>
        public bool IsAppRestartScheduled { get { return _isAppRestartScheduled; } }

        /// <summary>
        /// Indique si le patch est en mode forcé
        /// </summary>
        internal bool IsForcedMode { get { return _isForcedMode; } }

        /// <summary>
        /// Dossier temporaire du patcher
        /// </summary>
        internal DirectoryInfo TemporaryFolder
        {
            get
            {
                // The folder sits under the current directory and is created lazily. Refresh
                // updates Exists after the folder is created or deleted elsewhere in this class.
                if ( _temporaryFolder == null )
                {
                    _temporaryFolder = new DirectoryInfo( Path.Combine( Directory.GetCurrentDirectory(), TemporaryFolderName ) );
                }
                else
                {
                    _temporaryFolder.Refresh();
                }

                return _temporaryFolder;
            }
        }

        /// <summary>
        /// Dossier temporaire du patcher
        /// </summary>
        DirectoryInfo TemporaryBackupFolder
        {
            get
            {
                // The backup folder follows the same rule as TemporaryFolder, so Exists reflects
                // the disk at each access.
                if ( _temporaryBackupFolder == null )
                {
                    _temporaryBackupFolder = new DirectoryInfo( Path.Combine( Directory.GetCurrentDirectory(), TemporaryBackupFolderName ) );
                }
                else
                {
                    _temporaryBackupFolder.Refresh();
                }

                return _temporaryBackupFolder;
            }
        }

        /// <summary>
        /// Nom du layer
        /// </summary>
        public string ApplicationName
        {
            get
            {
                // The name is read from the first layer of the first installation and then cached.
                // It stays null while no installation is found, and it is read again on the next
                // access.
                if ( _applicationName == null )
                {
                    // Tous les packages ont les mêmes applications
                    InstallDescription deploymentDescription = InstallDescriptions.FirstOrDefault();
                    if ( deploymentDescription != null && deploymentDescription.LayerPaths.Any() )
                    {
                        // Tous les patch ont le même nom d'application
                        LayerDescription layerDescription = deploymentDescription.LayerPaths.First().Value.LayerDescription;
                        _applicationName = layerDescription.Application;
                    }
                }
                return _applicationName;
            }
        }

        /// <summary>
        /// Version de l'application du layer
        /// </summary>
        public Version ApplicationVersion
        {
            get
            {
                // Like ApplicationName, the version is cached only once an installation with a
                // layer exists.
                if ( _applicationVersion == null )
                {
                    // Tous les packages ont les mêmes applications
                    InstallDescription deploymentDescription = InstallDescriptions.FirstOrDefault();
                    if ( InstallDescriptions.Count > 0 && deploymentDescription.LayerPaths.Count > 0 )
                    {
                        // Tous les patch ont la même version d'application
                        LayerDescription layerDescription = deploymentDescription.LayerPaths.First().Value.LayerDescription; ;
                        _applicationVersion = layerDescription.Version;
                    }
                }
                return _applicationVersion;
            }
        }

        /// <summary>
        /// Liste des applications potentielles à patcher
        /// </summary>
        internal List<InstallDescription> InstallDescriptions { get { return installDescriptions; } }

        #endregion

        #region Patch
        /// <summary>
        /// Tente d'appliquer un patch à partir des informations fournies dans les paramètres
        /// </summary>
        /// <param name="patcherIsSilent">Détermine si la console doit être afficher ou non</param>
        /// <param name="configDirPath">Dossier de config</param>
        /// <param name="chainedCommand">les patches supplémentaires à appliquer</param>
        /// <param name="applicationPath">Applications devant être redémarrées après les patchs</param>
        /// <param name="isForcedMode">"Patch jusqu'au bout malgré tout si vrai"</param>
        [SuppressMessage( "Microsoft.Globalization", "CA1300:SpecifyMessageBoxOptions" )]
        public static bool Patch( bool patcherIsSilent, string configDirPath, IEnumerable<string> chainedCommand = null, string applicationPath = null, bool isForcedMode = false )
        {
            // sur un service on est automatiquement en mode silencieux
            if ( Process.GetCurrentProcess().SessionId == 0 ){ patcherIsSilent = true; }

            if ( !patcherIsSilent || (!string.IsNullOrEmpty( applicationPath ) && !isForcedMode) ){ ShowWaitForm(); }
            Patcher patcher = new Patcher( patcherIsSilent, configDirPath, isForcedMode, !string.IsNullOrEmpty( applicationPath ) );
            // The chain is empty or null for the last patch. Otherwise its first element is the
            // next executable and the rest are its package arguments.
            bool isLastPatch = (chainedCommand == null || !chainedCommand.Any());
            bool patchSuccess = patcher.ExecutePatch( isLastPatch );
            if ( patchSuccess )
            {
                // The next patch is started only after this one succeeds, so a failure stops the
                // whole chain.
                if ( !isLastPatch ){ StartNextPatchAsync( patcherIsSilent, configDirPath, chainedCommand, applicationPath, isForcedMode, ResourceHelper.CurrentCulture ); }

                if ( isLastPatch )
                {
                    if ( !string.IsNullOrEmpty( applicationPath ) )
                    {
                        //partie restauration de la fenêtre
                        int serviceSessionId = Process.GetCurrentProcess().SessionId;
                        bool isAdminOrService = new WindowsPrincipal( WindowsIdentity.GetCurrent() ).IsInRole( WindowsBuiltInRole.Administrator ) || serviceSessionId == 0;
                        if ( isAdminOrService )
                        {
                            uint? activeUserSessionID = ApplicationUtils.GetCurrentActiveUserSessionID();
                            PROCESS_INFORMATION procInfo = new PROCESS_INFORMATION();
                            if ( activeUserSessionID != null ){ ApplicationUtils.StartProcess( applicationPath, (uint)activeUserSessionID, out procInfo ); }

                            // la tentative de lancement de l'application n'a pas marché et on est sur un service, on  tente via le lancement classique
                            if ( (activeUserSessionID == null || procInfo.hProcess == new IntPtr( 0 )) && serviceSessionId != 0 )
                            {
                                LaunchApp( applicationPath );
                            }
                        }
                        else
                        {
                            LaunchApp( applicationPath );
                        }
                    }

                    // redémarrage des applications sur les session d'utilisateurs interactifs restants
                    if ( isForcedMode )
                    {
                        // Session ids recorded when applications were closed are deduplicated. The
                        // active session is skipped because it was already handled above, and a
                        // null active session is treated as 0.
                        IEnumerable<uint> sessionIdList = patcher._temporaryServiceFileHelper.GetSessionsWhichNeedsRestart().Distinct();
                        uint runningSessionId = ApplicationUtils.GetCurrentActiveUserSessionID() ?? 0;
                        foreach ( uint sessionId in sessionIdList )
                        {
                            if ( sessionId != runningSessionId )
                            {
                                PROCESS_INFORMATION lpProcessInformation;
                                ApplicationUtils.StartProcess( applicationPath, sessionId, out lpProcessInformation );
                            }
                        }
                    }

                    // The temporary file is deleted only after the last patch, so chained patches
                    // still see the services and sessions recorded by earlier ones.
                    patcher._temporaryServiceFileHelper.DeleteTemporaryFile();
                }
            }
            return patchSuccess;
        }

        private static void LaunchApp( string applicationPath )
        {
            Process myProcess = new Process()
            {
                StartInfo =
                {
                    FileName = applicationPath, WorkingDirectory = new FileInfo( applicationPath ).Directory.FullName, UseShellExecute = true
                }
            };
            myProcess.Start();
        }

        /// <summary>
        /// Démarre un nouveau patch avec des paramètres un peu modifiés
        /// </summary>
        /// <param name="isSilent">Détermine si le patch doit être exécuté en mode silencieux</param>
        /// <param name="configDirectorypath">Dossier de config</param>
        /// <param name="chainedCommand">Les patches supplémentaires à appliquer</param>
        /// <param name="applicationPath">Applications devant être redémarrées après les patchs</param>
        /// <param name="isForcedMode">"Patch jusqu'au bout malgré tout si vrai"</param>
        /// <param name="cultureInfo">Culture du patch</param>
        static void StartNextPatchAsync( bool isSilent, string configDirectorypath, IEnumerable<string> chainedCommand, string applicationPath, bool isForcedMode, CultureInfo cultureInfo )
        {
            // Crée le processus à démarrer
            var nextPatch = new Process();
            var startInfo = nextPatch.StartInfo;

            // Element 0 is the executable, and every following element is passed quoted as a
            // separate argument. For example, the chain {"b\\P.exe", "x.zip"} gives FileName
            // "b\\P.exe" and the argument " \"x.zip\"".
            string executablePath = chainedCommand.ElementAt( 0 );
            startInfo.FileName = executablePath;
            startInfo.WorkingDirectory = new FileInfo( executablePath ).Directory.FullName;

            string patchList = string.Empty;
            for ( int i = 1; i < chainedCommand.Count(); i++ )
            {
                patchList += " \"" + chainedCommand.ElementAt( i ) + "\"";
            }

            // Crée les arguments
            startInfo.Arguments = (isSilent ? "-Q " : "") +
                                  (isForcedMode ? "-F " : "") +
                                  " -CultureInfo=" + cultureInfo +
                                  " -Dir=\"" + configDirectorypath + "\"" +
                                  (!string.IsNullOrEmpty( applicationPath ) ? " -App=\"" + applicationPath + "\"" : "") +
                                  patchList;

            // start the process
            startInfo.UseShellExecute = true;
            nextPatch.Start();
        }
        #endregion

        #region partie privée
        /// <summary>
        /// Exécute le patch
        /// </summary>
        /// <param name="isLastPatch">Dernier patch</param>
        /// <returns>Indique la réussite du patch</returns>
        [SuppressMessage( "Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes" )]
        [SuppressMessage( "Microsoft.Globalization", "CA1300:SpecifyMessageBoxOptions" )]
        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        bool ExecutePatch( bool isLastPatch = true )
        {
            bool success = true;
            try
            {
                // The order matters here. Checks need the package and installation lists, and
                // installation needs the checks to have passed. Any exception is collected as an
                // error instead of ending the process.
                GetPatchesInformations();

                // Verification du package
                VerifyPatchBeforApply();

                // Installation du patch
                InstallPatch();
            }
            catch ( Exception e )
            {
                _patchErrorManager.AddGenericError( e );
            }
            finally
            {
                // The wait form must close before any message box appears, so that it does not sit
                // on top of the message.
                if ( _waitForm != null && !_waitForm.IsDisposed )
                {
                    _waitForm.Close();
                }

                _patchErrorManager.Log();
                success = _patchErrorManager.IsSuccess;

                // On démarre/redémarre les services stoppés
                bool startServicesSuccess = true;
                // Services stay stopped between chained patches. They are restarted only after the
                // last patch, or as soon as one patch fails, so a failure never leaves them down.
                if ( isLastPatch || !success )
                {
                    startServicesSuccess = ProcessUtils.StartServices( _temporaryServiceFileHelper.GetServicesToReboot(), _patchErrorManager );
                }

                // Messages appear in interactive mode, or when an application restart was
                // requested without forced mode. A successful run with a restart scheduled shows
                // nothing, since the restarted application follows.
                if ( !IsSilent || (IsAppRestartScheduled && !IsForcedMode) )
                {
                    // A non-short-circuit "&" is used, but both operands are plain booleans, so
                    // the result is the same as with "&&".
                    if ( !IsAppRestartScheduled & success )
                    {
                        if ( startServicesSuccess )
                        {
                            MessageBox.Show( ResourceHelper.GetString( "PatchSuccess" ) );
                        }
                        else
                        {
                            MessageBox.Show( ResourceHelper.GetString( "PatchSuccessWithRestart" ) );
                        }
                    }
                    else if ( !success )
                    {
                        MessageBox.Show( _patchErrorManager.GetErrorMessage() );
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Récupère les Packages/ apps potentielles à patcher
        /// </summary>
        void GetPatchesInformations()
        {
            CreatePackageDescriptions();

            CreateInstallationDescriptions();
        }

        /// <summary>
        /// Récupère les patches disponibles dans le dossier courant
        /// </summary>
        void CreateInstallationDescriptions()
        {
            // This runs after CreatePackageDescriptions, because it relies on the package list.
            foreach ( PackageDescription patchPackageDescription in _packagesDescriptions )
            {
                // Pour chaque package, on récupère la liste des éventuelles installations qui contiennent des layers clients
                foreach ( DirectoryInfo targetDirectory in GetTargetDirectories( patchPackageDescription.LayerDescription ) )
                {
                    DirectoryInfo rootDir = targetDirectory.Parent;
                    // Layer folders are grouped by their parent folder, compared by exact full
                    // path, so a client and a services layer installed side by side form one
                    // installation.
                    InstallDescription install = InstallDescriptions.FirstOrDefault( delegate( InstallDescription installation ) { return String.Equals( installation.RootDirectory.FullName, rootDir.FullName, StringComparison.Ordinal ); } );
                    if ( install == null )
                    {
                        install = new InstallDescription( rootDir );
                        InstallDescriptions.Add( install );
                    }
                    install.AddLayerDirectory( targetDirectory, patchPackageDescription );
                }
            }
        }

        /// <summary>
        /// Dire si le dossier donné contient au moins un fichier exécutable
        /// </summary>
        /// <param name="directory"></param>
        /// <returns></returns>
        static bool DirectoryHasAtLeastOneExecutable( DirectoryInfo directory )
        {
            // Only the top level is searched. An executable in a subfolder does not count.
            return directory.EnumerateFiles( "*.exe", SearchOption.TopDirectoryOnly ).Any();
        }

        /// <summary>
        /// Récupère toutes les informations du package
        /// </summary>
        void CreatePackageDescriptions()
        {
            // Récupère la liste des packages
            foreach ( FileInfo package in new DirectoryInfo( Directory.GetCurrentDirectory() ).EnumerateFiles( "*.zip" ) )
            {
                PackageDescription description = GetPackageDescription( package );
                description.PackageArchive = package;
                _packagesDescriptions.Add( description );
            }
        }

        /// <summary>
        /// Applique un patch dans un dossier
        /// </summary>
        [SuppressMessage( "Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object)" )]
        [SuppressMessage( "Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails" )]
        void ApplyPatch( PackageDescription patchPackageDescription, DirectoryInfo targetDirectory, Dictionary<string, string> backupFiles )
        {
            List<TargetedFileDescription> files = patchPackageDescription.Files;

            DirectoryInfo layerBackupFolder = new DirectoryInfo( Path.Combine( TemporaryBackupFolder.FullName, patchPackageDescription.LayerDescription.Layer ) );
            layerBackupFolder.Create();
            foreach ( TargetedFileDescription file in files )
            {
                FileInfo fileToCopy = CombineInsideDirectory( TemporaryFolder.FullName, file.TargetPath, file.Name );
                FileInfo target = CombineInsideDirectory( targetDirectory.FullName, file.TargetPath, file.Name );
                // Si le patch demande de forcer le chemin, on l'utilise ici
                TargetedFileDescription customisedPath = patchPackageDescription.LayerDescription.Patches[0].TargetedFiles.FirstOrDefault( t => string.Equals( t.Name, fileToCopy.Name, StringComparison.Ordinal ) );
                if ( customisedPath != null )
                {
                    fileToCopy = CombineInsideDirectory( TemporaryFolder.FullName, customisedPath.SourcePath, file.Name );
                    target = CombineInsideDirectory( targetDirectory.FullName, customisedPath.TargetPath, file.Name );
                }

                // The backup sits in a folder per layer and keeps the target's path relative to the
                // layer folder, so targets with the same name in different subfolders stay apart.
                string intermediatePathTarget = Path.Combine( layerBackupFolder.FullName, target.FullName.Substring( Path.GetFullPath( targetDirectory.FullName ).TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar ).Length + 1 ) );

                // A file that already exists may always be replaced, unless it is read-only. A
                // file that does not exist yet may only be added if its extension is allowed.
                if ( File.Exists( target.FullName ) )
                {
                    if ( target.IsReadOnly )
                    {
                        throw new UnauthorizedAccessException( string.Format( CultureInfo.InvariantCulture, ResourceHelper.GetString( "ReadOnlyFile" ), target.FullName ) );
                    }
                    // Only the first copy of a file is kept as backup, so a later write to the
                    // same target never overwrites the original version held in the layer backup
                    // folder.
                    if ( !File.Exists( intermediatePathTarget ) )
                    {
                        Directory.CreateDirectory( Path.GetDirectoryName( intermediatePathTarget ) );
                        File.Copy( target.FullName, intermediatePathTarget );
                    }
                }
                else if ( !FileIsAllowedToBeAdded( fileToCopy.Name.Split( '.' ).Last() ) )
                {
                    throw new NotSupportedException( string.Format( CultureInfo.InvariantCulture, ResourceHelper.GetString( "NonExistentFileError" ), fileToCopy.Name ) );
                }

                // Si on patch le manifest, on cherche à uniquement changer les informations souhaitées
                if ( string.Equals( fileToCopy.Name, ManifestName, StringComparison.Ordinal ) )
                {
                    UpdateLayerManifest( patchPackageDescription, targetDirectory );
                }
                // Copie du fichier 
                else
                {
                    try
                    {
                        File.Copy( fileToCopy.FullName, target.FullName, true );
                    }
                    catch ( IOException error )
                    {
                        // Only when services were stopped does the message point to services.
                        // Otherwise the original IOException propagates unchanged.
                        if ( _areAllServicesStopped ) // il est nul d'afficher un messages de service ne pouvant être démarré si on n'en a jamais stoppé.
                        {
                            throw new IOException( string.Format( ResourceHelper.GetString( "IOErrorWithUnstoppedServices" ), error.Message ), error );
                        }
                        throw;
                    }
                }
                // ajoute le fichier dans backupFiles
                backupFiles.Add( intermediatePathTarget, target.FullName );
            }
        }

        /// <summary>
        /// Construit le chemin d'un fichier situé dans le dossier de base donné
        /// </summary>
        /// <param name="baseDirectory">Dossier de base</param>
        /// <param name="relativePath">Chemin relatif au dossier de base</param>
        /// <param name="name">Nom du fichier</param>
        /// <returns>Le fichier, qui reste dans le dossier de base</returns>
        static FileInfo CombineInsideDirectory( string baseDirectory, string relativePath, string name )
        {
            // Keeps the result inside baseDirectory. For example, base "C:\App" with relative path
            // "..\Other" resolves to "C:\Other\x.dll" and is refused. Both paths get a trailing
            // separator before comparing, so "C:\AppX" is not taken as lying inside "C:\App". The
            // comparison ignores case, as Windows paths do.
            char[] separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            string basePath = Path.GetFullPath( baseDirectory ).TrimEnd( separators ) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath( Path.Combine( baseDirectory, relativePath, name ) );
            // A path that resolves to the base folder itself also passes, because both sides are
            // trimmed and then given one separator.
            if ( !(fullPath.TrimEnd( separators ) + Path.DirectorySeparatorChar).StartsWith( basePath, StringComparison.OrdinalIgnoreCase ) )
            {
                throw new UnauthorizedAccessException( fullPath );
            }
            return new FileInfo( fullPath );
        }

        /// <summary>
        /// Met à jour un manifest existant
        /// </summary>
        /// <param name="patchPackageDescription">Informations sur les packages</param>
        /// <param name="targetDirectory">Emplacement du manifest</param>
        static void UpdateLayerManifest( PackageDescription patchPackageDescription, DirectoryInfo targetDirectory )
        {
            FileInfo targetLayerManifest = new FileInfo( Path.Combine( targetDirectory.FullName, ManifestName ) );
            LayerDescription targetLayerDescription = LayerDescription.GetLayerDescriptionFromManifest( targetLayerManifest );

            LayerPatchDescription newPatch = patchPackageDescription.LayerDescription.Patches[0];
            // The application date uses the invariant culture, so it reads the same whatever the
            // machine's locale.
            newPatch.ApplicationDate = DateTime.Now.ToString( CultureInfo.InvariantCulture );
            targetLayerDescription.Patches.Add( newPatch );
            targetLayerDescription.Revision = newPatch.Revision;
            // The compatibility-breaking revision only ever increases, while Revision always takes
            // the new patch's value.
            if ( newPatch.LastCompatibilityBreakingServicesRevision > targetLayerDescription.LastCompatibilityBreakingServicesRevision )
            {
                targetLayerDescription.LastCompatibilityBreakingServicesRevision = newPatch.LastCompatibilityBreakingServicesRevision;
            }
            LayerDescription.WriteLayerDescriptionToManifest( targetLayerDescription, targetLayerManifest.FullName );
        }

        /// <summary>
        /// Récupère les dossiers cibles possibles selon la layerDescription
        /// </summary>
        /// <param name="patchLayerDescription">Layer à appliquer</param>
        /// <returns>Liste de dossier trouvés</returns>
        List<DirectoryInfo> GetTargetDirectories( LayerDescription patchLayerDescription )
        {
            List<DirectoryInfo> targetDirectories = new List<DirectoryInfo>();

            // Recherche séquentielle dans toutes les racines trouvées dans la base de registre
            List<DirectoryInfo> rootDirectories = GetProgramsDirectoryInRegistry( patchLayerDescription.RadicalApplication );
            // The flags are reset for each package that finds at least one registered root. This
            // way the error chosen later reflects the last such package.
            if ( rootDirectories.Any() )
            {
                // Initialisation des valeurs d'erreur
                _hasFoundAtLeastOneAvailableCorrepondingApplication = true;
                _hasFoundAtLeastOneAlreadyPatchedApplication = false;
            }
            foreach ( DirectoryInfo rootDir in rootDirectories )
            {
                bool hasBeenPatched;
                // Il doit avoir un exe et être compatible
                if ( IsTargetDirectoryHasCompatibleLayer( patchLayerDescription, rootDir, out hasBeenPatched ) )
                {
                    // A compatible folder must also hold an executable at its top level before it
                    // is targeted.
                    if ( DirectoryHasAtLeastOneExecutable( rootDir ) )
                    {
                        targetDirectories.Add( rootDir );
                        _patchErrorManager.AddLogDirectories( rootDir );
                    }
                }
                // An already patched folder is flagged even when it is not targeted, so an empty
                // target list can be reported as "application more recent".
                if ( hasBeenPatched )
                {
                    // On note la présence d'application déjà patchée
                    _hasFoundAtLeastOneAlreadyPatchedApplication = true;
                }
            }

            return targetDirectories;
        }

        /// <summary>
        /// Récupère les dossiers d'installations pour l'application donnée en se basant sur les métadonnées de la base de registre
        /// </summary>
        /// <param name="application">Nom de l'application</param>
        /// <returns>la liste des dossiers trouvé</returns>
        static List<DirectoryInfo> GetProgramsDirectoryInRegistry( string application )
        {
            // Récupère les informations dans la clé HKEY_LOCAL_MACHINE
            RegistryKey applicationsKey = Registry.LocalMachine.OpenSubKey( LanlavikApplicationsKey ) ??
                                          Registry.LocalMachine.OpenSubKey( LanlavikApplicationsKey64 );
            List<DirectoryInfo> directories = new List<DirectoryInfo>();
            if ( applicationsKey != null )
            {
                // Recherche la clé de l'application en base de registre
                RegistryKey applicationKey = applicationsKey.OpenSubKey( application + "W" ) ??
                                             applicationsKey.OpenSubKey( application );
                if ( applicationKey != null )
                {
                    // Recherche la clé des installPaths de l'application en base de registre
                    RegistryKey applicationInstallPathsKey = applicationKey.OpenSubKey( LanlavikApplicationInstallPathsKey );
                    if ( applicationInstallPathsKey != null )
                    {
                        // Récupère la liste des dossiers cible possibles en se basant sur les clés de type <versions>=<racines d'installation>
                        foreach ( string versionName in applicationInstallPathsKey.GetValueNames() )
                        {
                            if ( Directory.Exists( versionName ) )
                            {
                                directories.Add( new DirectoryInfo( versionName ) );
                            }
                        }
                    }
                    else
                    {
                        throw new NotImplementedException( string.Format( CultureInfo.InvariantCulture, "{0} : {1},", ResourceHelper.GetString( "NoApplicationToPatch" ), string.Format( CultureInfo.InvariantCulture, ResourceHelper.GetString( "InstallPathKeyNotFound" ), application ) ) );
                    }
                }
                else
                {
                    throw new NotImplementedException( string.Format( CultureInfo.InvariantCulture, "{0} : {1},", ResourceHelper.GetString( "NoApplicationToPatch" ), string.Format( CultureInfo.InvariantCulture, ResourceHelper.GetString( "ApplicationKeyNotFound" ), application ) ) );
                }
            }
            else
            {
                throw new NotImplementedException( string.Format( CultureInfo.InvariantCulture, "{0} : {1},", ResourceHelper.GetString( "NoApplicationToPatch" ), ResourceHelper.GetString( "ApplicationsKeyNotFound" ) ) );
            }
            return directories;
        }

        /// <summary>
        /// Vérifie que l'extension de fichier est acceptée par le processus de patch
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        [SuppressMessage( "Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase" )]
        static bool FileIsAllowedToBeAdded( String extension )
        {
            // Lower-casing makes "DLL" and "dll" match the same entry. An extension listed with
            // the value false is refused just like an unknown one.
            extension = extension.ToLowerInvariant();
            bool extensionExist;
            if ( FileSystemHelper.AllowedExtensions.TryGetValue( extension, out extensionExist ) )
            {
                return extensionExist;
            }
            return false;
        }

        /// <summary>
        /// Affiche la fenêtre d'attente
        /// </summary>
        static void ShowWaitForm()
        {
            // Only one wait form is shown per process, and later calls reuse it.
            if ( _waitForm != null && !_waitForm.IsDisposed ){ return; }

            _waitForm = new WaitForm();
            _waitForm.TopMost = true;
            _waitForm.StartPosition = FormStartPosition.CenterScreen;
            _waitForm.Show();
            _waitForm.Refresh();

            // Placer l'événement Idle dans le message queue empêchera le WaitForm de se fermer dès son apparition
            Application.Idle += OwnerIdle;
        }

        /// <summary>
        /// Dès que la queue des messages est vide, on ferme la fenêtre d'attente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void OwnerIdle( object sender, EventArgs e )
        {
            // The handler is unhooked first, so it runs only once.
            Application.Idle -= OwnerIdle;
            if ( _waitForm != null && !_waitForm.IsDisposed )
            {
                _waitForm.Close();
            }
        }
        #endregion

        #region previous GlobalHelper

        /// <summary>
        /// Vérifie que les prérequis au patch sont respectées avant le lancement
        /// </summary>
        internal void VerifyPatchBeforApply()
        {
            // Package checks run before application checks, so a missing or mixed package is
            // reported before any question about installations. Any failing check throws and
            // prevents installation.
            CheckPackagesForCoherency();

            CheckApplicationsForCoherency();

            CheckPatchesApplicability();

            CheckPackageFiles();
        }

        /// <summary>
        /// Éxécute le patch proprement dit
        /// </summary>
        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        internal void InstallPatch()
        {
            try
            {
                // Each installation is handled in turn. A failure to stop its processes skips only
                // that installation, and a failure while copying is rolled back for that
                // installation only.
                foreach ( InstallDescription installation in InstallDescriptions )
                {
                    installation.HasBeenTreated = true;
                    _patchErrorManager.CurrentInstall = installation;
                    try
                    {
                        // The manager reports true when something could not be stopped, so the
                        // flag holds only when every process and service was stopped.
                        _areAllServicesStopped = !ProcessUtils.ManageProcessesAndServicesRunning( installation, _temporaryServiceFileHelper, IsSilent, IsForcedMode );
                    }
                    catch ( Exception e )
                    {
                        _patchErrorManager.AddApplicationError( e );
                        continue;
                    }
                    Dictionary<string, string> backupFiles = new Dictionary<string, string>();
                    // Dossier TMPBackup
                    if ( TemporaryBackupFolder.Exists ){ FileSystemHelper.DeleteDirectorySafe( TemporaryBackupFolder.FullName, true ); }

                    TemporaryBackupFolder.Create();
                    try
                    {
                        // Installation du package
                        foreach ( KeyValuePair<DirectoryInfo, PackageDescription> pair in installation.LayerPaths )
                        {
                            // Dossier TMP
                            if ( TemporaryFolder.Exists ){ FileSystemHelper.DeleteDirectorySafe( TemporaryFolder.FullName, true ); }

                            TemporaryFolder.Create();

                            DirectoryInfo targetDirectory = pair.Key;
                            PackageDescription patchPackageDescription = pair.Value;
                            // extraction du package dans le dossier temporaire
                            ZipFile.ExtractToDirectory( patchPackageDescription.PackageArchive.FullName, TemporaryFolder.FullName );

                            ApplyPatch( patchPackageDescription, targetDirectory, backupFiles );

                            if ( TemporaryFolder.Exists ){ FileSystemHelper.DeleteDirectorySafe( TemporaryFolder.FullName, true ); }
                        }
                        _patchErrorManager.AddApplicationSuccessMessage( ResourceHelper.GetString( "PatchesSuccessfullyApplied" ) );
                    }
                    catch ( Exception e )
                    {
                        // A file the patch added has no backup: it is removed, the others are copied back.
                        foreach ( KeyValuePair<string, string> fileTobackup in backupFiles ){ if ( File.Exists( fileTobackup.Key ) ){ File.Copy( fileTobackup.Key, fileTobackup.Value, true ); } else { File.Delete( fileTobackup.Value ); } }
                        _patchErrorManager.AddApplicationError( e );
                    }
                    finally
                    {
                        // Dossier TMP
                        if ( TemporaryFolder.Exists ){ FileSystemHelper.DeleteDirectorySafe( TemporaryFolder.FullName, true ); }

                        if ( TemporaryBackupFolder.Exists ){ FileSystemHelper.DeleteDirectorySafe( TemporaryBackupFolder.FullName, true ); }
                    }
                }
            }
            finally
            {
                // The current installation is cleared even when an exception leaves the loop, so
                // later errors are not attributed to it.
                _patchErrorManager.CurrentInstall = null;
            }
        }

        /// <summary>
        /// Retourne si dossier donné contient ou non le même layer
        /// </summary>
        /// <param name="patchLayerDescription">Description du layer qui va être utilisée pour le patch</param>
        /// <param name="potentialTargetDirectory">Dossier potentiellement patché</param>
        /// <param name="isAlreadyPatched">Initialise la valeur avec vrai si le patch a déjà été appliqué</param>
        /// <returns>Indique si le dossier donné contient ou non le même layer</returns>
        [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
        internal static bool IsTargetDirectoryHasCompatibleLayer( LayerDescription patchLayerDescription, DirectoryInfo potentialTargetDirectory, out bool isAlreadyPatched )
        {
            isAlreadyPatched = false;

            FileInfo targetLayerManifestPath = new FileInfo( Path.Combine( potentialTargetDirectory.FullName, ManifestName ) );
            if ( targetLayerManifestPath.Exists )
            {
                try
                {
                    LayerDescription targetLayerDescription = LayerDescription.GetLayerDescriptionFromManifest( targetLayerManifestPath );
                    if ( targetLayerDescription != null )
                    {
                        LayerPatchDescription patchInfo = patchLayerDescription.Patches[0];

                        // On vérifie la compatibilité du dossier donné avec le layer de l'information courante
                        if ( targetLayerDescription.Revision >= patchInfo.MinRevision &&
                             string.Equals( targetLayerDescription.RadicalApplication, patchLayerDescription.RadicalApplication, StringComparison.Ordinal ) &&
                             string.Equals( targetLayerDescription.Layer, patchLayerDescription.Layer, StringComparison.Ordinal ) &&
                             targetLayerDescription.Version.Major == patchLayerDescription.Version.Major &&
                             targetLayerDescription.Version.Minor == patchLayerDescription.Version.Minor &&
                             targetLayerDescription.Version.Build == patchLayerDescription.Version.Build && // Si on doit avoir un modèle, on vérifie que c'est le bon
                             (patchInfo.RequiredModeleId == Guid.Empty || targetLayerDescription.ModeleId == patchInfo.RequiredModeleId)
                             )
                        {
                            // Si la description du layer est plus ancienne que celle du layer à appliquer, c'est ok
                            if ( targetLayerDescription.Revision < patchInfo.Revision )
                            {
                                return true;
                            }
                            isAlreadyPatched = true; // On indique que l'on met côté le fait que l'application a déjà été patchée
                        }
                    }
                }
                // On indique que ce n'est pas la bonne application à patcher dans le cas où on n'arrive pas à
                //      lire le manifest correctement, en raison par exemple d'un manifest est corrompu
                catch ( Exception )
                {
                    return false;
                }
            }
            // En cas de layerDescription non compatible ou si le layer a déjà été patché, on ne met pas le dossier dans la liste cible
            return false;
        }

        /// <summary>
        /// Prépare les objets permettant l'étude du package
        /// </summary>
        /// <param name="package">Archive du package</param>
        internal static PackageDescription GetPackageDescription( FileInfo package )
        {
            PackageDescription patchPackageDescription = new PackageDescription();
            ZipArchive archive = ZipFile.OpenRead( package.FullName );

            // Initialisation de layerDescription à partir du manifest
            Stream streamFile = archive.GetEntry( ManifestName ).Open();
            patchPackageDescription.LayerDescription = LayerDescription.GetLayerDescriptionFromStream( streamFile );
            LayerDescription layerDescription = patchPackageDescription.LayerDescription;

            // Si la layerDescription ne contient aucun patch, on sort en erreur
            if ( layerDescription.Patches.Count == 0 ) { throw new NotSupportedException( string.Format( CultureInfo.InvariantCulture, ResourceHelper.GetString( "PackageDoesNotContainsPatches" ), layerDescription.RadicalApplication, layerDescription.Version ) ); }

            // Initialisation de la liste des fichiers contenus dans le package à partir de l'archive
            foreach ( ZipArchiveEntry file in archive.Entries )
            {
                string name = file.Name;
                // The folder part is the entry's full name minus its file name. For example,
                // "bin/x.dll" gives "bin/". A folder entry such as "bin/" has an empty name and
                // holds no file to patch: it is skipped.
                if ( name.Length == 0 ){ continue; }
                string directory = file.FullName.Remove( file.FullName.Length - name.Length );
                patchPackageDescription.Files.Add( new TargetedFileDescription { Name = name, TargetPath = directory } );
            }
            return patchPackageDescription;
        }

        /// <summary>
        /// Vérifie que notre application cible est cohérente
        /// </summary>
        void CheckApplicationsForCoherency()
        {
            if ( InstallDescriptions.FirstOrDefault() == null )
            {
                if ( _hasFoundAtLeastOneAlreadyPatchedApplication )
                {
                    throw new NotSupportedException( ResourceHelper.GetString( "ApplicationFoundMoreRecent" ) );
                }
                if ( _hasFoundAtLeastOneAvailableCorrepondingApplication )
                {
                    throw new NotSupportedException( ResourceHelper.GetString( "NoCompatibleApplicationFoundToPatch" ) );
                }
                throw new NotSupportedException( ResourceHelper.GetString( "NoApplicationToPatch" ) );
            }
        }

        /// <summary>
        /// Vérifie que notre package est cohérent
        /// </summary>
        [SuppressMessage( "Préconisations", "IN3002:String / Guid comparison.", Justification = "<Pending>" )]
        void CheckPackagesForCoherency()
        {
            PackageDescription firstDescription = _packagesDescriptions.FirstOrDefault();
            // S'il n'y a pas de package, on sort en erreur
            if ( firstDescription == null ){ throw new NotSupportedException( string.Format( CultureInfo.InvariantCulture, ResourceHelper.GetString( "NoPackageFoundNearExecutable" ), Directory.GetCurrentDirectory() ) ); }

            // Vérifie que les packages concernent une seule application
            if ( _packagesDescriptions.Any( P => !string.Equals( P.LayerDescription.RadicalApplication, firstDescription.LayerDescription.RadicalApplication, StringComparison.Ordinal ) &&
                                                 P.LayerDescription.ModeleId != firstDescription.LayerDescription.ModeleId &&
                                                 P.LayerDescription.Version != firstDescription.LayerDescription.Version ) )
            {
                throw new NotSupportedException( ResourceHelper.GetString( "MultipleApplicationsInPatch" ) );
            }

            // Vérification de la validité des couches
            PackageDescription invalidLayer = _packagesDescriptions.FirstOrDefault( P => !string.Equals( P.LayerDescription.Layer, Clients, StringComparison.Ordinal ) &&
                                                                                         !string.Equals( P.LayerDescription.Layer, Services, StringComparison.Ordinal ) );
            if ( invalidLayer != null ){ throw new NotSupportedException( string.Format( CultureInfo.InvariantCulture, ResourceHelper.GetString( "InvalidLayerError" ), invalidLayer.LayerDescription.Layer ) ); }

            // At most one client and one services package may be present, because each
            // installation holds each layer only once.
            if ( _packagesDescriptions.Count( P => string.Equals( P.LayerDescription.Layer, Clients, StringComparison.Ordinal ) ) > 1 ){ throw new NotSupportedException( string.Format( CultureInfo.InvariantCulture, ResourceHelper.GetString( "MultipleLayerError" ), Clients ) ); }

            if ( _packagesDescriptions.Count( P => string.Equals( P.LayerDescription.Layer, Services, StringComparison.Ordinal ) ) > 1 ){ throw new NotSupportedException( string.Format( CultureInfo.InvariantCulture, ResourceHelper.GetString( "MultipleLayerError" ), Services ) ); }
        }

        /// <summary>
        /// Vérifie que les patches sont bien applicables
        /// </summary>
        void CheckPatchesApplicability()
        {
            foreach ( PackageDescription package in _packagesDescriptions )
            {
                // A package that matches no installation is recorded as an error without throwing,
                // so the other packages are still applied. Matching compares the FileInfo object
                // of each package.
                if ( !InstallDescriptions.Any( install => install.LayerPaths.Values.Any( layer => layer.PackageArchive == package.PackageArchive ) ) )
                {
                    LayerDescription layerDescription = package.LayerDescription;
                    LayerPatchDescription layerPatchDescription = layerDescription.Patches[0];
                    _patchErrorManager.AddGenericError( string.Format( CultureInfo.InvariantCulture, ResourceHelper.GetString( "NoInstallationFoundToPatch" ), layerPatchDescription.Revision, layerDescription.Layer, layerDescription.Version, layerPatchDescription.MinRevision ) );
                }
            }
        }

        /// <summary>
        /// Vérifie les fichiers contenus dans les packages
        /// </summary>
        [SuppressMessage( "Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase" )]
        internal void CheckPackageFiles()
        {
            foreach ( PackageDescription package in _packagesDescriptions )
            {
                foreach ( TargetedFileDescription file in package.Files )
                {
                    // The extension is the text after the last dot, lower-cased. A name without a
                    // dot is taken whole. The manifest, whose name contains LayerDescriptionName,
                    // is exempt.
                    string extension = file.Name.Split( '.' ).Last().ToLowerInvariant();
                    if ( !FileSystemHelper.AllowedExtensions.ContainsKey( extension ) && !file.Name.Contains( LayerDescriptionName ) ) { throw new NotSupportedException( string.Format( CultureInfo.InvariantCulture, ResourceHelper.GetString( "UnexpectedFileError" ), file.Name, package.LayerDescription.Patches[0].Revision.ToString( CultureInfo.InvariantCulture ), package.LayerDescription.Application, package.LayerDescription.Layer ) ); }
                }
            }
        }
        #endregion
    }
}
