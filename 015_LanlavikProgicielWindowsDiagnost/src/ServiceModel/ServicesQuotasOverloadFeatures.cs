/*
 * Builds a toolbar drop-down of service quota modes. Three items switch to a fixed mode held by a
 * ServiceQuotasModifierBase instance, and a fourth directs the user to the audit window to enter
 * custom values. Each item is enabled only while ServiceQuotasModifierBase.CurrentMode differs
 * from its own mode. Fixed-mode items ask for confirmation before calling ChangeServiceQuotasMode.
 */
using Lanlavik.ServiceModel.Extensibility;
using Lanlavik.Windows;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Diagnostics;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Lanlavik.Progiciel.Windows.Diagnostics.ServiceAudit;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ServiceModel
{
    public class ServicesQuotasOverloadFeatures : ToolBarDropDownButtonDiagnosticFeatureBase
    {
        public ServicesQuotasOverloadFeatures()
        {
            RibbonGroup = DiagnosticFeatureGroupKind.Service;
            ButtonTitle = "//DiagnosticFeatureResources.Common.ServicesQuotasOverloadHeader";
            ButtonTooltip = "//DiagnosticFeatureResources.Common.ServicesQuotasOverloadHelpHeader";
            ButtonIcon = ApplicationBase.Current.Resources["IconeRemanence"] as ImageSource;
            ButtonIconSize = ToolBarControlIconSize.Small;
            // Each fixed item gets the modifier instance returned for its mode. Its title is the
            // label given here, while its tooltip comes from that instance's Description.
            Register(new ServicesQuotasOverloadFeature(ServiceQuotasModifierBase.GetOverloadingInstanceForServiceQuotasMode(ServiceQuotasMode.Normal), "Valeur normale (aucune surcharge)"));
            Register(new ServicesQuotasOverloadFeature(ServiceQuotasModifierBase.GetOverloadingInstanceForServiceQuotasMode(ServiceQuotasMode.Dev), "Valeur restrictives (recommandé en développement)"));
            Register(new ServicesQuotasOverloadFeature(ServiceQuotasModifierBase.GetOverloadingInstanceForServiceQuotasMode(ServiceQuotasMode.Maximum), "Valeur maximale (utile pour un débugage pas à pas côté service"));
            Register(new ServicesQuotasOverloadFeatureForCustomMode());
        }
    }

    internal class ServicesQuotasOverloadFeature : ToolBarMenuItemDiagnosticFeatureBase
    {
        public ServicesQuotasOverloadFeature(ServiceQuotasModifierBase overloadInstance, String buttonTitle)
        { 
            _overloadInstance = overloadInstance;
            RibbonGroup = DiagnosticFeatureGroupKind.Service;
            ButtonIconSize = ToolBarControlIconSize.Default;
            ButtonTitle = buttonTitle;
            // The tooltip text comes from the modifier, so it matches the description shown again
            // in the confirmation dialog.
            ButtonTooltip = _overloadInstance.Description;
        }

        public override void OnCommandExecuted(object commandParameter)
        {
            // When an instance is present, the change runs only if ConfirmChangeServiceQuotasMode
            // returns true; Cancel leaves the current mode as it is.
            if (_overloadInstance == null || ConfirmChangeServiceQuotasMode(_overloadInstance))
            {
                ServiceQuotasModifierBase.ChangeServiceQuotasMode(_overloadInstance);
            }
        }

        internal static Boolean ConfirmChangeServiceQuotasMode(ServiceQuotasModifierBase candidate)
        {
            // The message is the question with the mode name, a blank line, then the modifier's
            // Description. Only an OK answer returns true.
            var msg = String.Format(CultureInfo.InstalledUICulture, "Souhaitez-vous appliquer ce mode '{0}' ? ", candidate.AssociatedMode);
            msg += Environment.NewLine;
            msg += Environment.NewLine;
            msg += candidate.Description;
            return DialogBox.ShowMessage(msg, MessageBoxButton.OKCancel) == MessageBoxResult.OK;
        }

        public override Boolean OnCommandCanExecute(Object commandParameter)
        {
            // Disables the item for the mode already in force, so the active mode cannot be
            // applied again.
            return ServiceQuotasModifierBase.CurrentMode != _overloadInstance.AssociatedMode;
        }

        readonly ServiceQuotasModifierBase _overloadInstance;
    }

    public class ServicesQuotasOverloadFeatureForCustomMode : ToolBarMenuItemDiagnosticFeatureBase
    {
        readonly ServiceQuotasMode _targetMode = ServiceQuotasMode.Custom;

        public ServicesQuotasOverloadFeatureForCustomMode()
        {
            RibbonGroup = DiagnosticFeatureGroupKind.Service;
            ButtonIconSize = ToolBarControlIconSize.Default;
            ButtonTitle = "Valeur personnalisée";
            ButtonTooltip = "Ce mode permet de définir des valeurs personalisées pour les timeouts et quotas WCF.";
        }

        /// <summary>
        /// Does not change the mode itself. It shows where to enter custom values and brings the
        /// AuditFormWindow instance forward.
        /// </summary>
        public override void OnCommandExecuted(Object commandParameter)
        {
            DialogBox.ShowInformation("Veuillez utiliser la fenêtre d'audit des services pour saisir une valeur personalisée (voir l'encadré \"Timeout des services\").");
            AuditFormWindow.Instance.Activate();
        }

        /// <summary>
        /// Enabled only while Custom is not the current mode.
        /// </summary>
        public override Boolean OnCommandCanExecute(Object commandParameter)
        {
            return ServiceQuotasModifierBase.CurrentMode != _targetMode;
        }
    }
}
