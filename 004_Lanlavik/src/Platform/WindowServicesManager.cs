using System;
using System.Linq;
using System.ServiceProcess;

namespace Lanlavik.Platform
{
    /// <summary>
    /// Services Windows du poste : existence, arrêt, démarrage.
    /// </summary>
    public class WindowServicesManager
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        /// <summary>
        /// True quand un service de ce nom est installé (false quand la liste des services ne peut être lue).
        /// </summary>
        public bool ExistService(string serviceName)
        {
            try
            {
                return ServiceController.GetServices().Any(s => string.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is System.ComponentModel.Win32Exception || ex is PlatformNotSupportedException)
            {
                return false;
            }
        }

        /// <summary>
        /// Arrête le service et attend son arrêt ; true quand il est arrêté.
        /// </summary>
        public bool StopService(string serviceName)
        {
            return Change(serviceName, ServiceControllerStatus.Stopped, service => service.Stop());
        }

        /// <summary>
        /// Démarre le service et attend son démarrage ; true quand il tourne.
        /// </summary>
        public bool StartService(string serviceName)
        {
            return Change(serviceName, ServiceControllerStatus.Running, service => service.Start());
        }

        private static bool Change(string serviceName, ServiceControllerStatus wanted, Action<ServiceController> action)
        {
            try
            {
                using (var service = new ServiceController(serviceName))
                {
                    if (service.Status != wanted)
                    {
                        action(service);
                        service.WaitForStatus(wanted, Timeout);
                    }
                    return true;
                }
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is System.ComponentModel.Win32Exception || ex is System.ServiceProcess.TimeoutException)
            {
                return false;
            }
        }
    }
}
