using System.ServiceModel;
using Lanlavik.Backup;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Service de sauvegarde IP sans réponse (génération et restauration), sur le service IW.
    /// </summary>
    [ServiceContract]
    public interface IBackupOneWayService : IBackupBaseOneWayService
    {
    }
}
