using System.ServiceModel;
using Lanlavik.Backup;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Service de sauvegarde IP de transfert des fichiers de sauvegarde (flux), sur le service IW.
    /// </summary>
    [ServiceContract]
    public interface IBackupStreamingService : IBackupBaseStreamingService
    {
    }
}
