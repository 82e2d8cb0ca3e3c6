using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
    /// <summary>
    /// Indique les locaux d'une truie pour le changement de localisation
    /// </summary>
    [DataContract()]
    public class ChangeLocalization
    {
        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        [DataMember()]
        [Key()]
        public Guid SowId { get; set; }
        /// <summary>
        /// Identifiant du local à changer
        /// </summary>
        [DataMember()]
        public Guid? OldLocalizationId { get; set; }
        /// <summary>
        /// Identifiant du local de destination
        /// </summary>
        [DataMember()]
        public Guid? NewLocalizationId { get; set; }
    }
}
