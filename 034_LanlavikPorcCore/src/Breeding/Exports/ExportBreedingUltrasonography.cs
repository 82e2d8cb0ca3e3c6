/*
 * Ultrasonography event for export with an optional operator; only Kind is preset, so Nature keeps
 * its enum default.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Echographie
    /// </summary>
    public class ExportBreedingUltrasonography : ExportBreedingEvent
    {
        public Guid? OperatorThirdId { get; set; }

        public ExportBreedingUltrasonography()
        {
            this.Kind = BreedingEventKind.Ultrasonography;
        }
    }
}
