using System;

namespace Lanlavik.Data.Process
{
    /// <summary>
    /// Etat d'avancement d'un processus de sauvegarde ou de restauration.
    /// </summary>
    public class ProcessStatus
    {
    }
}
