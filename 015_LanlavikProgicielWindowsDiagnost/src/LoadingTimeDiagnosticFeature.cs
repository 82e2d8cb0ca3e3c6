/*
 * Toolbar toggle that turns the measuring of form loading times on or off. Its checked state is
 * bound two-way to the application control's loading-time property, so the empty execute handler
 * leaves all the work to the binding.
 */
using Lanlavik.Windows;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    /// <summary>
    /// Définit une fonction de diagnostic de temps de chargement.
    /// </summary>
    internal class LoadingTimeDiagnosticFeature : ToolBarDiagnosticFeatureBase
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="LoadingTimeDiagnosticFeature"/>.
        /// </summary>
        public LoadingTimeDiagnosticFeature()
        {
            this.RibbonGroup = DiagnosticFeatureGroupKind.Visual;
        }

        /// <inheritdoc />
        public override ToolBarControlActionBase CreateToolBarElement()
        {
            var button = new ToolBarToggleButtonAction();
            button.Header = FrameworkResources.Instance.GetString("//DiagnosticFeatureResources.Common.FormLoadingTime");
            button.Command = this.Command;
            // The button passes itself as the command parameter, the same way the developer-mode
            // toggle does.
            button.CommandParameter = button;
            button.IconSize = ToolBarControlIconSize.RibbonLike;

            // The binding is made only when an application control exists; otherwise the toggle is
            // not tied to any setting.
            if (Application.Current.ApplicationControl != null)
            {
                var binding = new Binding();
                binding.Path = new PropertyPath(UIManager.IsComputeFormLoadingTimeProperty);
                binding.Source = Application.Current.ApplicationControl;
                // TwoWay both writes the user's click to the loading-time property and updates the
                // toggle when that property changes.
                binding.Mode = BindingMode.TwoWay;

                BindingOperations.SetBinding(button, ToolBarToggleButtonAction.IsCheckedProperty, binding);
            }

            button.Icon = ApplicationBase.Current.Resources["IconeDernieresSaisies"] as System.Windows.Media.ImageSource;
            button.HelpHeader = FrameworkResources.Instance.GetString("//DiagnosticFeatureResources.Common.FormLoadingTimeHelpHeader");
            return button;
        }

        /// <inheritdoc />
        public override void OnCommandExecuted(object commandParameter)
        {
        }
    }
}
