namespace Lanlavik.Progiciel.Deployment.Patch.Installer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using Lanlavik.Progiciel.Deployment.Patch.Utils;
    using Lanlavik.Progiciel.Deployment.Patch.Utils.PatchLogger;

    /// <summary>
    /// Class responsible for applications installation status
    /// </summary>
    internal class PatchErrorManager
    {
        /// <summary>
        /// The parameter file name
        /// </summary>
        internal const string ParameterFileName = "Parameter.Setup.Config";

        /// <summary>
        /// The default log directory relative path
        /// </summary>
        internal const string LogFolderPath = @"Deployment\Patch";

        /// <summary>
        /// The default of log file name
        /// </summary>
        internal const string LogFileName = "log";

        /// <summary>
        /// Class used to serialize log
        /// </summary>
        private static IPatchLogger _patchLogger;

        /// <summary>
        /// The last log call date time
        /// </summary>
        private DateTime _lastLogDateTime = DateTime.MinValue;

        /// <summary>
        /// Owner patcher class
        /// </summary>
        private readonly Patcher _ownerPatcher;

        /// <summary>
        /// Dictionary containing all log directories for all available applications.
        /// </summary>
        private Dictionary<string, DirectoryInfo> _logDirectoriesDict;

        /// <summary>
        /// List of all errors/informations occured until the call of Clear()
        /// </summary>
        private IList<PatchErrorItem> _patchErrors;

        /// <summary>
        /// Application current install
        /// </summary>
        private InstallDescription _currentInstall;

        /// <summary>
        /// Initializes static members of the <see cref="PatchErrorManager"/> class.
        /// </summary>
        static PatchErrorManager()
        {
            // Logs are written as XML by default. Because the logger is static, replacing it
            // through PatchLogger changes it for every instance.
            _patchLogger = new XmlPatchLogger();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchErrorManager"/> class.
        /// </summary>
        /// <param name="patcher">Patcher owner instance</param>
        public PatchErrorManager(Patcher patcher)
        {
            _ownerPatcher = patcher;
        }

        /// <summary>
        /// Gets or sets the patch logger.
        /// </summary>
        internal static IPatchLogger PatchLogger
        {
            get
            {
                return _patchLogger;
            }

            set
            {
                _patchLogger = value;
            }
        }

        /// <summary>
        /// Gets the owner patcher.
        /// </summary>
        internal Patcher OwnerPatcher
        {
            get
            {
                return _ownerPatcher;
            }
        }

        /// <summary>
        /// Gets the log directories.
        /// </summary>
        internal Dictionary<string, DirectoryInfo> LogDirectoriesDict
        {
            get
            {
                if (_logDirectoriesDict == null)
                {
                    _logDirectoriesDict = new Dictionary<string, DirectoryInfo>();
                }

                return _logDirectoriesDict;
            }
        }

        /// <summary>
        /// Gets the patch errors.
        /// </summary>
        internal IList<PatchErrorItem> PatchErrors
        {
            get
            {
                if (_patchErrors == null)
                {
                    _patchErrors = new List<PatchErrorItem>();
                }

                return _patchErrors;
            }
        }

        /// <summary>
        /// Gets the Patch errors which happend after last succesful log call
        /// </summary>
        [SuppressMessage("Préconisations", "IN3001:DateTime comparison.", Justification = "<Pending>")]
        internal IEnumerable<PatchErrorItem> PatchErrorsSinceLastLog
        {
            get
            {
                // Only items stamped at or after the last successful Log call are returned. Before
                // any Log call the cutoff is DateTime.MinValue, so every item matches. Clear does
                // not reset the cutoff.
                return PatchErrors.Where(item => item.TimeStamp >= _lastLogDateTime);
            }
        }

        /// <summary>
        /// Gets or sets the current install.
        /// </summary>
        public InstallDescription CurrentInstall
        {
            get
            {
                return _currentInstall;
            }

            set
            {
                _currentInstall = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is success.
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                // Success and Log entries are informational, so any other entry type, including
                // Generic, marks the run as failed. An empty list counts as success.
                return !PatchErrors.Any(error => error.ErrorType != PatchErrorType.ApplicationSuccess && error.ErrorType != PatchErrorType.Log);
            }
        }

        /// <summary>
        /// Adds an Application Success message
        /// </summary>
        /// <param name="message">Success message</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void AddApplicationSuccessMessage(string message)
        {
            try
            {
                PatchErrors.Add(CreatePatchErrorItem(message, PatchErrorType.ApplicationSuccess));
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error occured while logging a successful installation " + e.ToString());
            }
        }

        /// <summary>
        /// Adds generic error message
        /// </summary>
        /// <param name="e">Error which occured in program</param>
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Lanlavik.Progiciel.Deployment.Patch.Installer.PatchErrorManager.AddGenericError(System.String)")]
        public void AddGenericError(Exception e)
        {
            string retMessage = string.Empty;
            if (e != null)
            {
                retMessage = ResourceHelper.GetString("ErrorEntry") + e.Message + Environment.NewLine + e.StackTrace;
                // This walks the whole InnerException chain so that every nested message and stack
                // trace is kept. A null exception still records an empty Generic entry.
                while (e.InnerException != null)
                {
                    retMessage += Environment.NewLine + ResourceHelper.GetString("InternalErrorEntry") + e.InnerException.Message + Environment.NewLine + "StackTrace : " + e.InnerException.StackTrace;
                    e = e.InnerException;
                }
            }

            AddGenericError(retMessage);
        }

        /// <summary>
        /// Adds generic error message
        /// </summary>
        /// <param name="message">Message object instance</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void AddGenericError(string message)
        {
            try
            {
                PatchErrors.Add(CreatePatchErrorItem(message, PatchErrorType.Generic));
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error occured while logging a generic error " + e.ToString());
            }
        }

        /// <summary>
        /// Adds an application error.
        /// </summary>
        /// <param name="message">Error message</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void AddApplicationError(string message)
        {
            try
            {
                // The message goes both to the install's own error list, which makes it show under
                // that application in GetErrorMessage, and to the global list. As a result it can
                // appear twice in the summary.
                if (CurrentInstall != null && CurrentInstall.Errors != null)
                {
                    CurrentInstall.Errors.Add(message);
                }

                PatchErrors.Add(CreatePatchErrorItem(message, PatchErrorType.Application));
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error occured while logging a successful installation " + e.ToString());
            }
        }

        /// <summary>
        /// Adds an application error.
        /// </summary>
        /// <param name="e">Error which occured in program</param>
        public void AddApplicationError(Exception e)
        {
            string retMessage = string.Empty;
            if (e != null)
            {
                // This follows the same chain walk as AddGenericError(Exception), but the result
                // is recorded as an Application error. A null exception records an empty message.
                retMessage = ResourceHelper.GetString("ErrorEntry") + e.Message + Environment.NewLine + e.StackTrace;
                while (e.InnerException != null)
                {
                    retMessage += Environment.NewLine + ResourceHelper.GetString("InternalErrorEntry") + e.InnerException.Message + Environment.NewLine + "StackTrace : " + e.InnerException.StackTrace;
                    e = e.InnerException;
                }
            }

            AddApplicationError(retMessage);
        }

        /// <summary>
        /// Clears this instance errors and informations.
        /// </summary>
        public void Clear()
        {
            // Only the collected entries are removed. The last-log cutoff, the log directories,
            // and the per-install error lists are kept.
            PatchErrors.Clear();
        }

        /// <summary>
        /// Logs this instance.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void Log()
        {
            try
            {
                _patchLogger.Log(this);
                // The cutoff moves only after the logger returns without throwing. If logging
                // fails, the same items are still returned as "since last log" on the next
                // attempt.
                _lastLogDateTime = DateTime.Now;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error occured while logging errors : " + e.ToString());
            }
        }

        /// <summary>
        /// Gets the String representation of error messages
        /// </summary>
        /// <returns>Error message</returns>
        public string GetErrorMessage()
        {
            StringBuilder message = new StringBuilder();
            message.AppendLine(ResourceHelper.GetString("IssuesDuringInstallation"));
            foreach (PatchErrorItem error in PatchErrors)
            {
                // Success notes are excluded here, because successful applications are listed
                // separately below from the install descriptions.
                if (error.ErrorType != PatchErrorType.ApplicationSuccess)
                {
                    message.AppendLine(error.Message);
                }
            }

            foreach (InstallDescription install in _ownerPatcher.InstallDescriptions)
            {
                if (install.HasError)
                {
                    // The version is taken from the first layer path of the install, so LayerPaths
                    // must be non-empty. RootDirectory must also have a parent, otherwise
                    // formatting the summary throws.
                    message.AppendLine(string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("ApplicationNotPatched"), install.Application, install.LayerPaths.First().Value.LayerDescription.Version.ToString(), install.RootDirectory.Parent.FullName));
                    foreach (string error in install.Errors)
                    {
                        message.AppendLine(error);
                    }
                }
                else
                    if (install.HasBeenTreated)
                {
                    message.AppendLine(string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("ApplicationSuccessfullyPatched"), install.Application, install.RootDirectory.Parent.FullName));
                }
            }

            return message.ToString();
        }

        /// <summary>
        /// Adds the package log directory.
        /// </summary>
        /// <param name="layerDirectory">Layer directory.</param>
        public void AddLogDirectories(DirectoryInfo layerDirectory)
        {
            // Nothing is registered unless the layer folder holds the parameter file, the file
            // names a log location, and that location already exists. Only the Deployment\Patch
            // subfolder beneath it is created.
            FileInfo parameterFileInfo = new FileInfo(Path.Combine(layerDirectory.FullName, ParameterFileName));
            if (parameterFileInfo.Exists)
            {
                string destinationDir = GetLogPathFromConfigFile(parameterFileInfo);

                if (!string.IsNullOrEmpty(destinationDir))
                {
                    // The configured value is combined with the layer folder. A relative value
                    // therefore resolves under the layer, while an absolute value replaces it
                    // outright.
                    DirectoryInfo destDir = new DirectoryInfo(Path.Combine(layerDirectory.FullName, destinationDir));

                    if (destDir.Exists)
                    {
                        destDir = new DirectoryInfo(Path.Combine(destDir.FullName, LogFolderPath));

                        if (!destDir.Exists)
                        {
                            Directory.CreateDirectory(destDir.FullName);
                        }

                        // Entries are keyed by the layer's parent folder, so several layers of one
                        // application share a key. The first layer registered wins, and later ones
                        // are ignored.
                        string appName = layerDirectory.Parent.FullName;
                        if (!LogDirectoriesDict.ContainsKey(appName))
                        {
                            LogDirectoriesDict.Add(appName, destDir);
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// Gets the log directory from a layer parameter file.
        /// </summary>
        /// <param name="parameterFileInfo">The layer parameter file information.</param>
        /// <returns>Path.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static string GetLogPathFromConfigFile(FileInfo parameterFileInfo)
        {
            try
            {
                using (FileStream fs = new FileStream(parameterFileInfo.FullName, FileMode.Open, FileAccess.Read))
                {
                    XmlDocument parameterFile = new XmlDocument();
                    // Clearing the resolver stops the load from fetching external DTDs or entities
                    // while the parameter file is read.
                    parameterFile.XmlResolver = null;
                    parameterFile.Load(fs);

                    // The setting is matched on its name attribute with an exact, case-sensitive
                    // comparison. Only the first matching setting and its first "value" child
                    // element are used.
                    XmlElement applicationParamsDirectoryPathNode = parameterFile.GetElementsByTagName("setting").OfType<XmlElement>().FirstOrDefault(E => string.Equals(SerializeHelper.GetAttributeValue<string>(E, "name", AttributeRequirement.AttributeCanBeIgnored), "ApplicationParamsDirectoryPath", StringComparison.Ordinal));
                    if (applicationParamsDirectoryPathNode != null)
                    {
                        XmlElement valueNode = applicationParamsDirectoryPathNode.ChildNodes.OfType<XmlElement>().FirstOrDefault(N => string.Equals(N.Name, "value", StringComparison.Ordinal));
                        if (valueNode != null)
                        {
                            return valueNode.InnerText.Trim();
                        }
                    }
                }
            }
            catch
            {
                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Creates the patch error item.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="errorType">Type of the error.</param>
        /// <returns>Return the patch error object.</returns>
        [SuppressMessage("Préconisations", "IN3002:String / Guid comparison.", Justification = "<Pending>")]
        private PatchErrorItem CreatePatchErrorItem(string message, PatchErrorType errorType)
        {
            PatchErrorItem item = new PatchErrorItem();
            // Local time is used for the timestamp, which is the same clock as the last-log cutoff
            // it is compared against.
            item.TimeStamp = DateTime.Now;

            if (errorType == PatchErrorType.Application || errorType == PatchErrorType.ApplicationSuccess)
            {
                // Application and ApplicationSuccess entries record CurrentInstall.RootDirectory
                // when a current install is set. Otherwise the application path is left unset.
                if (CurrentInstall != null && CurrentInstall.RootDirectory != null)
                {
                    item.ApplicationPath = CurrentInstall.RootDirectory.FullName;
                }
            }

            item.Message = message;
            item.ApplicationName = _ownerPatcher.ApplicationName;

            if (_ownerPatcher.ApplicationVersion != null)
            {
                item.ApplicationVersion = _ownerPatcher.ApplicationVersion.ToString();
            }

            item.ErrorType = errorType;

            // Each item records the highest patch revision of the Client and Services layers at
            // the moment it is created. A missing layer is recorded as -1. Max throws if the layer
            // has no patches, which drops the entry in the same way.
            PackageDescription clientPackage = _ownerPatcher._packagesDescriptions.FirstOrDefault(pack => pack.LayerDescription.Layer == "Client");
            if (clientPackage != null)
            {
                item.ClientRevision = clientPackage.LayerDescription.Patches.Max(patch => patch.Revision);
            }
            else
            {
                item.ClientRevision = -1;
            }
            
            PackageDescription servicePackage = _ownerPatcher._packagesDescriptions.FirstOrDefault(pack => pack.LayerDescription.Layer == "Services");
            if (servicePackage != null)
            {
                item.ServiceRevision = servicePackage.LayerDescription.Patches.Max(patch => patch.Revision);
            }
            else
            {
                item.ServiceRevision = -1;
            }

            return item;
        }
    }
}
