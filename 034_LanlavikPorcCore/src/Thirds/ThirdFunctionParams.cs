namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Paramètres pour la recherche des fonctions disponibles. 
    /// </summary>
    public class ThirdFunctionParams
    {
        #region Properties

        /// <summary>
        /// type du tiers associé
        /// </summary>
        public ThirdType? ThirdType { get; set; }
        #endregion
    }
}
