using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.ServiceModel;

namespace Lanlavik.Backup
{
    /// <summary>
    /// Represents the basic IW one-way service that generates and restores backups: each request is run by a
    /// <see cref="BackupProcessManager"/> over the registered container providers, its progress kept in the
    /// process statuses that the client reads through <see cref="IBackupBaseService"/>.
    /// </summary>
    public class BackupBaseOneWayService : ServiceBase, IBackupBaseOneWayService
    {
        /// <summary>
        /// Created lazily on first use through the virtual factory below, so a subclass can supply
        /// its own accessor.
        /// </summary>
        private Lanlavik.Data.Process.ProcessStatusAccessor _processStatusAccessor;

        /// <summary>
        /// Gets the <see cref="Lanlavik.Data.Process.ProcessStatusAccessor"/>.
        /// </summary>
        protected Lanlavik.Data.Process.ProcessStatusAccessor ProcessStatusAccessor
        {
            get
            {
                if (_processStatusAccessor == null)
                {
                    _processStatusAccessor = CreateProcessStatusAccessor();
                }
                return _processStatusAccessor;
            }
        }

        /// <summary>
        /// Crée un <see cref="Lanlavik.Data.Process.ProcessStatusAccessor"/> (le même que celui de <see cref="BackupBaseService"/>).
        /// </summary>
        protected virtual Lanlavik.Data.Process.ProcessStatusAccessor CreateProcessStatusAccessor()
        {
            return new Lanlavik.Data.Process.ProcessStatusAccessor("IW.ProcessStatus");
        }

        /// <summary>
        /// Génère la sauvegarde demandée ; le résultat est écrit dans le journal, l'avancement dans le statut du processus.
        /// </summary>
        public virtual void Generate(GenerateArgs args)
        {
            var br = new BusinessResult();
            CreateProcessManager().Generate(args, br);
            BackupProcessManager.AddResultToLog(br);
        }

        /// <summary>
        /// Restaure la sauvegarde demandée ; le résultat est écrit dans le journal, l'avancement dans le statut du processus.
        /// </summary>
        public virtual void Restore(RestoreArgs args)
        {
            var br = new BusinessResult();
            CreateProcessManager().Restore(args, br);
            BackupProcessManager.AddResultToLog(br);
        }

        /// <summary>
        /// Appelé avant le stockage d'une sauvegarde générée dans son emplacement (rien à faire au niveau IW).
        /// </summary>
        protected virtual void BackupLocationManagerStoring(object sender, BackupLocationStoringEventArgs e)
        {
        }

        /// <summary>
        /// Appelé une fois la sauvegarde générée stockée dans son emplacement : le résultat du stockage est écrit dans le journal.
        /// </summary>
        protected virtual void BackupLocationManagerStored(object sender, BackupLocationStoredEventArgs e)
        {
            BackupProcessManager.AddResultToLog(e.BR);
        }

        private BackupProcessManager CreateProcessManager()
        {
            return new BackupProcessManager(BackupRegisterAttribute.RegisterClassList)
            {
                ProcessStatusAccessor = this.ProcessStatusAccessor,
                Storing = this.BackupLocationManagerStoring,
                Stored = this.BackupLocationManagerStored,
            };
        }
    }
}
