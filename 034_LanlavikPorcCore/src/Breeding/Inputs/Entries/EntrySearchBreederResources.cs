using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    ///  Resultat de la recherche d'élevage
    /// </summary>
    [DataContract]
    public class EntrySearchBreederResources
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public EntrySearchBreederResources()
        {
            // Instances built in code start with an empty list, never null. WCF deserialization
            // skips this constructor, so a received object has a null list if the sender left
            // SearchBreeders out.
            SearchBreeders = new List<EntrySearchBreeder>();
        }

        #region Propriétés

        /// <summary>
        /// Rechercher l'élevages (complet)
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember]
        public List<EntrySearchBreeder> SearchBreeders { get; set; }

        /// <summary>
        /// Lot et date de cycle du numéro cheptel ou boucle
        /// </summary>
        [DataMember]
        public EntryResources EntryResources { get; set; }
        #endregion
    }
}
