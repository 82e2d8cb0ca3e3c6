using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Partnerships;

namespace Lanlavik.Porc.Core.Specific.TopigsInternational
{
    /// <summary>
    /// Paramètres statique Topigs  international.
    /// </summary>
    [DataContract]
    public class TopigsInternationalPartnershipStaticParameter : PartnershipStaticParameter
    {
        #region Properties

        /// <summary>
        /// Numéros complémentaires des verrats (key = n° verrat Porc, value = n° verrat Topigs international).
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public Dictionary<String, String> BreedBoarAdditionalNos { get; set; }

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de l'entité TopigsInternationalPartnershipStaticParameter.
        /// </summary>
        public TopigsInternationalPartnershipStaticParameter()
        {
            // The map starts empty and non-null. Each boar number from this application maps to
            // one international number; a duplicate key passed to Add throws ArgumentException.
            this.BreedBoarAdditionalNos = new Dictionary<String, String>();
        }

        #endregion
    }
}
