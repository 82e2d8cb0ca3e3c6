namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
    /// <summary>
    /// Classe d'interface utilisateur utilisé pour la saisie des options d'analyses de retours
    /// </summary>
    public class UIPreferenceReturnAnalysis
    {
        /// <summary>
        /// Critère des options des rangs sur lequel appliquer les préférences utilisateurs
        /// </summary>
        public PreferenceReturnAnalysis PreferenceParity { get; set; }
        /// <summary>
        /// Critère des options des intervalles inter-saillies sur lequel appliquer les préférences utilisateurs
        /// </summary>
        public PreferenceReturnAnalysis PreferenceIntervalCoveringOnCovering { get; set; }
        /// <summary>
        /// Critère des options des intervalles sevrage première saillie sur lequel appliquer les préférences utilisateurs
        /// </summary>
        public PreferenceReturnAnalysis PreferenceIntervalWeaningFirstCovering { get; set; }
    }
}
