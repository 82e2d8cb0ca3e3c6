namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// The tattooing log's filter panel; the result form gives it the filter module as its data context.
    /// </summary>
    public partial class FilterLogTattooingControl : Lanlavik.Windows.UIControl
    {
        public FilterLogTattooingControl()
        {
            InitializeComponent();
        }
    }
}
