using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile
{
    /// <summary>
    /// Règles de saisie d'une unité de production envoyées au mobile
    /// </summary>
    public class MobileProductionUnit
    {
        /// <summary>
        /// Age minimum des porcelets au sevrage, en jours
        /// </summary>
        public Int32 WeanedByAgeMin { get; set; }

        /// <summary>
        /// Age maximum des porcelets au sevrage, en jours
        /// </summary>
        public Int32 WeanedByAgeMax { get; set; }

        /// <summary>
        /// Message quand aucune bande n'est disponible
        /// </summary>
        public MobileMessage BatchListEmptyErrorId { get; set; }

        /// <summary>
        /// Message quand la bande n'est pas autorisée
        /// </summary>
        public MobileMessage AllowedBatchErrorId { get; set; }
    }
}
