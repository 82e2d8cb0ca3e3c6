namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// UI class containing informations about gestation exits Graph.
    /// </summary>
    public class UIGestationFlowExitGraph
    {
        /// <summary>
        /// Gets or sets item's id in the list.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the gestation exit kind's id.
        /// </summary>
        public BatchExitKind BatchExitKindId { get; set; }

        /// <summary>
        /// Gets or sets the label displayed on the charts.
        /// </summary>
        public string GestationExitLabel { get; set; }

        /// <summary>
        /// Gets or sets the ExitRateName.
        /// </summary>
        public string ExitRateName { get; set; }

        /// <summary>
        /// Gets or sets the number of sows who have left the reproduction circuit.
        /// </summary>
        public int ExitNumber { get; set; }
    }
}
