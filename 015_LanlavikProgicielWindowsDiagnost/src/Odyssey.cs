/*
 * Sets up the diagnostics toolbar of the WPF application and offers a command-line path for the
 * bulk form-opening test. GoBabyGo merges a diagnostics resource dictionary, registers the
 * assembly with the framework resource store, registers ribbon groups and then diagnostic features
 * with ToolBarDiagnosticFeatureManager, and finally asks the manager for a tab that it adds to the
 * main toolbar when an application control exists. It also wires named commands and a trace
 * listener into DebugInjector. ExecuteInCommandLine reads its settings from configuration and runs
 * UIFormProxyOpenerModule with no toolbar. UIFormProxyOpenerDiagnosticFeature runs the same module
 * from the toolbar once the user confirms a parameters dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Resources;
using Lanlavik.Windows;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows.Input;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.Windows.Diagnostics.UIFormProxyOpener;

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    /// <summary>
    /// Initialisation spécifique au diagnostic technique.
    /// </summary>
    public static class DiagnosticsInitializer
    {
        /// <summary>
        /// Go Baby Go
        /// </summary>
        public static void GoBabyGo()
        {
            // The dictionary is merged into Application.Current's resources before any feature
            // object is created below. RelativeOrAbsolute lets the Uri constructor accept the
            // component path even though it carries no scheme.
            Application.Current.Resources.MergedDictionaries.Add(
                new ResourceDictionary
                {
                    Source = new Uri(
                        "IP.Windows.Diagnostics;component/Resources_Diagnostics.xaml",
                        UriKind.RelativeOrAbsolute)
                });

            // Enregistre les ressources actuellement loaded
            // Hors du constructeur statique, car dans le constructeur, les types de ressources
            // dll ne sont pas accessibles, car l'initialisation statique n'est pas terminée.
            FrameworkResources.Instance.RegisterAssembly("IP.Windows.Diagnostics.dll", "Lanlavik.Progiciel.Windows.Diagnostics");

            #region Ajouts de groupes
            // All five groups are registered before any feature. Features name the group they
            // belong to; the opener feature, for instance, sets RibbonGroup to Visual in its
            // constructor.
            ToolBarDiagnosticFeatureManager.RegisterGroup(DiagnosticFeatureGroupKind.Visual);
            ToolBarDiagnosticFeatureManager.RegisterGroup(DiagnosticFeatureGroupKind.VisualPreview);
            ToolBarDiagnosticFeatureManager.RegisterGroup(DiagnosticFeatureGroupKind.Service);
            ToolBarDiagnosticFeatureManager.RegisterGroup(DiagnosticFeatureGroupKind.ServicePreview);
            ToolBarDiagnosticFeatureManager.RegisterGroup(DiagnosticFeatureGroupKind.Common);
            #endregion

            #region Descriptions des différentes options
            ToolBarDiagnosticFeatureManager.Register(new SnoopDiagnosticFeature());
            ToolBarDiagnosticFeatureManager.Register(new DebugModeDiagnosticFeature());
            ToolBarDiagnosticFeatureManager.Register(new ServiceAuditDiagnosticFeature());

            #region Surcharge des quotas
            ToolBarDiagnosticFeatureManager.Register(new ServiceModel.ServicesQuotasOverloadFeatures());
            // This static call runs right after the quota overload feature is registered. It runs
            // unconditionally each time GoBabyGo runs, whether or not that feature's button is
            // ever used.
            Lanlavik.ServiceModel.Extensibility.ServiceQuotasModifierBase.ApplyDefaultQuotasModeForDevelopment();
            #endregion

            ToolBarDiagnosticFeatureManager.Register(new BindingErrorDiagnosticFeature());
            ToolBarDiagnosticFeatureManager.Register(new KeyboardNavigationDiagnosticFeature());
            ToolBarDiagnosticFeatureManager.Register(new ObjectProviderVisualizerDiagnosticFeature());
            ToolBarDiagnosticFeatureManager.Register(new TraceListenerDiagnosticFeature());
            #region Simulations d'écrans de dimension donnée

            #region Rubans masqués par défaut

            ToolBarDiagnosticFeatureManager.Register(new RibbonOnTopDiagnosticFeature());

            #endregion

            ToolBarDiagnosticFeatureManager.Register(new ApplicationDirectoryCartographyDiagnosticFeature());
            ToolBarDiagnosticFeatureManager.Register(new CommandManagerDiagnosticFeature());
            ToolBarDiagnosticFeatureManager.Register(new LoadingTimeDiagnosticFeature());
            ToolBarDiagnosticFeatureManager.Register(new CpuStopWatchLauncherFeature());

            #region Fonctionnalité testeur en masse

            UIFormProxyOpenerDiagnosticFeature dfUIFormProxyOpener = new UIFormProxyOpenerDiagnosticFeature();
            ToolBarDiagnosticFeatureManager.Register(dfUIFormProxyOpener);

            #endregion

            // The scaling entry is a container that receives its own sub-features. Here it gets a
            // single target size of 1440 by 900, whose title is a literal string and not a
            // resource key. Only after that is the container registered with the manager.
            TargetScalingTestFeatures sizes = new TargetScalingTestFeatures();
            sizes.Register(new TargetScalingTestFeature(1440, 900) { ButtonTitle = "1440 x 900 (écran cible)" });
            ToolBarDiagnosticFeatureManager.Register(sizes);
            
            #endregion

            #region Tailles des ressources

            // The menu is held through its base type. Its five child features are attached through
            // the menu's own Register, not the manager's, and only then is the finished menu
            // registered as one feature.
            ToolBarDropDownButtonDiagnosticFeatureBase resourceSizeMenuFeature = new ResourceSizeMenuDiagnosticFeature();
            resourceSizeMenuFeature.Register(new ResetResourcesSizeDiagnosticFeature());
            resourceSizeMenuFeature.Register(new ResourceSizeDiagnosticFeature(30));
            resourceSizeMenuFeature.Register(new ResourceSizeDiagnosticFeature(50));
            resourceSizeMenuFeature.Register(new ResourceIdAndPathVisualizerDiagnosticFeature());
            resourceSizeMenuFeature.Register(new ResourceIdVisualizerDiagnosticFeature());
            ToolBarDiagnosticFeatureManager.Register(resourceSizeMenuFeature);

            #endregion

            ToolBarDiagnosticFeatureManager.Register(new MemoryAudit.MemoryAuditDiagnosticFeature());
            ToolBarDiagnosticFeatureManager.Register(new SwitchThemeModeDiagnosticFeature());
            ToolBarDiagnosticFeatureManager.Register(new BenderIdentifier.BenderIdentifierFeatures());

            #endregion

            // This call comes only after every group and feature above has been registered. The
            // tab title is looked up with a "//" key, the same form the opener feature uses for
            // its button title and tooltip.
            ToolBarTabAction outilDiagnostic = ToolBarDiagnosticFeatureManager.GetToolBarTabAction(FrameworkResources.Instance.GetString("//DiagnosticFeatureResources.Common.FeatureTabTitle"));

            // Without an application control the tab is still built but attached nowhere, so no
            // diagnostics tab is shown in the toolbar.
            if (Lanlavik.Progiciel.Windows.Application.Current.ApplicationControl != null)
            {
                // The toolbar control is looked up by element name inside the application control,
                // and the diagnostics tab is appended to the tabs of its Action.
                var toolbarActionControl = Lanlavik.Progiciel.Windows.Application.Current.ApplicationControl.FindName("ToolBarActionControl") as Lanlavik.Windows.Controls.ToolBarActionControl;
                toolbarActionControl.Action.Tabs.Add(outilDiagnostic);
            }

            // Affichage de la fenêtre de l'audit de service si activé dans le fichier de configuration
            if (Parameters.Default.ServiceAudit.OpenWindowAtStartup.Value)
            {
                // The audit window is a singleton and is activated at startup only when the
                // configuration flag is true. Otherwise it is left untouched here.
                ServiceAudit.AuditFormWindow.Instance.Activate();
            }

            // Initialisation des commandes du DebugInjector
            DebugInjector.CommandExecuteRepository.Add("TraceListenerCommand", TraceListenerDiagnosticFeature.TraceListenerExecute);
            // Command names are mapped to the static execute handlers of three features, so
            // DebugInjector can run those features by name without going through the toolbar
            // buttons.
            DebugInjector.CommandExecuteRepository.Add("ObjectProviderVisualizerCommand", ObjectProviderVisualizerDiagnosticFeature.ObjectProviderVisualizerExecute);
            DebugInjector.CommandExecuteRepository.Add("SnoopCommand", SnoopDiagnosticFeature.SnoopExecute);
            
            // The trace listener singleton is assigned last, after the three command handlers have
            // been added.
            DebugInjector.TraceListener = TraceListener.QTTraceListener.Instance;
        }

        /// <summary>
        /// Runs the bulk form opener from command-line settings with no dialog. Nothing happens
        /// unless the action type names UIFormProxy and the diagnostics configuration also enables
        /// the opener.
        /// </summary>
        public static void ExecuteInCommandLine()
        {
            CommandLineActionType action;
            // The action type is parsed ignoring case, so "uiformproxy" matches as well. A value
            // that names no member makes TryParse return false, and the method then does nothing.
            if (Enum.TryParse(
                CommandLineParameters.Default.Action.Type,
                true,
                out action) && action == CommandLineActionType.UIFormProxy)
            {
                #region Fonctionnalité testeur en masse

                UIFormProxyOpenerParams uiFormProxyOpenerParams;
                UIFormProxyOpener.UIFormProxyOpenerModule uiFormProxyOpenerModule;

                // The configuration carries its own switch, so a UIFormProxy action is ignored
                // while RunUIFormProxyOpener is false.
                if(DiagnosticsParameters.Default.Diagnostics.RunUIFormProxyOpener.Value)
                {
                    // Every field is copied from the UIFormProxyOpener section of the
                    // configuration. Unlike the TryParse above, Enum.Parse throws an
                    // ArgumentException when SelectedCategory names no category. The name, matched
                    // ignoring case, is stored as the enum's integer value.
                    uiFormProxyOpenerParams = new UIFormProxyOpenerParams()
                                     {
                                         GenerateImages =
                                             DiagnosticsParameters.Default.Diagnostics.UIFormProxyOpener.GenerateImages
                                             .Value,
                                         GeneratedImagesDirectory =
                                             DiagnosticsParameters.Default.Diagnostics.UIFormProxyOpener.
                                             GeneratedImagesDirectory,
                                         OpeningTime =
                                             DiagnosticsParameters.Default.Diagnostics.UIFormProxyOpener.OpeningTime
                                             .Value,
                                         QuitOnFinish =
                                             DiagnosticsParameters.Default.Diagnostics.UIFormProxyOpener.QuitOnFinish
                                             .Value,
                                         SelectedCategoryIndex = (int) Enum.Parse(
                                             typeof (Lanlavik.ComponentModel.UIFormProxyOpenerCategory),
                                             DiagnosticsParameters.Default.Diagnostics.UIFormProxyOpener.
                                             SelectedCategory,
                                             true),
                                         SimulateFah =
                                             DiagnosticsParameters.Default.Diagnostics.UIFormProxyOpener.SimulateFah
                                             .Value,
                                         SimulateTrad =
                                             DiagnosticsParameters.Default.Diagnostics.UIFormProxyOpener.SimulateTrad
                                             .Value,
                                         UseTargetScreenSize =
                                             DiagnosticsParameters.Default.Diagnostics.UIFormProxyOpener.
                                             UseTargetScreenSize
                                             .Value,
                                         TestNavigation =
                                             DiagnosticsParameters.Default.Diagnostics.UIFormProxyOpener.TestNavigation
                                             .Value,
                                         ForceVisibilities =
                                             DiagnosticsParameters.Default.Diagnostics.UIFormProxyOpener.ForceVisibilities.Value,
                                         OpenExpanders = DiagnosticsParameters.Default.Diagnostics.UIFormProxyOpener.OpenExpanders.Value
                                     };

                    // This path builds the module with false, whereas the toolbar feature builds
                    // it with true. Everything else the module needs comes in the parameters
                    // passed to Execute.
                    uiFormProxyOpenerModule = new UIFormProxyOpener.UIFormProxyOpenerModule(false);
                    uiFormProxyOpenerModule.Execute(uiFormProxyOpenerParams);
                }
                
                #endregion
            }
        }
    }

    /// <summary>
    /// Fonctionnalité de diagnostic permettant l'ouverture en série des feuilles du framework Qualitim
    /// </summary>
    internal class UIFormProxyOpenerDiagnosticFeature : ToolBarButtonDiagnosticFeatureBase
    {
        /// <summary>
        /// The title and tooltip are resource keys in "//" form, not display text. The button goes
        /// in the Visual group with a small icon.
        /// </summary>
        public UIFormProxyOpenerDiagnosticFeature()
        {
            this.RibbonGroup = DiagnosticFeatureGroupKind.Visual;
            this.ButtonTitle = "//DiagnosticFeatureResources.Common.UIFormProxyOpener";
            this.ButtonTooltip = "//DiagnosticFeatureResources.Common.UIFormProxyOpenerHeader";
            // The icon is read from the application resources with an as cast, so ButtonIcon is
            // null if the key is missing or holds something other than an ImageSource.
            this.ButtonIcon = Lanlavik.Windows.ApplicationBase.Current.Resources["IconeRubanDevOuvrirToutesFeuilles"] as ImageSource;
            this.ButtonIconSize = Lanlavik.Windows.Input.Primitives.ToolBarControlIconSize.SmallIcon;
        }

        #region DiagnosticFeatureBase

        /// <summary>
        /// Runs when the toolbar button is used: the user fills in the parameters dialog, which
        /// returns the parameters through its out argument.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Lanlavik.Progiciel.Windows.Diagnostics.UIFormProxyOpener.UIFormProxyOpenerModule")]
        public override void OnCommandExecuted(object commandParameter)
        {
            UIFormProxyOpenerParamsForm uiFormProxyOpenerParamsForm = new UIFormProxyOpenerParamsForm();
            UIFormProxyOpenerParams uiFormProxyOpenerParams;
            // The module is built and run only when the dialog returns OK. Any other result leaves
            // the parameters unused and nothing is opened.
            if (uiFormProxyOpenerParamsForm.ExtendedShowDialog(out uiFormProxyOpenerParams) == MessageBoxResult.OK)
            {
                new UIFormProxyOpener.UIFormProxyOpenerModule(true).Execute(uiFormProxyOpenerParams);
            }
        }

        #endregion DiagnosticFeatureBase
    }
}
