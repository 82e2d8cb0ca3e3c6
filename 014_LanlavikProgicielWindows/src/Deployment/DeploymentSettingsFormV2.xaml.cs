/*
 * Lets the user edit the application updater's deployment settings through a form, a module and a
 * view. When the form is built it shows the deferred-download, notification and
 * automatic-installation panels only in "Server" notification mode. It then creates the module,
 * which reads the current updater settings from UpdaterServiceProxy into an entity and starts
 * editing it. When the manager's save runs, the module writes the edited view back to the service.
 * The view's static setup adds range checks to the three scheduled times, which are minutes since
 * midnight, and e-mail checks to the notification addresses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Configuration;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Progiciel.Windows.Deployment
{
  /// <summary>
  /// Represents the Deployment Settings Form.
  /// </summary>
  public partial class DeploymentSettingsFormV2
  {
    /// <summary>
    /// Builds the form and may throw NotSupportedException, because InitializeModule loads the
    /// settings synchronously and LoadSettings throws when the updater service gives no settings.
    /// </summary>
    public DeploymentSettingsFormV2()
    {
      // Must run first, because the named panels changed just below only exist after the XAML is
      // loaded.
      InitializeComponent();

      // Sélection de la visibilité
      Visibility deploymentControlsVisibility = string.Equals(SetupParameters.Default.Client.NotificationMode, "Server", StringComparison.OrdinalIgnoreCase) ? Visibility.Visible : Visibility.Collapsed;
      // The mode match ignores case, so "server" also shows these panels; any other mode collapses
      // all three.
      FunctionManager.SetOverrideVisibility(xPanelDeferDownload, deploymentControlsVisibility);
      FunctionManager.SetOverrideVisibility(xGroupNotifications, deploymentControlsVisibility);
      FunctionManager.SetOverrideVisibility(xGroupAutomaticInstallations, deploymentControlsVisibility);

      // Registered before the module exists; the handler only reads Module when the window closes.
      Closing += DeploymentSettingsFormV2_Closing;

      InitializeModule();
    }

    /// <summary>
    /// Warns only when the mode is "Server" and no notification address is set. Choosing OK lets
    /// the window close with an empty list, and Cancel keeps it open. The &amp;&amp; chain stops
    /// early, so in any other mode, or when an address exists, no dialog is shown.
    /// </summary>
    void DeploymentSettingsFormV2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // S'il n'y a aucune adresse e-mail renseignée alors qu'il s'agit d'un serveur.
      if (string.Equals(SetupParameters.Default.Client.NotificationMode, "Server", StringComparison.OrdinalIgnoreCase)
          && Module.CurrentItem.NotificationMails.Count == 0
          && DialogBox.ShowMessage("Windows.Deployment.DeploymentSettingsFormV2.ServerWithoutNotificationMail", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
      {
        // On annule la fermeture de la fenêtre
        e.Cancel = true;
        // Et on retourne sur le paramètre problématique.
        Module.BeginEdit();
      }
    }

    /// <summary>
    /// Creating the module loads the settings and calls BeginEdit, so the form starts with the
    /// entity already in edit mode.
    /// </summary>
    private void InitializeModule()
    {
      InternalModule = new DeploymentSettingsModuleV2();
    }

    /// <summary>
    /// The model module
    /// </summary>
    public DeploymentSettingsModuleV2 Module
    {
      // The getter casts InternalModule, so it throws InvalidCastException if InternalModule was
      // set to another module type by some other path.
      get { return (DeploymentSettingsModuleV2)InternalModule; }
      set { InternalModule = value; }
    }

    /// <summary>
    /// Handled becomes true only when the value wraps from 23:59 to 00:00; otherwise the event
    /// stays unhandled.
    /// </summary>
    private void ExtendedTextBox_PreviewIncrementButtonClickEvent(object sender, PreviewSpinButtonClickEventArgs e)
    {
      // On traite l'évènement lorsque la boucle atteindra 24h00
      e.Handled = ExtendedTextBox_Increment((ExtendedTextBox)sender, GradualAction.Increment);
    }

    /// <summary>
    /// Mirror of the increment handler: Handled becomes true only when the value wraps from 00:00
    /// to 23:59.
    /// </summary>
    private void ExtendedTextBox_PreviewDecrementButtonClickEvent(object sender, PreviewSpinButtonClickEventArgs e)
    {
      // On traite l'évènement lorsque la boucle atteindra 00h00
      e.Handled = ExtendedTextBox_Increment((ExtendedTextBox)sender, GradualAction.Decrement);
    }

    [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Controls.TextBox.set_Text(System.String)", Justification = "Non traductible")]
    private static bool ExtendedTextBox_Increment(ExtendedTextBox textBox, GradualAction action)
    {
      // The time is compared in minutes, as the 24 * 60 bound shows. A null parse result fails
      // both lifted comparisons below, so unreadable text is left alone and false is returned.
      decimal? time = Lanlavik.StringFormatHelper.ParseTimeText(textBox.Text, textBox.FormatText);

      if (action == GradualAction.Increment)
      {
        // At the last minute of the day (24 * 60 - 1 = 1439) or later, the value wraps. For
        // example, "23:59" parses to 1439 and becomes "00:00".
        if (time >= 24 * 60 - 1 && time != null)
        {
          textBox.Text = "00:00";
          return true;
        }
      }
      else
      {
        // At 0 or below, decrementing wraps to the end of the day. For example, "00:00" parses to
        // 0 and becomes "23:59".
        if (time <= 0 && time != null)
        {
          textBox.Text = "23:59";
          return true;
        }
      }

      // Any other value returns false, so the normal one-step change goes ahead.
      return false;
    }
  }

  /// <summary>
  /// Represents View Module for the 'Deployment Settings' View.
  /// </summary>
  public class DeploymentSettingsModuleV2 : UIItemModule<Lanlavik.Data.Deployment.DeploymentSettingsV2, DeploymentSettingsV2View>
  {
    /// <summary>
    /// Instanciates a <see cref="DeploymentSettingsModuleV2"/>.
    /// </summary>
    public DeploymentSettingsModuleV2()
    {
      // Loads the settings before subscribing to saves. If the load throws, the constructor ends
      // before the handler is attached.
      LoadSettings();
      Manager.SaveExecuted += SaveSettings;
    }

    /// <summary>
    /// Asks the proxy for the updater settings of the running application, using its name and path.
    /// It copies each setting into a new entity, sets CurrentEntity and only then calls BeginEdit,
    /// so editing starts on the loaded values. A failed result or a null value throws
    /// NotSupportedException.
    /// </summary>
    private void LoadSettings()
    {
      // Récupère le service d'updater
      Lanlavik.Data.BusinessResult<Lanlavik.Deployment.ApplicationUpdaterSettingsV1> result = Lanlavik.Progiciel.Deployment.UpdaterServiceProxy.GetUpdaterSettings(Lanlavik.Progiciel.Windows.Application.Current.ApplicationInfo.ApplicationName, Lanlavik.Progiciel.Windows.Application.Current.ApplicationInfo.ApplicationPath);
      Lanlavik.Deployment.ApplicationUpdaterSettingsV1 updaterSettings;
      updaterSettings = result.Value;

      if (result.IsSuccess && updaterSettings != null)
      {
        Lanlavik.Data.Deployment.DeploymentSettingsV2 entity = new Lanlavik.Data.Deployment.DeploymentSettingsV2();

        entity.CanAutomaticallyDownloadRecommendedUpdates = updaterSettings.RecommendedUpdates;
        entity.DownloadScheduledTime = updaterSettings.PlanningSettings.DownloadScheduledTime;
        entity.MustDownloadAtScheduledTime = updaterSettings.PlanningSettings.MustDownloadAtScheduledTime;
        entity.ParamUpdateIsScheduled = updaterSettings.PlanningSettings.ParamUpdateIsScheduled;
        entity.ParamUpdateScheduledTime = updaterSettings.PlanningSettings.ParamUpdateScheduledTime;
        entity.PatchUpdateIsScheduled = updaterSettings.PlanningSettings.PatchUpdateIsScheduled;
        entity.PatchUpdateScheduledTime = updaterSettings.PlanningSettings.PatchUpdateScheduledTime;

        // The addresses are appended one at a time to the entity's own list.
        foreach (string notificationMail in updaterSettings.NotifyAddresses)
        {
          entity.NotificationMails.Add(notificationMail);
        }

        CurrentEntity = entity;

        BeginEdit();
      }
      else
        throw new NotSupportedException("No Updater Service found.");
    }

    /// <summary>
    /// Re-reads the settings from the service and overwrites only the fields edited here, so any
    /// other fields keep the values just fetched. If the fetch fails or returns null, nothing is
    /// written and no error is raised.
    /// </summary>
    private void SaveSettings(object sender, ExecutedEventArgs e)
    {
      // Récupère le service d'updater
      DeploymentSettingsV2View settingsView = CurrentItem;
      Lanlavik.Data.BusinessResult<Lanlavik.Deployment.ApplicationUpdaterSettingsV1> result = Lanlavik.Progiciel.Deployment.UpdaterServiceProxy.GetUpdaterSettings(Lanlavik.Progiciel.Windows.Application.Current.ApplicationInfo.ApplicationName, Lanlavik.Progiciel.Windows.Application.Current.ApplicationInfo.ApplicationPath);
      Lanlavik.Deployment.ApplicationUpdaterSettingsV1 updaterSettings = result.Value;
      if (result.IsSuccess && updaterSettings != null)
      {
        updaterSettings.RecommendedUpdates = settingsView.CanAutomaticallyDownloadRecommendedUpdates;
        // The decimal times are cast to int, which drops any fraction; for example, 90.5 minutes
        // is stored as 90.
        updaterSettings.PlanningSettings.DownloadScheduledTime = (int)settingsView.DownloadScheduledTime;
        updaterSettings.PlanningSettings.MustDownloadAtScheduledTime = settingsView.MustDownloadAtScheduledTime;
        updaterSettings.PlanningSettings.ParamUpdateIsScheduled = settingsView.ParamUpdateIsScheduled;
        updaterSettings.PlanningSettings.ParamUpdateScheduledTime = (int)settingsView.ParamUpdateScheduledTime;
        updaterSettings.PlanningSettings.PatchUpdateIsScheduled = settingsView.PatchUpdateIsScheduled;
        updaterSettings.PlanningSettings.PatchUpdateScheduledTime = (int)settingsView.PatchUpdateScheduledTime;
        // Clearing before re-adding makes the service list match the view exactly, including
        // addresses the user removed.
        updaterSettings.NotifyAddresses.Clear();

        foreach (string notificationMail in settingsView.NotificationMails)
        {
          updaterSettings.NotifyAddresses.Add(notificationMail);
        }

        // The result of SetUpdaterSettings is not checked here.
        Lanlavik.Progiciel.Deployment.UpdaterServiceProxy.SetUpdaterSettings(updaterSettings);
      }
    }
  }

  /// <summary>
  /// <see cref="EntityView{T}"/> for the 'DeploymentSettingsView'.
  /// </summary>
  public class DeploymentSettingsV2View : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Data.Deployment.DeploymentSettingsV2>
  {
    /// <summary>
    /// Entity-level descriptor; its Validating event carries the whole-view check registered in the
    /// static constructor.
    /// </summary>
    public static readonly EntityInstanceProperty<DeploymentSettingsV2View> DeploymentSettingsV2ViewInstance = new EntityInstanceProperty<DeploymentSettingsV2View>();
    #region Entity
    public static readonly EntityValueProperty<DeploymentSettingsV2View, bool> CanAutomaticallyDownloadRecommendedUpdatesProperty = new EntityValueProperty<DeploymentSettingsV2View, bool>("CanAutomaticallyDownloadRecommendedUpdates");
    public static readonly EntityValueProperty<DeploymentSettingsV2View, bool> MustDownloadAtScheduledTimeProperty = new EntityValueProperty<DeploymentSettingsV2View, bool>("MustDownloadAtScheduledTime");
    /// <summary>
    /// The three decimal time properties hold minutes since midnight, the same unit the spin
    /// handlers and Time_Changing use.
    /// </summary>
    public static readonly EntityValueProperty<DeploymentSettingsV2View, decimal> DownloadScheduledTimeProperty = new EntityValueProperty<DeploymentSettingsV2View, decimal>("DownloadScheduledTime");
    public static readonly EntityListPrimitiveProperty<DeploymentSettingsV2View, string> NotificationMailsProperty = new EntityListPrimitiveProperty<DeploymentSettingsV2View, string>("NotificationMails");
    public static readonly EntityValueProperty<DeploymentSettingsV2View, bool> PatchUpdateIsScheduledProperty = new EntityValueProperty<DeploymentSettingsV2View,bool>("PatchUpdateIsScheduled");
    public static readonly EntityValueProperty<DeploymentSettingsV2View, decimal> PatchUpdateScheduledTimeProperty = new EntityValueProperty<DeploymentSettingsV2View, decimal>("PatchUpdateScheduledTime");
    public static readonly EntityValueProperty<DeploymentSettingsV2View, bool> ParamUpdateIsScheduledProperty = new EntityValueProperty<DeploymentSettingsV2View, bool>("ParamUpdateIsScheduled");
    public static readonly EntityValueProperty<DeploymentSettingsV2View, decimal> ParamUpdateScheduledTimeProperty = new EntityValueProperty<DeploymentSettingsV2View, decimal>("ParamUpdateScheduledTime");


    #endregion


    /// <summary>
    /// Runs once per type, so these handlers and limits are shared by every
    /// DeploymentSettingsV2View instance.
    /// </summary>
    static DeploymentSettingsV2View()
    {
      DownloadScheduledTimeProperty.Changing += Time_Changing;
      DownloadScheduledTimeProperty.MinValue = 0;
      // MaxValue is 1440, but Time_Changing still reports an error for 1440, because its accepted
      // range ends at 1439.
      DownloadScheduledTimeProperty.MaxValue = 1440;

      PatchUpdateScheduledTimeProperty.Changing += Time_Changing;
      PatchUpdateScheduledTimeProperty.MinValue = 0;
      PatchUpdateScheduledTimeProperty.MaxValue = 1440;

      ParamUpdateScheduledTimeProperty.Changing += Time_Changing;
      ParamUpdateScheduledTimeProperty.MinValue = 0;
      ParamUpdateScheduledTimeProperty.MaxValue = 1440;

      NotificationMailsProperty.ItemChanging += NotificationMailsProperty_ItemChanging;

      DeploymentSettingsV2ViewInstance.Validating += DeploymentSettingsV2ViewInstance_Validate;
    }

    /// <summary>
    /// A proposed time outside 0 to 1439 adds an error violation to the entity, under the name of
    /// the property being changed. For example, 1440 (24:00) or -1 is reported, while 1439 (23:59)
    /// passes. This handler reports the violation through CheckBusinessResult and does not cancel
    /// the change itself.
    /// </summary>
    private static void Time_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.Data.Deployment.DeploymentSettingsV2, DeploymentSettingsV2View, decimal> e)
    {

      if (e.ProposedValue < 0
          || e.ProposedValue >= 24 * 60)
      {
        // On ajout le message d'erreur au violation resultat
        Lanlavik.Data.BusinessResult result = new Lanlavik.Data.BusinessResult();
        result.EntitiesRef[e.EntityView.Entity].PropertiesRef[e.Property.Name].Violations.Add(-1, Lanlavik.Data.BusinessViolationLevel.Error, Lanlavik.Data.Internal.ResourceTypes.Message, "Windows.Deployment.DeploymentSettingsFormV2.InvalidTimeFormatException");

        // On ajoute les violations au listener
        e.EntityView.CheckBusinessResult(result);
      }
    }

    /// <summary>
    /// Checks each address as it is added or changed in the list, and merges any e-mail violation
    /// into the event's result.
    /// </summary>
    private static void NotificationMailsProperty_ItemChanging(object sender, Lanlavik.Windows.Data.PropertyDescription.PrimitiveChangingEventArgs<string> e)
    {
      Lanlavik.Data.BusinessResult result = new Lanlavik.Data.BusinessResult();

      // On ajoute le message d'erreur au violation resultat
      Lanlavik.Data.BusinessHelper.CheckEmail(e.ProposedValue, out result, Lanlavik.Data.BusinessViolationLevel.Error);

      // On ajoute les violations au listener
      e.BusinessResult.Merge(result);
    }

    /// <summary>
    /// Re-checks every stored address when the whole view is validated. An empty list produces no
    /// violation here; only the closing handler reacts to it.
    /// </summary>
    private static void DeploymentSettingsV2ViewInstance_Validate(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.Data.Deployment.DeploymentSettingsV2, DeploymentSettingsV2View> e)
    {
      Lanlavik.Data.BusinessResult result;

      foreach (string notifyAddress in e.EntityView.NotificationMails)
      {
        result = new Lanlavik.Data.BusinessResult();

        // On ajoute le message d'erreur au violation resultat
        Lanlavik.Data.BusinessHelper.CheckEmail(notifyAddress, out result, Lanlavik.Data.BusinessViolationLevel.Error);
        // Merging on each pass gathers the violations for all invalid addresses, not just the
        // first one.
        e.BusinessResult.Merge(result);
      }
    }

    #region Entity
    /// <summary>
    /// Each property below reads and writes through its static descriptor, so the limits and
    /// Changing handlers set in the static constructor apply to every assignment.
    /// </summary>
    public bool CanAutomaticallyDownloadRecommendedUpdates
    {
      get { return GetValue(CanAutomaticallyDownloadRecommendedUpdatesProperty); }
      set { SetValue(CanAutomaticallyDownloadRecommendedUpdatesProperty, value); }
    }

    public bool MustDownloadAtScheduledTime
    {
      get { return GetValue(MustDownloadAtScheduledTimeProperty); }
      set { SetValue(MustDownloadAtScheduledTimeProperty, value); }
    }

    public decimal DownloadScheduledTime
    {
      get { return GetValue(DownloadScheduledTimeProperty); }
      set { SetValue(DownloadScheduledTimeProperty, value); }
    }

    /// <summary>
    /// A settable list is kept because the value is stored through NotificationMailsProperty; the
    /// item checks in NotificationMailsProperty_ItemChanging apply to its items.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    public IList<string> NotificationMails
    {
      get { return GetValue(NotificationMailsProperty); }
      set { SetValue(NotificationMailsProperty, value); }
    }

    public bool PatchUpdateIsScheduled
    {
      get { return GetValue(PatchUpdateIsScheduledProperty); }
      set { SetValue(PatchUpdateIsScheduledProperty, value); }
    }

    public decimal PatchUpdateScheduledTime
    {
      get { return GetValue(PatchUpdateScheduledTimeProperty); }
      set { SetValue(PatchUpdateScheduledTimeProperty, value); }
    }

    public bool ParamUpdateIsScheduled
    {
      get { return GetValue(ParamUpdateIsScheduledProperty); }
      set { SetValue(ParamUpdateIsScheduledProperty, value); }
    }

    /// <summary>
    /// Like the other two times, this value is cast to int minutes when SaveSettings writes it
    /// back.
    /// </summary>
    public decimal ParamUpdateScheduledTime
    {
      get { return GetValue(ParamUpdateScheduledTimeProperty); }
      set { SetValue(ParamUpdateScheduledTimeProperty, value); }
    }
    #endregion
  }
}
