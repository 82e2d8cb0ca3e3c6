namespace Lanlavik.Porc.Core.Common.Preferences.InputPreferenceFarmGroupUser
{
  using System.CodeDom.Compiler;
  using Lanlavik.Windows.Data.PropertyDescription;

  /// <summary>
  /// UI class for entity UserPreferenceFarmGroup
  /// </summary>
  public class UserPreferenceFarmGroupView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Common.UserPreferenceFarmGroup>
  {
      /// <summary>
      /// Instance property on view
      /// </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Common.UserPreferenceFarmGroup, UserPreferenceFarmGroupView> UserPreferenceFarmGroupViewInstance;

      /// <summary>
    /// FormAutomaticLaunch property on view
    /// </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<Lanlavik.Porc.Core.Common.UserPreferenceFarmGroup, UserPreferenceFarmGroupView, System.Nullable<int>> FormAutomaticLaunchValueProperty;
    /// <summary>
    /// FormAutomaticLaunch property on view
    /// </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<Lanlavik.Porc.Core.Common.UserPreferenceFarmGroup, UserPreferenceFarmGroupView, FormAutomaticLaunch> FormAutomaticLaunchProperty;

      /// <summary>
      /// Initializes static members of the <see cref="UserPreferenceFarmGroupView"/> class.
      /// </summary>
      static UserPreferenceFarmGroupView()
      {
          Lanlavik.Porc.Core.Common.Preferences.InputPreferenceFarmGroupUser.UserPreferenceFarmGroupView.UserPreferenceFarmGroupViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Common.UserPreferenceFarmGroup, UserPreferenceFarmGroupView>();
          Lanlavik.Porc.Core.Common.Preferences.InputPreferenceFarmGroupUser.UserPreferenceFarmGroupView.FormAutomaticLaunchValueProperty = new EntityValueProperty<Lanlavik.Porc.Core.Common.UserPreferenceFarmGroup, UserPreferenceFarmGroupView, System.Nullable<int>>("FormAutomaticLaunchValue");
          Lanlavik.Porc.Core.Common.Preferences.InputPreferenceFarmGroupUser.UserPreferenceFarmGroupView.FormAutomaticLaunchProperty = new EntityValueProperty<Lanlavik.Porc.Core.Common.UserPreferenceFarmGroup, UserPreferenceFarmGroupView, FormAutomaticLaunch>("FormAutomaticLaunch");
      }

      /// <summary>
      /// Gets or sets the FormAutomaticLaunch
      /// </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<int> FormAutomaticLaunchValue
      {
          get { return base.GetValue<System.Nullable<int>>(FormAutomaticLaunchValueProperty); }
          set { base.SetValue<System.Nullable<int>>(FormAutomaticLaunchValueProperty, value) ; }
      }
      /// <summary>
      /// Gets or sets the FormAutomaticLaunch
      /// </summary>
      [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public FormAutomaticLaunch FormAutomaticLaunch
      {
          get { return base.GetValue<FormAutomaticLaunch>(FormAutomaticLaunchProperty); }
          set { base.SetValue<FormAutomaticLaunch>(FormAutomaticLaunchProperty, value) ; }
      }
  }
}
