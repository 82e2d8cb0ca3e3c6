namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    using System;
    using System.Collections.Generic;
    using System.Security.Permissions;
    using System.Windows;

    /// <summary>
    /// Gestation flow analysis shown by the result form.
    /// </summary>
    public class UIGestationFlow
    {
        /// <summary>
        /// Gets or sets the GestationFlow.
        /// </summary>
        public GestationFlow GestationFlow { get; set; }

        /// <summary>
        /// Gets or sets the Total.
        /// </summary>
        public GestationFlowDetail Total { get; set; }

        /// <summary>
        /// Gets or sets the Average.
        /// </summary>
        public GestationFlowDetail Average { get; set; }

        /// <summary>
        /// Gets or sets the Target.
        /// </summary>
        public GestationFlowDetail Target { get; set; }

        /// <summary>
        /// Gets or sets the GestationFlowExits.
        /// </summary>
        public List<UIGestationFlowExit> GestationFlowExits { get; set; }

        /// <summary>
        /// Gets or sets the GestationFlowExitGraphs.
        /// </summary>
        public List<UIGestationFlowExitGraph> GestationFlowExitGraphs { get; set; }

        /// <summary>
        /// Gets or sets the BatchExitIds.
        /// </summary>
        public List<BatchExitKind> BatchExitIds { get; set; }

        /// <summary>
        /// Gets or sets the GestationFlowExitGroupGraphs.
        /// </summary>
        public List<UIGestationFlowExitGroupGraph> GestationFlowExitGroupGraphs { get; set; }

        /// <summary>
        /// Gets or sets the GestationFlowExitWeekGraphs.
        /// </summary>
        public List<UIGestationFlowExitWeekGraph> GestationFlowExitWeekGraphs { get; set; }

        /// <summary>
        /// Gets or sets the GestationFlowExitParityGraphs.
        /// </summary>
        public List<GestationFlowExitParityGraph> GestationFlowExitParityGraphs { get; set; }
    }
}
