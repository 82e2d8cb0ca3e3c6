/*
 * Hosts an import wizard driven by an ImportBoarAIModule, either passed in or built by the
 * factory, and turns the wizard's finish into the dialog result. The module must be set and
 * initialized before its WizardManager is handed to the wizard.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports {
  /// <summary>
  /// Interaction logic for ImportBoarAIForm.xaml
  /// </summary>
  public partial class ImportBoarAIForm : UIForm {
    void InitializeModule() {
      InternalModule = (Lanlavik.Windows.Data.Internal.IUIModule)Lanlavik.Windows.Data.UIModuleFactory.CreateModule<ImportBoarAIModule>();
    }

    /// <summary>
    /// The cast throws if InternalModule holds another module type, so a module passed to the
    /// constructor must be an ImportBoarAIModule.
    /// </summary>
    public ImportBoarAIModule Module {
      get { return (ImportBoarAIModule)InternalModule; }
      set { InternalModule = (Lanlavik.Windows.Data.Internal.IUIModule)value; }
    }

    public override bool DialogHostWithBorder {
      get {
        return false;
      }
    }

    public override bool IsScrollableDefault {
      get {
        return false;
      }
    }

    /// <summary>
    /// Construction du formulaire
    /// </summary>
    public ImportBoarAIForm() : this(null) { }

    /// <summary>
    /// Construction du formulaire
    /// </summary>
    /// <param name="module">Module</param>
    public ImportBoarAIForm(Lanlavik.Windows.Data.Internal.IUIModule module) {
      InitializeComponent();
      // A null module, as from the parameterless constructor, falls back to a factory-created one.
      if (module==null) InitializeModule();else InternalModule = module;
      Module.Initialize();
      xImportWizard.Finished += ImportWizard_Finished;
      xImportWizard.Manager = Module.WizardManager;
    }

    private void ImportWizard_Finished(object sender, Lanlavik.Windows.Controls.WizardFinishedRoutedEventArgs e) {
      // A canceled wizard closes with Cancel; any other finish gives OK.
      this.DialogResult = e.IsCanceled ? Windows.DialogResult.Cancel : Windows.DialogResult.OK;
    }

  }
}
