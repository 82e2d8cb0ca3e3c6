using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    #region SowsGroup

    /// <summary>
    /// Groupe de surveillance de truies
    /// </summary>
    [DataContract]
    public class SowsGroup
    {

        #region Properties
        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember]
        [Lanlavik.Data.Key]
        public Guid Id { get; set; }


        /// <summary>
        /// Référence à la unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }


        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public string Code { get; set; }


        /// <summary>
        /// Nom
        /// </summary>
        [DataMember]
        public string Name { get; set; }


        /// <summary>
        /// Types de groupes de surveillance
        /// </summary>
        [DataMember]
        public SowsGroupType SowsGroupType { get; set; }

        /// <summary>
        /// Actif / Inactif
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Commentaire
        /// </summary>
        [DataMember]
        public string Comment { get; set; }

        /// <summary>
        /// Critère des groupes dynamiques
        /// </summary>
        [DataMember]
        public string Criteria { get; set; }

        /// <summary>
        /// Collection de truies de ce groupe
        /// </summary>
        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<SowsGroupSow> SowsGroupSows { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public SowsGroup()
        {
            // Strings start empty rather than null. DataContractSerializer does not run this
            // constructor when it deserializes, so received instances only get values that were
            // actually sent.
            Code = string.Empty;
            Name = string.Empty;
            // A new group is static and active unless the caller changes it.
            SowsGroupType = SowsGroupType.Static;
            IsActive = true;
            Comment = string.Empty;
            // Criteria is described as applying to dynamic groups, but it starts empty whatever
            // the group type is.
            Criteria = string.Empty;
            // Starts as an empty list so callers can add members without a null check. A
            // deserialized group gets whatever list was sent, which may be null if the sender set
            // it to null.
            SowsGroupSows = new List<SowsGroupSow>();
        }
        #endregion

    }
    #endregion
}
