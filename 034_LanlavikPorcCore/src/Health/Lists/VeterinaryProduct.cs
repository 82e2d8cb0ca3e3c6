using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Lists
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Représente une spcialité vétérinaire
    /// </summary>
    [DataContract]
    public class VeterinaryProduct
    {
        #region Propriétées

        /// <summary>
        /// Assesseurs Id
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Assesseurs HealthReasonId
        /// </summary>
        [DataMember]
        public Guid? HealthReasonId { get; set; }

        /// <summary>
        /// Assesseurs Name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Assesseurs ShortName
        /// </summary>
        [DataMember]
        public string ShortName { get; set; }

        /// <summary>
        /// Assesseurs Visible
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }

        /// <summary>
        /// Assesseurs StartUseDate
        /// </summary>
        [DataMember]
        public DateTime? StartUseDate { get; set; }

        /// <summary>
        /// Assesseurs EndUseDate
        /// </summary>
        [DataMember]
        public DateTime? EndUseDate { get; set; }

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
        /// Assesseurs MarketingAuthorizationNo
        /// </summary>
        [DataMember]
        public string MarketingAuthorizationNo { get; set; }

        /// <summary>
        /// Assesseurs Comment
        /// </summary>
        [DataMember]
        public string Comment { get; set; }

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
        /// Assesseurs AdministrationRouteId
        /// </summary>
        [DataMember]
        public string AdministrationRouteId { get; set; }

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
        /// Assesseurs TherapeuticClassId
        /// </summary>
        [DataMember]
        public string TherapeuticClassId { get; set; }

        /// <summary>
        /// Assesseurs IsUsed
        /// </summary>
        [DataMember]
        public bool IsUsed { get; set; }

        /// <summary>
        /// Assesseurs RepositoryConceptLinks
        /// </summary>
        [DataMember]
        public RepositoryConceptLinks RepositoryConceptLinks { get; set; }

        /// <summary>
        /// Gets ou sets RepositoryConceptEntityKey
        /// </summary>
        public RepositoryConceptEntityKey? RepositoryConceptEntityKey { get; set; }
        #endregion Propriétées
    }
}
