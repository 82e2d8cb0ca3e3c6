/*
 * Adds a toolbar button to the VisualPreview group, with a title, tooltip and large icon taken
 * from the application's resources. Executing the command invokes the static
 * ObjectProviderVisualizerExecute delegate, which by default activates the single
 * ObjectProviderVisualizerWindow instance. Because the delegate is a public static field, other
 * code can replace what the button does.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer;
using System;
using Lanlavik.Windows;
using System.Windows.Media.Animation;
using System.Windows;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows.Input.Primitives;

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    /// <summary>
    /// Ouverture de la fenêtre d'analyse des fournisseurs d'objets.
    /// </summary>
    internal class ObjectProviderVisualizerDiagnosticFeature : ToolBarButtonDiagnosticFeatureBase
    {
        public ObjectProviderVisualizerDiagnosticFeature()
        {
            RibbonGroup = DiagnosticFeatureGroupKind.VisualPreview;

            ButtonTitle = "//DiagnosticFeatureResources.Common.ObjectProviderVisualizer";
            ButtonTooltip = "//DiagnosticFeatureResources.Common.ObjectProviderVisualizerHelpHeader";
            // The icon is null when the resource is absent or is not an ImageSource.
            ButtonIcon = ((Application)ApplicationBase.Current).Resources["IconeArborescenceDossier"] as System.Windows.Media.ImageSource;
            ButtonIconSize = ToolBarControlIconSize.Large;
        }

        /// <summary>
        /// Ouvre la fenêtre d'analyse des fournisseurs d'objets.
        /// </summary>
        /// <param name="commandParameter">
        /// Non utilisé.
        /// </param>
        public override void OnCommandExecuted(object commandParameter)
        {
            // Reads the delegate at call time, so a replacement assigned after construction is
            // used.
            ObjectProviderVisualizerExecute.Invoke();
        }

        #region ExecuteBridge

        /// <summary>
        /// Public and writable, so callers can swap the action.
        /// </summary>
        public static Action ObjectProviderVisualizerExecute =

            () => ObjectProviderVisualizerWindow.Instance.Activate();

        #endregion
    }
}
