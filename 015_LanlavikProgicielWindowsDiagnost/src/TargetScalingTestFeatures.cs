/*
 * Sets up a large toolbar drop-down button in the Visual diagnostic group, with its icon taken
 * from the application resources, and registers a ResetScalingTestFeature under it.
 */
namespace Lanlavik.Progiciel.Windows.Diagnostics
{
  using Lanlavik.Windows;
  using Lanlavik.Windows.Diagnostics;
  using Lanlavik.Windows.Input.Primitives;

  /// <summary>
  /// Pour les vérifications d'echelles d'affichage.
  /// </summary>
  public class TargetScalingTestFeatures : ToolBarDropDownButtonDiagnosticFeatureBase
  {
    #region Constructors

    /// <summary>
    /// The ribbon features of Visualizer.
    /// </summary>
    public TargetScalingTestFeatures()
    {
      base.RibbonGroup = DiagnosticFeatureGroupKind.Visual;
      base.ButtonTitle = "//DiagnosticFeatureResources.Common.TargetResolutionTestHeader";
      base.ButtonTooltip = "//DiagnosticFeatureResources.Common.TargetResolutionTestHelpHeader";
      // The 'as' cast leaves the icon null instead of throwing when the resource is not an
      // ImageSource.
      base.ButtonIcon = ApplicationBase.Current.Resources["IconeEchelleEcran"] as System.Windows.Media.ImageSource;
      base.ButtonIconSize = ToolBarControlIconSize.Large;

      // Runs after the button properties are set and adds the reset feature to this button's
      // group.
      base.Register(new ResetScalingTestFeature());
    }
    #endregion Constructors
  }
}
