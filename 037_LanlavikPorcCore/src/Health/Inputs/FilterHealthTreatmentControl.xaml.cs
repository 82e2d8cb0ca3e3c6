/*
 * Code-behind whose only work is loading the control's XAML markup when constructed.
 */
namespace Lanlavik.Porc.Core.Health.Inputs {

    public partial class FilterHealthTreatmentControl : global::Lanlavik.Windows.UIControl {

        public FilterHealthTreatmentControl() {
            InitializeComponent();
        }
    }
}
