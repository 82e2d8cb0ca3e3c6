using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Resources;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Windows.Controls.SqlSelector;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Resources;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Zenrolin.Common.Protection {
  /// <summary>
  /// Manages display of entity <see cref="LicenceUnlockEntity"/>
  /// </summary>
  /// <seealso cref="LicenceUnlockEntity"/>
  public class LicenceUnlockEntityView: EntityViewBase<LicenceUnlockEntity> {
    #region Properties Description
    #pragma warning disable 1591

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityInstanceProperty<LicenceUnlockEntity, LicenceUnlockEntityView> LicenceUnlockEntityViewInstance = new EntityInstanceProperty<LicenceUnlockEntity, LicenceUnlockEntityView>();

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LicenceUnlockEntity, LicenceUnlockEntityView, string> ServerNameProperty = new EntityValueProperty<LicenceUnlockEntity, LicenceUnlockEntityView, string>("ServerName");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LicenceUnlockEntity, LicenceUnlockEntityView, string> InstanceNameProperty = new EntityValueProperty<LicenceUnlockEntity, LicenceUnlockEntityView, string>("InstanceName");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LicenceUnlockEntity, LicenceUnlockEntityView, string> DatabaseNameProperty = new EntityValueProperty<LicenceUnlockEntity, LicenceUnlockEntityView, string>("DatabaseName");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LicenceUnlockEntity, LicenceUnlockEntityView, int?> DomainIdProperty = new EntityValueProperty<LicenceUnlockEntity, LicenceUnlockEntityView, int?>("DomainId");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LicenceUnlockEntity, LicenceUnlockEntityView, string> ClientIdProperty = new EntityValueProperty<LicenceUnlockEntity, LicenceUnlockEntityView, string>("ClientId");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<LicenceUnlockEntity, LicenceUnlockEntityView, string> ApplicationNameProperty = new EntityValueProperty<LicenceUnlockEntity, LicenceUnlockEntityView, string>("ApplicationName");

    #pragma warning restore 1591
    #endregion

    #region Class Constructor
    static LicenceUnlockEntityView() {
      LicenceUnlockEntityViewInstance.SetDefaultValues += LicenceUnlockEntityViewInstance_SetDefaultValues;
      LicenceUnlockEntityViewInstance.Validating += LicenceUnlockEntityViewInstance_Validating;

      (DomainIdProperty as UpdatablePropertyDescriptor<LicenceUnlockEntity, LicenceUnlockEntityView, int?>).Changed += DomainIdProperty_Changed;
      (DatabaseNameProperty as UpdatablePropertyDescriptor<LicenceUnlockEntity, LicenceUnlockEntityView, string>).Changed += DatabaseNameProperty_Changed;
      (ClientIdProperty as UpdatablePropertyDescriptor<LicenceUnlockEntity, LicenceUnlockEntityView, string>).Changed += ClientIdProperty_Changed;

      (ClientIdProperty as UpdatablePropertyDescriptor<LicenceUnlockEntity, LicenceUnlockEntityView, string>).Changing += ClientIdProperty_Changing;

      DomainsLookupModule.LookupEvents[DomainIdProperty].Initialize += LicenceUnlockEntityView_Initialize;
      ApplicationNamesLookupModule.LookupEvents[ApplicationNameProperty].Initialize += LicenceUnlockEntityView_Initialize;
    }
    #endregion
    
    #region Properties & Fields

    /// <summary>
    /// Obtient le nom de l'instance SQL Server
    /// </summary>
    public string ServerInstanceName {
      get {
        if (!string.IsNullOrEmpty(InstanceName)) {
          return string.Format(CultureInfo.InvariantCulture, "{0}\\{1}", ServerName, InstanceName);
        }

        return ServerName;
      }
    }

    private RightType _clientIdRightType;
    /// <summary>
    /// Obtient le type de droit du champ <see cref="ClientId"/>
    /// </summary>
    [DependOn("DatabaseName")]
    [DependOn("DomainId")]
    public RightType ClientIdRightType {
      get {
        return this._clientIdRightType;
      }
    }

    private RightType _applicationNameRightType;
    /// <summary>
    /// Obtient le type de droit du champ <see cref="ApplicationName"/>
    /// </summary>
    [DependOn("DatabaseName")]
    [DependOn("DomainId")]
    [DependOn("ClientId")]
    public RightType ApplicationNameRightType {
      get {
        return this._applicationNameRightType;
      }
    }

    private RightType _domainIdRightType;
    /// <summary>
    /// Obtient le type de droit du champ <see cref="DomainId"/>
    /// </summary>
    [DependOn("DatabaseName")]
    public RightType DomainIdRightType {
      get {
        return this._domainIdRightType;
      }
    }
    #endregion

    #region UI Accessors
    #pragma warning disable 1591

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string ServerName {
      get {
        return this.GetValue<string>(ServerNameProperty);
      }
      set {
        this.SetValue<string>(ServerNameProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string InstanceName {
      get {
        return this.GetValue<string>(InstanceNameProperty);
      }
      set {
        this.SetValue<string>(InstanceNameProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string DatabaseName {
      get {
        return this.GetValue<string>(DatabaseNameProperty);
      }
      set {
        this.SetValue<string>(DatabaseNameProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? DomainId {
      get {
        return this.GetValue<int?>(DomainIdProperty);
      }
      set {
        this.SetValue<int?>(DomainIdProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string ClientId {
      get {
        return this.GetValue<string>(ClientIdProperty);
      }
      set {
        this.SetValue<string>(ClientIdProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string ApplicationName {
      get {
        return this.GetValue<string>(ApplicationNameProperty);
      }
      set {
        this.SetValue<string>(ApplicationNameProperty, value);
      }
    }

    #pragma warning restore 1591
    #endregion

    #region EntityViewInstance_SetDefaultValues()
    /// <summary>
    /// Handles <see cref="EntityInstanceProperty{TEntity, TView}.SetDefaultValues" />.
    /// </summary>
    [SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", MessageId = "System.String.StartsWith(System.String)")]
    private static void LicenceUnlockEntityViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<LicenceUnlockEntity, LicenceUnlockEntityView> e) {
      if (string.IsNullOrEmpty(e.NewEntity.ServerName) && string.IsNullOrEmpty(e.NewEntity.InstanceName)) {
        BusinessResult businessResult;
        IEnumerable<SqlInstanceList> sqlInstanceLists = e.EntityView.Module.InstanceFor<SqlInstanceDataProvider>(SqlInstanceDataProvider.Description).GetEntities("localhost", out businessResult);
        if ((sqlInstanceLists != null) && (sqlInstanceLists.Count() > 0)) {
          SqlInstanceList instanceList = sqlInstanceLists.FirstOrDefault(T => T.Instances.Any(instance => instance.StartsWith("IP")));
          if (instanceList != null) {
            e.NewEntity.ServerName = instanceList.ServerName;
            e.NewEntity.InstanceName = instanceList.Instances.First();
          }
        }
        e.EntityView.ThrowBusinessResult(businessResult);
      }
    }
    #endregion
    #region ClientIdProperty_Changing()
    private static void ClientIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<LicenceUnlockEntity, LicenceUnlockEntityView, string> e) {
      BusinessResult businessResult;
      if (!string.IsNullOrEmpty(e.EntityView.ServerInstanceName)
       && !string.IsNullOrEmpty(e.EntityView.DatabaseName)
       && e.EntityView.DomainId.HasValue) {
        IEnumerable<string> clientIds = DBLicenceProvider.GetClientIdsForDomainOfBase(e.EntityView.ServerInstanceName, e.EntityView.DatabaseName, e.EntityView.DomainId.Value, out businessResult);
        e.BusinessResult.Merge(businessResult);

        if (clientIds.Count(clientId => string.Equals(clientId, e.ProposedValue)) == 0) {
          e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[ClientIdProperty.Name].Violations.Add(FrameworkBusinessErrorKinds.DomainRef.ClientIdNotFound, BusinessViolationLevel.Error, "Application.LicenceUnlockForm.ClientIdNotFoundError"); // Le code client '{3}' est invalide.
          e.Handled = true;
        }
      }
    }
    #endregion
    #region DatabaseName_Changed()
    private static void DatabaseNameProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<LicenceUnlockEntity, LicenceUnlockEntityView, string> e) {
      LicenceUnlockEntityView view = sender as LicenceUnlockEntityView;
      if (view != null) {
        if ((!string.IsNullOrEmpty(view.DatabaseName)) && (!string.IsNullOrEmpty(view.ServerInstanceName))) {
          IEnumerable<DomainDescription> domainDescriptions = DomainSqlHelper.GetDomainsOfBase(view.ServerInstanceName, view.DatabaseName);
          if (domainDescriptions.Count() > 1) {
            view.DomainId = null;
            view._domainIdRightType = RightType.ReadUpdate;
          } else {
            view._domainIdRightType = RightType.Hide;
            if (domainDescriptions.Count() == 1) {
              view.DomainId = domainDescriptions.ElementAt(0).Id;
            }
          }
        } else {
          view.DomainId = null;
        }
      }
    }
    #endregion
    #region LicenceUnlockEntityViewInstance_Validating()
    private static void LicenceUnlockEntityViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<LicenceUnlockEntity, LicenceUnlockEntityView> e) {
      if (string.IsNullOrEmpty(e.EntityView.DatabaseName)) {
        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[DatabaseNameProperty.Name].Violations.Add(FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation, BusinessViolationLevel.Error, "Application.LicenceUnlockForm.UnsupportedDatabaseError"); // La base n'est pas au format supporté par le lookup. Veuillez sélectionner une autre base
      }
    }
    #endregion
    #region LicenceUnlockEntityView_Initialize() ApplicationNames
    private static void LicenceUnlockEntityView_Initialize(object sender, InitializeLookupModuleEventArgs<ApplicationNamesLookupParams> e) {
      LicenceUnlockEntityView view = sender as LicenceUnlockEntityView;
      if (view != null) {
        if (view.DomainId.HasValue) {
          e.Params.ServerInstance = view.ServerInstanceName;
          e.Params.DatabaseName = view.DatabaseName;
          e.Params.ClientId = view.ClientId;
          e.Params.DomainId = view.DomainId.Value;
        }
      }
    }
    #endregion
    #region AdjustClientIds()
    private static void AdjustClientIds(LicenceUnlockEntityView view) {
      BusinessResult businessResult;
      var clientIds = DBLicenceProvider.GetClientIdsForDomainOfBase(view.ServerInstanceName, view.DatabaseName, view.DomainId.Value, out businessResult);
      if (clientIds.Count() == 1) {
        view.ClientId = clientIds.ElementAt(0);
        view._clientIdRightType = RightType.Hide;
      } else {
        view.ClientId = null;
        if (clientIds.Count() > 1) {
          view._domainIdRightType = RightType.ReadUpdate;
          view._clientIdRightType = RightType.ReadUpdate;
        }
      }
    }
    #endregion

    #region AdjustApplicationNames()
    private static void AdjustApplicationNames(LicenceUnlockEntityView view) {
      BusinessResult businessResult;
      var applicationNames = DBLicenceProvider.GetApplicationNamesForDomainOfBase(view.ServerInstanceName, view.DatabaseName, view.DomainId.Value, view.ClientId, out businessResult);
      if (applicationNames.Count() == 1) {
        view.ApplicationName = applicationNames.ElementAt(0);
        view._applicationNameRightType = RightType.Hide;
      } else {
        view.ApplicationName = null;
        view._domainIdRightType = RightType.ReadUpdate;
        view._applicationNameRightType = RightType.ReadUpdate;
      }
    }
    #endregion
    #region ClientIdProperty_Changed() ApplicationName
    private static void ClientIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<LicenceUnlockEntity, LicenceUnlockEntityView, string> e) {
      LicenceUnlockEntityView view = sender as LicenceUnlockEntityView;
      if (view != null && !string.IsNullOrEmpty(view.ClientId) && view.DomainId.HasValue) {
        AdjustApplicationNames(view);
      }
    }
    #endregion
    #region DomainIdProperty_Changed() ClientId
    private static void DomainIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<LicenceUnlockEntity, LicenceUnlockEntityView, int?> e) {
      LicenceUnlockEntityView view = sender as LicenceUnlockEntityView;
      if (view != null && view.DomainId.HasValue) {
        AdjustClientIds(view);
      }
    }
    #endregion
    #region LicenceUnlockEntityView_Initialize() Domains
    private static void LicenceUnlockEntityView_Initialize(object sender, InitializeLookupModuleEventArgs<DomainsLookupParams> e) {
      LicenceUnlockEntityView view = sender as LicenceUnlockEntityView;
      if (view != null) {
        if (!string.IsNullOrEmpty(view.InstanceName)) {
          e.Params.ServerInstance = view.ServerInstanceName;
        } else {
          e.Params.ServerInstance = view.ServerName;
        }

        e.Params.DatabaseName = view.DatabaseName;
      }
    }
    #endregion
  }
}
