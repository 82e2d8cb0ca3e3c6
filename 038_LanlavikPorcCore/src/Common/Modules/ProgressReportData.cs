namespace Lanlavik.Porc.Core.Common.Modules
{
    /// <summary>
    /// Classe entité utilisée pour les données de rapport de progression
    /// </summary>
    public class ProgressReportData
    {
        /// <summary>
        /// Identifiant de la ressource utilisée pour afficher le texte
        /// </summary>
        public string ResourceId { get; set; }
        /// <summary>
        /// Paramètres du texte
        /// </summary>
        public object[] Parameters { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ProgressReportData()
        {
            // Starts as an empty array, not null, so formatting the resource text with no
            // parameters needs no null check.
            Parameters = new object[0];
        }
    }
}
