/*
 * Adds a medium-sized diagnostic toolbar button to the Visual ribbon group; each click runs
 * CommandManagerDiagnostics.Execute, which opens a new non-modal diagnostics window.
 */
#region Using Directives

using System.Windows.Controls;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows;
using System.Windows;
using Lanlavik.Progiciel.Windows.Diagnostics.CommandAudit;

#endregion

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    class CommandManagerDiagnosticFeature : ToolBarButtonDiagnosticFeatureBase
    {
        public CommandManagerDiagnosticFeature()
        {
            RibbonGroup = DiagnosticFeatureGroupKind.Visual;
            ButtonTitle = "//DiagnosticFeatureResources.Common.CommandManager";
            ButtonTooltip = "//DiagnosticFeatureResources.Common.CommandManagerHelpHeader";
            // The icon is looked up by resource key, and the as cast leaves ButtonIcon null if the
            // resource is not an ImageSource.
            ButtonIcon = ApplicationBase.Current.Resources["IconeRemanence"] as System.Windows.Media.ImageSource;
            ButtonIconSize = Lanlavik.Windows.Input.Primitives.ToolBarControlIconSize.Medium;
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            CommandManagerDiagnostics.Execute() ;
        }
    }
}
