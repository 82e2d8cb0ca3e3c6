using System;
namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Genetic
{
    /// <summary>
    /// Mobile TattooingBreeding Remarck Value compound per person
    /// </summary>
    public class MobileTattooingRemarkValue
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifiant du marquage
        /// </summary>
        public Guid TattooingId { get; set; }

        /// <summary>
        /// Identifiant de la remarque
        /// </summary>
        public Guid RemarkId { get; set; }

        /// <summary>
        /// Identifiant de la valeur de liste de la remarque
        /// </summary>
        public Guid? RemarkListValueId { get; set; }

        /// <summary>
        /// Valeur booléenne
        /// </summary>
        public bool? BoolValue { get; set; }

        /// <summary>
        /// Valeur numérique
        /// </summary>
        public decimal? NumericValue { get; set; }

        /// <summary>
        /// Valeur texte
        /// </summary>
        public string TextValue { get; set; }

        /// <summary>
        /// Valeur date
        /// </summary>
        public DateTime? DateValue { get; set; }

        /// <summary>
        /// Valeur heure
        /// </summary>
        public string TimeValue { get; set; }
    }
}
