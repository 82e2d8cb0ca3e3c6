using System.ServiceModel;
using Lanlavik.Backup;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Service de sauvegarde IP de transfert des fichiers de sauvegarde (flux), sur le service IW.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBackupStreamingService : IBackupBaseStreamingService
    {
    }
}
