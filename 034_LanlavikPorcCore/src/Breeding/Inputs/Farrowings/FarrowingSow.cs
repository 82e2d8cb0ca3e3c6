using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    /// <summary>
    /// Informations d'une truie utilisé à l'écran de saisie des mises bas
    /// </summary>
    [DataContract]
    public class FarrowingSow
    {
        /// <summary>
        /// Identifiant de la Truie
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Numéro de boucle de la truie
        /// </summary>
        [DataMember(Name = "B", EmitDefaultValue = false)]
        public String RegisterNo { get; set; }

        /// <summary>
        /// Date de naissance de la truie
        /// </summary>
        [DataMember(Name = "C",EmitDefaultValue = false)]
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// With EmitDefaultValue false, only a null list is left out. An empty list is still sent
        /// as an empty element.
        /// </summary>
        [DataMember(Name = "D", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }
        /// <summary>
        /// Evènements portés par la truie à partir de la date de début de la période de saisie. 
        /// </summary>
        [DataMember(Name = "E", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BreedingEvent> Events { get; set; }

        /// <summary>
        /// Liste des présences de la truies dans les différents lieux
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BreederRangePresence> Presences { get; set; }

        /// <summary>
        /// A null location is left out of the message and reads back as null.
        /// </summary>
        [DataMember(Name = "G", EmitDefaultValue = false)]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Permet de déclassifier la truie avec un évènement sortie définitif
        /// </summary>
        [DataMember]
        public Boolean ToCull { get; set; }

        /// <summary>
        /// Lists start empty when the object is built in code. DataContractSerializer skips
        /// constructors, so a SowsGroupIds, Events or Presences list that is omitted from a message
        /// comes back null, and readers must allow for that.
        /// </summary>
        public FarrowingSow() {
            SowsGroupIds = new List<Guid>();
            Events = new List<BreedingEvent>();
            Presences = new List<BreederRangePresence>();
        }
    }
}
