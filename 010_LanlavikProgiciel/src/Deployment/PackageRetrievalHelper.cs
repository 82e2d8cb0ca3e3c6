/*
 * Copies, downloads over HTTP, or streams a setup or patch package into a local directory, showing
 * a wait dialog while it works, and returns the final local path. Each retrieval method puts a new
 * Wait in the static _wait field, which the progress event handlers update. The local and HTTP
 * methods also store the package description in _packageDescriptionInfo, and all of these static
 * fields are shared by every call. HTTP and stream downloads first go to a unique temporary file
 * inside a fresh temporary folder. They are then moved to the name built by GetLocalPackageName,
 * and the folder is deleted in a finally block. For patches that name is read from the package
 * contents, so it must be computed while the file still exists.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Net;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik;
using Lanlavik.IO;
using Lanlavik.Data.Deployment;
using Lanlavik.Deployment;
using Lanlavik.Progiciel.Deployment.Patch;
using Lanlavik.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Threading;
using Lanlavik.Diagnostics;
using System.Globalization;

namespace Lanlavik.Progiciel.Deployment
{
    /// <summary>
    /// Toolbox for the retrieval of setups
    /// </summary>
    internal static class PackageRetrievalHelper
    {
        /// <summary>
        /// Set to true by Downloader_DownloadFileCompleted. GetPackageFileByHttp resets it before
        /// each download and then polls it to learn when the asynchronous download has ended.
        /// </summary>
        private static bool _downloadFileHttpCompleted = false;
        /// <summary>
        /// Error reported by the completion event, or null on success. It is checked only after the
        /// polling loop ends.
        /// </summary>
        private static Exception _downloadException = null;
        /// <summary>
        /// Parameters folder
        /// </summary>
        private static string ParamsFolder
        {
            get
            {
                // Base directory for GetExtractFolder and GetBackupExtractFolder.
                return SetupParameters.Default.Client.ApplicationParamsDirectoryPath;
            }
        }

        /// <summary>
        /// Read by MonitoredStream_ProgressWrite to refresh the status text. GetPackageFileLocal
        /// and GetPackageFileByHttp set it and clear it in their finally blocks.
        /// </summary>
        private static SetupDescriptionInfo _packageDescriptionInfo = null;

        /// <summary>
        /// Retrieve a setup from a local or network path
        /// </summary>
        /// <param name="packageDescription"></param>
        /// <param name="outDirectoryPath"/>
        /// <returns>Local path of the package, or empty string if no package found</returns>
        internal static string GetPackageFileLocal(SetupDescriptionInfo packageDescription, string outDirectoryPath)
        {
            // Stays empty when no executable name can be built. In that case nothing is copied and
            // the empty string is returned.
            string localDirectory = string.Empty;
            _wait = new Wait();
            _packageDescriptionInfo = packageDescription;

            try
            {
                const int positionProgressBar = 100;
                string title = GetDownloadingText(packageDescription);
                _wait.Start(WaitDialogMode.Indeterminate, WaitOptions.Default, positionProgressBar, title, string.Empty);
                _wait.Status = title;
                _wait.Progress(positionProgressBar);
                // The name is computed from the source address itself, so a patch package is read
                // at its original location. If that file is missing or unreadable as a package,
                // the patch name stays empty.
                localDirectory = GetLocalPackageName(packageDescription, packageDescription.FileLocationInfo.Address, outDirectoryPath);

                if (!string.IsNullOrEmpty(localDirectory))
                {
                    // The overwrite flag replaces an earlier copy that has the same name.
                    System.IO.File.Copy(packageDescription.FileLocationInfo.Address, localDirectory, true);
                }
            }
            finally
            {
                // Runs even if the copy throws, so the dialog is always closed and the shared
                // description cleared.
                _wait.Stop();
                _packageDescriptionInfo = null;
            }

            return localDirectory;
        }


        /// <summary>
        /// Retrieve a setup by HTTP
        /// </summary>
        /// <param name="packageDescription">Setup description</param>
        /// <param name="outDirectory"/>
        /// <returns>Local path of the file</returns>
        internal static string GetPackageFileByHttp(SetupDescriptionInfo packageDescription, string outDirectory)
        {
            // A fresh unique temporary directory holds the download and is deleted with its
            // contents in the finally block.
            string tempFolder = GetTempFolder();
            string outExtension = GetTempPackageName(tempFolder);

            if (System.IO.File.Exists(outExtension))
            {
                System.IO.File.Delete(outExtension);
            }

            string setupPath = string.Empty;
            _wait = new Wait();
            _packageDescriptionInfo = packageDescription;

            try
            {
                const int positionProgressBar = 100;
                // Unlike the local and stream paths, this dialog is started with CanBeStopped.
                _wait.Start(WaitDialogMode.Indeterminate, WaitOptions.CanBeStopped, positionProgressBar, GetDownloadingText(packageDescription), string.Empty);
                _wait.Status = GetDownloadingText(packageDescription);

                // Both flags are static and may still hold values from an earlier call, so they
                // are reset before the download starts.
                _downloadFileHttpCompleted = false;
                _downloadException = null;

                WebClient osWebClient = new WebClient();
                osWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(Downloader_DownloadFileCompleted);
                osWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Downloader_DownloadProgressChanged);
                // DownloadFileAsync returns at once. Progress and completion come back through the
                // two handlers subscribed above.
                osWebClient.DownloadFileAsync(new System.Uri(packageDescription.FileLocationInfo.Address), outExtension);

                // Polls once a second. The empty Invoke at Background priority returns only after
                // queued dispatcher work of higher priority has run, so the current thread's
                // dispatcher is pumped on each pass.
                while (!_downloadFileHttpCompleted)
                {
                    Thread.Sleep(1000);
                    Dispatcher.CurrentDispatcher.Invoke(new Action(() => { }), DispatcherPriority.Background);
                }

                // S'il y a eu une erreur on lève une exception
                if (_downloadException != null)
                {
                    Trace.Write(_downloadException, TraceLevel.Error);
                    // Wraps the download error in a localized message that includes the original
                    // message, and keeps it as the inner exception. The finally block still
                    // deletes the temporary folder.
                    throw new InvalidOperationException(FrameworkResources.Instance.GetString("Windows.Deployment.Deployment.DownloadFileHttpErrorMessage", _downloadException.Message), _downloadException);
                }

                // Computed from the temporary file before it is moved, because a patch name is
                // read from the package contents.
                setupPath = GetLocalPackageName(packageDescription, outExtension, outDirectory);

                // S'il avait déjà été téléchargé on l'a écrase puis on remplace par le nouveau
                if (System.IO.File.Exists(setupPath))
                {
                    System.IO.File.Delete(setupPath);
                }

                System.IO.File.Move(outExtension, setupPath);
            }
            finally
            {
                _wait.Stop();
                _packageDescriptionInfo = null;
                // Recursive delete. After a successful move, only the now-empty folder is left to
                // remove.
                DirectoryHelper.Delete(tempFolder, true);
            }

            return setupPath;
        }

        /// <summary>
        /// Patches get a name built from their contents, and every other package type uses the
        /// fixed DeploymentConst.SetupName. The result is empty when no name could be built;
        /// otherwise it is the name combined with outDirectory.
        /// </summary>
        private static string GetLocalPackageName(SetupDescriptionInfo packageDescription, string packageFileName, string outDirectory)
        {
            string executableName = string.Empty;
            if (packageDescription.Description.PackageDataType == SetupPackageType.Patch)
            {
                executableName = GetPatchPackageExecutableName(packageFileName, executableName);
            }
            else
            {
                executableName = DeploymentConst.SetupName;
            }

            string executablePath = string.Empty;
            if (!string.IsNullOrEmpty(executableName))
            {
                executablePath = System.IO.Path.Combine(outDirectory, executableName);
            }

            return executablePath;
        }

        /// <summary>
        /// Returns executableName unchanged when the file is missing or its layer descriptions
        /// cannot be read. Both callers pass it as an empty string.
        /// </summary>
        private static string GetPatchPackageExecutableName(string packageFileName, string executableName)
        {
            LayerDescription layerDescriptionServices;
            LayerDescription layerDescriptionClients;

            //-- We first make sure package is valid before trying to read patches in it
            if (System.IO.File.Exists(packageFileName) && LayerDescription.TryGetLayerDescriptionsFromPackage(packageFileName, out layerDescriptionServices, out layerDescriptionClients))
            {
                int patchMinRevision = 0;
                int patchMaxRevision = 0;

                //-- If services patches and client patches are null, there is an unknown error in the package. We can't try to get patches revisions
                if (layerDescriptionServices == null && layerDescriptionClients == null)
                {
                    System.Diagnostics.Trace.WriteLine(
                        string.Format(CultureInfo.InvariantCulture, "Une erreur s'est produite durant la lecture d'un patch : Celui-ci ne comporte aucun paquet {0}",
                                                            packageFileName));
                    return string.Empty;
                }

                //-- In some we have no services, so we can't check services patches
                if (layerDescriptionServices == null)
                {
                    // Max and Min throw InvalidOperationException if Patches is empty.
                    patchMaxRevision = layerDescriptionClients.Patches.Max(patch => patch.Revision);
                    patchMinRevision = layerDescriptionClients.Patches.Min(patch => patch.MinRevision);
                }
                //-- In some we have no clients, so we can't check clients patches
                else if (layerDescriptionClients == null)
                {
                    patchMaxRevision = layerDescriptionServices.Patches.Max(patch => patch.Revision);
                    patchMinRevision = layerDescriptionServices.Patches.Min(patch => patch.MinRevision);
                }
                //-- We have both client and services, so we must check both
                else
                {
                    // The range spans both layers. For example, services revisions 5 to 12 and
                    // clients revisions 8 to 15 give a minimum of 5 and a maximum of 15.
                    patchMaxRevision = Math.Max(
                        layerDescriptionServices.Patches.Max(patch => patch.Revision),
                        layerDescriptionClients.Patches.Max(patch => patch.Revision));
                    patchMinRevision = Math.Min(
                        layerDescriptionServices.Patches.Min(patch => patch.MinRevision),
                        layerDescriptionClients.Patches.Min(patch => patch.MinRevision));
                }

                string version = (layerDescriptionServices != null ? layerDescriptionServices.Version : layerDescriptionClients.Version).ToString(3);
                executableName = string.Format("Patch_{0}_{1}.{2}_{3}.{4}.exe",
                    layerDescriptionServices != null ? layerDescriptionServices.Application : layerDescriptionClients.Application,
                    version, patchMinRevision, version, patchMaxRevision);
            }
            return executableName;
        }


        /// <summary>
        /// Retrieve a setup by stream
        /// </summary>
        /// <param name="packageDescription">Description du paquet</param>
        /// <param name="outDirectoryPath"/>
        /// <returns>Local path of the file</returns>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "Ce n'est pas le cas (MonitoredStream agrege)")]
        internal static string GetPackageByStream(SetupDescriptionInfo packageDescription, string outDirectoryPath)
        {
            string tempFolder = GetTempFolder();
            string outExtension = GetTempPackageName(tempFolder);

            if (System.IO.File.Exists(outExtension))
            {
                System.IO.File.Delete(outExtension);
            }

            string setupPath = string.Empty;

            // The response supplies the data stream, its Size and its Checksum. It is disposed
            // only after the inner finally has run.
            using (SetupStreamResponse osSetupResponse = UpdaterServiceProxy.GetStreamResponse(packageDescription.FileLocationInfo, packageDescription.Description))
            {
                _wait = new Wait();
                try
                {
                    // Passed to Start as the progress position. MonitoredStream_ProgressWrite then
                    // advances the dialog by one step for each write event.
                    const int positionProgressBar = 10;
                    _wait.Start(WaitDialogMode.Indeterminate, WaitOptions.Default, positionProgressBar, GetDownloadingText(packageDescription), string.Empty);
                    _wait.Status = GetDownloadingText(packageDescription);

                    using (System.IO.FileStream fileStream = System.IO.File.Create(outExtension))
                    {
                        // Wraps the file stream with the expected total size and raises
                        // ProgressWrite as data is written. Disposing it closes the file before
                        // the checksum is computed.
                        using (MonitoredStream monitoredStream = new MonitoredStream(fileStream, osSetupResponse.Size))
                        {
                            monitoredStream.ProgressWrite += new EventHandler<WriteEventArgs>(MonitoredStream_ProgressWrite);

                            StreamHelper.CopyStream(osSetupResponse.Stream, monitoredStream);
                        }
                    }

                    // Comparing checksum
                    if (!FilesCompare.HashCompareFile(outExtension, osSetupResponse.Checksum))
                    {
                        // The file is hashed only after its streams are closed, so the whole
                        // written content is compared. On a mismatch the finally block deletes the
                        // temporary folder, and with it the downloaded file.
                        throw new InvalidOperationException(FrameworkResources.Instance.GetString("Windows.Deployment.Deployment.ChecksumErrorMessage"));
                    }


                    // Computed from the temporary file before the move, for the same reason as in
                    // the HTTP path.
                    setupPath = GetLocalPackageName(packageDescription, outExtension, outDirectoryPath);

                    // S'il avait déjà été téléchargé on l'a écrase puis on remplace par le nouveau
                    if (System.IO.File.Exists(setupPath))
                    {
                        System.IO.File.Delete(setupPath);
                    }

                    System.IO.File.Move(outExtension, setupPath);
                }
                finally
                {
                    // Closes the dialog even if the copy, the checksum check or the move throws.
                    _wait.Stop();
                    // On supprime tout le répertoire temporaire
                    DirectoryHelper.Delete(tempFolder, true);
                }
            }


            return setupPath;
        }

        #region Boite de progression

        /// <summary>
        /// WebClient reports a percentage from 0 to 100, which becomes the dialog position.
        /// </summary>
        private static void Downloader_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // On peut connaître la valeur du fichier téléchargé
            _wait.Position = e.ProgressPercentage;
        }

        private static void Downloader_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The flag is set first, and the error is null on success. The polling loop reads the
            // error only after it sees the flag.
            _downloadFileHttpCompleted = true;
            _downloadException = e.Error;
        }

        private static void MonitoredStream_ProgressWrite(object sender, WriteEventArgs e)
        {
            // S'il y a de l'info
            if (_packageDescriptionInfo != null)
            {
                // The status text is refreshed only while a description is stored. The dialog
                // advances one step on every write event either way.
                _wait.Status = GetDownloadingText(_packageDescriptionInfo);
            }

            _wait.ProgressOne();
        }

        #endregion

        #region Internals

        // Message d'information pour le téléchargement d'un setup
        private static string GetDownloadingText(SetupDescriptionInfo package)
        {
            // Patches and all other package types get different localized messages.
            if (package.Description.PackageDataType == SetupPackageType.Patch)
            {
                return FrameworkResources.Instance.GetString("Windows.Deployment.Deployment.PatchDownloading");
            }

            return FrameworkResources.Instance.GetString("Windows.Deployment.Deployment.SetupDownloading");
        }
        #endregion

        #region Temporary folders / files

        // Récupération d'un nom de fichier temporaire.
        private static string GetTempPackageName(string directory)
        {
            // Returns a file name unique within the given directory, based on
            // DeploymentConst.TempFilename.
            return FileUtils.GetUniqueFileName(directory, DeploymentConst.TempFilename);
        }

        // Get a temp folder so we can use it to download and extract package content
        private static string GetTempFolder()
        {
            // Each call creates a new directory, so concurrent downloads do not share temporary
            // files.
            return DirectoryHelper.CreateUniqueTempDirectory();
        }

        /// <summary>
        /// Folder in which the last setup should be extracted
        /// </summary>
        internal static string GetExtractFolder()
        {
            // Extraction folder for the last setup, under the client parameters directory.
            return System.IO.Path.Combine(ParamsFolder, DeploymentConst.LastSetupDirectory);
        }

        internal static string GetBackupExtractFolder()
        {
            // Backup counterpart of GetExtractFolder, in the same parameters directory.
            return System.IO.Path.Combine(ParamsFolder, DeploymentConst.LastSetupDirectoryBackup);
        }

        #endregion

        #region Wait Objets

        /// <summary>
        /// Replaced at the start of each retrieval. The event handlers always update whichever
        /// dialog is current.
        /// </summary>
        private static Wait _wait;

        #endregion
    }
}
