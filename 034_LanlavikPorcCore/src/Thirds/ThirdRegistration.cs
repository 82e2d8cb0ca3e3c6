using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Classe d'entité Transporteur
    /// </summary>
    [DataContract]
    public class ThirdRegistration
    {
        #region Properties

        /// <summary>
        /// Propriété Id (System.Guid)
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Propriété RegistrationNumber (System.String)
        /// </summary>
        [DataMember]
        public String RegistrationNumber { get; set; }
        
        /// <summary>
        /// Propriété IsUsed (System.Boolean)
        /// </summary>
        [DataMember]
        public Boolean IsUsed { get; set; }

        #endregion
    }
}
