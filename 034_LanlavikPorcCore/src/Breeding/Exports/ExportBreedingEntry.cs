/*
 * Holds a breeder's entry event for export, adding origin, weight, purchase and delivery details
 * to the shared event fields. The constructor presets kind and nature, so a new instance already
 * reads as a standard entry.
 */
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using System;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Export Entry
    /// </summary>
    public class ExportBreedingEntry : ExportBreedingEvent
    {
        public Guid? OriginThirdId { get; set; }
        public decimal? Weight { get; set; }
        public string VoucherNumber { get; set; }
        public string InvoiceNumber { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public decimal? PurchasePrice { get; set; }
        public BreedingEntrySource Source { get; set; }
        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportBreedingEntry()
        {
            // The base constructor runs first and creates the empty remark list; these two values
            // can still be overwritten by the caller.
            this.Kind = BreedingEventKind.Entry; //Entrée
            this.Nature = BreedingEventNature.EntryStandard; //Standard
        }
    }
}
