/*
 * Ribbon diagnostic features that set their button's group, title, tooltip and icon in the
 * constructor and act in OnCommandExecuted. The scaling pair shares static state in
 * ResetScalingTestFeature: a target-resolution button saves the main window's geometry and
 * ScalingHelper's two scale factors once, then rescales, and the reset button puts them back and
 * rearms the save. The resource features flip static display flags on ResourceStringExtension and
 * then force every such markup extension to re-evaluate. The last two buttons bring an audit or
 * ribbon window forward.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Scaling;

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    #region Test de l'utilisation d'une resolution cible

    /// <summary>
    /// Classe permettant de lancer le framework dans une resolution cible
    /// </summary>
    internal class TargetScalingTestFeature : ToolBarMenuItemDiagnosticFeatureBase
    {
        private readonly double _targetWidth;

        private readonly double _targetHeight;

        public TargetScalingTestFeature(double targetWidth, double targetHeight)
        {
            RibbonGroup = DiagnosticFeatureGroupKind.Visual;

            // The as cast leaves the icon null when the resource key is missing or holds something
            // other than an ImageSource.
            ButtonIcon = ApplicationBase.Current.Resources["IconeEchelleEcran"] as ImageSource;
            ButtonIconSize = ToolBarControlIconSize.Bigger;
            // For a target of 1920 and 1080 the title reads "1920 x 1080".
            ButtonTitle = string.Format("{0} x {1}", targetWidth, targetHeight);

            // SystemParameters reports device-independent units, so on a display scaled to 150
            // percent a 1920 by 1080 screen reads 1280 by 720, and only a target with those exact
            // numbers gets the suffix.
            if (SystemParameters.PrimaryScreenWidth == targetWidth && SystemParameters.PrimaryScreenHeight == targetHeight)
            {
                ButtonTitle += " (écran actuel)";
            }

            this._targetWidth = targetWidth;
            this._targetHeight = targetHeight;
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            // Saving first keeps the state from before the first scaling: after clicking 1920 x
            // 1080 and then 1280 x 1024, the second save does nothing and reset returns to the
            // unscaled window.
            ResetScalingTestFeature.SaveOriginalWindowState();
            ScalingHelper.ScaleMainWindowToTargetResolution(_targetWidth, _targetHeight);
        }
    }

    /// <summary>
    /// Classe pour réinitialiser l'effet des test de resolution cible
    /// </summary>
    internal class ResetScalingTestFeature : ToolBarMenuItemDiagnosticFeatureBase
    {
        /// <summary>
        /// True while nothing is saved; SaveOriginalWindowState clears it and a successful restore
        /// sets it again, so saves and restores alternate.
        /// </summary>
        private static bool _needToSaveOriginalWindowState = true;
        private static WindowState _originalWindowState;
        private static ResizeMode _originalWindowResizeMode;
        private static double _originalWindowHeight;
        private static double _originalWindowWidth;
        private static double _originalWindowTop;
        private static double _originalWindowLeft;
        private static double _originalScaleFactor;
        private static double _originalStartupScaleFactor;

        public ResetScalingTestFeature()
        {
            RibbonGroup = DiagnosticFeatureGroupKind.Visual;
            ButtonIcon = ApplicationBase.Current.Resources["IconeReset"] as ImageSource;
            ButtonIconSize = ToolBarControlIconSize.Bigger;
            ButtonTitle = "//DiagnosticFeatureResources.Common.TargetResolutionResetHeader";
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            RestoreOriginalWindowState();
        }

        /// <summary>
        /// Without a prior save there is nothing to restore and the call does nothing; with no main
        /// window the saved values are kept for a later try.
        /// </summary>
        private static void RestoreOriginalWindowState()
        {
            if (!_needToSaveOriginalWindowState)
            {
                Window mainWindow = Application.Current.MainWindow;

                if (mainWindow != null)
                {
                    mainWindow.WindowState = _originalWindowState;
                    mainWindow.ResizeMode = _originalWindowResizeMode;
                    mainWindow.Height = _originalWindowHeight;
                    mainWindow.Width = _originalWindowWidth;
                    mainWindow.Top = _originalWindowTop;
                    mainWindow.Left = _originalWindowLeft;
                    // The saved scale factors are written back before ScaleAllWindows so the
                    // rescale works from them.
                    ScalingHelper._scaleFactor = _originalScaleFactor;
                    ScalingHelper._startupScaleFactor = _originalStartupScaleFactor;
                    ScalingHelper.ScaleAllWindows();
                    // Rearms saving so the next target click captures the window as it now is.
                    _needToSaveOriginalWindowState = true;
                }
            }
        }

        internal static void SaveOriginalWindowState()
        {
            // If MainWindow is null nothing is recorded and the flag stays set, so the next call
            // tries again.
            if (_needToSaveOriginalWindowState)
            {
                Window mainWindow = Application.Current.MainWindow;

                if (mainWindow != null)
                {
                    _originalWindowState = mainWindow.WindowState;
                    _originalWindowResizeMode = mainWindow.ResizeMode;
                    _originalWindowHeight = mainWindow.Height;
                    _originalWindowWidth = mainWindow.Width;
                    _originalWindowTop = mainWindow.Top;
                    _originalWindowLeft = mainWindow.Left;
                    _originalScaleFactor = ScalingHelper._scaleFactor;
                    _originalStartupScaleFactor = ScalingHelper._startupScaleFactor;
                    _needToSaveOriginalWindowState = false;
                }
            }
        }
    }

    #endregion

    #region Visualisation des ressources traduites

    /// <summary>
    /// Classe permettant d'afficher seulement les id de toutes les ressources traduites
    /// </summary>
    internal class ResourceIdAndPathVisualizerDiagnosticFeature : ToolBarMenuItemDiagnosticFeatureBase
    {
        public ResourceIdAndPathVisualizerDiagnosticFeature()
        {
            ButtonTitle = "//DiagnosticFeatureResources.Common.ResourceIdAndPathVisualizer";
            ButtonTooltip = "//DiagnosticFeatureResources.Common.ResourceIdAndPathVisualizerHelpHeader";
            ButtonIcon = ApplicationBase.Current.Resources["IconeRubanDevTraduction"] as ImageSource;
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            ResourceIdVisualizerExecute();
        }

        /// <summary>
        /// A public static mutable field; the button invokes whatever delegate it holds at click
        /// time, so assigning another Action changes what the button does.
        /// </summary>
        public static System.Action ResourceIdVisualizerExecute = ()=>
        {		
			// Only this flag is set; ShowOnlyResourceIds keeps its current value, and only
			// ResetResourcesSizeDiagnosticFeature clears both.
			ResourceStringExtension.ShowOnlyLastPathOfResourceIds = true;

            //Provoque la reevaluation de toutes les expressions CustomResourceString
            Lanlavik.Windows.Markup.ExtendedMarkupExtension<ResourceStringExtension>.Update();
		};
    }

    /// <summary>
    /// Classe permettant d'afficher seulement les id de toutes les ressources traduites
    /// </summary>
    internal class ResourceIdVisualizerDiagnosticFeature : ToolBarMenuItemDiagnosticFeatureBase
    {
        public ResourceIdVisualizerDiagnosticFeature()
        {
            ButtonTitle = "//DiagnosticFeatureResources.Common.ResourceIdVisualizer";
            ButtonTooltip = "//DiagnosticFeatureResources.Common.ResourceIdVisualizerHelpHeader";
            ButtonIcon = ApplicationBase.Current.Resources["IconeRubanDevTraduction"] as ImageSource;
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            ResourceIdVisualizerExecute();
        }

        public static System.Action ResourceIdVisualizerExecute = () =>
        {
            // Same pattern as the path visualizer but with the other flag, so both can be on at
            // once.
            ResourceStringExtension.ShowOnlyResourceIds = true;

            //Provoque la reevaluation de toutes les expressions CustomResourceString
            Lanlavik.Windows.Markup.ExtendedMarkupExtension<ResourceStringExtension>.Update();
        };
    }

    /// <summary>
    /// Classe permettant de mettre à jour l'affichage des ressources par défaut, c'est à dire aucun affichage particulier
    /// </summary>
    public class ResetResourcesSizeDiagnosticFeature : ToolBarMenuItemDiagnosticFeatureBase
    {
        public ResetResourcesSizeDiagnosticFeature()
        {
            ButtonTitle = "Réinitialisation des ressources";
            ButtonIcon = ApplicationBase.Current.Resources["IconeReset"] as ImageSource;
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            // Turns off all three display flags; ResourceSizePercentFactor keeps the value last
            // set by a size feature and matters again only once preview is back on.
            ResourceStringExtension.PreviewResourceSize = false;
            ResourceStringExtension.ShowOnlyLastPathOfResourceIds = false;
            ResourceStringExtension.ShowOnlyResourceIds = false;

            Lanlavik.Windows.Markup.ExtendedMarkupExtension<ResourceStringExtension>.Update();
        }
    }

    /// <summary>
    /// Classe permettant de mettre à jour l'affichage des ressources en mode ressizemove
    /// </summary>
    public class ResourceSizeDiagnosticFeature : ToolBarMenuItemDiagnosticFeatureBase
    {
        /// <summary>
        /// Growth percentage used by the parameterless constructor.
        /// </summary>
        public const int DefaultPercentFactor = 30;
        private readonly int _sizeGrowthFactor;
        private readonly bool _allResources;

        public ResourceSizeDiagnosticFeature()
            : this(DefaultPercentFactor)
        {
        }

        public ResourceSizeDiagnosticFeature(int sizeGrowthFactor)
            : this(sizeGrowthFactor, false)
        {
        }

        public ResourceSizeDiagnosticFeature(int sizeGrowthFactor, bool allResources)
        {
            this._sizeGrowthFactor = sizeGrowthFactor;
            this._allResources = allResources;
            // The factor is passed as a format argument, so each instance's title shows its own
            // percentage.
            ButtonTitle = Lanlavik.FrameworkResources.Instance.GetString("//DiagnosticFeatureResources.Common.ResourceSizeHeader", sizeGrowthFactor);

            ButtonIcon = ApplicationBase.Current.Resources["IconeRubanDevTraduction"] as ImageSource;
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            // The factor and the preview flag are both written before Update, so the re-evaluated
            // strings see both values.
            ResourceStringExtension.ResourceSizePercentFactor = _sizeGrowthFactor;
            ResourceStringExtension.PreviewResourceSize = true;

            Lanlavik.Windows.Markup.ExtendedMarkupExtension<ResourceStringExtension>.Update();
        }
    }

    /// <summary>
    /// Classe permettant de visualiser la taille des ressources
    /// </summary>
    public class ResourceSizeMenuDiagnosticFeature : ToolBarDropDownButtonDiagnosticFeatureBase
    {
        /// <summary>
        /// Only a drop-down container with a title, group and icon; it defines no command of its
        /// own.
        /// </summary>
        public ResourceSizeMenuDiagnosticFeature()
        {
            ButtonTitle = Lanlavik.FrameworkResources.Instance.GetString("//DiagnosticFeatureResources.Common.ResourceSizeMenuHeader");
            RibbonGroup = DiagnosticFeatureGroupKind.Visual;
            ButtonIcon = ApplicationBase.Current.Resources["IconeRubanDevTraduction"] as ImageSource;
        }
    }

    #endregion

    #region Visualisation des tips sur le fenêtre flottante

    /// <summary>
    /// Classe permettant d'afficher la ribbon dans un fenetre flottante
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class RibbonOnTopDiagnosticFeature : ToolBarButtonDiagnosticFeatureBase
    {
        public RibbonOnTopDiagnosticFeature()
        {
            RibbonGroup = DiagnosticFeatureGroupKind.Common;
            ButtonTitle = "//DiagnosticFeatureResources.Common.RibbonOnTop";
            ButtonTooltip = "//DiagnosticFeatureResources.Common.RibbonOnTopHelpHeader";
            ButtonIcon = ApplicationBase.Current.Resources["IconeRubanDevFlottant"] as ImageSource;
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            RibbonOnTopWindow.Instance.Activate();
        }
    }
    #endregion

    internal class ServiceAuditDiagnosticFeature : ToolBarButtonDiagnosticFeatureBase
    {
        public ServiceAuditDiagnosticFeature()
        {
            RibbonGroup = DiagnosticFeatureGroupKind.Service;
            ButtonTitle = "//DiagnosticFeatureResources.Common.ServiceAuditHeader";
            ButtonTooltip = "//DiagnosticFeatureResources.Common.ServiceAuditHelpHeader";
            ButtonIcon = ApplicationBase.Current.Resources["IconeRubanDevTracesServices"] as ImageSource;
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            // Reading Instance creates and shows the audit window on first use or after it was
            // closed; Activate then brings it to the front.
            ServiceAudit.AuditFormWindow.Instance.Activate();
        }
    }
}
