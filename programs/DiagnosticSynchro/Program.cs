using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using WPFCustomControls;

namespace DiagnosticSynchro
{
    /// <summary>
    /// Start of the synchro diagnostic: reads DiagnosticSynchroConfig.xml from the working directory into the view
    /// model and shows its commands, its three check lists (general, local, server) and the ping's result (unset until
    /// it runs) in one window.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var application = new Application();
            var viewModel = new MainWindowViewModel();
            viewModel.Load();

            var panel = new StackPanel();
            AddCheckList(panel, viewModel.RunTestsGeneral, "General", viewModel.CheckControlViewModelsGeneral);
            AddCheckList(panel, viewModel.RunTestsLocal, "Local", viewModel.CheckControlViewModelsLocal);
            if (viewModel.IsFAHEnabled)
                AddCheckList(panel, viewModel.RunTestsFAH, "FAH", viewModel.CheckControlViewModelsFAH);
            panel.Children.Add(new Button { Content = "Ping " + viewModel.IPAddress, Command = viewModel.PingTest });
            var pinged = new CheckBox { IsEnabled = false, IsThreeState = true };
            pinged.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsPinged") { Mode = BindingMode.OneWay });
            panel.Children.Add(pinged);
            panel.Children.Add(new Button { Content = "Zip", Command = viewModel.ZipFilesComm });

            application.Run(new Window { Title = viewModel.MainTitle, DataContext = viewModel, Content = new ScrollViewer { Content = panel } });
        }

        private static void AddCheckList(Panel panel, ICommand run, string title, System.Collections.ObjectModel.ObservableCollection<CheckControlViewModel> checks)
        {
            panel.Children.Add(new Button { Content = title, Command = run });
            panel.Children.Add(new ListCheckControlsUserControl { ListeCheckControlViewModels = checks });
        }
    }
}
