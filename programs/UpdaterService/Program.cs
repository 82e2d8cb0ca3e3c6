using System;
using Lanlavik.ServiceModel.Activation;

namespace Lanlavik.UpdaterService
{
    /// <summary>
    /// Start of the updater service: opens the host of the deployment service (<see cref="DeploymentService"/>) at the
    /// endpoint of the program's configuration. Its contract has no standard faults, so no client asks a service manager
    /// to open it: it is open from the start.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            var host = new CustomServiceHost(typeof(DeploymentService));
            host.Open();
            Console.WriteLine("Updater service started. Press Enter to stop.");
            Console.ReadLine();
            host.Close();
        }
    }
}
