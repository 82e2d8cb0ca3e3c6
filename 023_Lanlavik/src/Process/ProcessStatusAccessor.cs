using System;

namespace Lanlavik.Data.Process
{
    /// <summary>
    /// Accès aux états des processus de sauvegarde enregistrés en base.
    /// </summary>
    public class ProcessStatusAccessor
    {
    }
}
