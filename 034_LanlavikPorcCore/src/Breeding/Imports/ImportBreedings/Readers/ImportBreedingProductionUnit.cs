using System;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    #region Entités pour la lecture

    /// <summary>
    /// ImportBreedingProductionUnit (Entité pour la lecture)
    /// </summary>
    [DataContract]
    public class ImportBreedingProductionUnit
    {
        #region FarmGroup

        /// <summary>
        /// Identifiant du groupe d'élevage
        /// </summary>
        [DataMember]
        public Guid FarmGroupId { get; set; }

        #endregion FarmGroup

        #region Farm

        /// <summary>
        /// Identifiant de l'exploitation
        /// </summary>
        [DataMember]
        public Guid FarmId { get; set; }

        #endregion Farm

        #region ProductionUnit

        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Unité de production principale ?
        /// </summary>
        [DataMember]
        public bool Main { get; set; }

        /// <summary>
        /// Numéro
        /// </summary>
        [DataMember]
        public string Number { get; set; }

        /// <summary>
        /// Nom ou raison sociale
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Type d'atelier - exploitation
        /// </summary>
        [DataMember]
        public FarmActivity FarmActivity { get; set; }

        /// <summary>
        /// Type d'atelier - Unité de production
        /// </summary>
        [DataMember]
        public ProductionUnitActivity ProductionUnitActivity { get; set; }

        /// <summary>
        /// Spécialisation de l'unité de production
        /// </summary>
        [DataMember]
        public ProductionUnitSpecialization Specialization { get; set; }

        #endregion ProductionUnit

        #region Tier

        /// <summary>
        /// Téléphone
        /// </summary>
        [DataMember]
        public string Tel { get; set; }

        /// <summary>
        /// Fax
        /// </summary>
        [DataMember]
        public string Fax { get; set; }

        /// <summary>
        /// Mail
        /// </summary>
        [DataMember]
        public string EMail { get; set; }

        /// <summary>
        /// Code du pays
        /// </summary>
        [DataMember]
        public string CountryId { get; set; }

        /// <summary>
        /// Nom de commune ou de ville
        /// </summary>
        [DataMember]
        public string CityName { get; set; }

        /// <summary>
        /// Adresse
        /// </summary>
        [DataMember]
        public string Address { get; set; }

        /// <summary>
        /// Complément d'adresse
        /// </summary>
        [DataMember]
        public string AddressComplement { get; set; }

        /// <summary>
        /// Code postal
        /// </summary>
        [DataMember]
        public string PostalCode { get; set; }

        /// <summary>
        /// Nom du responsable
        /// </summary>
        [DataMember]
        public string PersonInCharge { get; set; }

        /// <summary>
        /// Commentaire
        /// </summary>
        [DataMember]
        public string Comment { get; set; }

        #endregion Tier
    }
    #endregion
}
