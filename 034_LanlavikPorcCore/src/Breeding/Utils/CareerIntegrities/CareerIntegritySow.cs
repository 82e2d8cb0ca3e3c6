using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    /// <summary>
    /// Entité pour le contrôle des intégrités, utilisé pour vérifier les truies importées depuis la plateforme
    /// Car ressemble fortement à la fiche truie, où La bijection ferait appel au Datalayer location
    /// </summary>
    [DataContract]
    [KnownType(typeof(CareerIntegrityBreedingFarrowing))]
    [KnownType(typeof(CareerIntegrityBreedingWeaning))]
    [KnownType(typeof(CareerIntegrityBreedingAdoptiveWeaning))]
    public class CareerIntegritySow<T> where T: ICareerIntegrityBreedingEvent
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        [DataMember]
        public Guid FarmId { get; set; }

        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Numéro d'inventaire
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Date de naissance
        /// </summary>
        [DataMember]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// La liste des évènements
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé pour une entité d'un contrôle commun")]
        public List<T> BreedingEvents { get; set; }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public CareerIntegritySow()
        {
            // Starts with an empty event list for any T. Deserialization does not call this
            // constructor, so a payload without events yields null. Only the three event subtypes
            // listed in KnownType can travel as polymorphic items.
            this.BreedingEvents = new List<T>();
        }
    }
}
