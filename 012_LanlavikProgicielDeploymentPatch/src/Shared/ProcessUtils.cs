using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using Lanlavik.Progiciel.Deployment.Patch.Installer;
using Lanlavik.Progiciel.Deployment.Patch.Utils.MaintenanceService;

namespace Lanlavik.Progiciel.Deployment.Patch.Shared
{
    /// <summary>
    /// Arrête les services et les applications qui tournent depuis une installation, et redémarre les services après le patch.
    /// </summary>
    internal static class ProcessUtils
    {
        /// <summary>
        /// Attente maximale de l'arrêt ou du démarrage d'un service, et de la fin d'une application fermée.
        /// </summary>
        static readonly TimeSpan StopTimeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Arrête les services lancés depuis l'installation (notés pour être redémarrés), puis ses applications :
        /// en mode forcé elles sont fermées (leur session est notée pour les relancer) ; sinon l'utilisateur doit
        /// les fermer, et en mode silencieux l'installation est refusée (exception).
        /// </summary>
        /// <returns>Vrai si un service n'a pas pu être arrêté.</returns>
        internal static bool ManageProcessesAndServicesRunning(InstallDescription installation, TemporaryFileHelper temporaryFileHelper, bool isSilent, bool isForcedMode)
        {
            string rootPath = installation.RootDirectory.FullName;
            bool isSomethingNotStopped = false;
            foreach (WindowsService service in GetServicesRunningFrom(rootPath))
            {
                try
                {
                    if (service.IsCurrentProcessAllowedToControl)
                    {
                        service.Controller.Stop();
                    }
                    else
                    {
                        ServiceControllerHelper.StopService(service.ServiceName);
                    }
                    temporaryFileHelper.AddServiceToReboot(service.ServiceName);
                    service.Controller.WaitForStatus(ServiceControllerStatus.Stopped, StopTimeout);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e);
                    isSomethingNotStopped = true;
                }
            }

            List<Process> processes = GetProcessesRunningFrom(rootPath);
            while (processes.Any())
            {
                if (isForcedMode)
                {
                    foreach (Process process in processes)
                    {
                        temporaryFileHelper.AddSessionToRestart((uint)process.SessionId);
                        process.Kill();
                        process.WaitForExit((int)StopTimeout.TotalMilliseconds);
                    }
                    isSomethingNotStopped |= GetProcessesRunningFrom(rootPath).Any();
                    break;
                }

                string message = string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("ApplicationsRunning"), string.Join(", ", processes.Select(process => process.ProcessName).Distinct()), rootPath);
                if (isSilent || MessageBox.Show(message, string.Empty, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) != DialogResult.Retry)
                {
                    throw new InvalidOperationException(message);
                }
                processes = GetProcessesRunningFrom(rootPath);
            }
            return isSomethingNotStopped;
        }

        /// <summary>
        /// Démarre les services donnés ; un échec est ajouté aux erreurs et journalisé.
        /// </summary>
        /// <returns>Vrai si tous les services ont démarré.</returns>
        internal static bool StartServices(IEnumerable<string> serviceNames, PatchErrorManager errorManager)
        {
            bool isSuccess = true;
            foreach (string serviceName in serviceNames)
            {
                try
                {
                    if (WindowsService.CurrentProcessHasSufficientRightToControlService(serviceName))
                    {
                        using (var controller = new ServiceController(serviceName))
                        {
                            controller.Start();
                            controller.WaitForStatus(ServiceControllerStatus.Running, StopTimeout);
                        }
                    }
                    else
                    {
                        ServiceControllerHelper.StartService(serviceName);
                    }
                }
                catch (Exception e)
                {
                    isSuccess = false;
                    errorManager.AddGenericError(e);
                }
            }
            if (!isSuccess)
            {
                errorManager.Log();
            }
            return isSuccess;
        }

        /// <summary>
        /// Services dont l'exécutable est dans le dossier donné.
        /// </summary>
        static List<WindowsService> GetServicesRunningFrom(string rootPath)
        {
            try
            {
                return WindowsService.GetServices().Where(service => service.Status != ServiceControllerStatus.Stopped && IsInside(service.ActualHostProcessExecutablePath, rootPath)).ToList();
            }
            catch (NotImplementedException)
            {
                // Mono outside Windows has no service manager behind ServiceController: no service runs there.
                return new List<WindowsService>();
            }
        }

        /// <summary>
        /// Processus, autres que celui-ci, dont l'exécutable est dans le dossier donné.
        /// </summary>
        static List<Process> GetProcessesRunningFrom(string rootPath)
        {
            int currentProcessId = Process.GetCurrentProcess().Id;
            var processes = new List<Process>();
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (process.Id != currentProcessId && IsInside(process.MainModule.FileName, rootPath))
                    {
                        processes.Add(process);
                    }
                }
                catch (Exception e) when (e is Win32Exception || e is InvalidOperationException || e is NotSupportedException)
                {
                    // Processus système ou déjà terminé : son exécutable ne peut pas être lu.
                }
            }
            return processes;
        }

        static bool IsInside(string filePath, string rootPath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }
            string root = Path.GetFullPath(rootPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
