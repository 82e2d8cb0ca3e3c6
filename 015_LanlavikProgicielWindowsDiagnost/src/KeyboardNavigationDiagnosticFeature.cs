/*
 * Adds a large toolbar button in the Visual group that turns on keyboard navigation analysis.
 */
using Lanlavik.Windows.Diagnostics;
using System.Windows.Media;
using Lanlavik.Windows;
using Lanlavik.Windows.Input.Primitives;

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    class KeyboardNavigationDiagnosticFeature : ToolBarButtonDiagnosticFeatureBase
    {
        /// <summary>
        /// ctor
        /// </summary>
        public KeyboardNavigationDiagnosticFeature()
        {
            RibbonGroup = DiagnosticFeatureGroupKind.Visual;
            // Title and tooltip are given as keys in the same format that the group names pass to
            // GetString.
            ButtonTitle = "//DiagnosticFeatureResources.Common.KeyboardDiagnostic";
            ButtonTooltip = "//DiagnosticFeatureResources.Common.KeyboardDiagnosticHelpHeader";
            // Because of 'as', the icon is null if the resource is not an ImageSource.
            ButtonIcon = ApplicationBase.Current.Resources["IconeRubanDevTabulation"] as ImageSource;
            ButtonIconSize = ToolBarControlIconSize.Large;
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            // The IsActive setter acts only on a change, so a repeated press does nothing further.
            NavigationAudit.KeyboardNavigationHelper.IsActive = true;
        }
    }
}
