namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Causes de mortalité des porcelets chargées, avec les exploitations du domaine.
    /// </summary>
    [DataContract]
    public class PigletMortalityLoaded
    {
        /// <summary>
        /// Obtient ou définit les causes de mortalité.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<PigletMortality> PigletMortalities { get; set; }

        /// <summary>
        /// Obtient ou définit les exploitations.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<Guid> FarmIds { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PigletMortalityLoaded"/> class, its lists empty.
        /// </summary>
        public PigletMortalityLoaded()
        {
            this.PigletMortalities = new List<PigletMortality>();
            this.FarmIds = new List<Guid>();
        }
    }
}
