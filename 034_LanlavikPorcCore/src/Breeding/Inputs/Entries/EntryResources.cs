/*
 * Carries, as a serialized data contract, the reference records created while an entry is built,
 * together with tables of identifiers. Four lists hold created thirds, breeds, covering types and
 * boars. Five dictionaries map a Guid key to a nullable Guid: two for thirds (origin and birth)
 * and one each for the others. All nine members are optional on the wire and use a "P_" name
 * prefix, and the constructor starts every one as an empty collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Ressources nécessaires à la création d'une entrée.
    /// </summary>
    [DataContract(Namespace = WSDefinitions.Contract.NameSpace)]
    public class EntryResources
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public EntryResources()
        {
            // Each collection starts empty rather than null, so callers can add to a fresh
            // instance without checks. If DataContractSerializer reads this type, it does not run
            // constructors, so a payload that omits one of these optional members leaves that
            // property null.
            CreatedThirds = new List<Third>();
            CreatedBreeds = new List<Breed>();
            CreatedCoveringTypes = new List<CoveringType>();
            CreatedCoveringBoars = new List<BoarAI>();
            // Values are Guid? so a key can be recorded with no counterpart identifier. Adding a
            // duplicate key with Add throws, while the indexer overwrites the existing value.
            OriginThirdIds = new Dictionary<Guid, Guid?>();
            BirthThirdIds = new Dictionary<Guid, Guid?>();
            BreedIds = new Dictionary<Guid, Guid?>();
            CoveringTypeIds = new Dictionary<Guid, Guid?>();
            CoveringBoarIds = new Dictionary<Guid, Guid?>();
        }

        /// <summary>
        /// Tiers créés.
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_CreatedThirds")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Third> CreatedThirds
        {
            // The public setter lets a caller replace the list outright, including with null,
            // which undoes the constructor's empty default.
            set;
            get;
        }

        /// <summary>
        /// Identifiants de tiers d'origine.
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_OriginThirdIds")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, Guid?> OriginThirdIds
        {
            // Has the same Guid-to-Guid? shape as BirthThirdIds; both concern thirds, yet they are
            // separate members serialized under distinct names.
            set;
            get;
        }

        /// <summary>
        /// Identifiants de tiers de naissance.
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_BirthThirdIds")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, Guid?> BirthThirdIds
        {
            set;
            get;
        }

        /// <summary>
        /// Races créées
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_CreatedBreeds")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Breed> CreatedBreeds
        {
            set;
            get;
        }

        /// <summary>
        /// Les nouveaux identifiants des races créées
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_BreedIds")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, Guid?> BreedIds
        {
            // Paired with CreatedBreeds, but nothing here ties dictionary keys to list entries, so
            // whoever fills them must keep the two consistent.
            set;
            get;
        }

        /// <summary>
        /// Types de saillie créés.
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_CreatedCoveringTypes")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<CoveringType> CreatedCoveringTypes
        {
            set;
            get;
        }

        /// <summary>
        /// Nouveaux identifiants des types de saillie créés
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_CoveringTypeIds")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, Guid?> CoveringTypeIds
        {
            // Follows the same pairing as BreedIds, here for CreatedCoveringTypes.
            set;
            get;
        }

        /// <summary>
        /// Verrats créés
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_CreatedCoveringBoars")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BoarAI> CreatedCoveringBoars
        {
            set;
            get;
        }

        /// <summary>
        /// Nouveaux identifiants des verrats créés
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_CoveringBoarIds")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, Guid?> CoveringBoarIds
        {
            // Follows the same pairing as BreedIds, here for CreatedCoveringBoars; it is the last
            // of the five dictionaries set up in the constructor.
            set;
            get;
        }
    }
}
