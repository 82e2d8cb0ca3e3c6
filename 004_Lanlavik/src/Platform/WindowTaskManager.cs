using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;

namespace Lanlavik.Platform
{
    /// <summary>
    /// Fréquence d'exécution d'une tâche planifiée Windows.
    /// </summary>
    public enum WindowTaskRate
    {
        /// <summary>Tous les jours, à l'heure de départ.</summary>
        Daily = 0,
        /// <summary>Une seule fois, à l'heure de départ.</summary>
        Once = 1,
    }

    /// <summary>
    /// Tâches planifiées Windows, par le planificateur de tâches (schtasks.exe).
    /// </summary>
    public static class WindowTaskManager
    {
        /// <summary>Compte système sous lequel une tâche tourne sans session ouverte.</summary>
        public const string SystemAccountName = "SYSTEM";

        /// <summary>
        /// True quand une tâche de ce nom existe.
        /// </summary>
        public static bool ExistWindowsTask(string taskName)
        {
            return RunSchTasks("/Query /TN \"" + taskName + "\"") == 0;
        }

        /// <summary>
        /// Supprime la tâche ; false quand elle n'existait pas (ou n'a pu être supprimée).
        /// </summary>
        public static bool RemoveWindowsTask(string taskName)
        {
            return RunSchTasks("/Delete /F /TN \"" + taskName + "\"") == 0;
        }

        /// <summary>
        /// Crée (ou remplace) la tâche qui lance la ligne de commande à la fréquence donnée, à partir de l'heure de
        /// <paramref name="startTime"/>, sous le compte donné.
        /// </summary>
        public static bool AddWindowsTask(string taskName, string commandLine, WindowTaskRate rate, DateTime startTime, string accountName)
        {
            return AddWindowsTask(taskName, commandLine, rate, startTime, accountName, false);
        }

        /// <summary>
        /// Comme ci-dessus ; <paramref name="highestPrivileges"/> fait tourner la tâche avec les droits les plus élevés du compte.
        /// </summary>
        public static bool AddWindowsTask(string taskName, string commandLine, WindowTaskRate rate, DateTime startTime, string accountName, bool highestPrivileges)
        {
            if (rate != WindowTaskRate.Daily && rate != WindowTaskRate.Once)
            {
                throw new ArgumentOutOfRangeException("rate", rate, "Unknown task rate.");
            }
            return RunSchTasks(string.Format(
                CultureInfo.InvariantCulture,
                "/Create /F /TN \"{0}\" /TR \"{1}\" /SC {4} /ST {2:HH:mm} /RU \"{3}\"{5}",
                taskName,
                commandLine.Replace("\"", "\\\""),
                startTime,
                accountName,
                rate == WindowTaskRate.Once ? "ONCE" : "DAILY",
                highestPrivileges ? " /RL HIGHEST" : string.Empty)) == 0;
        }

        /// <summary>
        /// Lance schtasks.exe et rend son code de sortie ; le planificateur absent lève InvalidOperationException.
        /// </summary>
        private static int RunSchTasks(string arguments)
        {
            var startInfo = new ProcessStartInfo("schtasks.exe", arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            try
            {
                using (Process process = Process.Start(startInfo))
                {
                    process.StandardOutput.ReadToEnd();
                    process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    return process.ExitCode;
                }
            }
            catch (Win32Exception ex)
            {
                throw new InvalidOperationException("The Windows task scheduler cannot be reached: " + ex.Message, ex);
            }
        }
    }
}
