using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;


namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
    /// <summary>
    /// Encapsule les sorties de l'origine animale.
    /// </summary>
    [DataContract]
    public class FilterLogBreedingOutput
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
        /// Obtient ou définit la liste des raisons de sortie des individus recherchés.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<LeavingMode> LeavingModes { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des identifiants des causes de réforme recherchées.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> CullingCauseIds { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des états de gestation des individus recherchés.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<PregnancyState> PregnancyStates { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des identifiants des souches recherchées.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> BreedIds { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des natures de sortie (interne / externe) recherchés.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<BreedingEventNature> BreedingOutputNatures { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des identifiants des bandes d'origines recherchées.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> BatchIds { get; set; }
        
        /// <summary>
        /// Obtient ou définit la liste des identifiants des groupes de truies recherchés.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> SowsGroupIds { get; set; }
        
        /// <summary>
        /// Obtient ou définit la liste des identifiants des tiers destinataires recherchés.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> RecipientThirdIds { get; set; }

        /// <summary>
        /// Obtient ou définit le n° de facture associé à la sortie recherchée.
        /// </summary>
        [DataMember]
        public string InvoiceNumber { get; set; }
        
        /// <summary>
        /// Obtient ou définit le n° de bon associé à la sortie recherchée.
        /// </summary>
        [DataMember]
        public string VoucherNumber { get; set; }
        
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public FilterLogBreedingOutput()
        {
            // Every list filter starts empty rather than null, so a locally built filter can be
            // extended with Add without extra checks. InvoiceNumber and VoucherNumber are strings
            // and stay null until set. DataContractSerializer does not call this constructor, so
            // on the receiving end any list that was not serialized is null rather than empty.
            // Server-side filtering must therefore handle both null and an empty list.
            ProductionUnitIds = new List<Guid>();
            Sex = new List<Sex>();
            LeavingModes = new List<LeavingMode>();
            CullingCauseIds = new List<Guid>();
            PregnancyStates = new List<PregnancyState>();
            BreedIds = new List<Guid>();
            BreedingOutputNatures = new List<BreedingEventNature>();
            BatchIds = new List<Guid>();
            SowsGroupIds = new List<Guid>();
            RecipientThirdIds = new List<Guid>();
        }
    }
}
