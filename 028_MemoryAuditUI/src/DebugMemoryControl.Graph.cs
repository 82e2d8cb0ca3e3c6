using Microsoft.Research.DynamicDataDisplay;

namespace MemoryAudit.UI
{
    public partial class DebugMemoryControl
    {
        /// <summary>
        /// Removes the plotter's line graphs.
        /// </summary>
        private static void ResetGraph(ChartPlotter plotter)
        {
            plotter.Children.Clear();
        }
    }
}
