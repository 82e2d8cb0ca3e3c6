using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Class TiersLocal
    /// </summary>
    [DataContract]
    public class RepositoryThird
    {
        /// <summary>
        /// The key is a composite RepositoryConceptEntityKey rather than a Guid, unlike Third,
        /// which is keyed by Id.
        /// </summary>
        [DataMember]
        [Key]
        public RepositoryConceptEntityKey Key { get; set; }

        #region Code 60

        /// <summary>
        /// Type de tiers
        /// </summary>
        [DataMember]
        public ThirdType ThirdType { get; set; }

        /// <summary>
        /// Nom
        /// </summary>
        [DataMember]
        public String Name { get; set; }

        /// <summary>
        /// Prénom
        /// </summary>
        [DataMember]
        public String FirstName { get; set; }

        /// <summary>
        /// Numéro d'entreprise
        /// </summary>
        [DataMember]
        public String CompanyNumber { get; set; }

        /// <summary>
        /// Adresse
        /// </summary>
        [DataMember]
        public PostalAddress Address { get; set; }

        /// <summary>
        /// Téléphone
        /// </summary>
        [DataMember]
        public String Tel { get; set; }

        /// <summary>
        /// Mobile
        /// </summary>
        [DataMember]
        public String Mobile { get; set; }

        /// <summary>
        /// Fax
        /// </summary>
        [DataMember]
        public String Fax { get; set; }

        /// <summary>
        /// Courriel
        /// </summary>
        [DataMember]
        public String EMail { get; set; }

        /// <summary>
        /// Site Web
        /// </summary>
        [DataMember]
        public String WebSite { get; set; }

        /// <summary>
        /// Numéro de site
        /// </summary>
        [DataMember]
        public String SiteNumber { get; set; }

        /// <summary>
        /// Numéro de TVA
        /// </summary>
        [DataMember]
        public String TvaNumber { get; set; }

        #endregion

        #region Code 12

        /// <summary>
        /// Numéro d'agrément
        /// </summary>
        [DataMember]
        public String ApprovalNumber { get; set; }

        /// <summary>
        /// Numéro de Véterinaire (index 13)
        /// </summary>
        [DataMember]
        public String VeterinaryNumber { get; set; }

        /// <summary>
        /// Numéro de centre d'insémination (Ident Center)
        /// </summary>
        [DataMember]
        public String CenterAINumber { get; set; }

        /// <summary>
        /// Commentaire
        /// </summary>
        [DataMember]
        public String Comment { get; set; }

        #endregion

        #region Code ...

        /// <summary>
        /// Fonctions
        /// </summary>
        [DataMember]
        public List<ThirdFunction> ThirdFunctions { get; internal set; }

        /// <summary>
        /// immatriculations
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ThirdRegistration> ThirdRegistrations { get; set; }

        /// <summary>
        /// Les chauffeurs
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ThirdDriver> ThirdDrivers { get; set; }
        /// <summary>
        /// Couples Tiers Numéro de site d'insémination
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ThirdFarmAI> FarmAIs { get; set; }


        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de l'entity Tiers.
        /// </summary>
        public RepositoryThird()
        {
            // All collections and the address start non-null and empty, so callers can Add or
            // iterate without checks. Deserialized instances skip this constructor, so a list
            // absent from the payload stays null.
            this.ThirdRegistrations = new List<ThirdRegistration>();
            this.ThirdDrivers = new List<ThirdDriver>();
            this.FarmAIs = new List<ThirdFarmAI>();
            // ThirdFunctions has an internal setter, so code outside this assembly cannot replace
            // the list. This constructor is therefore the only place that makes it non-null for
            // outside callers.
            this.ThirdFunctions = new List<ThirdFunction>();
            // Each instance gets its own PostalAddress, with the empty-string defaults set in that
            // class.
            this.Address = new PostalAddress();
        }

        #endregion
    }
}
