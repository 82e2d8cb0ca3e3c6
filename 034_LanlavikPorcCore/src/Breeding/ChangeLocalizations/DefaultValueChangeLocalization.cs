using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
    /// <summary>
    /// Valeurs par défaut pour le changement de localisation
    /// </summary>
    public class DefaultValueChangeLocalization
    {
        /// <summary>
        /// Default pen to use for a relocation. NoLocalization covers the case where no pen is to
        /// be applied.
        /// </summary>
        [DataMember()]
        public Guid? LocalizationId { get; set; }
        [DataMember()]
        public bool NoLocalization { get; set; }
    }
}
