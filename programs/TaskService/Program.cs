using System;
using Lanlavik.Progiciel.Windows.Task;

namespace Lanlavik.Progiciel.TaskService
{
    /// <summary>
    /// Start of the task service of a workstation: 014's TaskManagerClient sets up the client side (WCF configuration of
    /// the client's radical, trace file, service provider) and polls the task manager for the due tasks, which it
    /// launches (TaskLauncher), until the service stops.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            var client = new TaskManagerClient();
            client.Start();
            Console.WriteLine("Task service started. Press Enter to stop.");
            Console.ReadLine();
            client.Stop();
        }
    }
}
