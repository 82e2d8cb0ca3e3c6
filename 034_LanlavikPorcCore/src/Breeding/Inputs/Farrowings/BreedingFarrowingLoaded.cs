using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    /// <summary>
    /// Informations chargés de la saisie mise bas groupées
    /// </summary>
    [DataContract]
    public class BreedingFarrowingLoaded
    {
        /// <summary>
        /// Mises bas à afficher dans grille saisie si inputMode = EditFarrowings
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BreedingFarrowing> Farrowings { get; set; }

        /// <summary>
        /// Liste des truies portant les mises bas à afficher dans la grille Saisie
        /// </summary>
        [DataMember(Name = "B", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<FarrowingSow> Sows { get; set; }
    }
}
