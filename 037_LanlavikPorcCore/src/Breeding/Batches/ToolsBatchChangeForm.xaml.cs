using System.Windows;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
  public partial class ToolsBatchChangeForm : UIForm
  {
    #region Properties

    /// <summary>
    /// Getter/Setter for [Module] property.
    /// </summary>
    /// <sourceComponent>UI</sourceComponent>
    public new ToolsBatchChangeModule Module
    {
      // The cast throws if InternalModule holds another module type.
      get { return (ToolsBatchChangeModule)InternalModule; }
      set { InternalModule = value; }
    }

    public override bool IsScrollableDefault
    {
      get { return false; }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="ToolsBatchChangeForm"/> class
    /// </summary>
    public ToolsBatchChangeForm()
    {
      // The module must exist before the navigation manager is read from it, so InitializeModule
      // runs before the assignment below.
      InitializeComponent();
      InitializeModule();
      // Set the navigation
      xNavigation.NavigationManager = Module.CurrentNavigationManager;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Initializes the current module.
    /// </summary>
    private void InitializeModule()
    {
      InternalModule = UIModuleFactory.CreateModule<ToolsBatchChangeModule>();
    }
    #endregion
  }
}
