using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
    /// <summary>
    /// The filter panel of the outputs log (its data context is the log's filter module); the form names only it.
    /// </summary>
    public partial class FilterLogBreedingOutputControl : UIControl
    {
        public FilterLogBreedingOutputControl()
        {
            InitializeComponent();
        }
    }
}
