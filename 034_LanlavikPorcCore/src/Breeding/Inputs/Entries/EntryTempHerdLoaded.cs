using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Résultat de l'entrée du chepetel provisoire
    /// </summary>
    [DataContract]
    public class EntryTempHerdLoaded
    {
        /// <summary>
        /// Animaux du chepetel provisoire
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<EntryTempHerdItem> Items { get; set; }
        /// <summary>
        /// Parents possibles lie, à partir des numéro additionnel et origine des animaux du chepetel provisoire
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<EntryTempHerdParent> Parents { get; set; }
    }
}
