namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using Lanlavik.Windows;

    /// <summary>
    /// The output (culling) of the sow on the identity tab of the sow sheet (named only by InputSowSheetForm.xaml).
    /// </summary>
    public partial class SowSheetBreedingOutputControl : UIControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SowSheetBreedingOutputControl()
        {
            this.InitializeComponent();
        }
    }
}
