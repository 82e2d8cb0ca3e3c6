using System;
using System.Globalization;
using Lanlavik.Backup;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Package;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Parameters for the backup's service.
    /// </summary>
    /// <remarks>
    /// Do not move.
    /// </remarks>        
    public class BackupArgs
    {
        #region IBackupActionArgs Members

        /// <summary>
        /// Localisation fo the Actions.
        /// </summary>
        public BackupLocationKind LocationKind
        {
            get;
            set;
        }

        /// <summary>
        /// Path of the file use for a local backup scenario.
        /// </summary>        
        public String LocalPath
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the file for a searching in a restore scenario.
        /// </summary>
        public String BackupFileName
        {
            get;
            set;
        }

        /// <summary>
        /// When is true restore database in new domain. 
        /// </summary>
        public bool RestoreNewDomain
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the data source for the restore of the new domain. 
        /// </summary>
        public String DataSourceOfNewDomain
        {
            get;
            set;
        }

        /// <summary>
        /// Libelle de la nouvelle base de donnée créée lors d'une restauration. Null si le libellé n'est pas nécessaire
        /// </summary>
        public String NewDataSetLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Result if the service ThrowBusinessResult. 
        /// </summary>
        public BusinessResult BR
        {
            get;
            private set;
        }

        /// <summary>
        /// Set the monitoring type of the action.
        /// </summary>
        public BackupMonitoringType MonitoringType
        {
            get;
            set;
        }

        #endregion //IBackupActionArgs Members

        /// <summary>
        /// BackupArgs constructor.
        /// </summary>
        public BackupArgs()
        {
            LocationKind = BackupLocationKind.Local;
            // Default folder comes from the localized resource "Backup.Common.DefaultLocalPath"
            // for the current UI culture, so it can differ by language.
            LocalPath = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.DefaultLocalPath", CultureInfo.CurrentUICulture);
            RestoreNewDomain = false;
            // Empty rather than null, so RestoreArgs rejects a restore with no file name set
            // before doing any lookup.
            BackupFileName = String.Empty;
            // Empty, not null: the null check in RestoreArgs only reports a missing label when a
            // caller sets this to null explicitly.
            NewDataSetLabel = String.Empty;
            // Created here because ThrowBusinessResult merges into BR without a null check, and
            // the setter is private.
            BR = new BusinessResult();
            // None is never returned by the controller; its MonitoringType property turns None
            // into Log.
            MonitoringType = BackupMonitoringType.None;
        }
    }
}
