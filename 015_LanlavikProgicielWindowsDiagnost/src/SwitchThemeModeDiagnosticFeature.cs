using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows.Input.Primitives;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Progiciel.Windows.Diagnostics
{
    /// <summary>
    /// Class for switch theme as Mode eyes Perfect, Black or White (read-only)
    /// </summary>
    public class SwitchThemeModeDiagnosticFeature : ToolBarButtonDiagnosticFeatureBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchThemeModeDiagnosticFeature"/> class.
        /// </summary>
        public SwitchThemeModeDiagnosticFeature()
            : base()
        {
            this.RibbonGroup = DiagnosticFeatureGroupKind.VisualPreview;
            this.ButtonTitle = "//DiagnosticFeatureResources.Common.ThemeModeHeader";
            this.ButtonTooltip = "//DiagnosticFeatureResources.Common.ThemeModeHelpHeader";
            this.ButtonIcon = ApplicationBase.Current.Resources["IconeTheme"] as System.Windows.Media.ImageSource;
            this.ButtonIconSize = ToolBarControlIconSize.LargeIcon;
        }

        /// <summary>
        /// Called when [command executed].
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        public override void OnCommandExecuted(object commandParameter)
        {
            // The switch toggles only between Normal and Eyes. Any other current mode falls to the
            // default branch and goes back to Normal, so a third mode is never reached from here.
            switch (ThemeHelper.ThemeMode)
            {
                case ThemeMode.Normal:
                    {
                        ThemeHelper.ThemeMode = ThemeMode.Eyes;
                        return;
                    }

                default:
                    {
                        ThemeHelper.ThemeMode = ThemeMode.Normal;
                        return;
                    }
            }
        }
    }
}
