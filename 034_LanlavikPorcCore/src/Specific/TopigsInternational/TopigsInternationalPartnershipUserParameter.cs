using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Specific.TopigsInternational
{
    /// <summary>
    /// Parametres utilisateurs Topigs  international.
    /// </summary>
    [DataContract]
    public class TopigsInternationalPartnershipUserParameter : PartnershipUserParameter
    {
        #region Properties

        /// <summary>
        /// Numéro du propriétaire.
        /// </summary>
        [Key]
        [DataMember]
        public String IpgNo { get; set; }

        #endregion
    }
}
