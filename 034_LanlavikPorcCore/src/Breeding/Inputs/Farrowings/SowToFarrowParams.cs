using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    /// <summary>
    /// Représente les paramètres de la liste des truies à mettre bas
    /// </summary>
    public class SowToFarrowParams
    {
        /// <summary>
        /// Constructeur par défaut        
        /// </summary>
        public SowToFarrowParams()
        {
            // Start with empty lists so that code building the filter in memory can add ids
            // without a null check.
            SowsGroupIds = new List<Guid>();
            // Optional on the wire; an empty list is the starting value rather than null.
            LocalizationIds = new List<Guid>();
        }

        /// <summary>
        /// Axe de production
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_BatchId")]
        public Guid? BatchId
        {
            // Null leaves the production axis unset.
            set;
            get;
        }

        /// <summary>
        /// Identifiants des groupes de truies
        /// </summary>
        [DataMember(IsRequired = true, Name = "P_SowsGroupIds")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
        public List<Guid> SowsGroupIds
        {
            // Required on the wire, so callers must send the element even when it holds no group.
            set;
            get;
        }

        /// <summary>
        /// Intervalle mini servant à calculer si la dernière saillie est à considérer pour l'affichage des dates prévues de mise bas
        /// </summary>
        [DataMember(IsRequired = true, Name = "P_CoveringFarrowingIntervalMin")]
        public Nullable<int> CoveringFarrowingIntervalMin
        {
            // Required means the element must be present, but it may carry a nil value because the
            // type is nullable. In days by name; it decides whether the last covering still counts
            // toward the expected farrowing dates.
            set;
            get;
        }

        /// <summary>
        /// Date de début des mises bas
        /// </summary>
        [DataMember(IsRequired = true, Name = "P_DateFrom")]
        public DateTime? DateFrom
        {
            // Required like the interval: the element must be present, while a null value is still
            // accepted by the type.
            set;
            get;
        }

        /// <summary>
        /// Localisations des truies
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_LocalizationIds")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<Guid> LocalizationIds
        {
            // The setter replaces the whole list, so code holding the old reference no longer sees
            // later changes.
            set;
            get;
        }
    }
}
