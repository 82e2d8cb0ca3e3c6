using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Arguments d'une demande de génération de sauvegarde.
    /// </summary>
    public class GenerateArgs
    {
    }
}
