/*
 * Hosts the remarks grid and marks every PreviousDataValueCopying event it raises as handled.
 */
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Interaction logic for InputRemarkValuesControl.xaml
    /// </summary>
    public partial class InputRemarkValuesControl : UIControl
    {
        public InputRemarkValuesControl()
        {
            InitializeComponent();
            this.xRemarksGrid.PreviousDataValueCopying += new System.EventHandler<PreviousDataValueCopyingEventArgs>(xRemarksGrid_PreviousDataValueCopying);
        }

        void xRemarksGrid_PreviousDataValueCopying(object sender, PreviousDataValueCopyingEventArgs e)
        {
            // The handler ignores the event data and treats every copy request the same way.
            e.Handled = true;
        }
    }
}
