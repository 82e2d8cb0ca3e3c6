using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Class Entity Tiers
    /// Représente un couple réduit d'un tiers local et d'un tiers dépot.
    /// </summary>
    [DataContract]
    public class Third
    {

        #region Properties

        /// <summary>
        /// Identifiant unique
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        #region Code 60

        /// <summary>
        /// Type de tiers
        /// </summary>
        [DataMember]
        public ThirdType ThirdType { get; set; }

        /// <summary>
        /// Libellé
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
        /// Téléphone mobile
        /// </summary>
        [DataMember]
        public String Mobile { get; set; }

        /// <summary>
        /// Numéro de telefax
        /// </summary>
        [DataMember]
        public String Fax { get; set; }

        /// <summary>
        /// Adresse électronique
        /// </summary>
        [DataMember]
        public String EMail { get; set; }

        /// <summary>
        /// Propriété WebSite (System.String)
        /// </summary>
        [DataMember]
        public String WebSite { get; set; }

        /// <summary>
        /// Numéro du site
        /// </summary>
        [DataMember]
        public String SiteNumber { get; set; }

        /// <summary>
        /// Numéro tva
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
        /// Visible ou non lors des mouvements et des sélections
        /// </summary>
        [DataMember]
        public Boolean Visible { get; set; }

        /// <summary>
        /// Les fonctions du tiers
        /// </summary>
        [DataMember]
        public List<ThirdFunction> ThirdFunctions { get; internal set; }

        /// <summary>
        /// Les chauffeurs
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ThirdDriver> ThirdDrivers { get; set; }

        /// <summary>
        /// immatriculations
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ThirdRegistration> ThirdRegistrations { get; set; }

        /// <summary>
        /// Couples Tiers Numéro de site d'insémination
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ThirdFarmAI> FarmAIs { get; set; }

        /// <summary>
        /// Utilisateur gérant le tiers.
        /// </summary>
        [DataMember]
        public Guid UserId { get; set; }

        /// <summary>
        /// Propriété Utilisé (System.Boolean)
        /// </summary>
        [DataMember]
        public Boolean IsUsed { get; set; }

        /// <summary>
        /// Propriété RepositoryConceptLinks (RepositoryConceptLinks)
        /// </summary>
        [DataMember]
        public RepositoryConceptLinks RepositoryConceptLinks { get; set; }

        #endregion

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de l'entity Tiers.
        /// </summary>
        public Third()
        {
            // Every collection starts empty, never null, for instances built with new.
            // ThirdFunctions can only be reassigned inside this assembly because its setter is
            // internal.
            this.ThirdFunctions = new List<ThirdFunction>();
            this.ThirdDrivers = new List<ThirdDriver>();
            this.ThirdRegistrations = new List<ThirdRegistration>();
            // FarmAIs holds the insemination sites linked to this third. Each ThirdFarmAI also
            // carries a ThirdId, so that value should match this Id.
            this.FarmAIs = new List<ThirdFarmAI>();
            // Address starts as a fresh PostalAddress with empty strings. RepositoryConceptLinks
            // is not set here and stays null until assigned.
            this.Address = new PostalAddress();
        }

        #endregion

    }
}
