namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using Lanlavik.Windows;

    /// <summary>
    /// The transfer of the sow to another production unit on the identity tab of the sow sheet (named only by
    /// InputSowSheetForm.xaml).
    /// </summary>
    public partial class SowSheetBreedingTransferOutputControl : UIControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SowSheetBreedingTransferOutputControl()
        {
            this.InitializeComponent();
        }
    }
}
