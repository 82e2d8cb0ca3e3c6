/*
 * Sets up and runs the background task service. Start points the working directory at the assembly
 * folder and deploys the client configuration. It then selects the task service config file and
 * sets up tracing and the client-side ServiceProvider. Only after that does it start the timers
 * manager, whose launches depend on ServiceProvider.Instance. Stop stops the timers if Start
 * created them.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using Lanlavik.Configuration;
using Lanlavik.Diagnostics;
using Lanlavik.IO;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Security;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;

namespace Lanlavik.Progiciel.Windows.Task
{
    #pragma warning disable CA1062 // Valider les arguments des méthodes publiques

	/// <summary>
	/// Client en charge de la coordination de la lecture des tâches asynchrones dans les documents de tous les domaines
	/// </summary>
    public class TaskManagerClient
    {
        private TaskLauncherTimersManager _taskLauncherTimersManager;

        public void Start()
        {

            // Set first, so any relative path opened later by this process resolves against the
            // assembly's folder.
            Environment.CurrentDirectory = PathUtils.GetCurrentAssemblyPath();

            #region Chargement du fichier Parameter.TaskService.config depuis le profil Itl.exe

            string radicalApplication = SetupParameters.Default.Client.RadicalApplication;

            // When the client radical is null or empty, the service config file prefix is used
            // instead.
            if (string.IsNullOrEmpty(radicalApplication))
            {
                radicalApplication = SetupParameters.Default.Service.ConfigFilePrefix;
            }

            Lanlavik.ServiceModel.Configuration.ConfigDeployment.DeployClientConfiguration(radicalApplication);

            // Both values are set after deployment, pointing configuration reads at the task
            // service file in the parameters directory.
            ApplicationInformations.ApplicationConfigFileName = "Parameter.TaskService.config";
            ApplicationInformations.ApplicationConfigDirectoryPath = SetupParameters.Default.Client.ApplicationParamsDirectoryPath;

            // Trace output from this process is written as plain text to ErrLogTask.bellatro in the
            // parameters folder.
            string errLogTaskFilePath = Path.Combine(SetupParameters.Default.Client.ApplicationParamsDirectoryPath, "ErrLogTask.bellatro");
            Trace.InitializePlainTextLogNotifications(errLogTaskFilePath, null);

            Trace.InitializeAppInsightsTraceListener(string.Empty, string.Empty, -1, UserInformations.UserComputerApplicationDirectoryPath);
            #endregion

            #region Service Provider
            //coté serveur ou client
            var serviceCollection = new Collection<string>();

            // The empty collection is passed as LibrariesWithoutContracts. The singleton instance
            // is created with a default ClientContext that has no domain set.
            ServiceProvider.Initialize(new ServiceParameters(Side.Client) { LibrariesWithoutContracts = serviceCollection });
            ServiceProvider.CreateSingletonInstance(new ClientContext());
            #endregion

            // Created last, because TaskLauncher builds per-domain providers from
            // ServiceProvider.Instance.
            this._taskLauncherTimersManager = new TaskLauncherTimersManager();
            this._taskLauncherTimersManager.Start();
        }

        public void Stop()
        {
            // Guards the case where Stop is called without a prior Start.
            if (this._taskLauncherTimersManager != null)
            {
                this._taskLauncherTimersManager.Stop();
            }
        }
    }

    #pragma warning restore CA1062 // Valider les arguments des méthodes publiques
}
