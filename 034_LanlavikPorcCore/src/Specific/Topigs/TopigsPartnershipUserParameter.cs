using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Partnerships;

namespace Lanlavik.Porc.Core.Specific.Topigs
{
    /// <summary>
    /// Paramètres utilisateurs pour Topigs.
    /// </summary>
    [DataContract]
    public class TopigsPartnershipUserParameter : PartnershipUserParameter
    {
        #region Properties

        /// <summary>
        /// Adresse du propriétaire de la bande.
        /// </summary>
        [DataMember]
        public String OwnerNo { get; set; }

        /// <summary>
        /// Code multiplicateur.
        /// </summary>
        [DataMember]
        public String MultiplierCode { get; set; }

        #endregion
    }
}
