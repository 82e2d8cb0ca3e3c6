using System.Globalization;
using Lanlavik.Data.Process;
using Lanlavik.Diagnostics;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Moniteur sans fenêtre qui écrit l'avancement du processus dans la trace quand on le lui demande.
    /// </summary>
    public class OutputLogBackupProcessMonitor : CommandLineBackupProcessMonitor
    {
        private readonly bool _log;

        /// <summary>
        /// Crée le moniteur ; <paramref name="log"/> : l'avancement est écrit dans la trace.
        /// </summary>
        public OutputLogBackupProcessMonitor(bool log)
        {
            _log = log;
        }

        /// <summary>Ecrit l'état reçu dans la trace (libellé, taux, détails) si demandé.</summary>
        protected override void OnProgress(ProcessStatus status)
        {
            if (_log)
            {
                Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "{0} {1:P0} {2} {3}", status.State, status.Rate, status.Label, status.Details), TraceLevel.Info);
            }
        }
    }
}
