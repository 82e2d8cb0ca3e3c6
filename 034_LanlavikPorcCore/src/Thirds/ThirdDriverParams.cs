using System;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Paramètres pour la recherche des chauffeurs. 
    /// </summary>
    public class ThirdDriverParams
    {
        #region Properties

        /// <summary>
        /// tiers
        /// </summary>
        public Guid ThirdId { get; set; }
        #endregion
    }
}
