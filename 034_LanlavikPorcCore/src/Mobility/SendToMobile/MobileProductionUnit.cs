using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile
{
    /// <summary>
    /// Règles de saisie d'une unité de production envoyées au mobile
    /// </summary>
    public class MobileProductionUnit
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant du domaine
        /// </summary>
        public Int32 DomainId { get; set; }

        /// <summary>
        /// Nom du domaine
        /// </summary>
        public string DomainName { get; set; }

        /// <summary>
        /// Identifiant de l'exploitation
        /// </summary>
        public Guid FarmId { get; set; }

        /// <summary>
        /// Nom de l'exploitation
        /// </summary>
        public string FarmName { get; set; }

        /// <summary>
        /// Nom de l'unité de production
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Numéro de site
        /// </summary>
        public string SiteNumber { get; set; }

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
