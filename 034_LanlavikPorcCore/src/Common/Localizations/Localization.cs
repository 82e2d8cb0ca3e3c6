using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Description of localization to group a set of beds.
    /// </summary>
    [DataContract]
    public class Localization
    {
        /// <summary>
        /// Id.
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Production unit unique identifier. 
        /// It's the farm production unit identifier concerned for this localization description.
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Parent Id.
        /// </summary>
        [DataMember]
        public Nullable<Guid> ParentId { get; set; }

        /// <summary>
        /// Localization code.
        /// </summary>
        [DataMember]
        public String Code { get; set; }

        /// <summary>
        /// Localization name.
        /// </summary>
        [DataMember]
        public String Name { get; set; }

        /// <summary>
        /// Animal stage type for which this localization is compatible.
        /// </summary>
        [DataMember]
        public StageType StageType { get; set; }

        /// <summary>
        /// SubStage type for which this localization is compatible.
        /// </summary>
        [DataMember]
        public SubStageType SubStageType { get; set; }

        /// <summary>
        /// GrowFinish Stage type for which this localization is compatible.
        /// Used in result analysis.
        /// </summary>
        [DataMember]
        public StageType GrowFinishStageType { get; set; }

        /// <summary>
        /// Can be inside or outside: technical localization usefull in analysis of batches results.
        /// </summary>
        [DataMember]
        public BuildingLocationType BuildingLocationType { get; set; }

        /// <summary>
        /// Surface.
        /// </summary>
        [DataMember]
        public Nullable<Decimal> Surface { get; set; }

        /// <summary>
        /// Sow number capacity
        /// </summary>
        [DataMember]
        public Nullable<Int32> PlaceNumber { get; set; }

        /// <summary>
        /// Not used in Entry.
        /// </summary>
        [DataMember]
        public Boolean Visible { get; set; }

        /// <summary>
        /// This localization is referenced by a aninal (breeder, batch). It can't be deleted.
        /// </summary>
        [DataMember]
        public Boolean IsUsed { get; set; }

        /// <summary>
        /// Does the current localization can be deleted or not.
        /// </summary>
        [DataMember]
        public Boolean IsDeletable { get; set; }

        /// <summary>
        /// Used in Entry module. All locations childs of current.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Localization> Childs { get; set; }

        /// <summary>
        /// These defaults apply only to objects built locally: a new localization counts as unused
        /// and deletable until the service says otherwise. DataContractSerializer skips this
        /// constructor, so a deserialized instance has IsDeletable false unless it was sent.
        /// </summary>
        public Localization()
        {
            this.IsUsed = false;
            this.IsDeletable = true;
            // Childs is not a DataMember, so the tree never crosses the wire. It is always empty
            // on received objects and must be rebuilt from ParentId on the receiving side.
            this.Childs = new List<Localization>();
        }
    }
}
