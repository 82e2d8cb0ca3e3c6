/*
 * Weaning event for export: weaned counts, total weight, average age held as a decimal, and an
 * optional operator.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Sevrage
    /// </summary>
    public class ExportBreedingWeaning : ExportBreedingEvent
    {
        public int WeanedByNumber { get; set; }

        public int? WeanedOfNumber { get; set; }

        public decimal? WeanedTotalWeight { get; set; }

        public decimal WeanedAverageAge { get; set; }

        public Guid? OperatorThirdId { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportBreedingWeaning()
        {
            // Only Kind is preset; Nature keeps its enum default unless a caller sets it.
            this.Kind = BreedingEventKind.Weaning;
        }
    }
}
