/*
 * Toolbar toggle that switches the application's developer mode. The toggle's checked state is
 * bound two-way to the dev-mode property of the application control, so the command's execute
 * handler has nothing to do.
 */
using Lanlavik.Windows;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    /// <summary>
    /// Définit un aspect de diagnostic permettant la bascule en mode développeur.
    /// </summary>
    internal class DebugModeDiagnosticFeature : ToolBarDiagnosticFeatureBase
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="DebugModeDiagnosticFeature"/>.
        /// </summary>
        public DebugModeDiagnosticFeature()
        {
            this.RibbonGroup = DiagnosticFeatureGroupKind.Visual;
        }

        /// <inheritdoc />
        public override void OnCommandExecuted(object commandParameter)
        {
        }

        /// <inheritdoc />
        public override bool OnCommandCanExecute(object commandParameter)
        {
            // The command is enabled only when an application control exists, the same condition
            // under which the toggle gets its binding.
            return Application.Current.ApplicationControl != null;
        }

        /// <inheritdoc />
        public override ToolBarControlActionBase CreateToolBarElement()
        {
            var button = new ToolBarToggleButtonAction();
            button.Header = FrameworkResources.Instance.GetString("//DiagnosticFeatureResources.Common.DebugModeTool");
            button.Command = this.Command;
            // The toggle passes itself as the command parameter.
            button.CommandParameter = button;

            // Without an application control, no binding is made and the toggle changes nothing
            // beyond its own checked state.
            if (Application.Current.ApplicationControl != null)
            {
                var binding = new Binding();
                binding.Path = new PropertyPath(DevModeHelper.IsDevModeProperty);
                binding.Source = Application.Current.ApplicationControl;
                // TwoWay makes clicking the toggle write the dev-mode value, and it makes the
                // toggle reflect changes made elsewhere.
                binding.Mode = BindingMode.TwoWay;

                BindingOperations.SetBinding(button, ToolBarToggleButtonAction.IsCheckedProperty, binding);
            }

            button.Icon = ApplicationBase.Current.Resources["IconeRubanDevDebugModeVisuel"] as System.Windows.Media.ImageSource;
            button.HelpHeader = FrameworkResources.Instance.GetString("//DiagnosticFeatureResources.Common.DebugModeToolHelpHeader");
            return button;
        }
    }
}
