using System;

namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
    /// <summary>
    /// A slice of the outputs log's chart: the outputs of one culling cause, culling cause family or leaving reason
    /// (by the chart type), their count, name and share of all outputs.
    /// </summary>
    public class ChartElementByType
    {
        /// <summary>Gets or sets the chart the slice belongs to.</summary>
        public LogBreedingOuputChartType ChartType { get; set; }

        /// <summary>Gets or sets the culling cause or family of the slice (null: none, empty: the other causes cumulated).</summary>
        public Guid? Id { get; set; }

        /// <summary>Gets or sets the leaving reason of the slice (leaving reason chart).</summary>
        public LeavingMode LeavingReason { get; set; }

        /// <summary>Gets or sets the number of outputs of the slice.</summary>
        public int NbElements { get; set; }

        /// <summary>Gets or sets the name shown for the slice.</summary>
        public string ElementName { get; set; }

        /// <summary>Gets or sets the share of the slice, as shown ("12.5 %").</summary>
        public string Rate { get; set; }
    }
}
