namespace Lanlavik.Progiciel.Deployment.Patch.Utils
{
    /// <summary>
    /// Type d'une ligne du rapport de patch (log.xml).
    /// </summary>
    public enum PatchErrorType
    {
        /// <summary>
        /// Erreur sans application : elle est écrite dans le log de toutes les applications.
        /// </summary>
        Generic,

        /// <summary>
        /// Erreur d'une installation.
        /// </summary>
        Application,

        /// <summary>
        /// Installation patchée avec succès.
        /// </summary>
        ApplicationSuccess,

        /// <summary>
        /// Information, qui ne fait pas échouer le patch.
        /// </summary>
        Log
    }
}
