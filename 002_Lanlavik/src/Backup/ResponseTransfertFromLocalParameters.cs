/*
 * Reply to an upload: it reports as a header where the backup was stored, on top of what
 * ResponseBase carries.
 */
using System.ServiceModel;
using Lanlavik.Data.Backup;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Backup
{
    [MessageContract]
    public class ResponseTransfertFromLocalParameters : ResponseBase
    {

        #region Propriétés
        [MessageHeader(MustUnderstand = false)]
        public BackupLocation StoredBackupLocation { get; set; }

        #endregion

        #region Constructeurs
        public ResponseTransfertFromLocalParameters()
        {
            // Both start null and stay so until the code building the reply sets them.
            StoredBackupLocation = null;
            this.Br = null;
        }

        #endregion
    }
}
