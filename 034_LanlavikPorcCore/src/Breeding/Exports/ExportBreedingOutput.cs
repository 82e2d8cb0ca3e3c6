/*
 * Describes a breeder's exit for export: culling cause, pregnancy state, leaving mode, sale
 * details, recipient and weight, on top of the shared event fields.
 */
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Sortie
    /// </summary>
    public class ExportBreedingOutput : ExportBreedingEvent
    {
        public Guid? CullingCauseId { get; set; }
        /// <summary>
        /// The culling cause can be given as an identifier and as a repository code; both are
        /// optional.
        /// </summary>
        public string RepositoryCullingCauseCode { get; set; }
        public PregnancyState? PregnancyState { get; set; }

        /// <summary>
        /// Not nullable, so it always holds a value, the enum default when unset, while SaleReason
        /// may be null.
        /// </summary>
        public LeavingMode LeavingReason { get; set; }

        public SaleReason? SaleReason { get; set; }

        public string InvoiceNumber { get; set; }

        public Guid? RecipientThirdId { get; set; }

        public string VoucherNumber { get; set; }

        public decimal? SalePrice { get; set; }

        public decimal? Weight { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportBreedingOutput()
        {
            this.Kind = BreedingEventKind.Output; //Sortie
            this.Nature = BreedingEventNature.OutputStandard; //Standard
        }
    }
}
