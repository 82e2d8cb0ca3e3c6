namespace Lanlavik.Porc.Core.Breeding.Filters
{
    using Lanlavik.Windows;

    /// <summary>
    /// Period filter of the breeding input forms (dates from/to of <see cref="FilterPeriodView"/>); its
    /// DataContext is the form's filter module.
    /// </summary>
    public partial class FilterPeriodControl : UIControl
    {
        public FilterPeriodControl()
        {
            this.InitializeComponent();
        }
    }
}
