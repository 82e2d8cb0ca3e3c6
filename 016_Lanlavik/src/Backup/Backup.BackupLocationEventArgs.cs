namespace Lanlavik.Backup
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.Data.Backup;

    /// <summary>
    /// EventArgs permettant de gérer le moyen de stockage des sauvegardes
    /// </summary>
    public class BackupLocationEventArgs : EventArgs
    {
        /// <summary>
        /// BusinessResult contenant les erreurs
        /// </summary>
        public BusinessResult BR { get; private set; }

        /// <summary>
        /// Description de l'arborescence.
        /// </summary>
        public BackupLocationDescriptionPath BackupLocationDescription { get; internal set; }

        /// <summary>
        /// Etat de lecteur non fixe.
        /// </summary>
        public BackupLocationNotFixedDriveState NotFixedDriveState { get; internal set; }

        /// <summary>
        /// Indique s'il faut relancer l'action sur la localisation.
        /// </summary>
        public bool ActionBeContinue { get; set; }

        /// <summary>
        /// Construit une instance de BackupLocationEventArgs
        /// </summary>
        /// <param name="br">BR contenant les erreurs</param>
        /// <param name="backupLocation">localisation</param>
        public BackupLocationEventArgs(BusinessResult br, BackupLocation backupLocation)
        {
            // Defaults to no retry, so a handler that does nothing ends the caller's loop.
            this.ActionBeContinue = false;
            this.BackupLocationDescription = backupLocation.LocationDescription as BackupLocationDescriptionPath;
            if (this.BackupLocationDescription == null)
            {
                throw new ArgumentException("Event only for 'path' location", "backupLocation");
            }

            this.BR = br;
            // Checks run in this order and the first matching violation wins: a result carrying
            // both NoSupport and Unreadable reports NoSupport.
            if (br.HasViolations(BusinessErrorKinds.BackupServices.WorkingOnDriveNoSupportError))
            {
                this.NotFixedDriveState = BackupLocationNotFixedDriveState.NoSupport;
            }
            else if (br.HasViolations(BusinessErrorKinds.BackupServices.WorkingOnDriveUnreadableError))
            {
                this.NotFixedDriveState = BackupLocationNotFixedDriveState.Unreadable;
            }
            else if (br.HasViolations(BusinessErrorKinds.BackupServices.WorkingOnDriveClosedSupportError))
            {
                this.NotFixedDriveState = BackupLocationNotFixedDriveState.ClosedSupport;
            }
            else if (br.HasViolations(BusinessErrorKinds.BackupServices.WorkingOnDriveCompletRewritableSupportError))
            {
                this.NotFixedDriveState = BackupLocationNotFixedDriveState.CompletRewritableSupport;
            }
            else
            {
                // Clearing BR tells the caller no drive-state problem applies; GetFreeSpace then
                // drops these args and raises no event.
                this.BR = null;
            }
        }
    }
}
