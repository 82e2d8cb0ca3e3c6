namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{
    /// <summary>
    /// Information lié au type d'entrée des truies
    /// </summary>
    public class InputDelayKindParams
    {
        /// <summary>
        /// Accès aux colonnes de saillie
        /// </summary>
        public bool IsCoveringVisible { get; set; }
    }
}
