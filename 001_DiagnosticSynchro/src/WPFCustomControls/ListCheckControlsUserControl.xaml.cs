/*
 * Code-behind for a WPF control that lists check view models. The collection comes in through a
 * dependency property so a parent can bind it. The constructor makes the control's content its own
 * data context.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace WPFCustomControls
{
    public partial class ListCheckControlsUserControl : UserControl
    {

        #region -> Dependency properties

        public static readonly DependencyProperty ListeCheckControlViewModelsProperty =
            DependencyProperty.Register("ListeCheckControlViewModels", typeof(ObservableCollection<DiagnosticSynchro.CheckControlViewModel>), typeof(ListCheckControlsUserControl));

        public ObservableCollection<DiagnosticSynchro.CheckControlViewModel> ListeCheckControlViewModels
        {
            get { return (ObservableCollection<DiagnosticSynchro.CheckControlViewModel>)GetValue(ListeCheckControlViewModelsProperty); }
            set { SetValue(ListeCheckControlViewModelsProperty, value); }
        }

        #endregion
        
        public ListCheckControlsUserControl()
        {
            // Required to initialize variables
            InitializeComponent();

            // Set the DataContext of the LayoutRoot grid to itself.
            ((FrameworkElement)Content).DataContext = this;
        }
    }
}
