/*
 * Bundles the filter that was applied with the piglet health treatment rows it selected, as one
 * serializable result object; the filter and the rows are set independently, so nothing here
 * checks that the rows actually match the filter.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
    /// <summary>Contient les éléments de la liste d'analyse des traitements sanitaires</summary>
    [DataContract]
    public class LogPigletHealthTreatmentLoaded
    {
        /// <summary>Filtre utilisé</summary>
        [DataMember]
        public FilterLogPigletHealthTreatment Filter { get; set; }

        /// <summary>Traitement sanitaires pour porcelets</summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<LogPigletHealthTreatment> LogPigletHealthTreatments { get; set; }

        /// <summary>Constructeur</summary>
        public LogPigletHealthTreatmentLoaded()
        {
            // The constructor starts the list empty so callers can add rows without a null check;
            // an empty list means no treatment matched.
            LogPigletHealthTreatments = new List<LogPigletHealthTreatment>();
        }
    }
}
