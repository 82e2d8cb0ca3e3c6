using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
    /// <summary>
    /// The outputs log's chart (xLogBreedingOutputChart); the result form shows it and the module prints it, both with
    /// the module (its ElementsByType) as its data context.
    /// </summary>
    public partial class ChartBreedingOutputControl : UserControl
    {
        public ChartBreedingOutputControl()
        {
            InitializeComponent();
        }
    }
}
