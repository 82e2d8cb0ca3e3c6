using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Rights;
using Lanlavik.Configuration;
using Lanlavik;

namespace Lanlavik.Progiciel.Windows.Deployment
{
  /// <summary>
  /// Commandes du projet
  /// </summary>
  public static class DeploymentCommands
  {
    /// <summary>
    /// Commande d'affichage de la fenetre de parametrage des mises a jour.
    /// </summary>
    public static readonly DelegateCommand DeploymentSettingsCommand = new DelegateCommand(DeploymentSettingsCommand_Executed, DeploymentSettingsCommand_CanExecute);

    private static void DeploymentSettingsCommand_Executed(object obj)
    {
      var parametersAboutForm = new DeploymentSettingsFormV2();
      // The settings window is modal, and its host shows only a Cancel button.
      parametersAboutForm.ShowDialog(Lanlavik.Windows.Host.DialogHostButton.Cancel);
    }

    /// <summary>
    /// Settings are available only when downloading is enabled and the notification mode is not
    /// Client.
    /// </summary>
    private static bool DeploymentSettingsCommand_CanExecute(object obj)
    {
      //Download is disabled ?
      if(!SetupParameters.Default.Client.DownloadEnabled.GetValueOrDefault())
      {
        return false;
      }

      // The mode is compared without regard to case, so "client" also disables the command.
      if (string.Equals(SetupParameters.Default.Client.NotificationMode, "Client", StringComparison.OrdinalIgnoreCase))
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Commande d'affichage de menu de la fenetre de gestion des mises a jour.
    /// </summary>
    public static readonly DelegateCommand UpdateManagementCenterCommand = new DelegateCommand(UpdateManagementCenterCommand_Executed, UpdateManagementCenterCommand_CanExecute);

    private static void UpdateManagementCenterCommand_Executed(object obj)
    {
      var updateManagementCenterForm = new UpdateManagementCenterForm();      
      // The management window is modeless, so each execution opens another instance.
      updateManagementCenterForm.Show();
    }

    /// <summary>
    /// Same conditions as the settings command, so both menu entries are enabled and disabled
    /// together.
    /// </summary>
    private static bool UpdateManagementCenterCommand_CanExecute(object obj)
    {
      //Download is disabled ?
      if (!SetupParameters.Default.Client.DownloadEnabled.GetValueOrDefault())
      {
        return false;
      }

      if (string.Equals(SetupParameters.Default.Client.NotificationMode, "Client", StringComparison.OrdinalIgnoreCase))
      {
        return false;
      }
      return true;
    }
  }
}
