using System.Windows.Controls;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// The layout of the batch schedule form, which no part holds (its code-behind declares the named fields itself):
    /// only the navigation control that the constructor hands the module's navigation manager.
    /// </summary>
    public partial class InputBatchScheduleForm
    {
        private void InitializeComponent()
        {
            xInputBatchScheduleForm = this;
            xNavigation = new NavigationControl();
            DockPanel layout = new DockPanel();
            DockPanel.SetDock(xNavigation, Dock.Top);
            layout.Children.Add(xNavigation);
            Content = layout;
        }
    }
}
