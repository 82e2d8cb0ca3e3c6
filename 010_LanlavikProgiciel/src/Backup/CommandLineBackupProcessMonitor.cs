using System;
using System.Threading;
using Lanlavik.ComponentModel;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Process;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Moniteur sans fenêtre d'un processus de sauvegarde ou de restauration : il demande l'état du processus
    /// jusqu'à ce qu'il soit terminé (fini, en erreur, annulé) ou que le contexte soit en erreur.
    /// </summary>
    public class CommandLineBackupProcessMonitor : IBackupProcessMonitor
    {
        /// <summary>Délai entre deux demandes d'état.</summary>
        private static readonly TimeSpan PollInterval = TimeSpan.FromMilliseconds(500);

        /// <summary>Levé avant la première demande d'état.</summary>
        public event EventHandler<EventArgs> Starting;

        /// <summary>Demande l'état courant du processus.</summary>
        public event EventHandler<ProcessMonitorRequestEventArgs<ProcessStatus, BackupContextMonitor>> RequestState;

        /// <summary>Demande l'annulation du processus.</summary>
        public event EventHandler<ProcessMonitorRequestEventArgs<ProcessStatus, BackupContextMonitor>> RequestCancel;

        /// <summary>
        /// Suit le processus du contexte jusqu'à son terme ; rend son dernier état.
        /// </summary>
        public ProcessStatus Launch(BackupContextMonitor context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            Guid? idProcess = context.Type == BackupContextMonitorType.Generate
                ? context.GenArgs.ContainerRootDescription.Id
                : context.RestArgs.IdProcess;
            var status = new ProcessStatus { IdProcess = idProcess ?? Guid.Empty, State = WorkStateProcessus.Waiting };
            Starting?.Invoke(this, EventArgs.Empty);
            while (true)
            {
                var request = new ProcessMonitorRequestEventArgs<ProcessStatus, BackupContextMonitor> { Context = context, CurrentValue = status };
                RequestState?.Invoke(this, request);
                status = request.CurrentValue;
                if (status != null)
                {
                    OnProgress(status);
                }
                if (!context.BusinessResult.IsSuccess || status == null || IsTerminated(status.State))
                {
                    return status;
                }
                Thread.Sleep(PollInterval);
            }
        }

        /// <summary>Appelé à chaque état reçu (rien par défaut).</summary>
        protected virtual void OnProgress(ProcessStatus status)
        {
        }

        private static bool IsTerminated(WorkStateProcessus state)
        {
            return state == WorkStateProcessus.End || state == WorkStateProcessus.Error || state == WorkStateProcessus.Cancel;
        }
    }
}
