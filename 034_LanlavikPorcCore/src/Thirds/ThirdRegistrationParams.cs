using System;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Paramètres pour la recherche des ThirdRegistration. 
    /// </summary>
    public class ThirdRegistrationParams
    {
        #region Properties

        /// <summary>
        /// TiersId
        /// </summary>
        public Guid ThirdId { get; set; }

        #endregion
    }
}
