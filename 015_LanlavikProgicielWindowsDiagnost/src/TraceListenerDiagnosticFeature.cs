/*
 * Toolbar button in the Visual ribbon group that opens the trace listener dialog by activating its
 * shared Instance. The button handler goes through the public, reassignable TraceListenerExecute
 * delegate, so assigning a new delegate changes what both the button and other callers do.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using Lanlavik.Windows;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows.Input.Primitives;

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    /// <summary>
    /// Classe de diagnostique de la fonction visuelle de la trace
    /// </summary>
    internal class TraceListenerDiagnosticFeature : ToolBarButtonDiagnosticFeatureBase
    {
        /// <summary>
        /// Fonction d'appel de lancement de la trace
        /// </summary>
        public static Action TraceListenerExecute = () =>
        {
            TraceListener.TraceListenerDialog.Instance.Activate();
        };


        public TraceListenerDiagnosticFeature()
        {
            this.RibbonGroup = DiagnosticFeatureGroupKind.Visual;
            this.ButtonTitle = "//DiagnosticFeatureResources.Common.TraceListener";
            this.ButtonTooltip = "//DiagnosticFeatureResources.Common.TraceListenerHelpHeader";
            this.ButtonIcon = ApplicationBase.Current.Resources["IconeRubanDevTracesVisuelles"] as ImageSource;
            this.ButtonIconSize = ToolBarControlIconSize.LargeIcon;
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            // The command parameter is ignored.
            TraceListenerDiagnosticFeature.TraceListenerExecute();
        }
    }
}
