namespace Lanlavik.Windows.Diagnostics
{
    /// <summary>
    /// Représente un groupe de fonctionnalités de diagnostic de la barre d'outils.
    /// </summary>
    public class ToolBarDiagnosticFeatureGroup
    {
        /// <summary>
        /// Nom du groupe.
        /// </summary>
        public string Name { get; set; }
    }
}
