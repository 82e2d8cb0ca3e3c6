namespace Lanlavik.Porc.Core.Health.Lists
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Représente un motif (de traitement) sanitaires
    /// </summary>
    [DataContract]
    public class HealthReason
    {
        /// <summary>
        /// Assesseurs Id
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Assesseurs Name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Assesseurs Visible
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }

        /// <summary>
        /// Assesseurs HealthReasonFamilyId
        /// </summary>
        [DataMember]
        public string HealthReasonFamilyId { get; set; }

        /// <summary>
        /// Assesseurs RepositoryConceptLinks
        /// </summary>
        [DataMember]
        public RepositoryConceptLinks RepositoryConceptLinks { get; set; }
    }
}
