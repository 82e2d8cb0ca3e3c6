/*
 * Shows a single remark. Whenever its DataContext changes to an InputRemarkModule, it sets the
 * visibility override of xRemarkKind from the module's IsShowKind: Inherit when true and Collapsed
 * when false.
 */
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Interaction logic for RemarkControl.xaml
    /// </summary>
    public partial class RemarkControl : UIControl
    {
        public RemarkControl()
        {
            InitializeComponent();

            this.DataContextChanged += new System.Windows.DependencyPropertyChangedEventHandler(RemarkControl_DataContextChanged);
        }

        private void RemarkControl_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            InputRemarkModule context = this.DataContext as InputRemarkModule;
            // A new DataContext that is null or of another type leaves the override from the
            // previous context unchanged.
            if (context != null)
            {
                if (context.IsShowKind)
                    Lanlavik.Windows.Rights.FunctionManager.SetOverrideVisibility(xRemarkKind, Lanlavik.Windows.Rights.FunctionVisibilityStatus.Inherit);
                else Lanlavik.Windows.Rights.FunctionManager.SetOverrideVisibility(xRemarkKind, Lanlavik.Windows.Rights.FunctionVisibilityStatus.Collapsed);
            }
        }
    }
}
