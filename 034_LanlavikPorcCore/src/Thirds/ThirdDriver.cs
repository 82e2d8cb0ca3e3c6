using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Classe d'entité ThirdDriver
    /// </summary>
    [DataContract]
    public class ThirdDriver
    {
        #region Properties

        /// <summary>
        /// Propriété Id (System.Guid)
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Propriété Name (System.String)
        /// </summary>
        [DataMember]
        public String Name { get; set; }

        /// <summary>
        /// Propriété IsUsed (System.Boolean)
        /// </summary>
        [DataMember]
        public Boolean IsUsed { get; set; }

        #endregion
    }
}
