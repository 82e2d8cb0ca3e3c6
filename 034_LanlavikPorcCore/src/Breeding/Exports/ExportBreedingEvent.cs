/*
 * Holds the fields that the exported breeding events share: identity, date, kind and nature,
 * parity, batch, real and exclude flags, and remark values. The entry, farrowing, output, heat,
 * weaning and ultrasonography classes extend it and set Kind in their constructors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Evenement
    /// </summary>
    public class ExportBreedingEvent
    {
        public Guid Id { get; set; }

        public DateTime EventDate { get; set; }

        public BreedingEventKind Kind { get; set; }

        public BreedingEventNature Nature { get; set; }

        public int Parity { get; set; }

        public Guid? BatchId { get; set; }

        public bool IsReal { get; set; }

        /// <summary>
        /// Valeur des remarques
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ExportBreedingRemarkValue> RemarkValues { get; set; }

        public bool IsExclude { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportBreedingEvent()
        {
            // The remark list starts empty rather than null, so derived classes and callers can
            // add values straight away.
            this.RemarkValues = new List<ExportBreedingRemarkValue>();
        }
    }
}
