/*
 * Registers a small ribbon button in the service-preview group whose command opens a window for
 * the application directory cartography.
 */
using System.Windows.Media;
using Lanlavik.Progiciel.Configuration;

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    class ApplicationDirectoryCartographyDiagnosticFeature : Lanlavik.Windows.Diagnostics.ToolBarButtonDiagnosticFeatureBase
    {
        public ApplicationDirectoryCartographyDiagnosticFeature()
        {
            RibbonGroup = DiagnosticFeatureGroupKind.ServicePreview;
            ButtonTitle = "//DiagnosticFeatureResources.Common.ApplicationDirectoryCartographyHeader";
            ButtonTooltip = "//DiagnosticFeatureResources.Common.ApplicationDirectoryCartographyHelpHeader";
            // The icon is looked up by key in the current application's resources; the "as" cast
            // leaves it null if the entry is not an ImageSource.
            ButtonIcon = ((System.Windows.Application)Lanlavik.Windows.ApplicationBase.Current).Resources["IconeRubanDevApplicationDirectory"] as ImageSource;
            ButtonIconSize = Lanlavik.Windows.Input.Primitives.ToolBarControlIconSize.Small;
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            // Each execution creates a new form instance instead of reusing an open one.
            ApplicationDirectoryCartographyForm form = new ApplicationDirectoryCartographyForm();
            form.Show();
        }
    }
}
