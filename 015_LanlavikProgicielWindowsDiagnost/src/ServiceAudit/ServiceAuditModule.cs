///=====================================================================================
/// 
/// ServiceAuditModule.cs
/// 
///-------------------------------------------------------------------------------------
/// Description : 
/// Cette classe permet de gérer les appels des services WCF, faire par le client.
/// Elle informe les appels avec plusieurs élements, comme le nom du service et méthode, 
/// le nombre d'appel fait pour chaque méthode, la durée d'appel, la taille de la 
/// réponse et de la requête. Cette classe calcule également la valeur maximale de la 
/// durée des appels, et la taille la plus grande de la requête et la réponse d'une méthode. 
/// A la fin d'exécution d'un service, cette classe crée un nouvel objet traceCall et l'ajoute 
/// dans la liste d'appels de la service. Elle vide la liste des méthodes d'un service pour 
/// mettre les nouvelles valeurs.
/// 
/// Côté IHM, cette classe sera appelée lorsqu'on clique sur le bouton 'Démarrer', 
/// elle va montrer les informations de la trace retournées par le thread principal au thread d'interface.
/// 
///=====================================================================================

using System;
using System.Collections.Specialized;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Progiciel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Extensibility;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System.Threading;
using System.Globalization;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ServiceAudit
{
  /// <summary>
  /// Trace les appels des services WCF faits par le client
  /// </summary>
  public sealed class ServiceAuditModule : UIItemModule<ServiceTrace, ServiceTraceView>, IServiceProviderCallEvents
  {
    /// <summary>
    /// permet de savoir si on affiche le message d'avertissement à l'utilisateur.
    /// La boite de dialogue est affichée à chaque session (chaque ouverture de l'application)
    /// Automatiquement géré par le module, rien n'est à changer pour réutiliser ce comportement dans une futur boite
    /// </summary>
    private bool SqlTracingMessageDisplayed;
    /// <summary>
    /// valeur par défaut du limiteur de débit upload si le fichier de configuration est absent ou à des valeurs à 0
    /// </summary>
    private readonly double _defaultFahUploadLimiter;
    /// <summary>
    /// valeur par défaut du limiteur de débit download si le fichier de configuration est absent ou à des valeurs à 0
    /// </summary>
    private readonly double _defaultFahDownloadLimiter;
    /// <summary>
    /// valeur par défaut de la latence si le fichier de configuration est absent ou à des valeurs à 0
    /// </summary>
    private readonly int _defaultFahLatencyTime;
    /// <summary>
    /// variable utilisé mis en cache de <see cref="FahSettingsToolTip"/>
    /// </summary>
    private TextBlock _fahSettingsToolTip;

    private SeuilAlerte _seuilElpasedTime;
    private SeuilAlerte _seuilSize;
    private SeuilAlerte _seuilCallCount;

    private SeuilAlerte _seuilSqlCost;
    private SeuilAlerte _seuilSqlCpu;
    private SeuilAlerte _seuilSqlDuration;
    private SeuilAlerte _seuilSqlReads;
    private SeuilAlerte _seuilSqlWrites;
    private SeuilAlerte _seuilSqlRowCounts;

    public static readonly ViewValueProperty<ServiceAuditModule, string> RechercheServiceProperty;
    public static readonly ViewValueProperty<ServiceAuditModule, string> RechercheMethodProperty;
    public static readonly ViewValueProperty<ServiceAuditModule, bool> AlertsOnlyProperty;

    public static readonly ViewValueProperty<ServiceAuditModule, bool> IsTracingProperty;
    public static readonly ViewValueProperty<ServiceAuditModule, bool> OpenAtStartupProperty;

    public static readonly ViewValueProperty<ServiceAuditModule, bool> FahSimulationProperty;
    public static readonly ViewValueProperty<ServiceAuditModule, double> FahDownloadLimiterProperty;
    public static readonly ViewValueProperty<ServiceAuditModule, double> FahUploadLimiterProperty;
    public static readonly ViewValueProperty<ServiceAuditModule, int> FahLatencyTimeProperty;

    public static readonly ViewValueProperty<ServiceAuditModule, int> RatioForSendTimeoutProperty;
    public static readonly ViewValueProperty<ServiceAuditModule, int> AppliedRatioForSendTimeoutProperty;
    public static readonly ViewValueProperty<ServiceAuditModule, ServiceQuotasMode> CurrentServiceQuotasModeProperty;

    public static readonly ViewValueProperty<ServiceAuditModule, bool> IsSqlTracingEnabledProperty;

    public static readonly ViewCommandProperty<ServiceAuditModule> StartStopTraceCommandProperty;
    public static readonly ViewCommandProperty<ServiceAuditModule> ExportExcelCommandProperty;
    public static readonly ViewCommandProperty<ServiceAuditModule> ClearTraceCommandProperty;
    public static readonly ViewCommandProperty<ServiceAuditModule> ApplyRatioOnTimeoutCommandProperty;

    /// <summary>
    /// service provider sur lequel la trace est enregistrée
    /// </summary>
    private ServiceProvider _serviceProvider;

    /// <summary>
    /// Constructeur statique qui initialise les propriétés et commandes
    /// </summary>
    static ServiceAuditModule()
    {
      RechercheServiceProperty = new ViewValueProperty<ServiceAuditModule, string>("RechercheService");
      RechercheMethodProperty = new ViewValueProperty<ServiceAuditModule, string>("RechercheMethod");
      AlertsOnlyProperty = new ViewValueProperty<ServiceAuditModule, bool>("AlertsOnly");

      IsTracingProperty = new ViewValueProperty<ServiceAuditModule, bool>("IsTracing");
      OpenAtStartupProperty = new ViewValueProperty<ServiceAuditModule, bool>("OpenAtStartup");

      FahSimulationProperty = new ViewValueProperty<ServiceAuditModule, bool>("FahSimulation");
      FahDownloadLimiterProperty = new ViewValueProperty<ServiceAuditModule, double>("FahDownloadLimiter");
      FahUploadLimiterProperty = new ViewValueProperty<ServiceAuditModule, double>("FahUploadLimiter");
      FahLatencyTimeProperty = new ViewValueProperty<ServiceAuditModule, int>("FahLatencyTime");

      RatioForSendTimeoutProperty = new ViewValueProperty<ServiceAuditModule, int>("RatioForSendTimeout", 0);
      AppliedRatioForSendTimeoutProperty = new ViewValueProperty<ServiceAuditModule, int>("AppliedRatioForSendTimeout", 0);
      CurrentServiceQuotasModeProperty = new ViewValueProperty<ServiceAuditModule, ServiceQuotasMode>("CurrentServiceQuotasMode");

      IsSqlTracingEnabledProperty = new ViewValueProperty<ServiceAuditModule, bool>("IsSqlTracingEnabled");

      StartStopTraceCommandProperty = new ViewCommandProperty<ServiceAuditModule>("StartStopTraceCommand", StartStopTraceCommandProperty_Executed);
      ExportExcelCommandProperty = new ViewCommandProperty<ServiceAuditModule>("ExportExcelCommand", ExportExcelCommandProperty_Executed);
      ClearTraceCommandProperty = new ViewCommandProperty<ServiceAuditModule>("ClearTraceCommand", ClearTraceCommandProperty_Executed);
      ApplyRatioOnTimeoutCommandProperty = new ViewCommandProperty<ServiceAuditModule>("ApplyRatioOnTimeoutCommand", ApplyRatioOnTimeoutCommandProperty_Executed);
    }

    public ServiceAuditModule()
    {
      //valeur par défaut, peuvent être écrasé par la suite avec les valeurs du fichier de configuration
      this._defaultFahUploadLimiter = 128;
      this._defaultFahDownloadLimiter = 1024;
      this._defaultFahLatencyTime = 250;

      this.SeuilCallCount = new SeuilAlerte(0, 500, 50, 1, "appels");
      this.SeuilElapsedTime = new SeuilAlerte(0, 60, 40, 0.1, "secondes");
      this.SeuilSize = new SeuilAlerte(0, 1000, 500, 1, "octets");

      this.SeuilSqlCost = new SeuilAlerte(0, 5, 5, 0.001, "");
      this.SeuilSqlCost.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(SeuilSql_ValueChanged);
      this.SeuilSqlCpu = new SeuilAlerte(0, 100, 5, 0.001, "");
      this.SeuilSqlCpu.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(SeuilSql_ValueChanged);
      this.SeuilSqlDuration = new SeuilAlerte(0, 60, 1, 0.1, "secondes");
      this.SeuilSqlDuration.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(SeuilSql_ValueChanged);
      this.SeuilSqlReads = new SeuilAlerte(0, 5000, 1000, 1, "");
      this.SeuilSqlReads.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(SeuilSql_ValueChanged);
      this.SeuilSqlWrites = new SeuilAlerte(0, 5000, 1000, 1, "");
      this.SeuilSqlWrites.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(SeuilSql_ValueChanged);
      this.SeuilSqlRowCounts = new SeuilAlerte(0, 5000, 1000, 1, "lignes affectées");
      this.SeuilSqlRowCounts.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(SeuilSql_ValueChanged);

      this.CurrentEntity = new ServiceTrace();

      // pour optimiser le filtre des appels avec filtrage des aggregates.
      this.CurrentItem.Calls.CollectionChanged += new NotifyCollectionChangedEventHandler(Calls_CollectionChanged);
      // These handlers attach to static property events. Each module built adds another
      // subscription.
      TracedCallAggregateView.NbCallProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<TracedCallAggregate, TracedCallAggregateView, int>>(NbCallProperty_Changed);
      TracedCallAggregateView.MaxResponseSizeProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<TracedCallAggregate, TracedCallAggregateView, long?>>(MaxResponseSizeProperty_Changed);
      TracedCallAggregateView.MaxRequestSizeproperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<TracedCallAggregate, TracedCallAggregateView, long?>>(MaxRequestSizeProperty_Changed);
      TracedCallAggregateView.MaxEllapsedTimeProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<TracedCallAggregate, TracedCallAggregateView, double?>>(MaxEllapsedTimeProperty_Changed);

      // Filtering is enabled so the PreviewFilter handlers below decide which rows are visible.
      this.CurrentItem.Aggregates.Filtered = true;
      this.CurrentItem.Calls.Filtered = true;
      ServiceTraceView.AggregatesProperty.PreviewFilter += new EventHandler<PreviewFilterEventArgs<TracedCallAggregateView>>(AggregatesProperty_PreviewFilter);
      ServiceTraceView.CallsProperty.PreviewFilter += new EventHandler<PreviewFilterEventArgs<TracedCallView>>(CallsProperty_PreviewFilter);
      EntityViewBase<TracedCallAggregate>.IsSelectedProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<TracedCallAggregate, EntityViewBase<TracedCallAggregate>, bool>>(IsSelectedProperty_Changed);

      this.SeuilCallCount.ValueChanged += new RoutedPropertyChangedEventHandler<double>(SeuilCallCount_ValueChanged);
      this.SeuilElapsedTime.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Seuil_ValueChanged);
      this.SeuilSize.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Seuil_ValueChanged);

      AlertsOnlyProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, bool>>(AlertsOnlyProperty_Changed);
      RechercheServiceProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, string>>(RechercheServiceMethodProperty_Changed);
      RechercheMethodProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, string>>(RechercheServiceMethodProperty_Changed);

      // The current provider values are loaded before the Changing and Changed handlers below are
      // attached. The initial assignments therefore trigger no confirmation dialog and no trace
      // clearing.
      LoadFahValuesFromServiceProvider();
      FahSimulationProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, bool>>(FahSimulationProperty_Changing);
      FahSimulationProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, bool>>(FahSimulationProperty_Changed);

      FahDownloadLimiterProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, double>>(FahValueProperty_Changing);
      FahUploadLimiterProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, double>>(FahValueProperty_Changing);
      FahLatencyTimeProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, int>>(FahLatencyTimeProperty_Changing);

      FahDownloadLimiterProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, double>>(FahValueProperty_Changed);
      FahUploadLimiterProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, double>>(FahValueProperty_Changed);
      FahLatencyTimeProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, int>>(FahLatencyTimeProperty_Changed);

      // The saved setting is read before the Changed handler is attached, so loading it does not
      // write the same value back to Parameters.
      OpenAtStartup = Parameters.Default.ServiceAudit.OpenWindowAtStartup.Value;
      OpenAtStartupProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>,
        ServiceAuditModule, bool>>(OpenAtStartupProperty_Changed);

      this.CurrentServiceQuotasMode = ServiceQuotasModifierBase.CurrentMode;
      this.AppliedRatioForSendTimeout = ServiceQuotasModifierBase.GetCurrentRatioForTimeouts();
      // The edited ratio starts equal to the applied one. The apply command is then offered only
      // when the ratio is 0 and the mode is not None.
      this.RatioForSendTimeout = this.AppliedRatioForSendTimeout;
      ServiceQuotasModifierBase.ServiceQuotasModeChanged += new ServiceQuotasModifierBase.ServiceQuotasModeChangedEventHandler(ServiceQuotasModifierBase_ServiceQuotasModeChanged);

      // The handler is attached before the initial value is assigned. If that assignment raises
      // Changed, the handler runs and may show the SQL message.
      IsSqlTracingEnabledProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, bool>>(IsSqlTracingEnabledProperty_Changed);
      // Without a client context, SQL tracing starts disabled.
      this.IsSqlTracingEnabled = ServiceProvider.Instance.ClientContext != null ? ServiceProvider.Instance.ClientContext.IsSqlTracingEnabled : false;

      //par default la trace est démarrée.
      StartTrace();
    }

    /// <summary>
    /// Comportement des boutons radio
    /// </summary>
    private void IsSqlTracingEnabledProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, bool> e)
    {
      // Without a client context nothing is sent and no message is shown. The property keeps the
      // new value.
      if (ServiceProvider.Instance.ClientContext != null)
      {
        if (!this.SqlTracingMessageDisplayed)
        {
          DialogBox.ShowMessage(
"Outils de trace SQL pour le développement (bêta) :\n\n" +
"Pour que les traces SQL fonctionnent, la base doit être à jour pour la version outils courante (6.44.0 ou supérieure).\n" +
"En cas d'erreur, vérifiez la présence des procédures IW.TraceStart/Stop/Read en base."
            , System.Windows.MessageBoxButton.OK);
          // The message is shown only once per module instance.
          this.SqlTracingMessageDisplayed = true;
         }
        ServiceProvider.Instance.ClientContext.IsSqlTracingEnabled = e.CurrentValue;
      }
    }

    /// <summary>
    /// rafraichit <see cref="RatioForSendTimeout"/> avec la valeur à jour du singleton statique <see cref="ServiceQuotasModifierBase" />
    /// </summary>
    private void ServiceQuotasModifierBase_ServiceQuotasModeChanged(object sender, ServiceQuotasModifierBase.ServiceQuotasModeChangedEventArgs e)
    {
      // The mode may be changed from elsewhere. The panel mirrors it, and edits not yet applied
      // are discarded.
      this.CurrentServiceQuotasMode = ServiceQuotasModifierBase.CurrentMode;
      this.AppliedRatioForSendTimeout = ServiceQuotasModifierBase.GetCurrentRatioForTimeouts();
      this.RatioForSendTimeout = this.AppliedRatioForSendTimeout;
    }

    void OpenAtStartupProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, bool> e)
    {
      // The choice is saved to parameters immediately on each change.
      Parameters.Default.ServiceAudit.OpenWindowAtStartup = e.CurrentValue;
    }

    /// <summary>
    /// A appeler avant la fermeture définitive de la fenetre
    /// </summary>
    internal void BeforeClosed()
    {
      // Values are restored before the trace stops, while _serviceProvider is still set, so the
      // latency can be put back too.
      RestoreFahValuesOnServiceProvider();
      if (this.IsTracing)
        StopTrace();
      TracedCallAggregateView.NbCallProperty.Changed -= NbCallProperty_Changed;
      TracedCallAggregateView.MaxResponseSizeProperty.Changed -= MaxResponseSizeProperty_Changed;
      TracedCallAggregateView.MaxRequestSizeproperty.Changed -= MaxRequestSizeProperty_Changed;
      TracedCallAggregateView.MaxEllapsedTimeProperty.Changed -= MaxEllapsedTimeProperty_Changed;
      ServiceTraceView.AggregatesProperty.PreviewFilter -= AggregatesProperty_PreviewFilter;
      ServiceTraceView.CallsProperty.PreviewFilter -= CallsProperty_PreviewFilter;
      EntityViewBase<TracedCallAggregate>.IsSelectedProperty.Changed -= IsSelectedProperty_Changed;
      AlertsOnlyProperty.Changed -= AlertsOnlyProperty_Changed;
      RechercheServiceProperty.Changed -= RechercheServiceMethodProperty_Changed;
      RechercheMethodProperty.Changed -= RechercheServiceMethodProperty_Changed;
      FahSimulationProperty.Changing -= FahSimulationProperty_Changing;
      FahSimulationProperty.Changed -= FahSimulationProperty_Changed;
      FahDownloadLimiterProperty.Changing -= FahValueProperty_Changing;
      FahUploadLimiterProperty.Changing -= FahValueProperty_Changing;
      FahLatencyTimeProperty.Changing -= FahLatencyTimeProperty_Changing;
      FahDownloadLimiterProperty.Changed -= FahValueProperty_Changed;
      FahUploadLimiterProperty.Changed -= FahValueProperty_Changed;
      FahLatencyTimeProperty.Changed -= FahLatencyTimeProperty_Changed;
      OpenAtStartupProperty.Changed -= OpenAtStartupProperty_Changed;
      ServiceQuotasModifierBase.ServiceQuotasModeChanged -= ServiceQuotasModifierBase_ServiceQuotasModeChanged;
      IsSqlTracingEnabledProperty.Changed -= IsSqlTracingEnabledProperty_Changed;
    }

    /// <summary>
    /// assure que les variables _originalFahSimulation, _originalFahDownloadLimiter et _originalFahUploadLimiter sont
    /// correctement initialisée et envoi les valeurs sur le singleton <see cref="ServiceProvider"/> (via <see cref="ApplyFahValuesOnServiceProvider()"/>) 
    /// </summary>
    private void LoadFahValuesFromServiceProvider()
    {
      // The original values are captured before any simulation value is pushed.
      // RestoreFahValuesOnServiceProvider relies on them being set here.
      this._originalFahSimulation = ServiceProvider.EnableLimiter;
      this._originalFahDownloadLimiter = ServiceProvider.DownloadLimiter;
      this._originalFahUploadLimiter = ServiceProvider.UploadLimiter;

      this.FahSimulation = ServiceProvider.EnableLimiter;
      // A limiter of 0 or less on the provider falls back to the default: 1024 Kbit/s for download
      // and 128 Kbit/s for upload.
      this.FahDownloadLimiter = ServiceProvider.DownloadLimiter > 0 ? ServiceProvider.DownloadLimiter : this._defaultFahDownloadLimiter;
      this.FahUploadLimiter = ServiceProvider.UploadLimiter > 0 ? ServiceProvider.UploadLimiter : this._defaultFahUploadLimiter;
      LoadFahLatencyFromServiceProvider();
      // The current values are pushed at once, so the provider matches the panel from construction
      // on.
      ApplyFahValuesOnServiceProvider();
    }

    /// <summary>
    /// assure que _originalFahLatencyTime est correctement initialisée et que <see cref="FahLatencyTime"/>
    /// à la valeur en cours dans <see cref="_serviceProvider"/>.
    /// </summary>
    private void LoadFahLatencyFromServiceProvider()
    {
      // The original latency is captured only once, the first time a provider is known. Later
      // registrations keep the first value to restore.
      if (this._serviceProvider != null && !this._originalFahLatencyTime.HasValue)
      {
        this._originalFahLatencyTime = this._serviceProvider.LatencyTime;
      }

      // A positive provider latency takes priority. Otherwise the default of 250 ms is used.
      if (this._serviceProvider != null
          && this._serviceProvider.LatencyTime > 0)
      {
        if (this.FahLatencyTime != this._serviceProvider.LatencyTime)
          this.FahLatencyTime = this._serviceProvider.LatencyTime;
      }
      else if (this.FahLatencyTime != _defaultFahLatencyTime)
      {
        // The assignment is skipped when the value is already the default, to avoid raising
        // Changed needlessly.
        this.FahLatencyTime = _defaultFahLatencyTime;
      }
    }

    /// <summary>
    /// Envoi les valeurs d'origines sur le singleton <see cref="ServiceProvider"/>.
    /// </summary>
    private void RestoreFahValuesOnServiceProvider()
    {
      // The three originals are set in the constructor, which always runs
      // LoadFahValuesFromServiceProvider.
      ServiceProvider.EnableLimiter = this._originalFahSimulation.Value;
      ServiceProvider.DownloadLimiter = this._originalFahDownloadLimiter.Value;
      ServiceProvider.UploadLimiter = this._originalFahUploadLimiter.Value;
      // Without a provider the latency is left unchanged.
      if (this._serviceProvider != null)
        this._serviceProvider.LatencyTime = this._originalFahLatencyTime.Value;
    }
    /// <summary>
    /// Envoi les valeurs courante sur le singleton <see cref="ServiceProvider"/>.
    /// </summary>
    private void ApplyFahValuesOnServiceProvider()
    {
      ServiceProvider.EnableLimiter = this.FahSimulation;
      ServiceProvider.DownloadLimiter = this.FahDownloadLimiter;
      ServiceProvider.UploadLimiter = this.FahUploadLimiter;
      if (this._serviceProvider != null)
      {
        // Latency is applied only while the limiter is enabled. Disabling the simulation sets the
        // provider latency to 0.
        if (ServiceProvider.EnableLimiter)
          this._serviceProvider.LatencyTime = this.FahLatencyTime;
        else
          this._serviceProvider.LatencyTime = 0;
      }
    }

    /// <summary>
    /// change les valeurs du simulateur. Seulement si la simulation FAH est activé
    /// Met à jour la valeur de FahLatencyTime sur le singleton <see cref="ServiceProvider"/> (sans utiliser <see cref="ApplyFahValuesOnServiceProvider"/>)
    /// </summary>
    private void FahLatencyTimeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, int> e)
    {
      // Changes made while the simulation is off are kept only in the panel. They are pushed when
      // the simulation is next enabled.
      if (this.FahSimulation && this._serviceProvider != null)
      {
        // Calls are cleared before the new latency takes effect, so timings made under different
        // conditions are not mixed.
        ClearTrace();
        this._serviceProvider.LatencyTime = this.FahLatencyTime;
      }
    }


    /// <summary>
    /// change les valeurs du simulateur. Seulement si la simulation FAH est activé
    /// Met à jour les valeur de FahLatencyTime, FahDownloadLimiter, FahUploadLimiter sur le singleton <see cref="ServiceProvider"/> (avec <see cref="ApplyFahValuesOnServiceProvider"/>)
    /// </summary>
    void FahValueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, double> e)
    {
      // As with latency, limiter changes reach the provider only while the simulation is on.
      if (this.FahSimulation)
      {
        // The trace is cleared first so old and new durations are never compared.
        ClearTrace();
        ApplyFahValuesOnServiceProvider();
      }
    }

    /// <summary>
    /// Affiche un message de confirmation en cas de changement de valeur sur la latence 
    ///  alors que la simulation FAH est activée et qu'il y a des appels enregistrés
    /// </summary>
    private void FahLatencyTimeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, int> e)
    {
      // A latency of 0 is accepted and means no added delay. Negative values are rejected.
      if (e.ProposedValue < 0)
      {
        //on accepte les valeur à 0,  mais pas les valeur en dessous
        e.CancelValue = true;
      }
      else if (this.FahSimulation && this.HasCalls())
      {
        // The user is asked only if a simulation is running and calls have been recorded. Refusing
        // cancels the new value.
        e.CancelValue = !ConfirmFahChange();
      }
    }

    /// <summary>
    /// demande confirmation à l'utilisateur pour changer l'état de la simulation
    /// </summary>
    /// <returns>true si l'utilisateur a confirmé le changement, false sinon</returns>
    private static bool ConfirmFahChange()
    {
      return DialogBox.Confirm("Êtes-vous sur de modifier la simulation FAH ?" + Environment.NewLine +
        "Les appels tracés seront supprimés car les durées ne seront plus comparable.") == MessageBoxResult.OK;
    }

    /// <summary>
    /// Affiche un message de confirmation en cas de changement de valeur 
    ///  (upload limiteur ou download limiter) alors que la simulation FAH est activée et qu'il y a des appels enregistrés
    /// </summary>
    private void FahValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, double> e)
    {
      // Limiters must be strictly positive. Unlike latency, 0 is rejected.
      if (e.ProposedValue <= 0)
      {
        e.CancelValue = true;
      }
      else if (this.FahSimulation && this.HasCalls())
      {
        e.CancelValue = !ConfirmFahChange();
      }
    }

    /// <summary>
    /// Affiche un message de confirmation en cas de changement d'etat de simulation alors qu'il y a des appels enregistrés
    /// </summary>
    private void FahSimulationProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, bool> e)
    {
      // With no recorded calls the toggle goes through without a dialog.
      e.CancelValue = this.HasCalls() && !ConfirmFahChange();
    }

    /// <summary>
    /// retourne true si des appels ont été enregistrés. false sinon.
    /// </summary>
    private bool HasCalls()
    {
      // Both collections are checked because either can hold data. Any() stops at the first
      // element.
      return this.CurrentItem.Calls.Any() || this.CurrentItem.Aggregates.Any(); // on parcourt la collection on evitant CurrentItem.Calls.Count >0
    }

    /// <summary>
    /// change le simulateur. Seulement appelé si FahSimulationProperty_Changing sait assuré la confirmation du changement
    /// </summary>
    private void FahSimulationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, bool> e)
    {
      // Reaching here means the change was confirmed or no calls existed. Clearing always happens.
      ClearTrace();
      ApplyFahValuesOnServiceProvider();
    }

    /// <summary>
    /// filtre les appel aggrégé selon la recherche et le filtre "Afficher les alertes Uniquement"
    /// </summary>
    private void AggregatesProperty_PreviewFilter(object sender, PreviewFilterEventArgs<TracedCallAggregateView> e)
    {
      // With no criterion active every row is accepted and the wait status is not touched.
      bool accept = true;

      //assombrir de la ligne pendant le calcul des filtres quand l'utilisateur change le critère de filtre
      if (this.NeedFilteringForAggregates)
      {
        // The finally block turns the wait status off even if a filter test throws.
        try
        {
          Wait.DefaultWaitService.EnableWaitStatus();
          Wait.DefaultWaitService.ShowWaitStatus();

          if (AlertsOnly)
          {
            // The criteria combine with AND. A row must pass each active one.
            accept = accept && e.EntityView.IsAlerted;
          }
          if (!String.IsNullOrEmpty(RechercheMethod))
          {
            // An empty or null search text disables that criterion.
            accept = accept && e.EntityView.MethodName.ContainsIgnoreCase(RechercheMethod);
          }
          if (!String.IsNullOrEmpty(RechercheService))
          {
            accept = accept && e.EntityView.ServiceName.ContainsIgnoreCase(RechercheService);
          }
        }
        finally
        {
          Wait.DefaultWaitService.DisableWaitStatus();
        }
      }

      e.Accept = accept;
    }

    /// <summary>
    /// filtre les appel selon la recherche et le filtre "Afficher les alertes Uniquement",et selon l'agrégation 
    /// sélectionnée que ce soit par ligne ou à l'élément global(return true)
    /// </summary>
    private void CallsProperty_PreviewFilter(object sender, PreviewFilterEventArgs<TracedCallView> e)
    {
      bool accept = true;

      //assombrir de la ligne pendant le calcul des filtres quand l'utilisateur change le critère de filtre
      if (this.NeedFilteringForCalls)
      {
        try
        {
          Wait.DefaultWaitService.EnableWaitStatus();
          Wait.DefaultWaitService.ShowWaitStatus();

          // When aggregates are selected, a call is kept only if its service and method match one
          // of them exactly, with ordinal case-sensitive comparison. The text search below, by
          // contrast, ignores case.
          if (this.CurrentItem.Aggregates.SelectedItems.Any())
          {
            accept = accept && this.CurrentItem.Aggregates.SelectedItems.Where(x => string.Equals(x.ServiceName, e.EntityView.ServiceName, StringComparison.Ordinal)
                                                                                    && string.Equals(x.MethodName, e.EntityView.MethodName, StringComparison.Ordinal))
              .Any();
          }


          if (AlertsOnly)
          {
            accept = accept && e.EntityView.IsAlerted;
          }
          if (!String.IsNullOrEmpty(RechercheMethod))
          {
            accept = accept && e.EntityView.MethodName.ContainsIgnoreCase(RechercheMethod);
          }
          if (!String.IsNullOrEmpty(RechercheService))
          {
            accept = accept && e.EntityView.ServiceName.ContainsIgnoreCase(RechercheService);
          }
        }
        finally
        {
          Wait.DefaultWaitService.DisableWaitStatus();
        }
      }
      e.Accept = accept;
    }

    /// <summary>
    /// actualise le filtre des appels (aprés eu filtre les aggregats) quand on selectionne une ligne d'aggregat
    /// </summary>
    private void IsSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TracedCallAggregate, EntityViewBase<TracedCallAggregate>, bool> e)
    {
      // Selecting or deselecting an aggregate changes which calls pass the filter, so the call
      // list is refreshed.
      this.CurrentItem.Calls.Refresh();
    }

    /// <summary>
    /// actualise le filtre des appels quand le seuil du nombre d'appel change
    /// </summary>
    private void SeuilCallCount_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {

      if (e.OldValue > e.NewValue)
      {
        // Every aggregate flag is recomputed, then both lists are refreshed so the "alerts only"
        // filter sees the new flags.
        foreach (var aggView in this.CurrentItem.Aggregates)
          UpdateIsNumCallAlerted(aggView);
      }
      else
      {
        foreach (var aggView in this.CurrentItem.Aggregates)
          UpdateIsNumCallAlerted(aggView);
      }
      this.CurrentItem.Aggregates.Refresh();
      this.CurrentItem.Calls.Refresh();
    }
    /// <summary>
    /// actualise les alertes et les filtres des seuils pour les appels et les aggregats
    /// </summary>
    private void Seuil_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
      if (e.OldValue > e.NewValue)
      {
        // Both aggregates and calls depend on the time and size thresholds, so both are updated
        // before refreshing.
        foreach (var aggView in this.CurrentItem.Aggregates)
          UpdateAlerts(aggView);

        foreach (TracedCallView callView in this.CurrentItem.Calls)
          UpdateAlerts(callView);
      }
      else
      {
        foreach (TracedCallAggregateView aggView in this.CurrentItem.Aggregates)
          UpdateAlerts(aggView);

        foreach (TracedCallView callView in this.CurrentItem.Calls)
          UpdateAlerts(callView);
      }
      this.CurrentItem.Aggregates.Refresh();
      this.CurrentItem.Calls.Refresh();
    }

    /// <summary>
    /// SQL thresholds update only the flags on SQL traces. Neither list is refreshed here.
    /// </summary>
    private void SeuilSql_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
      foreach (TracedCallView c in this.CurrentItem.Calls)
      {
        // Calls without SQL traces are skipped.
        if (c.SqlTraces != null)
        {
          foreach (SqlTraceView s in c.SqlTraces)
            UpdateAlerts(s);
        }
      }
    }

    /// <summary>
    /// quand le filtre change
    /// </summary>
    private void AlertsOnlyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, bool> e)
    {
      // Filter criteria changed, so both lists must run PreviewFilter again.
      this.CurrentItem.Aggregates.Refresh();
      this.CurrentItem.Calls.Refresh();
    }

    /// <summary>
    /// quand le filtre change
    /// </summary>
    private void RechercheServiceMethodProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<ServiceTrace>, ServiceAuditModule, string> e)
    {
      this.CurrentItem.Aggregates.Refresh();
      this.CurrentItem.Calls.Refresh();
    }

    /// <summary>
    /// quand on ajoute des appels, il faut mettre à jours certaines informations (pour le filtrage)
    /// </summary>
    private void Calls_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Only additions are handled. A new call gets its flags before filters read them. Removals
      // and resets need no update.
      if (e.Action == NotifyCollectionChangedAction.Add)
      {
        foreach (TracedCallView callView in e.NewItems)
        {
          UpdateAlerts(callView);
        }
      }
    }

    /// <summary>
    /// quand la durée d'un aggregat est modifié (et sera propagé aux appels)
    /// </summary>
    private void MaxEllapsedTimeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TracedCallAggregate, TracedCallAggregateView, double?> e)
    {
      // The flag is recomputed from the new maximum, with the current threshold.
      UpdateIsEllapsedTimeAlerted(e.EntityView);
    }

    /// <summary>
    /// quand la durée d'un aggregat est modifié (et sera propagé aux appels)
    /// </summary>
    private void MaxRequestSizeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TracedCallAggregate, TracedCallAggregateView, long?> e)
    {
      UpdateIsRequestSizeAlerted(e.EntityView);
    }

    /// <summary>
    /// quand la durée d'un aggregat est modifié (et sera propagé aux appels)
    /// </summary>
    private void MaxResponseSizeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TracedCallAggregate, TracedCallAggregateView, long?> e)
    {
      UpdateIsResponseSizeAlerted(e.EntityView);
    }

    /// <summary>
    /// quand la durée d'un aggregat est modifié (et sera propagé aux appels)
    /// </summary>
    private void NbCallProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TracedCallAggregate, TracedCallAggregateView, int> e)
    {
      UpdateIsNumCallAlerted(e.EntityView);
    }

    /// <summary>
    /// pour mettre à jours les valeurs alerts des aggréats si les seuils ont changé
    /// </summary>
    private void UpdateAlerts(TracedCallAggregateView aggView)
    {
      // All four flags are recomputed from the current thresholds.
      this.UpdateIsEllapsedTimeAlerted(aggView);
      this.UpdateIsRequestSizeAlerted(aggView);
      this.UpdateIsResponseSizeAlerted(aggView);
      this.UpdateIsNumCallAlerted(aggView);
    }

    private void UpdateIsNumCallAlerted(TracedCallAggregateView aggView)
    {
      // The comparison is inclusive. With the default threshold of 50, the 50th call of a method
      // already raises the alert.
      aggView.IsNumCallAlerted = aggView.NbCall >= this.SeuilCallCount.Value;
    }

    private void UpdateIsResponseSizeAlerted(TracedCallAggregateView aggView)
    {
      // A null maximum counts as 0 bytes. The comparison is inclusive, so a value equal to the
      // threshold alerts.
      aggView.IsResponseSizeAlerted = (aggView.MaxResponseSize ?? 0) >= this.SeuilSizeValueInByte;
    }

    private void UpdateIsRequestSizeAlerted(TracedCallAggregateView aggView)
    {
      aggView.IsRequestSizeAlerted = (aggView.MaxRequestSize ?? 0) >= this.SeuilSizeValueInByte;
    }

    private void UpdateIsEllapsedTimeAlerted(TracedCallAggregateView aggView)
    {
      // A missing maximum time never alerts, even with a threshold of 0, because HasValue is also
      // required. The size checks below treat a missing maximum as 0, so a size threshold of 0
      // flags every aggregate.
      aggView.IsEllapsedTimeAlerted = (aggView.MaxEllapsedTimeInSecond ?? 0) >= this.SeuilElapsedTime.Value && (aggView.MaxEllapsedTimeInSecond.HasValue);
    }

    /// <summary>
    /// pour mettre à jours les valeurs alerts des appels si les seuils ont changé
    /// </summary>
    private void UpdateAlerts(TracedCallView callView)
    {
      // Per-call flags use the same inclusive comparisons as the aggregates.
      callView.IsEllapsedTimeAlerted = (callView.EllapsedTimeInSecond >= SeuilElapsedTime.Value);
      callView.IsRequestSizeAlerted = (callView.SizeRequest >= SeuilSizeValueInByte);
      callView.IsResponseSizeAlerted = (callView.SizeResponse >= SeuilSizeValueInByte);
    }

    /// <summary>
    /// pour mettre à jours les valeurs alertes des appels si les seuils ont changé
    /// </summary>
    private void UpdateAlerts(SqlTraceView sqlTrace)
    {
      sqlTrace.IsEstimatedCostAlerted = sqlTrace.EstimatedCost >= this.SeuilSqlCost.Value;
      sqlTrace.IsCpuAlerted = sqlTrace.Cpu >= this.SeuilSqlCpu.Value;
      // Duration is compared against the threshold in seconds times 1,000,000, so Duration is
      // taken to be in microseconds. With the default threshold of 1 second, a trace alerts from a
      // Duration of 1,000,000.
      sqlTrace.IsDurationAlerted = sqlTrace.Duration >= this.SeuilSqlDuration.Value * 1000000;
      sqlTrace.IsReadsAlerted = sqlTrace.Reads >= this.SeuilSqlReads.Value;
      sqlTrace.IsRowCountsAlerted = sqlTrace.RowCounts >= this.SeuilSqlRowCounts.Value;
      sqlTrace.IsWritesAlerted = sqlTrace.Writes >= this.SeuilSqlWrites.Value;
    }

    #region méthodes réalisant des traces

    /// <summary>
    /// Méthode qui permet de démarrer la trace
    /// </summary>
    public void StartTrace()
    {
      // IsTracing is not set here. It becomes true through the OnRegister callback.
      ServiceProvider.Instance.RegisterCallingEvents(this);
    }

    /// <summary>
    /// Méthode qui permet d'arrêter la trace
    /// </summary>
    public void StopTrace()
    {
      // IsTracing becomes false through OnUnRegister.
      ServiceProvider.Instance.UnRegisterCallingEvents(this);
    }

    /// <summary>
    /// Méthode qui permet d'effacer la trace
    /// </summary>
    private void ClearTrace()
    {
      // Pending edits are cancelled before the entity is replaced, so the old trace is dropped as
      // a whole.
      this.CurrentItem.CancelEdit();
      this.CurrentEntity = new ServiceTrace();
    }

    /// <summary>
    /// quand on ajoute un nouvel appel
    /// </summary>
    private void AddNewCallInMainThread(TracedCall newCall)
    {
      // This must run on the UI thread. AfterCall dispatches to it.
      this.CurrentItem.Calls.AddEntity(newCall);
    }
    #endregion

    #region Propriétés

    /// <summary>
    /// valeur de la propriété ServiceProvider.EnableLimiter avant d'être modifié en cas de simulation
    /// </summary>
    private bool? _originalFahSimulation { get; set; }
    /// <summary>
    /// valeur de la propriété ServiceProvider.DownloadLimiter avant d'être modifié en cas de simulation
    /// </summary>
    private double? _originalFahDownloadLimiter { get; set; }
    /// <summary>
    /// valeur de la propriété ServiceProvider.UploadLimiter avant d'être modifié en cas de simulation
    /// </summary>
    private double? _originalFahUploadLimiter { get; set; }
    /// <summary>
    /// valeur de la propriété ServiceProvider.LatencyTime avant d'être modifié en cas de simulation
    /// </summary>
    private int? _originalFahLatencyTime { get; set; }

    /// <summary>
    /// retourne la valeur du tooltip pour les paramètres de simulation
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
      MessageId = "System.Windows.Controls.TextBlock.set_Text(System.String)")]
    public object FahSettingsToolTip
    {
      get
      {
        // The tooltip is built on first access and reused. Its text shows the default values.
        if (this._fahSettingsToolTip == null)
        {
          //ToolTip contenant les valeurs par défaut utilisée si le fichier de configuration est absent ou à 0.
          this._fahSettingsToolTip = new TextBlock()
          {
            Text = "Si le fichier de configuration de la simulation FAH est absent, ou si il décrit des valeurs égales à 0, les valeurs proposées ici sont des valeurs par défaut :"
              + "\n\tLatence : " + this._defaultFahLatencyTime + "ms"
              + "\n\tLimite Download : " + this._defaultFahDownloadLimiter + "Kbit/s"
              + "\n\tLimite Upload : " + this._defaultFahUploadLimiter + "Kbit/s"
              + "\nLes valeurs d'origine seront réstaurées à la fermeture de l'outils de trace."
          };
        }
        return this._fahSettingsToolTip;
      }
    }


    /// <summary>
    /// retourne la valeur en byte de seuil
    /// </summary>
    public double SeuilSizeValueInByte
    {
      get
      {
        // The threshold is already expressed in bytes, as set in the constructor.
        return this.SeuilSize.Value;
      }
    }


    public SeuilAlerte SeuilElapsedTime
    {
      get { return this._seuilElpasedTime; }
      set { this._seuilElpasedTime = value; }
    }

    public SeuilAlerte SeuilSize
    {
      get { return this._seuilSize; }
      set { this._seuilSize = value; }
    }

    public SeuilAlerte SeuilCallCount
    {
      get { return this._seuilCallCount; }
      set { this._seuilCallCount = value; }
    }

    public SeuilAlerte SeuilSqlCost
    {
      get { return this._seuilSqlCost; }
      set { this._seuilSqlCost = value; }
    }

    public SeuilAlerte SeuilSqlCpu
    {
      get { return this._seuilSqlCpu; }
      set { this._seuilSqlCpu = value; }
    }

    public SeuilAlerte SeuilSqlDuration
    {
      get { return this._seuilSqlDuration; }
      set { this._seuilSqlDuration = value; }
    }


    public SeuilAlerte SeuilSqlReads
    {
      get { return this._seuilSqlReads; }
      set { this._seuilSqlReads = value; }
    }


    public SeuilAlerte SeuilSqlWrites
    {
      get { return this._seuilSqlWrites; }
      set { this._seuilSqlWrites = value; }
    }

    public SeuilAlerte SeuilSqlRowCounts
    {
      get { return this._seuilSqlRowCounts; }
      set { this._seuilSqlRowCounts = value; }
    }

    /// <summary>
    /// Propriété qui récupére la valeur dans la zone de texte pour rechercher le nom du service
    /// </summary>
    public string RechercheService
    {
      get { return GetValue(RechercheServiceProperty); }
      set { SetValue(RechercheServiceProperty, value); }
    }
    /// <summary>
    /// Propriété qui récupére la valeur dans la zone de texte pour rechercher le nom de la méthode
    /// </summary>
    public string RechercheMethod
    {
      get { return GetValue(RechercheMethodProperty); }
      set { SetValue(RechercheMethodProperty, value); }
    }

    public bool AlertsOnly
    {
      get { return GetValue(AlertsOnlyProperty); }
      set { SetValue(AlertsOnlyProperty, value); }
    }

    public bool NeedFilteringForAggregates
    {
      get
      {
        // With no criterion the aggregate filter accepts everything and skips the wait status.
        return this.AlertsOnly || !string.IsNullOrEmpty(this.RechercheMethod) || !string.IsNullOrEmpty(this.RechercheService);
      }
    }
    public bool NeedFilteringForCalls
    {
      get
      {
        // Calls also need filtering when any aggregate is selected.
        return this.AlertsOnly || !string.IsNullOrEmpty(this.RechercheMethod) || !string.IsNullOrEmpty(this.RechercheService) || this.CurrentItem.Aggregates.SelectedItems.Any();
      }
    }

    public bool IsTracing
    {
      get { return GetValue(IsTracingProperty); }
      set { SetValue(IsTracingProperty, value); }
    }

    public bool OpenAtStartup
    {
      get { return GetValue(OpenAtStartupProperty); }
      set { SetValue(OpenAtStartupProperty, value); }
    }

    [DependOn("IsTracing")]
    public String StartStopMessage
    {
      get
      {
        if (this.IsTracing)
          return "Arrêter la trace";
        else
          return "Démarrer la trace";
      }
    }

    /// <summary>
    /// indique s'il faut simuler la latence et la bande passante ou non
    /// </summary>
    public bool FahSimulation
    {
      get { return GetValue(FahSimulationProperty); }
      set { SetValue(FahSimulationProperty, value); }
    }
    /// <summary>
    /// valeur enr Kbits/s pour la bande passante download
    /// </summary>
    public double FahDownloadLimiter
    {
      get { return GetValue(FahDownloadLimiterProperty); }
      set { SetValue(FahDownloadLimiterProperty, value); }
    }
    /// <summary>
    /// valeur enr Kbits/s pour la bande passante upload
    /// </summary>
    public double FahUploadLimiter
    {
      get { return GetValue(FahUploadLimiterProperty); }
      set { SetValue(FahUploadLimiterProperty, value); }
    }
    /// <summary>
    /// valeur enr ms pour la latence
    /// </summary>
    public int FahLatencyTime
    {
      get { return GetValue(FahLatencyTimeProperty); }
      set { SetValue(FahLatencyTimeProperty, value); }
    }

    /// <summary>
    /// pourcentage représentant l'écarts pour lequel on souhaite que le temps d'attente
    /// à l'envoi d'un message change
    /// </summary>
    public int RatioForSendTimeout
    {
      get { return GetValue(RatioForSendTimeoutProperty); }
      set { SetValue(RatioForSendTimeoutProperty, value); }
    }

    [DependOn("RatioForSendTimeout")]
    public Nullable<bool> RatioForSendTimeoutAlerted
    {
      get
      {
        // Three states: a positive ratio gives true, a negative ratio gives false, and 0 gives
        // null for no change.
        if (this.RatioForSendTimeout > 0)
        {
          return true;
        }
        else if (this.RatioForSendTimeout < 0)
        {
          return false;
        }
        else
        {
          return default(Nullable<bool>);
        }
      }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Int32.ToString")]
    [DependOn("RatioForSendTimeout")]
    public string RatioForSendTimeoutHint
    {
      get
      {
        if (this.RatioForSendTimeout == 0)
        {
          return "Aucun changement.";
        }
        else
        {
          // The hint shows how one minute would be changed by the ratio, formatted with the
          // installed UI culture.
          TimeSpan newTimeout = ServiceQuotasModifierWithSpecificRatio.GetNewTimeoutValue(TimeSpan.FromMinutes(1), this.RatioForSendTimeout);
          return "1 minute devient " + newTimeout.ToString("g", CultureInfo.InstalledUICulture) + "s.";
        }
      }
    }

    /// <summary>
    /// pourcentage représentant l'écarts pour lequel on souhaite que le temps d'attente
    /// à l'envoi d'un message change
    /// </summary>
    public int AppliedRatioForSendTimeout
    {
      get { return GetValue(AppliedRatioForSendTimeoutProperty); }
      set { SetValue(AppliedRatioForSendTimeoutProperty, value); }
    }

    [DependOn("AppliedRatioForSendTimeout")]
    [DependOn("RatioForSendTimeout")]
    public bool CanApplyRatioOnTimeout
    {
      get
      {
        // The ratio can be applied when it differs from the applied one. A ratio of 0 can also be
        // applied to bring back the None mode when another mode is active.
        return (this.RatioForSendTimeout != this.AppliedRatioForSendTimeout) ||
          (this.RatioForSendTimeout == 0 && ServiceQuotasModifierBase.CurrentMode != ServiceQuotasMode.None);
      }
    }

    public ServiceQuotasMode CurrentServiceQuotasMode
    {
      get { return GetValue(CurrentServiceQuotasModeProperty); }
      set { SetValue(CurrentServiceQuotasModeProperty, value); }
    }

    /// <summary>
    /// indique les traces SQL doivent être collectées
    /// </summary>
    public bool IsSqlTracingEnabled
    {
      get { return GetValue(IsSqlTracingEnabledProperty); }
      set { SetValue(IsSqlTracingEnabledProperty, value); }
    }
    #endregion

    #region Command

    /// <summary>
    /// Commande qui permet de lancer ou arrêter la trace selon l'état actuel
    /// </summary>
    [DependOn("IsTracing")]
    public ViewCommand StartStopTraceCommand { get { return GetValue(StartStopTraceCommandProperty); } }
    static void StartStopTraceCommandProperty_Executed(object sender, ViewCommandExecutedEventArgs<ServiceAuditModule> e)
    {
      // The command only requests the change. IsTracing follows through the register callbacks.
      if (e.EntityView.IsTracing)
        e.EntityView.StopTrace();
      else
        e.EntityView.StartTrace();
    }

    /// <summary>
    /// Commande qui peremt d'exporter dans le fichier excel (non implémenté)
    /// </summary>
    public ViewCommand ExportExcelCommand { get { return GetValue(ExportExcelCommandProperty); } }
    static void ExportExcelCommandProperty_Executed(object sender, ViewCommandExecutedEventArgs<ServiceAuditModule> e)
    {

    }

    /// <summary>
    /// Commande  pour effacer la trace en cours à partir de la liste d'appel
    /// </summary>
    public ViewCommand ClearTraceCommand { get { return GetValue(ClearTraceCommandProperty); } }

    /// <summary>
    /// Méthode qui se charge d'effacer la trace en cours à partir de boite de dialogue
    /// </summary>
    static void ClearTraceCommandProperty_Executed(object sender, ViewCommandExecutedEventArgs<ServiceAuditModule> e)
    {
      // The trace is cleared only after the user confirms.
      if (DialogBox.Confirm("Effacer tous les appels ?") == MessageBoxResult.OK)
        e.EntityView.ClearTrace();
    }
    /// <summary>
    /// Commande qui applique le Ratio <see cref="RatioForSendTimeout"/> sur le <see cref="ServiceQuotasModifierBase.CurrentMode"/>
    /// </summary>
    public ViewCommand ApplyRatioOnTimeoutCommand { get { return GetValue(ApplyRatioOnTimeoutCommandProperty); } }


    static void ApplyRatioOnTimeoutCommandProperty_Executed(object sender, ViewCommandExecutedEventArgs<ServiceAuditModule> e)
    {
      // A ratio of 0 means returning to the None mode. Any other value installs a mode with that
      // specific ratio.
      if (e.EntityView.RatioForSendTimeout == 0)
      {
        ServiceQuotasModifierBase.ApplyServiceQuotasMode(ServiceQuotasMode.None);
      }
      else
      {
        ServiceQuotasModifierWithSpecificRatio newMode = new ServiceQuotasModifierWithSpecificRatio(e.EntityView.RatioForSendTimeout);
        ServiceQuotasModifierBase.ChangeServiceQuotasMode(newMode);
      }
      // The applied ratio is recorded so CanApplyRatioOnTimeout turns false until the ratio is
      // edited again.
      e.EntityView.AppliedRatioForSendTimeout = e.EntityView.RatioForSendTimeout;
    }

    #endregion

    #region IServiceProviderCallEvents

    void IServiceProviderCallEvents.OnRegister(ServiceProvider owner)
    {
      // The provider is stored first because the latency loading and applying steps below read it.
      this._serviceProvider = owner;
      this.LoadFahLatencyFromServiceProvider();
      ApplyFahValuesOnServiceProvider();
      this.IsTracing = true;
    }
    void IServiceProviderCallEvents.OnUnRegister()
    {
      this.IsTracing = false;
    }
    void IServiceProviderCallEvents.BeforeCall(CallDescription serviceInfos)
    {
    }
    void IServiceProviderCallEvents.AfterCall(CallDescription serviceInfos)
    {
      // Null call descriptions are ignored.
      if (serviceInfos != null)
      {
        // SizeRequest and SizeResponse are read from the registered provider when AfterCall runs,
        // not from serviceInfos, so they hold whatever the provider stored for the last exchange.
        TracedCall newCall = new TracedCall
        {
          ServiceName = serviceInfos.ServiceName,
          MethodName = serviceInfos.MethodName,
          NumCall = serviceInfos.NumCall,
          EndPointUriScheme = serviceInfos.EndPoint.Address.Uri.Scheme.ToString(),
          EndPointUriHost = serviceInfos.EndPoint.Address.Uri.Host,
          EndPointUriPort = serviceInfos.EndPoint.Address.Uri.Port,
          EndPointAddress = serviceInfos.EndPoint.Address.ToString(),
          Time = serviceInfos.BeforeCallTime,
          EllapsedTime = serviceInfos.Watch.ElapsedMilliseconds,
          SizeRequest = _serviceProvider.SizeRequest,
          SizeResponse = _serviceProvider.SizeResponse,
          ManagedThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId,
          SqlTraces = serviceInfos.SqlTraces
        };

        // AfterCall may run on the thread that made the service call. The new call is built there,
        // so ManagedThreadId records the calling thread, and only the collection update is
        // marshalled to the UI dispatcher. When we are already on the UI thread it is added
        // straight away, which keeps the order.
        System.Windows.Threading.Dispatcher dispatcher = Application.Current.Dispatcher;
        if (dispatcher.CheckAccess())
          AddNewCallInMainThread(newCall);
        else
          dispatcher.BeginInvoke(new System.Action(() => AddNewCallInMainThread(newCall)));
      }
    }

    void IServiceProviderCallEvents.OnCreateChannel(ChannelFactory channel)
    {
    }
    #endregion

  }

}
