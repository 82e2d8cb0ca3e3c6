using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;


namespace Lanlavik.Porc.Core.Breeding.Logs.Entries
{
    /// <summary>
    /// Encapsule les entrées de l'origine animale.
    /// </summary>
    [DataContract]
    public class FilterLogBreedingEntry
    {
        /// <summary>
        /// Obtient ou définit les identifiants des unités de production (entité commerciale).
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> ProductionUnitIds { get; set; }

        /// <summary>
        /// Obtient ou définit la date de début de la recherche.
        /// </summary>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Obtient ou définit la date de fin de la recherche.
        /// </summary>
        [DataMember]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des sexes des individus recherchés.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Sex> Sex { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des identifiants des souches recherchées.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> BreedIds { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des natures d'entrées (interne / externe) recherchées.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<BreedingEventNature> BreedingEntryNatures { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des identifiants des tiers vendeurs recherchés (élevage d'origine).
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> BirthThirdIds { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des identifiants des tiers acheteurs recherchés (élevage de destination).
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> OriginThirdIds { get; set; }

        /// <summary>
        /// Obtient ou définit le n° de facture associé à l'entrée recherchée.
        /// </summary>
        [DataMember]
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le n° de bon associé à l'entrée recherchée.
        /// </summary>
        [DataMember]
        public string VoucherNumber { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des identifiants des groupes de truies recherchés.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des identifiants des localisations recherchées.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> LocalizationIds { get; set; }

        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public FilterLogBreedingEntry()
        {
            // Every list filter starts empty rather than null, so locally built filters can be
            // filled with Add. DataContractSerializer skips this constructor when deserializing,
            // so on the receiving side a list omitted by the sender arrives as null. Code reading
            // the lists there must handle null as well as empty.
            ProductionUnitIds = new List<Guid>();
            Sex = new List<Sex>();
            BreedIds = new List<Guid>();
            BreedingEntryNatures = new List<BreedingEventNature>();
            BirthThirdIds = new List<Guid>();
            OriginThirdIds = new List<Guid>();
            SowsGroupIds = new List<Guid>();
            LocalizationIds = new List<Guid>();
        }
    }
}
