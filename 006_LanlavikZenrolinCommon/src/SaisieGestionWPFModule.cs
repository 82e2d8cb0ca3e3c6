using Lanlavik.Zenrolin.Common.SaisieGestionWPF;
using Lanlavik.Windows.Data;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Common {
  #region class SaisieGestionWPFModule
  /// <summary>
  /// Provides an <see cref="UIItemModule{TEntity, TView}"/>
  /// </summary>
  public class SaisieGestionWPFModule : UIItemModule<GestionWPF,GestionWPFView> {
    List<string> Errors = new List<string>();

    #region Constructor
    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="moduleOptions"><see cref="UIModuleOption"/>'s used during module creation. See <see cref="ModuleOptions"/>.</param>
    public SaisieGestionWPFModule(params UIModuleOption[] moduleOptions)
      : base(moduleOptions) {
    }
    #endregion
    
    #region SetSoftwareMode()
    /// <summary>
    /// Returns false when the application radical is empty; in that case the render mode is not
    /// saved.
    /// </summary>
    internal bool SetSoftwareMode(bool silent) {
      // Errors is a field shared by every call, so it is cleared first to keep earlier messages
      // out of this result.
      Errors.Clear();
      var radicalAppli = WPFManager.GetRadicalAppli();
      if (string.IsNullOrEmpty(radicalAppli))
        Errors.Add(ApplicationResources.Instance.GetString("Application.SaisieGestionWPFForm.UnknownRadical")); // Application radical inconnu.
      else
        WPFManager.UpdateSoftwareMode(radicalAppli, CurrentItem.RenderMode);

      // silent is passed through to HasNoError together with the collected errors, and its result
      // is returned as the success flag.
      return IMApplication.HasNoError(silent, Errors);
    }
    #endregion
  }
  #endregion
}
