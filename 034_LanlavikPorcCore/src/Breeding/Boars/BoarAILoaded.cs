using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Chargement des verrats ia
    /// </summary>
    [DataContract()]
    public class BoarAILoaded
    {
        /// <summary>
        /// Criteria Filter pour les verrats IA
        /// </summary>
        [DataMember()]
        public BoarAIFilter Filter { get; set; }

        /// <summary>
        /// Liste des verrats ia
        /// </summary>
        [DataMember()]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BoarAI> BoarsAI { get; set; }
    }
}
