using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Lists
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Représente une spécialité vétérinaire provenant d'un référentiel sanitaires
    /// </summary>
    [DataContract]
    public class RepositoryVeterinaryProduct
    {
        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RepositoryVeterinaryProduct"/>.
        /// </summary>
        public RepositoryVeterinaryProduct()
        {
            // InnerLinks is empty only for instances built in code. DataContractSerializer does
            // not call this constructor, so a message without InnerLinks can leave the list null.
            this.InnerLinks = new List<RepositoryConceptEntityKey>();
        }

        #endregion Constructeur

        #region Propriétées

        /// <summary>
        /// Assesseurs Key
        /// </summary>
        [DataMember]
        [Key]
        public RepositoryConceptEntityKey Key { get; set; }

        /// <summary>
        /// Assesseurs Code
        /// </summary>
        [DataMember]
        public string Code { get; set; }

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
        /// Assesseurs LongName
        /// </summary>
        [DataMember]
        public string LongName { get; set; }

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
        public int WithdrawalPeriod { get; set; }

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
        /// Assesseurs HealthUnitFactorName
        /// </summary>
        [DataMember]
        public string HealthUnitFactorName { get; set; }

        /// <summary>
        /// Assesseurs AdministrationRouteName
        /// </summary>
        [DataMember]
        public string AdministrationRouteName { get; set; }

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
        public RepositoryConceptEntityKey TherapeuticClassId { get; set; }

        /// <summary>
        /// Assesseurs InstructionLink
        /// </summary>
        [DataMember]
        public string InstructionLink { get; set; }

        /// <summary>
        /// Assesseurs InnerLinks
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<RepositoryConceptEntityKey> InnerLinks { get; set; }

        /// <summary>
        /// Assesseurs valeurs issus des concept links du projet pour le produit
        /// Concept Link Administration route code
        /// </summary>
        [DataMember]
        public string ProjectAdministrationRouteId { get; set; }

        /// <summary>
        /// Assesseurs ProjectTherapeuticClassId
        /// Concept Link Therapeutic class code
        /// </summary>
        [DataMember]
        public string ProjectTherapeuticClassId { get; set; }

        /// <summary>
        /// Assesseurs ProjectHealthUnitId
        /// Concept Link Unit code
        /// </summary>
        [DataMember]
        public int? ProjectHealthUnitId { get; set; }

        /// <summary>
        /// Assesseurs ProjectHealthUnitFactorId
        /// Concept Link Unit Factor code
        /// </summary>
        [DataMember]
        public int? ProjectUnitFactorId { get; set; }

        #endregion Propriétées
    }
}
