/*
 * Adds a medium-sized diagnostic toolbar button to the Visual ribbon group; its click only calls
 * CpuStopWatchLauncher.Execute and keeps no state of its own.
 */
#region Using Directives

using System.Windows.Controls;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows;
using System.Windows;
using Lanlavik.Progiciel.Windows.Diagnostics.CpuStopWatchAudit;

#endregion

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    class CpuStopWatchLauncherFeature : ToolBarButtonDiagnosticFeatureBase
    {
        public CpuStopWatchLauncherFeature()
        {
            RibbonGroup = DiagnosticFeatureGroupKind.Visual;
            ButtonTitle = "//DiagnosticFeatureResources.Common.CpuStopWatchLauncherHeader";
            ButtonTooltip = "//DiagnosticFeatureResources.Common.CpuStopWatchLauncherHelpHeader";
            // The as cast leaves ButtonIcon null if the resource is not an ImageSource.
            ButtonIcon = ApplicationBase.Current.Resources["IconeRubanDevTempsCPU"] as System.Windows.Media.ImageSource;
            ButtonIconSize = Lanlavik.Windows.Input.Primitives.ToolBarControlIconSize.Medium;
        }

        /// <summary>
        /// The command parameter is ignored, so every click makes the same static call.
        /// </summary>
        public override void OnCommandExecuted(object commandParameter)
        {
            CpuStopWatchLauncher.Execute();
        }
    }
}
