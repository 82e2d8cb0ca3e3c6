using System.ServiceModel;
using Lanlavik.Backup;
using Lanlavik.ServiceModel;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Service de sauvegarde IP sans réponse (génération et restauration), sur le service IW.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBackupOneWayService : IBackupBaseOneWayService
    {
    }
}
