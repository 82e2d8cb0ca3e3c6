using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Classe d'entité ThirdFarmAI
    /// </summary>
    [DataContract]
    public class ThirdFarmAI
    {
        #region Properties

        /// <summary>
        /// Propriété Id (System.Guid)
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Numéro de site de l'élevage IA
        /// </summary>
        [DataMember]
        public String SiteNumber { get; set; }

        /// <summary>
        /// Libellé de l'élevage IA
        /// </summary>
        [DataMember]
        public String Name { get; set; }

        /// <summary>
        /// Tiers associé 
        /// </summary>
        [DataMember]
        public Guid ThirdId { get; set; }

        /// <summary>
        /// Propriété IsUsed (System.Boolean)
        /// </summary>
        [DataMember]
        public Boolean IsUsed { get; set; }

        #endregion
    }
}
