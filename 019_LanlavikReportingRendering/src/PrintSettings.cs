namespace Lanlavik.Reporting.Rendering
{
    /// <summary>
    /// Représente les paramètres d'impression
    /// </summary>
    public class PrintSettings : BaseSettings
    {
        #region Members

        /// <summary>
        /// Récupère ou définit la face à imprimer de la première page
        /// </summary>
        public FirstPageSide FirstPageSide { get; set; }

        /// <summary>
        /// Récupère ou définit la propriété indiquant s'il faut interdire l'annulation de l'impression
        /// </summary>
        public bool DoNotAllowCancelPrint { get; set; }

        #endregion
    }
}
