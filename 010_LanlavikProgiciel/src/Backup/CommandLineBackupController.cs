/*
 * Validates the command-line parameters for a backup or a restore and turns them into the
 * GenerateArgs or RestoreArgs the backup services consume. It resolves where the backup lives:
 * either a local folder checked through WorkSpaceManager, or one of the locations recorded by the
 * data provider. For a restore it also finds the backup file and, when restoring into a new
 * domain, picks a SQL Server instance and checks the new data set label. Inside each validation
 * method, failures are raised as CommandLineBackupException or PackageException, caught at the
 * end, printed to the console (with a numeric code for the former, which also becomes
 * Environment.ExitCode), and returned as violations. Every parameter is read from the shared
 * CommandLineParameters.Default, and the process monitor is created lazily with a Starting handler
 * that refreshes the service configuration.
 */
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Diagnostics.CodeAnalysis;

using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Package;
using Lanlavik.Data.Backup;
using Lanlavik.Startup;
using Lanlavik.Rights;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Startup;

namespace Lanlavik.Progiciel.Backup
{
    #region public class CommandLineBackupController
    /// <summary>Controller of Backups that uses command line to access UI services</summary>
    public partial class CommandLineBackupController : DescriptableObjectContextOwnerBase, IBackupController
    {
        #region public static readonly IObjectDescription<CommandLineBackupController> Description
        /// <summary>description of singleton</summary>
        new public static readonly IObjectDescription<CommandLineBackupController> Description =
            new ObjectDescription<CommandLineBackupController>(ObjectScope.Executable);
        #endregion public static readonly IObjectDescription<CommandLineBackupController> Description

        #region public IBackupDataProvider DataProvider
        /// <summary>Data provider of backups</summary>
        public IBackupDataProvider DataProvider
        {
            get
            {
                // Resolved through InstanceFor on every access rather than stored, so each use
                // goes through the context owner's lookup with the backup data provider
                // description.
                return this.InstanceFor<IBackupDataProvider>(BackupManager.BackupDataProviderDescription);
            }
        }
        #endregion public IBackupDataProvider DataProvider

        #region public IBackupProcessMonitor ProcessMonitor
        /// <summary>
        /// Backing field for ProcessMonitor; it stays null until the getter first runs.
        /// </summary>
        private Lanlavik.Data.Backup.IBackupProcessMonitor _processMonitor;
        /// <summary>
        /// Monitor of backup process
        /// </summary>
        public Lanlavik.Data.Backup.IBackupProcessMonitor ProcessMonitor
        {
            get
            {
                // The monitor is built on the first access and the same instance is returned
                // afterwards, so the Starting handler below is attached when that instance is
                // built.
                if (this._processMonitor == null)
                {
                    // Held as CommandLineBackupProcessMonitor so that its Starting event can be
                    // reached before it is exposed through the interface type.
                    CommandLineBackupProcessMonitor monitor = new OutputLogBackupProcessMonitor(false);
                    // When the monitor starts, ProcessMonitorBeforeStart copies the main
                    // singleton's current configuration onto the service provider.
                    monitor.Starting += new EventHandler<EventArgs>(ProcessMonitorBeforeStart);
                    this._processMonitor = monitor;
                }

                return this._processMonitor;
            }
        }
        #endregion public IBackupProcessMonitor ProcessMonitor

        #region public BusinessResult BackupBusinessResult
        /// <summary>
        /// Business result of the backup
        /// </summary>
        public Lanlavik.Data.BusinessResult BackupBusinessResult { get; set; }
        #endregion public BusinessResult BackupBusinessResult

        #region private static void LogWarning(CommandLineBackupError commandLineBackupError, String warningMessage)
        /// <summary>
        /// Log a warning message with an error code
        /// </summary>
        /// <param name="commandLineBackupError">Code erorr to log</param>
        /// <param name="warningMessage">Warning message to log</param>
        private static void LogWarning(CommandLineBackupError commandLineBackupError, String warningMessage)
        {
            // The error code is printed as the integer value of the enum member, so the console
            // line reads "CodeError: " followed by that number.
            String logMessage = String.Format(CultureInfo.InvariantCulture, "CodeError: {0}", (Int32)commandLineBackupError);
            CommandLineBackupController.LogMessage(logMessage);

            // Each of the two lines goes both to the console through LogMessage and to Trace at
            // Warning level.
            Trace.WriteLine(logMessage, TraceLevel.Warning);
            CommandLineBackupController.LogMessage(warningMessage);

            Trace.WriteLine(warningMessage, TraceLevel.Warning);
            // A blank console line closes the entry so consecutive warnings stay visually
            // separated.
            CommandLineBackupController.LogMessage(String.Empty);
        }
        #endregion private static void LogWarning(CommandLineBackupError commandLineBackupError, String warningMessage)

        #region private static void LogBusinessResult(BusinessResult br)
        /// <summary>
        /// Log the result of an operative step (result of a step of job)
        /// </summary>
        /// <param name="br">Resukt traduct</param>
        private static void LogBusinessResult(BusinessResult br)
        {
            // Only a failing result produces output; a successful result logs nothing.
            if (!br.IsSuccess)
            {
                //On récupère toutes les erreurs
                BusinessViolationCollection bvc = br.AllViolations();
                // Both collections come from the same AllViolations call; whichever branch runs
                // prints one console line per violation message.
                BusinessViolationCollection bvcw = br.AllViolations();

                if ((bvc == null || bvc.Count == 0) && (bvcw != null || bvc.Count > 0))
                {
                    foreach (BusinessViolation bv in bvcw)
                    {
                        CommandLineBackupController.LogMessage(bv.Message);
                    }
                }
                else if (bvc != null || bvc.Count > 0)
                {
                    foreach (BusinessViolation bv in bvc)
                    {
                        CommandLineBackupController.LogMessage(bv.Message);
                    }
                }
            }
        }
        #endregion private static void LogBusinessResult(BusinessResult br)

        #region private static void LogException(CommandLineBackupException clbe)
        /// <summary>
        /// Log an exception with an error code
        /// </summary>
        /// <param name="clbe">The exception to log</param>
        private static void LogException(CommandLineBackupException clbe)
        {
            // The code line is written first, then the shared PackageException overload prints the
            // message and traces the exception.
            String logMessage = String.Format(CultureInfo.InvariantCulture, "CodeError: {0}", (Int32)clbe.CodeError);
            CommandLineBackupController.LogMessage(logMessage);
            // The cast selects the PackageException overload at compile time; without it this call
            // would recurse into this same method.
            CommandLineBackupController.LogException(clbe as PackageException);
        }
        #endregion private static void LogException(CommandLineBackupException clbe)

        #region private static void LogException(PackageException pe)
        /// <summary>
        /// Log a package exception
        /// </summary>
        /// <param name="pe">The exception to log</param>
        private static void LogException(PackageException pe)
        {
            // The message is followed by a blank line, matching the layout used by LogWarning.
            CommandLineBackupController.LogMessage(pe.Message);
            CommandLineBackupController.LogMessage(String.Empty);

            Trace.Write(pe, TraceLevel.Error);
        }
        #endregion private static void LogException(PackageException pe)

        #region private static void LogMessage(String logMessage)
        /// <summary>
        /// Try to log a message on any configured or unconfigured output
        /// </summary>
        /// <param name="logMessage">Message to log</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void LogMessage(String logMessage)
        {
            // Only ObjectDisposedException and IOException are caught, so a closed or broken
            // console stream is traced instead of ending the validation.
            try
            {
                if (Console.Out != null)
                {
                    // Each message is written to standard output and, below, to standard error, so
                    // a console showing both streams prints it twice.
                    Console.Out.WriteLine(logMessage);
                    // Flushing right away keeps the text ordered with other output and ensures it
                    // is emitted before the process exits with its exit code.
                    Console.Out.Flush();
                }

                if (Console.Error != null)
                {
                    Console.Error.WriteLine(logMessage);
                    Console.Error.Flush();
                }
                else
                {
                    // Console.WriteLine is used only when Console.Error is null.
                    Console.WriteLine(logMessage);
                }
            }
            catch (ObjectDisposedException ode)
            {
                // The stream failure is wrapped in a PackageException so it is traced the same way
                // as other package errors.
                PackageException pe = new PackageException(ode.Message);
                Trace.Write(pe, TraceLevel.Error);
            }
            catch (IOException iore)
            {
                PackageException pe = new PackageException(iore.Message);
                Trace.Write(pe, TraceLevel.Error);
            }
        }
        #endregion private static void LogMessage(String logMessage)

        #region public virtual BusinessResult GenerateArgs(GenerateArgs args)
        /// <summary>
        /// transfert orders from command line options to processing systems
        /// </summary>
        /// <param name="args">Parameter that content all the orders necessaries
        /// to make the backup requested</param>
        /// <returns>Result of the validation</returns>
        public virtual BusinessResult<Boolean> GenerateArgs(Lanlavik.Data.Backup.GenerateArgs args)
        {
            // A null args is not turned into a violation: it throws ArgumentNullException straight
            // to the caller, outside the try block below.
            if (args == null)
            {
                throw new ArgumentNullException("args", "The information of the action cann't be void.");
            }

            // The root description must be a BackupDescription, because the next step assigns its
            // UserName through a cast.
            if ((args.ContainerRootDescription as BackupDescription) == null)
            {
                throw new ArgumentNullException("args", "The information of the action would defined a progiciel's description.");
            }

            // Collects every violation raised while resolving the location; it is merged into the
            // returned result at the end.
            BusinessResult br = new BusinessResult();
            // The login given on the command line is recorded as the user who makes the backup.
            try
            {
                // Définir l'utilisateur qui fait la sauvegarde
                ((BackupDescription)args.ContainerRootDescription).UserName =
                    CommandLineParameters.Default.Authentication.Login;

                #region Emplacement de la sauvegarde

                // LocationKind comes from the Backup section of the parameters; RestoreArgs reads
                // its own RestoreBackup section.
                if (String.IsNullOrEmpty(CommandLineParameters.Default.Backup.LocationKind))
                {
                    throw new CommandLineBackupException(
                        "The parameter 'LocationKind' has not been provided.",
                        CommandLineBackupError.LocationTypeArgsError);
                }

                // Stays null unless one of the branches below resolves a location; the check after
                // the switch relies on that.
                BackupLocation locationToStoreBackup = null;

                BackupLocationKind locationKind;
                // Finalbackup is kept unless the kind is WebStore and LocationWebType parses.
                WebLocationType webLocationType = WebLocationType.Finalbackup;
                try
                {
                    // BackupLocationKind.Parse is Enum.Parse: it matches member names
                    // case-sensitively and also accepts numeric strings, so "Local" parses while
                    // "local" throws ArgumentException and is wrapped below.
                    locationKind = (BackupLocationKind)BackupLocationKind.Parse(
                        typeof(BackupLocationKind),
                        CommandLineParameters.Default.Backup.LocationKind);
                }
                catch (ArgumentException ae)
                {
                    // The parse failure is kept as the inner exception and mapped to
                    // LocationTypeArgsError, which becomes the exit code in the catch block.
                    throw new CommandLineBackupException("RadicalApplication is fault.", CommandLineBackupError.LocationTypeArgsError, ae);
                }

                // Local uses the path typed on the command line; every other kind is looked up
                // among the locations recorded by the data provider.
                switch (locationKind)
                {
                    case BackupLocationKind.Local:
                        {
                            #region Emplacement de sauvegarde local

                            // A missing path is an immediate exception, whereas a path to a
                            // directory that does not exist is first recorded as a violation and
                            // converted to an exception further down.
                            if (String.IsNullOrEmpty(CommandLineParameters.Default.Backup.LocationPath))
                            {
                                throw new CommandLineBackupException(
                                    "Parameter LocationPath has not been provided",
                                    CommandLineBackupError.LocationUseToStoreError);
                            }
                            else
                            {
                                // rechercher l'existance du répertoire
                                if (!Directory.Exists(CommandLineParameters.Default.Backup.LocationPath))
                                {
                                    // The directory must already exist; no folder is created for
                                    // the backup.
                                    br.Violations.Add(
                                        BusinessErrorKinds.BackupServices.BackupToRestoreInvalidateError,
                                        BusinessViolationLevel.Error,
                                        CommonResources.Resource.KeyWord,
                                        "Backup.Common.LocationForBackupSearchMustExistError");
                                }
                                else
                                {
                                    //Récupérer le chemin absolu correspondant au chemin utilisateur
                                    String absolutePath = WorkSpaceManager.CheckAndAdjustLocalPath(CommandLineParameters.Default.Backup.LocationPath, br);

                                    //Créer un nouvelle emplacement
                                    if (br.IsSuccess)
                                    {
                                        // CheckAndAdjustLocalPath turns the user path into an
                                        // absolute one and may add violations to br; the location
                                        // is built only when none were added. It gets a fresh Guid
                                        // on each run, a label localized with CurrentUICulture,
                                        // and the machine name.
                                        locationToStoreBackup = new BackupLocation(
                                            Guid.NewGuid(),
                                            backupLocationKind: BackupLocationKind.Local,
                                            backupLocationDescriptionBase: new BackupLocationDescriptionPath(
                                                FrameworkResources.Instance.GetStringByLanguage(
                                                    "Backup.Common.LabelLocalLocation",
                                                    CultureInfo.CurrentUICulture),
                                                Environment.MachineName,
                                                absolutePath));

                                        // ReadWrite is checked because the backup will be written
                                        // into this folder; any problem is added to br.
                                        WorkSpaceManager.ControlState(locationToStoreBackup, FileAccess.ReadWrite, br);
                                    }
                                }

                                // Whether the failure came from the existence check, the path
                                // adjustment or the access check, the first violation's text
                                // becomes the exception message; the catch block then adds a
                                // further violation, so br ends up holding both.
                                if (br.IsSuccess == false)
                                {
                                    throw new CommandLineBackupException( br.Violations.First().Message, CommandLineBackupError.LocationUseToStoreError);
                                }
                            }
                            #endregion Emplacement de sauvegarde local
                        }


                        break;
                    default:
                        {
                            #region Emplacement de sauvegarde sur une map ou un emplacement sur un serveur FTP/HTTP

                            // Récupérer les emplacements qui ont été sauvegardés
                            BusinessResult br1 = null;
                            // The provider's result is merged into br so that its violations reach
                            // the caller even when a location is found.
                            BackupLocationCollection backupLocationCollection = this.DataProvider.GetBackupLocations(out br1);
                            br.Merge(br1);

                            // Tenter de trouver l'emplacement
                            BackupLocationCollection backupLocationCollectionWithKindAndLocation = null;
                            // At least one recorded location is required; otherwise the exception
                            // carries the provider's first violation message, or the generic text
                            // when it reported none.
                            if (br1.IsSuccess && backupLocationCollection != null && backupLocationCollection.Count >= 1)
                            {
                                // WebStore locations are selected by web type, which must be
                                // supplied and must parse; other kinds are selected by location
                                // kind alone.
                                if (locationKind == BackupLocationKind.WebStore)
                                {
                                    if (String.IsNullOrEmpty(CommandLineParameters.Default.Backup.LocationWebType))
                                    {
                                        throw new CommandLineBackupException(
                                            "Parameter LocationWebType has not been provided",
                                            CommandLineBackupError.WebLocationTypeArgsError);
                                    }

                                    try
                                    {
                                        // Same Enum.Parse rules as for LocationKind; a bad value
                                        // is mapped to WebLocationTypeArgsError.
                                        webLocationType = (WebLocationType)WebLocationType.Parse(
                                            typeof(WebLocationType),
                                            CommandLineParameters.Default.Backup.LocationWebType);
                                    }
                                    catch (ArgumentException ae)
                                    {
                                        throw new CommandLineBackupException("LocationWebType is fault.", CommandLineBackupError.WebLocationTypeArgsError, ae);
                                    }

                                    backupLocationCollectionWithKindAndLocation = backupLocationCollection.GetLocationsForWebLocation(webLocationType);
                                }
                                else
                                {
                                    backupLocationCollectionWithKindAndLocation = backupLocationCollection.GetLocations(locationKind);
                                }
                            }
                            else
                            {
                                throw new CommandLineBackupException(
                                    br.Violations.Count > 0 ? br.Violations.First().Message : "Any location is available.",
                                    CommandLineBackupError.LocationsRecordedError);
                            }

                            // When several recorded locations match, the first one is used
                            // silently; RestoreArgs logs a warning in the same situation.
                            if (backupLocationCollectionWithKindAndLocation != null && backupLocationCollectionWithKindAndLocation.Count >= 1)
                            {
                                // se servir de la première de la liste
                                locationToStoreBackup = backupLocationCollectionWithKindAndLocation[0];
                            }
                            else    // ne rien trouver
                            {
                                throw new CommandLineBackupException("Any location is available.", CommandLineBackupError.LocationUseToStoreError);
                            }
                            #endregion Emplacement de sauvegarde sur une map ou un emplacement sur un serveur FTP/HTTP
                        }

                        break;
                }

                #endregion Emplacement de la sauvegarde

                // Mettre à jour l'Id du progiciel & la base
                ArgsHelper.UpdateDescriptionForDomainBackup(args, BackupTriggerType.ApplicationTimer);

                // S'il le faut supprimer les vieilles sauvegardes
                args.ReplaceOldBackup = CommandLineParameters.Default.Backup.ReplaceOldBackup.Value;

                // Transfert des informations après la validation
                if (locationToStoreBackup != null)
                {
                    // After the switch, ArgsHelper fills in the domain description with the
                    // ApplicationTimer trigger type and ReplaceOldBackup is copied from the
                    // parameters. The location is assigned only when one was resolved; a null
                    // location is a final error mapped to LocationUseToStoreError.
                    args.LocationToStoreBackup = locationToStoreBackup;
                }
                else
                {
                    throw new CommandLineBackupException("The location asked isn't available.", CommandLineBackupError.LocationUseToStoreError);
                }
            }
            catch (CommandLineBackupException clbe)
            {
                // The error code becomes the process exit code before logging, so the command-line
                // caller sees it even though the method returns normally.
                Environment.ExitCode = (Int32)clbe.CodeError;
                CommandLineBackupController.LogException(clbe);

                // ExplainedError is preferred over Message when it is not empty; in this method
                // the violation is added even if br already holds others.
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase,
                    BusinessViolationLevel.Error,
                    CommonResources.Resource.KeyWord,
                    "Backup.Common.CmdLineRestoreArgsError",
                    String.IsNullOrEmpty(clbe.ExplainedError) ? clbe.Message : clbe.ExplainedError);
            }
            catch (PackageException pe)
            {
                // A PackageException is logged and turned into a violation but, unlike the case
                // above, does not change Environment.ExitCode.
                CommandLineBackupController.LogException(pe);

                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase,
                    BusinessViolationLevel.Error,
                    CommonResources.Resource.KeyWord,
                    "Backup.Common.CmdLineRestoreArgsError",
                    pe.Message);
            }

            // Résultat de la validation de la sauvegarde
            var result = new BusinessResult<Boolean>();

            // Value is set to true on every path; whether validation passed is carried only by the
            // violations merged from br.
            result.Value = true;
            result.Merge(br);

            return result;
        }
        #endregion public virtual BusinessResult GenerateArgs(GenerateArgs args)

        #region public virtual BusinessResult RestoreArgs(RestoreArgs args)
        /// <summary>
        /// Make some particular test sur the argument from command line
        /// </summary>
        /// <param name="args">Parameter that content all the orders necessaries
        /// to make the backup requested</param>
        /// <returns>Result of the validation.false if there is an error in command line.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual BusinessResult<Boolean> RestoreArgs(Lanlavik.Data.Backup.RestoreArgs args)
        {
            // As in GenerateArgs, a null args throws instead of becoming a violation; no
            // BackupDescription check is made here.
            if (args == null)
            {
                throw new ArgumentNullException("args", "The information of the action cann't be void.");
            }

            BusinessResult br = new BusinessResult();
            try
            {
                #region Nom du fichier de la sauvegarde

                // Nom du fichier de la sauvegarde
                if (String.IsNullOrEmpty(
                    CommandLineParameters.Default.RestoreBackup.BackupFileName))
                {
                    // The file name is required here but is only used later, as the name
                    // ExploreBackupLocation searches for.
                    throw new CommandLineBackupException(
                        "The parameter 'BackupFileName' has not been provided.",
                        CommandLineBackupError.BackupFileToResearchArgsError);
                }

                #endregion

                #region Restaurer dans un nouveau domaine ou poursuivre dans le même domaine
                // A restore goes into the current domain unless NewDomain is supplied on the
                // command line.
                args.RestoreNewDomain = false;
                if (CommandLineParameters.Default.RestoreBackup.NewDomain.HasValue)
                {
                    if(CommandLineParameters.Default.RestoreBackup.NewDomain.HasValue)
                    {
                        args.RestoreNewDomain = CommandLineParameters.Default.RestoreBackup.NewDomain.Value;
                    }
                }

                // Déterminer la connexion courante
                if (this.DataProvider.CurrentClientContext != null && this.DataProvider.CurrentClientContext.DomainId > 0)
                {
                    // When a current client context with a positive DomainId exists, the restore
                    // targets its database and the data source is cleared; UseConnectionStringRule
                    // is true only when restoring over that same domain.
                    args.ContextConnection.BaseName = this.DataProvider.CurrentClientContext.DataBaseName;
                    args.ContextConnection.DataSource = String.Empty;
                    // Restored over the current domain: the database of the connection rule, which exists already.
                    args.ContextConnection.UseConnectionStringRule = !args.RestoreNewDomain;
                }
                else
                {
                    // Without a current domain both names are cleared; UseConnectionStringRule is
                    // left as the caller set it. A new-domain restore fills these fields in again
                    // further down.
                    args.ContextConnection.BaseName = String.Empty;
                    args.ContextConnection.DataSource = String.Empty;
                }

                #endregion

                #region Emplacement de la sauvegarde

                // Emplacement à mettre à jour
                BackupLocation locationWhereBackup = null;

                // Finalbackup is kept unless the kind is WebStore and LocationWebType parses.
                WebLocationType webLocationType = WebLocationType.Finalbackup;

                // LocationKind is read from the RestoreBackup section, independently of the value
                // GenerateArgs uses.
                if (String.IsNullOrEmpty(CommandLineParameters.Default.RestoreBackup.LocationKind))
                {
                    throw new CommandLineBackupException(
                        "Parameter LocationKind has not been provided",
                        CommandLineBackupError.LocationTypeArgsError);
                }

                BackupLocationKind locationKind;
                try
                {
                    // Enum.Parse is case-sensitive on names and also accepts numeric strings; an
                    // ArgumentException is mapped to LocationTypeArgsError.
                    locationKind = (BackupLocationKind)BackupLocationKind.Parse(
                    typeof(BackupLocationKind),
                    CommandLineParameters.Default.RestoreBackup.LocationKind);
                }
                catch (ArgumentException ae)
                {
                    throw new CommandLineBackupException("LocationKind is fault.", CommandLineBackupError.LocationTypeArgsError, ae);
                }

                switch (locationKind)
                {
                    case BackupLocationKind.Local:

                        #region Emplacement de sauvegarde dans un dossier local

                        // Unlike GenerateArgs, there is no Directory.Exists test here, and the
                        // location is built from the path exactly as typed, with a fresh Guid and
                        // the machine name.
                        if (String.IsNullOrEmpty(CommandLineParameters.Default.RestoreBackup.LocationPath))
                        {
                            throw new CommandLineBackupException(
                                "Parameter LocationPath has not been provided",
                                CommandLineBackupError.LocationWhereUseBackupError);
                        }

                        // Construire l'emplacement local où a lieu la sauvegarde
                        locationWhereBackup = new BackupLocation(Guid.NewGuid(),
                            backupLocationKind: BackupLocationKind.Local,
                            backupLocationDescriptionBase: new BackupLocationDescriptionPath(
                                FrameworkResources.Instance.GetStringByLanguage("Backup.Common.LabelLocalLocation", CultureInfo.CurrentUICulture),
                                Environment.MachineName,
                                CommandLineParameters.Default.RestoreBackup.LocationPath));

                        // CheckAndAdjustLocalPath is called here only for the violations it may
                        // add to br; the location above keeps the raw path.
                        WorkSpaceManager.CheckAndAdjustLocalPath(CommandLineParameters.Default.RestoreBackup.LocationPath, br);

                        // Controle des états
                        if (br.IsSuccess)
                        {
                            // Read access is enough to restore, and the access check runs only
                            // when the path check added no violation.
                            WorkSpaceManager.ControlState(locationWhereBackup, FileAccess.Read, br);
                        }

                        if (br.IsSuccess == false)
                        {
                            // The first violation's message becomes the exception text, mapped to
                            // LocationWhereUseBackupError.
                            throw new CommandLineBackupException(br.Violations.First().Message, CommandLineBackupError.LocationWhereUseBackupError);
                        }
                        #endregion Emplacement de sauvegarde dans un dossier local

                        break;
                    default:
                        #region Emplacement de sauvegarde sur une map ou un emplacement sur un serveur FTP/HTTP

                        // Récupérer les emplacements qui ont été sauvegardés
                        BackupLocationCollection backupLocationCollection = this.DataProvider.GetBackupLocations(out br);

                        // Tenter de trouver l'emplacement
                        BackupLocationCollection backupLocationCollectionWithKindAndLocation = null;
                        // br has just been reassigned from the out parameter of
                        // GetBackupLocations, so it holds the provider's result; nothing was added
                        // to it earlier on this branch. At least one recorded location is required
                        // to continue.
                        if (br.IsSuccess && backupLocationCollection != null && backupLocationCollection.Count >= 1)
                        {
                            if (locationKind == BackupLocationKind.WebStore)
                            {
                                if (String.IsNullOrEmpty(CommandLineParameters.Default.RestoreBackup.LocationWebType))
                                {
                                    throw new CommandLineBackupException(
                                        "Parameter LocationWebType has not been provided",
                                        CommandLineBackupError.WebLocationTypeArgsError);
                                }

                                try
                                {

                                    // Same parsing rules as for LocationKind; a bad value is
                                    // mapped to WebLocationTypeArgsError.
                                    webLocationType = (WebLocationType)WebLocationType.Parse(
                                        typeof(WebLocationType),
                                        CommandLineParameters.Default.RestoreBackup.LocationWebType);
                                }
                                catch (ArgumentException ae)
                                {
                                    throw new CommandLineBackupException("LocationWebType is fault.", CommandLineBackupError.WebLocationTypeArgsError, ae);
                                }

                                backupLocationCollectionWithKindAndLocation = backupLocationCollection.GetLocationsForWebLocation(webLocationType);
                            }
                            else
                            {
                                backupLocationCollectionWithKindAndLocation = backupLocationCollection.GetLocations(locationKind);
                            }
                        }
                        else
                        {
                            // In this method an empty or failed lookup raises a PackageException,
                            // so the catch block adds a violation but leaves Environment.ExitCode
                            // unchanged.
                            throw new PackageException(
                                br.Violations.Count > 0 ? br.Violations.First().Message : "Any location is available.");
                        }

                        // In a distributed configuration, a Server kind with no recorded match
                        // falls back to the server location returned by the data provider; that
                        // call reassigns br again through its out parameter.
                        if (backupLocationCollectionWithKindAndLocation == null || backupLocationCollectionWithKindAndLocation.Count < 1)  // ne rien trouver
                        {
                            #region Cas Client/Serveur
                            // This request is validated in the case of client/serveur.
                            // And this request is not validated in the others cases.
                            if (locationKind == BackupLocationKind.Server && ServiceProvider.Instance.CurrentConfigurationType == Lanlavik.ServiceModel.Configuration.ConfigurationType.Distributed)
                            {
                                //Obtenir l'emplacement connu qui peut être Server
                                BackupLocation bl = this.DataProvider.GetBackupLocationServer(out br);

                                //Emplacement d'un serveur
                                if (br.IsSuccess && bl != null)
                                {
                                    // The kind filter may have returned null, so a collection is
                                    // created before the server location is added.
                                    if (backupLocationCollectionWithKindAndLocation == null)
                                    {
                                        backupLocationCollectionWithKindAndLocation = new BackupLocationCollection();
                                    }

                                    backupLocationCollectionWithKindAndLocation.Add(bl);
                                }
                            }
                            #endregion Cas Client/Serveur
                        }

                        if (backupLocationCollectionWithKindAndLocation != null && backupLocationCollectionWithKindAndLocation.Count >= 1)
                        {
                            locationWhereBackup = backupLocationCollectionWithKindAndLocation[0];

                            // With several matches the first one is kept and a warning is printed
                            // with LocationsRecordedError and the count; the warning does not
                            // change the exit code.
                            if (backupLocationCollectionWithKindAndLocation.Count > 1)
                            {
                                LogWarning(
                                    CommandLineBackupError.LocationsRecordedError,
                                    String.Format(
                                        CultureInfo.InvariantCulture,
                                        "Many location fund ({0}); The first is used.",
                                        backupLocationCollectionWithKindAndLocation.Count));
                            }
                        }
                        else
                        {
                            // No match, even after the client/server fallback, ends validation
                            // with LocationsRecordedError.
                            throw new CommandLineBackupException("Any location is available.", CommandLineBackupError.LocationsRecordedError);
                        }

                        #endregion Emplacement de sauvegarde sur une map ou un emplacement sur un serveur FTP/HTTP
                        break;
                }
                #endregion

                // Afficher le 'wait'
                Wait.ShowWaitStatus();

                #region Explorer l'emplacement et trouver le fichier
                // The wait status is shown just before the search starts. Subfolders are searched
                // only when RecursiveSearch is supplied and true.
                Boolean recursiveSearch = false;
                if (CommandLineParameters.Default.RestoreBackup.RecursiveSearch.HasValue)
                {
                    if (CommandLineParameters.Default.RestoreBackup.RecursiveSearch.HasValue)
                    {
                        recursiveSearch = CommandLineParameters.Default.RestoreBackup.RecursiveSearch.Value;
                    }
                }

                // The violations of the search are merged into br, so a failed search also makes
                // the returned result fail.
                BusinessResult<PackageFileInfo> rPackage = this.ExploreBackupLocation(locationWhereBackup, recursiveSearch, CommandLineParameters.Default.RestoreBackup.BackupFileName);
                br.Merge(rPackage);

                if (rPackage != null && rPackage.IsSuccess)
                {
                    // The file is taken only from a successful search; a successful search that
                    // found nothing leaves Value null.
                    args.BackupFileInfo = rPackage.Value;
                }

                // A null BackupFileInfo here means nothing matched, which becomes
                // BackupNotFundError as the exit code.
                if (args.BackupFileInfo == null)
                {
                    throw new CommandLineBackupException("Any backup was fund in location defined.", CommandLineBackupError.BackupNotFundError);
                }
                #endregion

                #region Attribuer un Dataset différent
                if (args.RestoreNewDomain)
                {
                    #region Définir les informations du 'DataBase' et le SqlServer
                    // The database name and SQL Server are redefined only for a restore into a new
                    // domain; otherwise the connection set earlier is kept.
                    BackupDescription packageBackup = null;
                    if (args.BackupFileInfo != null && args.BackupFileInfo.ContainerRootDescription != null)
                    {
                        // The package's root description is read as a BackupDescription; when it
                        // is not one, the base name and data source are left as set earlier.
                        packageBackup = args.BackupFileInfo.ContainerRootDescription as BackupDescription;
                    }

                    if (packageBackup != null)
                    {
                        // The new database name is derived from the backup's own description
                        // rather than from the current context.
                        args.ContextConnection.BaseName = packageBackup.GetFormatedBaseName();
                        // The SQL Server version recorded in the backup guides which instance
                        // FundDataSource selects; its violations are merged into br even when it
                        // fails.
                        BusinessResult<String> br2 = this.FundDataSource(packageBackup.VersionSqlServer);
                        br.Merge(br2);

                        if (br2.IsSuccess)
                        {
                            // The data source is set only when an instance was found; otherwise it
                            // stays as cleared earlier and br carries the error.
                            args.ContextConnection.DataSource = br2.Value;
                        }
                    }

                    // Phase 2 : valider le DataSet et le sql server
                    if (args.BackupFileInfo.NeedNewDataSetLabel)
                    {
                        // When the package requires a new data set label, the label must be
                        // supplied and must not already name a database for the package's domain
                        // and base version.
                        if (CommandLineParameters.Default.RestoreBackup.NewDataSetLabel == null)
                        {
                            br.Violations.Add(
                                BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase,
                                BusinessViolationLevel.Error,
                                CommonResources.Resource.KeyWord,
                                "Backup.RestorationForm.NewDataSetLabelError");
                        }
                        else if (this.DataProvider.ExistDataBase(String.Empty, packageBackup.IdDomain, packageBackup.BaseVersion, CommandLineParameters.Default.RestoreBackup.NewDataSetLabel))
                        {
                            // An existing database with that label is reported with the same
                            // NewDataSetLabelError key as a missing label.
                            br.Violations.Add(
                                BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase,
                                BusinessViolationLevel.Error,
                                CommonResources.Resource.KeyWord,
                                "Backup.RestorationForm.NewDataSetLabelError");
                        }

                        // br here also holds the search and FundDataSource violations, so any of
                        // those failures also blocks the label assignment and leads to the
                        // exception below.
                        if (br.IsSuccess)
                        {
                            args.NewDataSetLabel = CommandLineParameters.Default.RestoreBackup.NewDataSetLabel;
                        }
                        else
                        {
                            // All violation messages are joined into the exception text, which the
                            // catch block below logs.
                            throw new CommandLineBackupException(br.GetAllViolationMessages());
                        }
                    }
                    #endregion Définir les informations du 'DataBase' et le SqlServer
                }
                #endregion
            }
            catch (CommandLineBackupException clbe)
            {
                // The exception's code becomes the process exit code before logging.
                Environment.ExitCode = (Int32)clbe.CodeError;
                CommandLineBackupController.LogException(clbe);
                // A violation is added only while br is still successful, so a failure already
                // recorded in br is not reported twice; GenerateArgs adds it unconditionally.
                if (br.IsSuccess)
                {
                    br.Violations.Add(
                        BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase,
                        BusinessViolationLevel.Error,
                        CommonResources.Resource.KeyWord,
                        "Backup.Common.CmdLineRestoreArgsError",
                        String.IsNullOrEmpty(clbe.ExplainedError) ? clbe.Message : clbe.ExplainedError);
                }
            }
            catch (PackageException pe)
            {
                CommandLineBackupController.LogException(pe);
                // Same rule as above: the generic violation is added only when br does not already
                // explain the failure; the exit code is left unchanged.
                if (br.IsSuccess)
                {
                    br.Violations.Add(
                        BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase,
                        BusinessViolationLevel.Error,
                        CommonResources.Resource.KeyWord,
                        "Backup.Common.CmdLineRestoreArgsError",
                        pe.Message);
                }
            }


            // Résultat de la validation de la sauvegarde
            var result = new BusinessResult<Boolean>();

            // Value is true on every path; the caller must rely on the merged violations to know
            // whether the restore arguments are valid.
            result.Value = true;
            result.Merge(br);

            return result;
        }
        #endregion public virtual BusinessResult RestoreArgs(RestoreArgs args)

        #region public virtual void ThrowBusinessResult(BusinessResult br)
        /// <summary>
        /// Set the errorlevel for compatibility with progiciel.execute specification
        /// </summary>
        /// <param name="br">Result of the backup process</param>
        public virtual void ThrowBusinessResult(BusinessResult br)
        {
            // On failure, the violations are printed but Environment.ExitCode is not touched, so
            // it keeps any code set earlier by GenerateArgs or RestoreArgs.
            if (!br.IsSuccess)
            {
                CommandLineBackupController.LogBusinessResult(br);
            }
            else
            {
                // A successful result resets the exit code to 0, overriding any code set earlier
                // in the run.
                Environment.ExitCode = 0;
            }
        }
        #endregion public virtual void ThrowBusinessResult(BusinessResult br)

        #region protected BusinessResult<PackageFileInfo> ExploreBackupLocation(BackupLocation locationToSearch, Boolean recursiveSearch, String fileName)
        /// <summary>
        /// Search a backup in specific location
        /// </summary>
        /// <param name="locationToSearch">where is search</param>
        /// <param name="recursiveSearch">with option : sub folder</param>
        /// <param name="fileName">with name in location to search</param>
        protected BusinessResult<PackageFileInfo> ExploreBackupLocation(BackupLocation locationToSearch, Boolean recursiveSearch, String fileName)
        {
            // With a null location nothing is searched and the result has a null Value, which
            // RestoreArgs reports as BackupNotFundError.
            PackageFileInfoCollection archives;
            var br = new BusinessResult<PackageFileInfo>();

            //Si il existe un emplacement de recherche, processus
            if (locationToSearch != null)
            {
                BusinessResult br1;
                // The provider is asked for backups matching the file name in the location,
                // optionally through subfolders; its violations are merged into this result.
                archives = this.DataProvider.ResearchMatchBackupsFrom(
                    locationToSearch,
                    null,
                    recursiveSearch,
                    fileName,
                    out br1);

                br.Merge(br1);

                Int32 countArchive = 0;
                if (br.IsSuccess && archives != null)
                {
                    // Only the packages that were not filtered out are counted and chosen from.
                    countArchive = archives.NotFilteredPackagesCount;
                    if (countArchive >= 1)
                    {
                        // With several matches, such as 3, the warning reads "Many backup fund
                        // (3); The first is used." with the ManyBackupFundError code, and the
                        // first package is returned.
                        if (countArchive > 1)
                        {
                            LogWarning(
                                CommandLineBackupError.ManyBackupFundError,
                                String.Format(
                                    CultureInfo.InvariantCulture,
                                    "Many backup fund ({0}); The first is used.",
                                    countArchive));
                        }

                        br.Value = archives.NotFilteredPackages.First();
                    }
                }
            }

            return br;
        }
        #endregion protected BusinessResult<PackageFileInfo> ExploreBackupLocation(BackupLocation locationToSearch, Boolean recursiveSearch, String fileName)

        #region public void ProcessMonitorBeforeStart(Object sender, EventArgs e)
        /// <summary>
        /// This method is use when the process monitor is starting.
        /// </summary>
        /// <param name="sender">origin of the call</param>
        /// <param name="e">arguments</param>
        public void ProcessMonitorBeforeStart(Object sender, EventArgs e)
        {
            //Récupérer les informations de connexion du singleton courant sur le singleton principal.
            ServiceProvider.Instance.ChangeConfigWithCurrentConfigOfMainSingleton();
        }
        #endregion public void ProcessMonitorBeforeStart(Object sender, EventArgs e)

        #region private BusinessResult<String> FundDataSource(Version sqlOfbackup)
        /// <summary>
        /// Find an sql server available to create database of restoration
        /// </summary>
        /// <param name="sqlOfbackup">Version of sql server of backup for filter selection</param>
        /// <returns>Name of sql server</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
        private BusinessResult<String> FundDataSource(Version sqlOfbackup)
        {
            // Initialize
            var result = new BusinessResult<String>();
            // Value starts empty, so a failed lookup still returns a non-null string alongside its
            // violations.
            result.Value = String.Empty;

            // 1 : Fond all instances
            BusinessResult<ReadOnlyCollection<SqlServerInstance>> result1 = this.InstanceFor<IApplicationInitializationDataProvider>(
                BackupManager.ApplicationInitializationDataProviderDescription).GetSqlServerInstances();

            // The instances come from the application initialization data provider, and that
            // call's violations are merged into this result.
            result.Merge(result1);

            // Testing list
            if (result1 == null ||
                (result1.IsSuccess && result1.Value.Count() == 0))
            {
                // A null answer, or a successful one with no instance, is reported as
                // NoDataSourceToRestoreError; a failed answer already made this result fail
                // through the merge above.
                result.Violations.Add(
                    BusinessErrorKinds.BackupServices.NoDataSourceToRestoreError,
                    BusinessViolationLevel.Error,
                    CommonResources.Resource.KeyWord,
                    "Backup.Common.NoInstanceSqlToRestoreBaseError");
            }

            // 2 : If result is successful => filter by version and take one
            if (result.IsSuccess)
            {
                // Update a new collection able to be sorted
                // Pick the first one that corresponds
                SqlServerInstanceCollection sqlServerInstance = SqlServerInstanceCollection.MakeMinToMaxCollection(result1.Value);

                // When this result is still successful, the instances are placed in a collection
                // built by MakeMinToMaxCollection, and an instance named on the command line takes
                // precedence over automatic selection.
                String dataSourceCmdLg = CommandLineParameters.Default.RestoreBackup.SqlServerInstance;

                if (String.IsNullOrEmpty(dataSourceCmdLg))
                {
                    // Without a backup version, the first instance of that collection is chosen.
                    if (sqlOfbackup == null)
                    {
                        result.Value = sqlServerInstance.First().Name;
                    }
                    else
                    {
                        // The collection is first narrowed to the instances GetAvailablesVersions
                        // returns for the backup's version.
                        SqlServerInstanceCollection found = sqlServerInstance.GetAvailablesVersions(sqlOfbackup);

                        // Try to find preferencial
                        var selected = found.FirstOrDefault();
                        // When no instance fits the version, the first instance of the whole
                        // collection is used instead of failing.
                        if (selected == null)
                        {
                            selected = sqlServerInstance.First();
                        }
                        result.Value = selected.Name;
                    }
                }
                else
                {
                    // Names are compared with InvariantCultureIgnoreCase, so "HOST\INST" on the
                    // command line matches an instance listed as "host\inst", and the command-line
                    // spelling is returned.
                    if (sqlServerInstance.Count(item => item.Name.Equals(dataSourceCmdLg, StringComparison.InvariantCultureIgnoreCase)) > 0)
                    {
                        result.Value = dataSourceCmdLg;
                    }
                    else
                    {
                        // A name that matches no known instance is reported with that name as the
                        // violation argument, and Value stays empty.
                        result.Violations.Add(
                            BusinessErrorKinds.BackupServices.BackupRestoreErrorsBase,
                            BusinessViolationLevel.Error,
                            CommonResources.Resource.KeyWord,
                            "Backup.Common.RestoreArgsDataSourceUnknownError",
                            dataSourceCmdLg);
                    }
                }
            }

            // The caller merges this result and uses Value only when IsSuccess is true.
            return result;
        }
        #endregion

    }
    #endregion public class CommandLineBackupController
}
