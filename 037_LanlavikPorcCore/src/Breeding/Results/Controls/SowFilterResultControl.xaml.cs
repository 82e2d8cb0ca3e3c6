namespace Lanlavik.Porc.Core.Breeding.Results.Controls
{
    /// <summary>
    /// Sow filter of the result forms; its data context is the form's <see cref="SowFilterResultModule"/>.
    /// </summary>
    public partial class SowFilterResultControl
    {
        public SowFilterResultControl()
        {
            this.InitializeComponent();
        }
    }
}
