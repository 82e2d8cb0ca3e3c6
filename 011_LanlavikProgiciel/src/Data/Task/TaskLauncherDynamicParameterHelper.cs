using System.IO;
using Lanlavik.Configuration;

namespace Lanlavik.Progiciel.Data.Task
{
    /// <summary>
    /// Classe statique qui donne des méthodes pour activer / désactiver le lanceur de tâches
    /// </summary>
    public static class TaskLauncherDynamicParameterHelper
    {
        private const string _dynamicParameterName = "taskLauncherDynamicConfig.xml";
        /// <summary>
        /// Path fixed at first use of the class from the application parameters directory.
        /// </summary>
        private static readonly string _fileName = Path.Combine(SetupParameters.Default.Client.ApplicationParamsDirectoryPath, "taskLauncherDynamicConfig.xml");

        /// <summary>
        /// Méthode qui permet d'activer le lanceur de tâches
        /// </summary>
        public static void ActivateTaskLauncher()
        {
            TaskLauncherDynamicParameters parameters = new TaskLauncherDynamicParameters(_fileName);
            parameters.Load();
            if (parameters.CanProcessTasks)
            {
                return;
            }
            parameters.CanProcessTasks = true;
            parameters.Save();
        }

        /// <summary>
        /// Méthode qui permet de désactiver le lanceur de tâches
        /// </summary>
        public static void DeactivateTaskLauncher()
        {
            TaskLauncherDynamicParameters parameters = new TaskLauncherDynamicParameters(_fileName);
            parameters.Load();
            if (!parameters.CanProcessTasks)
            {
                return;
            }
            parameters.CanProcessTasks = false;
            parameters.Save();
        }

        /// <summary>
        /// Méthode qui permet de savoir si le lanceur de tâches est activé ou non
        /// </summary>
        /// <returns>True si le le launcher est actif</returns>
        public static bool IsTaskLauncherActivated()
        {
            // Builds the same path as _fileName.
            TaskLauncherDynamicParameters parameters = new TaskLauncherDynamicParameters(Path.Combine(SetupParameters.Default.Client.ApplicationParamsDirectoryPath, _dynamicParameterName));
            parameters.Load();
            // True when the file is missing, since the default value is true.
            return parameters.CanProcessTasks;
        }
    }
}
