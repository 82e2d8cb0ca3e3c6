/*
 * Holds two lists in one object: sow career performances, and the career breeding events for the
 * same results.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances
{
    public class SowCareerPerformanceResultBreedingEvent
    {
        /// <summary>
        /// CA2227 is suppressed so both list properties keep public setters.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
        public List<SowCareerPerformance> SowCareerPerformances { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
        public List<SowCareerResultBreedingEvent> SowCareerResultBreedingEvents { get; set; }
    }
}
