namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{
    /// <summary>
    /// Informations liées au paramétrage de la recherche du délai d'entrée / sortie des truies.
    /// </summary>
    public class SowInputDelayParams
    {
        #region Properties

        /// <summary>
        /// Type d'entrée / sortie : truies nées sur l'élevage ou introduites
        /// </summary>
        public InputDelayKind Kind { get; set; }

        #endregion
    }
}
