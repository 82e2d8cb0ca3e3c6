/*
 * Code-behind for a UIControl whose constructor only loads its paired XAML markup, adding no logic
 * of its own.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Porc.Core.Common.Controls;

    /// <summary>
    /// Interaction logic for FilterLogBreedingUltrasonographyControl.xaml
    /// </summary>
    public partial class FilterLogBreedingUltrasonographyControl : UIControl
    {
        #region constructor

        public FilterLogBreedingUltrasonographyControl()
        {
            // Builds the visual tree declared in the XAML; elements named there are not usable
            // until this call has run.
            this.InitializeComponent();
        }
        #endregion
    }
}
