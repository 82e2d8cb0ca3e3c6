namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions
{
    /// <summary>
    /// Filter panel of the breeder deletion form; its data context is the form's <see cref="FilterUtilBreederDeletionModule"/>.
    /// </summary>
    public partial class FilterUtilBreederDeletionControl
    {
        public FilterUtilBreederDeletionControl()
        {
            this.InitializeComponent();
        }
    }
}
