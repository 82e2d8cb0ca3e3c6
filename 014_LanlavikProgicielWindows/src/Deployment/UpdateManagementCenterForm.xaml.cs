/*
 * Hosts the update management screen. The constructor attaches an UpdateManagementCenterModule
 * that loads the registered updates, and the refresh button reloads them while a wait status is
 * shown. Three static commands, each created on first use, act on one
 * ControllableUpdateDescriptionView: opening a log file, installing a downloaded package through
 * the application's setup provider, and copying the downloaded file elsewhere with a save dialog.
 * Install and save-as are enabled only when the update's state allows it and its downloaded file
 * still exists on disk. Install rebuilds a setup description from the package data, then either
 * closes the application to run the setup or cancels it, depending on the user's answer to a
 * notification.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.WindowsAPICodePack.Dialogs;
using Lanlavik.Data.Deployment;
using Lanlavik.Deployment;
using Lanlavik.Progiciel.Deployment;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;

namespace Lanlavik.Progiciel.Windows.Deployment
{
    /// <summary>
    /// Logique d'interaction pour UpdateManagementCenterForm.xaml
    /// </summary>
    public partial class UpdateManagementCenterForm : UIForm
    {
        public UpdateManagementCenterForm()
        {
            InitializeComponent();
            // The module constructor fetches the update list right away, so the screen is filled
            // as soon as the form is built, without a refresh click.
            InitializeModule();
        }

        #region Initialisations des données

        private void InitializeModule()
        {
            InternalModule = new UpdateManagementCenterModule();
        }

        /// <summary>
        /// Typed access to InternalModule. The getter casts, so a module of another type assigned
        /// through the base property makes this getter throw InvalidCastException.
        /// </summary>
        public UpdateManagementCenterModule Module
        {
            get { return (UpdateManagementCenterModule)InternalModule; }
            set { InternalModule = value; }
        }

        #endregion

        #region Gestion des commandes

        /// <summary>
        /// Static, so one command instance is shared by every form of this type. It is created on
        /// the first read of OpenLogCommand.
        /// </summary>
        private static DelegateCommand<string> _openLogCommand;

        public static DelegateCommand<string> OpenLogCommand
        {
            get
            {
                if (_openLogCommand == null)
                {
                    _openLogCommand = new DelegateCommand<string>("OpenLogCommand",
                        typeof(UpdateManagementCenterForm), OpenLogCommand_Execute);
                }
                return _openLogCommand;
            }
        }

        /// <summary>
        /// Starts the given path only if the file exists, and a missing file is ignored. A null or
        /// empty parameter makes the FileInfo constructor throw.
        /// </summary>
        private static void OpenLogCommand_Execute(string parameter)
        {
            var file = new FileInfo(parameter);
            if (file.Exists)
            {
                // Disposing the Process object after Start releases only the component, and the
                // started program keeps running.
                using (var p = new Process())
                {
                    p.StartInfo.FileName = file.FullName;
                    p.Start();
                }
            }
        }

        private static UIDelegateCommand<ControllableUpdateDescriptionView> _installCommand;

        public static UIDelegateCommand<ControllableUpdateDescriptionView> InstallCommand
        {
            get
            {
                if (_installCommand == null)
                {
                    _installCommand = new UIDelegateCommand<ControllableUpdateDescriptionView>("InstallCommand",
                        typeof(UpdateManagementCenterForm), InstallCommand_Execute, InstallCommand_CanExecute);
                }
                return _installCommand;
            }
        }

        /// <summary>
        /// Enabled for Downloaded or Installed updates whose downloaded file is still present, so
        /// an installed update can be installed again. A null parameter, Failed and every other
        /// state disable it.
        /// </summary>
        private static bool InstallCommand_CanExecute(ControllableUpdateDescriptionView parameter)
        {
            if (parameter == null)
                return false;

            return (parameter.UpdateState == ControllableUpdateState.Downloaded
                || parameter.UpdateState == ControllableUpdateState.Installed)
                && File.Exists(parameter.DownloadDescription.FileName);
        }

        private static void InstallCommand_Execute(ControllableUpdateDescriptionView parameter)
        {
            // The file is checked again because it may have been removed after CanExecute last
            // ran.
            if (File.Exists(parameter.DownloadDescription.FileName))
            {
                SetupDescriptionInfo updatedescription = null;

                // The package type decides how the setup is built. A data package uses its own
                // description. An update is wrapped as the only child of a non-full setup. A
                // customisation package goes straight to LaunchParamUpdates and leaves
                // updatedescription null, so the install sequence below is skipped.
                var dataType = parameter.PackageUpdateDescription.PackageDescription.PackageDataType;
                if (dataType == SetupPackageType.DataPackage)
                {
                    updatedescription = DeploymentConverterHelper.GetSetupDescriptionInfo(
                        DeploymentConverterHelper.GetSetupDescription(parameter.Entity.PackageUpdateDescription.PackageDescription));
                    // The setup's file location is set to the already downloaded file named in
                    // DownloadDescription.
                    updatedescription.FileLocationInfo = new SetupFileLocation()
                    {
                        Address = parameter.DownloadDescription.FileName,
                        Protocol = FileTransferProtocol.FTP
                    };
                }
                else if (dataType == SetupPackageType.Update)
                {
                    var setup = DeploymentConverterHelper.GetSetupDescription(parameter.Entity.PackageUpdateDescription.PackageDescription);

                    var updateSetup = new Lanlavik.Deployment.SetupDescriptionV1()
                    {
                        PackageDataType = (int)SetupPackageType.Update,
                        FullSetup = false
                    };
                    updateSetup.PackagesDescriptions.Add(setup);

                    updatedescription = DeploymentConverterHelper.GetSetupDescriptionInfo(updateSetup);
                    // The package added above is expected at index 0 after conversion. It receives
                    // the local file location, and the wrapper itself gets none.
                    updatedescription.PackagesDescriptions[0].FileLocationInfo = new SetupFileLocation()
                    {
                        Address = parameter.DownloadDescription.FileName,
                        Protocol = FileTransferProtocol.FTP
                    };
                }
                else if (dataType == SetupPackageType.CustomisationPackage)
                {
                    var setup = DeploymentConverterHelper.GetSetupDescription(parameter.Entity.PackageUpdateDescription.PackageDescription);
                    var provider = Application.Current.StartupManager.SetupProvider;
                    provider.LaunchParamUpdates(Application.Current.ApplicationInfo, setup.Id);
                }

                if (updatedescription != null)
                {
                    // The cast requires the startup manager's provider to be a
                    // UIDeploymentProvider, and any other type throws InvalidCastException here.
                    var localProvider = (UIDeploymentProvider)Application.Current.StartupManager.SetupProvider;

                    localProvider.PreparePackageDescriptionForUpdate(updatedescription);

                    // The user's choice is recorded in PlannedAction. Any answer other than Launch
                    // cancels the prepared setup.
                    localProvider.ShowNotificationAndSetAction(LaunchTiming.FromProgiciel);
                    if (localProvider.PlannedAction == SetupAction.Launch)
                    {
                        // A package whose command line ends with MenuSetup.exe (case-insensitive)
                        // is not run by the provider. Its acquired file is copied with the
                        // extension changed, for example Pack.dplx to Pack.exe, into the
                        // last-setup folder. The provider's setup is cancelled and the copy is
                        // started with the runas verb.
                        if (parameter.Entity != null
                        && parameter.Entity.PackageUpdateDescription != null
                        && parameter.Entity.PackageUpdateDescription.ExecutionInfos != null
                        && parameter.Entity.PackageUpdateDescription.ExecutionInfos.CommandLine != null
                        && parameter.Entity.PackageUpdateDescription.ExecutionInfos.CommandLine.EndsWith("MenuSetup.exe", StringComparison.OrdinalIgnoreCase))
                        {
                            var acquisedsetup = new FileInfo(localProvider.AcquiredPackageDescription.FileLocationInfo.Address);
                            var patched = Path.Combine(Lanlavik.Configuration.SetupParameters.Default.Client.ApplicationParamsDirectoryPath,
                                DeploymentConst.LastSetupDirectory, acquisedsetup.Name.Replace(".dplx", ".exe"));

                            // The true flag overwrites a copy left by an earlier run.
                            File.Copy(acquisedsetup.FullName, patched, true);

                            localProvider.CancelSetup();

                            var p = new Process();
                            p.StartInfo.FileName = patched;
                            p.StartInfo.UseShellExecute = true;
                            p.StartInfo.Verb = "runas";
                            p.Start();
                            Application.Current.Close();
                        }
                        // Every Launch choice ends by closing the application.
                        Application.Current.Close();
                        return;
                    }
                    localProvider.CancelSetup();
                }
            }
        }

        private static UIDelegateCommand<ControllableUpdateDescriptionView> _saveAsCommand;

        public static UIDelegateCommand<ControllableUpdateDescriptionView> SaveAsCommand
        {
            get
            {
                if (_saveAsCommand == null)
                {
                    _saveAsCommand = new UIDelegateCommand<ControllableUpdateDescriptionView>("SaveAsCommand",
                        typeof(UpdateManagementCenterForm), SaveAsCommand_Execute, SaveAsCommand_CanExecute);
                }
                return _saveAsCommand;
            }
        }

        /// <summary>
        /// Same rule as install, with the Failed state added, so the file of a failed installation
        /// can still be saved.
        /// </summary>
        private static bool SaveAsCommand_CanExecute(ControllableUpdateDescriptionView parameter)
        {
            if (parameter == null)
                return false;

            return (parameter.UpdateState == ControllableUpdateState.Downloaded
                || parameter.UpdateState == ControllableUpdateState.Installed
                || parameter.UpdateState == ControllableUpdateState.Failed)
                && File.Exists(parameter.DownloadDescription.FileName);
        }

        private static void SaveAsCommand_Execute(ControllableUpdateDescriptionView parameter)
        {
            var file = new FileInfo(parameter.DownloadDescription.FileName);
            if (file.Exists)
            {
                // The dialog suggests the download's name without its extension, with exe as the
                // default extension. OverwritePrompt asks the user before an existing file is
                // replaced.
                var dialog = new CommonSaveFileDialog();
                dialog.IsExpandedMode = true;
                dialog.OverwritePrompt = true;
                dialog.AlwaysAppendDefaultExtension = true;
                dialog.DefaultExtension = "exe";
                dialog.DefaultFileName = Path.GetFileNameWithoutExtension(file.FullName);
                dialog.Filters.Add(new CommonFileDialogFilter("Executable", "*.exe"));
                dialog.Filters.Add(new CommonFileDialogFilter("Archive", "*.zip"));
                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    // The bytes are copied unchanged, and only the target name comes from the
                    // dialog. Choosing the zip filter does not convert the file.
                    file.CopyTo(dialog.FileName, true);
                }
            }
        }

        private void xButtonRefresh_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The wait status is cleared in finally, so a failing service call does not leave the
            // screen in its busy state.
            Wait.EnableWaitStatus();
            try
            {
                Module.RefreshData();
            }
            finally
            {
                Wait.DisableWaitStatus();
            }
        }

        #endregion
    }
}
