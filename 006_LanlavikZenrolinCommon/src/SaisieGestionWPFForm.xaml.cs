using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Zenrolin.Common {
  /// <summary>
  /// Code behind for SaisieGestionWPFForm.xaml
  /// </summary>
  public partial class SaisieGestionWPFForm : Progiciel.Windows.UIForm {
    #region Commands
    /// <summary>
    /// Contient la définition de la commande de rafraichissement du cache de police
    /// </summary>
    public static readonly RoutedCommand EmptyFontCacheCommand = new RoutedCommand("EmptyFontCache", typeof(SaisieGestionWPFForm));
    #endregion

    private void InitializeModule() {
      Module = new SaisieGestionWPFModule(UIModuleBaseOptions.NotNotifyEditing);
    }

    #region Module
    /// <summary>
    /// Gets the <see cref="SaisieGestionWPFModule"/> used for display this form
    /// </summary>
    public SaisieGestionWPFModule Module {
      get {
        return (SaisieGestionWPFModule)this.InternalModule;
      }
      set {
        this.InternalModule = value;
      }
    }
    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    public SaisieGestionWPFForm() {
      InitializeComponent();
      InitializeModule();
      // Adds the item that xSetSoftwareMode_Click writes RenderMode into; without it CurrentItem
      // has nothing to hold the value.
      this.Module.Manager.Add();

      // Bind commands
      this.CommandBindings.Add(new CommandBinding(EmptyFontCacheCommand, EmptyFontCache_Execute, EmptyFontCache_CanExecute));
    }
    #endregion

    #region Action on buttons
    /// <summary>
    /// Handles <see cref="ButtonBase.Click"/> for <see cref="xSetSoftwareMode"/>.
    /// </summary>
    private void xSetSoftwareMode_Click(object sender, RoutedEventArgs e) {
      // RenderMode must be set before SetSoftwareMode, because that call saves
      // CurrentItem.RenderMode.
      Module.CurrentItem.RenderMode = "Software";
      // Passing false is not silent, so errors go to HasNoError with silent set to false. The
      // restart warning is shown only on success.
      bool success = Module.SetSoftwareMode(false);
      if (success) {
        DialogBox.Warning(ApplicationResources.Instance.GetString("Application.SaisieGestionWPFForm.SoftwareModeEnabled")); // Le rendu logiciel est activé. Veuillez redémarrer l'application pour prendre en compte cette modification.
      }
    }
    #endregion

    #region methods de classe
    #region SetSoftwareMode()
    /// <summary>
    /// Enregistre la valeur du mode du rendu graphique.
    /// </summary>
    /// <returns>True si l'enregistrement a réussi, sinon False.</returns>
    public static bool SetSoftwareMode() {
      // Static entry point for callers that have no form open: it builds its own module instead of
      // using the form's module.
      var module = new SaisieGestionWPFModule(UIModuleBaseOptions.NotNotifyEditing);
      // Adds an item so that CurrentItem exists, because SetSoftwareMode reads
      // CurrentItem.RenderMode.
      module.Manager.Add();
      // Passing true makes HasNoError silent, so the caller learns of failure only through the
      // returned bool.
      return module.SetSoftwareMode(true);
    }
    #endregion
    #endregion

    #region Gestion de la commande EmptyFontCache
    #region EmptyFontCache_Execute()
    private void EmptyFontCache_Execute(object sender, ExecutedRoutedEventArgs e) {
      // Does nothing if another handler has already handled the command.
      if (!e.Handled) {
        EmptyFontCache();
      }
    }
    #endregion

    #region EmptyFontCache_CanExecute()
    private void EmptyFontCache_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
      e.CanExecute = true;
    }
    #endregion

    #region ExtendedButton_Click()
    private void ExtendedButton_Click(object sender, RoutedEventArgs e) {
      EmptyFontCache();
    }
    #endregion

    #region EmptyFontCache()
    /// <summary>
    /// Méthode permettant de supprimer le cache des polices afin de forcer sa régénération
    /// </summary>
    public static bool EmptyFontCache() {
      bool success = false;
      try {
        // When this returns false, the user gets a warning and no exception is thrown.
        success = FontCacheHelper.EmptyFontCache();
        if (success) {
          DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Application.SaisieGestionWPFForm.CacheCorrectlyCleared"), MessageBoxButton.OK); // Le cache de police a été supprimé.
        } else {
          DialogBox.Warning(ApplicationResources.Instance.GetString("Application.SaisieGestionWPFForm.CacheNotCleared"), MessageBoxButton.OK); // Le cache de police n'a pas été supprimé (impossible de trouver le profil).
        }
      } catch (Exception ex) {
        // Any exception is reported to the user through HasNoError rather than passed up, and the
        // method then returns false.
        List<string> errors = new List<string>();
        errors.Add(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", ApplicationResources.Instance.GetString("Application.SaisieGestionWPFForm.ErrorClearingCache"), ex.Message)); // Une erreur s'est produite lors de la suppression du cache.
        IMApplication.HasNoError(false, errors);
      }
      return success;
    }
    #endregion
    #endregion
  }
}
