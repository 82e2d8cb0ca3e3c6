namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// e type méthode de visualisation du package / element
    /// </summary>
    public enum TypeViewerControl
    {
        /// <summary>
        /// la méthode de visualisation n'est pas définie
        /// </summary>
        UndefinedViewer = 0,

        /// <summary>
        /// méthode "classique" en ligne dans Maintenance
        /// </summary>
        DefaultViewer = 1,

        /// <summary>
        /// méthode ReportViewer en ligne dans Maintenance
        /// </summary>
        ReportViewer = 2,

        /// <summary>
        /// visualiseur d'édition externe - selon la méthode de rowType
        /// </summary>
        GenericPackageViewer = 3

    }
}
