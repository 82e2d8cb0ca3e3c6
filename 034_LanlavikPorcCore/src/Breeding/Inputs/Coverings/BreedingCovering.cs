using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    /// <summary>
    /// Une mise bas
    /// </summary>
    [DataContract]
    public class BreedingCovering
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public BreedingCovering()
        {
            // Instances built in code start with an empty group list. WCF deserialization skips
            // this constructor, so the list is null if SowsGroupIds was not sent.
            SowsGroupIds = new List<Guid>();
        }

        #region Propriétés
        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }
        /// <summary>
        /// Animal
        /// </summary>
        [DataMember]
        public Guid SowId { get; set; }
        /// <summary>
        /// Lot
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }
        /// <summary>
        /// Date de realisation de la saillie
        /// </summary>
        [DataMember]
        public DateTime? CoveringDate { get; set; }
        /// <summary>
        /// Type de mise bas
        /// </summary>
        [DataMember]
        public Guid? CoveringTypeId { get; set; }
        /// <summary>
        /// Verrat 1
        /// </summary>
        [DataMember]
        public Guid? BoarId1 { get; set; }
        /// <summary>
        /// Verrat 2
        /// </summary>
        [DataMember]
        public Guid? BoarId2 { get; set; }
        /// <summary>
        /// Verrat 3
        /// </summary>
        [DataMember]
        public Guid? BoarId3 { get; set; }
        /// <summary>
        /// Verrat 4
        /// </summary>
        [DataMember]
        public Guid? BoarId4 { get; set; }
        /// <summary>
        /// Tiers pour paillettes
        /// </summary>
        [DataMember]
        public Guid? ThirdId { get; set; }
        /// <summary>
        /// Parité des animaux lors de la mise bas
        /// </summary>
        [DataMember]
        public int Parity { get; set; }
        /// <summary>
        /// Période de la saillie
        /// </summary>
        [DataMember]
        public DayMoment? DayMoment { get; set; }
        /// <summary>
        /// Locailisation
        /// </summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }
        /// <summary>
        /// Mise bas réelle
        /// </summary>
        [DataMember]
        public bool IsReal { get; set; }
        /// <summary>
        /// Identifiants des groupes de truies 
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<Guid> SowsGroupIds { get; set; }
        /// <summary>
        /// Remarques
        /// </summary>
        [DataMember]
        public RemarkValues RemarkValues { get; set; }
        /// <summary>
        /// Identifiant de la race du verrat, associé
        /// </summary>
        [DataMember]
        public Guid? BoarBreedId { get; set; }
        #endregion

    }
}
