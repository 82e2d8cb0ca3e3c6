using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Contexte suivi par le moniteur d'un processus de génération ou de restauration : ses arguments et son résultat.
    /// </summary>
    public class BackupContextMonitor
    {
        /// <summary>Contexte d'une génération.</summary>
        public BackupContextMonitor(GenerateArgs genArgs)
        {
            GenArgs = genArgs;
            Type = BackupContextMonitorType.Generate;
            BusinessResult = new BusinessResult();
        }

        /// <summary>Contexte d'une restauration.</summary>
        public BackupContextMonitor(RestoreArgs restArgs)
        {
            RestArgs = restArgs;
            Type = BackupContextMonitorType.Restore;
            BusinessResult = new BusinessResult();
        }

        /// <summary>Génération ou restauration.</summary>
        public BackupContextMonitorType Type { get; private set; }

        /// <summary>Arguments de la génération.</summary>
        public GenerateArgs GenArgs { get; private set; }

        /// <summary>Arguments de la restauration.</summary>
        public RestoreArgs RestArgs { get; private set; }

        /// <summary>Résultat du processus suivi.</summary>
        public BusinessResult BusinessResult { get; private set; }
    }
}
