namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters
{
    /// <summary>
    /// The delivery input's filter panel; the input form gives it the filter module as its data context.
    /// </summary>
    public partial class FilterDeliveryControl : Lanlavik.Windows.UIControl
    {
        public FilterDeliveryControl()
        {
            InitializeComponent();
        }
    }
}
