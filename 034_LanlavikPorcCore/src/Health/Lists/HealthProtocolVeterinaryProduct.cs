using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Lists
{
    using System;
    using Lanlavik.Data;

    /// <summary>
    /// Représente les sp&cialités vétérinaires employés pour un protocole sanitaire
    /// </summary>
    [DataContract]
    public class HealthProtocolVeterinaryProduct
    {
        #region Propriétés

        /// <summary>
        /// Assesseurs Id
        /// </summary>
        [DataMember]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Assesseurs VeterinaryProductId
        /// </summary>
        [DataMember]
        public Guid VeterinaryProductId { get; set; }

        /// <summary>
        /// Assesseurs VeterinaryProductName
        /// </summary>
        [DataMember]
        public string VeterinaryProductName { get; set; }

        /// <summary>
        /// Assesseurs DoseLevel
        /// </summary>
        [DataMember]
        public decimal? DoseLevel { get; set; }

        /// <summary>
        /// Assesseurs HealthUnitId
        /// </summary>
        [DataMember]
        public int? HealthUnitId { get; set; }

        /// <summary>
        /// Assesseurs UnitFactorId
        /// </summary>
        [DataMember]
        public int? UnitFactorId { get; set; }

        /// <summary>
        /// Assesseurs Duration
        /// </summary>
        [DataMember]
        public int? Duration { get; set; }

        /// <summary>
        /// Assesseurs MedicationInterval
        /// </summary>
        [DataMember]
        public int? MedicationInterval { get; set; }

        /// <summary>
        /// Assesseurs AdministrationRouteId
        /// </summary>
        [DataMember]
        public string AdministrationRouteId { get; set; }

        /// <summary>
        /// Assesseurs WithdrawalPeriod
        /// </summary>
        [DataMember]
        public int? WithdrawalPeriod { get; set; }

        /// <summary>
        /// Assesseurs ChineWithdrawalPeriod
        /// </summary>
        [DataMember]
        public int? ChineWithdrawalPeriod { get; set; }

        /// <summary>
        /// Assesseurs ScheduleEventKind
        /// </summary>
        [DataMember]
        public HealthProtocolEventKind? ScheduleEventKind { get; set; }

        /// <summary>
        /// Assesseurs ScheduleEventDayNumber
        /// </summary>
        [DataMember]
        public int? ScheduleEventDayNumber { get; set; }

        /// <summary>
        /// Assesseurs ScheduleAnnual
        /// </summary>
        [DataMember]
        public string ScheduleAnnual { get; set; }

        /// <summary>
        /// Assesseurs ScheduleDate
        /// </summary>
        [DataMember]
        public DateTime? ScheduleDate { get; set; }
        #endregion Propriétés
    }
}
