/*
 * Gathers one breeder of a production unit for export: sex, register and ear tag numbers, its
 * entry and output events and a list of breeding events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    public class ExportBreedingProductionUnitBreeder
    {
        public Guid Id { get; set; }

        public Sex Sex { get; set; }

        public string RegisterNo { get; set; }

        public string EarTagNo { get; set; }

        /// <summary>
        /// Entry and Output use the entry and output subclasses and stay null unless set.
        /// </summary>
        public ExportBreedingEntry Entry { get; set; }

        public ExportBreedingOutput Output { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ExportBreedingEvent> BreedingEvents { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportBreedingProductionUnitBreeder()
        {
            // The event list starts empty so events can be appended without a null check.
            this.BreedingEvents = new List<ExportBreedingEvent>();
        }
    }
}
