namespace Lanlavik.Porc.Core.Health.Lists
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using System;

    /// <summary>
    /// Classe permettant aux reportings de find des informations complémentaires sur les individus d'un protocole sanitaire
    /// </summary>
    public class HealthProtocolBreeder
    {
        /// <summary>
        /// Assesseurs Id
        /// </summary>
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Assesseurs BirthDate
        /// </summary>
        public DateTime BirthDate { get; set; }

        /// <summary>
        /// Assesseurs Sex
        /// </summary>
        public Sex Sex { get; set; }

        /// <summary>
        /// Assesseurs EntryDate
        /// </summary>
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Assesseurs EntryParity
        /// </summary>
        public int? EntryParity { get; set; }

        /// <summary>
        /// Assesseurs OutputDate
        /// </summary>
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Assesseurs PregnancyDuration
        /// </summary>
        public int? PregnancyDuration { get; set; }

        /// <summary>
        /// Assesseurs LocalizationId
        /// </summary>
        public Guid? LocalizationId { get; set; }
    }
}
