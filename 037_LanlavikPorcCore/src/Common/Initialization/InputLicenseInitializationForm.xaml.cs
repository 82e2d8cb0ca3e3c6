using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Initialization
{
  /// <summary>
  /// Class the requests the validation of the current license installation or setup.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public partial class InputLicenseInitializationForm : UIForm
  {
    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public InputLicenseInitializationForm()
    {
      InitializeComponent();

      // The module has to exist before the next line, because Module reads InternalModule and the
      // wizard takes its manager from it.
      InitializeModule();

      xLicenseInitializationWizard.Manager = this.Module.WizardManager;
      // Handlers are attached after the manager is given to the wizard; the events drive how the
      // dialog closes.
      this.Module.WizardManager.CancelExecuted += new System.EventHandler<WizardFinishEventArgs>(WizardManager_CancelExecuted);
      this.Module.WizardManager.FinishExecuted += new System.EventHandler<WizardFinishEventArgs>(WizardManager_FinishExecuted);
    }

    #region Method(s)

    /// <summary>
    /// Initializes the module.
    /// </summary>
    private void InitializeModule()
    {
      InternalModule = UIModuleFactory.CreateModule<InputLicenseInitializationModule>();
    }

    #endregion Method(s)

    #region Event(s)

    private void WizardManager_CancelExecuted(object sender, WizardFinishEventArgs e)
    {
      // Pending edits are dropped before closing so nothing half-entered is kept.
      Module.CancelEdit();
      this.Close();
      DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Action d'enregistrementde la  licences
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">agruments envoyés</param>
    private void WizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
    {
      // If the save fails, the wizard stays open and DialogResult is not set, so the user can
      // correct the licence and try again.
      if (this.Module.Manager.SaveExecutedDefault(this.Module))
      {
        this.Module.WizardManager.Stop();
        this.Close();
        DialogResult = DialogResult.OK;
      }
    }

    #endregion Event(s)

    #region Propertie(s)

    /// <summary>
    /// Gets or sets the module.
    /// </summary>
    /// <value>The module.</value>
    public new InputLicenseInitializationModule Module
    {
      // The cast fails if InternalModule was set to another module type through the base class.
      get { return (InputLicenseInitializationModule)InternalModule; }
      set { InternalModule = value; }
    }

    #endregion
  }
}
