/*
 * Creates application domains: both public entry points build a DomainInitializationResponse
 * around the private CreateDomain. That method resolves the SQL Server instance and database name,
 * validates the licence from the supplied stream, asks DomainSqlHelper to create the database,
 * then runs PostDatabaseCreation. PostDatabaseCreation first points the ambient ServiceContext at
 * the new domain, so the user directory, licence and backup services it calls next act on that
 * domain; it then sets up the first user according to UsersManagementMode. ConvertToDomain can
 * first rename an existing database and flush cached connections. The remaining members report SQL
 * Server instances, their versions, and whether a domain already exists.
 */
namespace Lanlavik.Progiciel.Domain
{
	using System;
	using System.Collections.Generic;
	using System.Data.Common;
	using System.Data.SqlClient;
	using System.IO;
	using System.Diagnostics.CodeAnalysis;
	using System.ServiceModel;
	using System.Linq;

	using Lanlavik;
	using Lanlavik.Configuration;
	using Lanlavik.Data;
	using Lanlavik.IO;
	using Lanlavik.Data.SqlClient;
	using Lanlavik.Progiciel;
	using Lanlavik.Progiciel.Backup;
	using Lanlavik.Progiciel.Data;
	using Lanlavik.Progiciel.Data.Authentication;
	using Lanlavik.Progiciel.Data.Domain;
	using Lanlavik.Progiciel.Data.Licence;
	using Lanlavik.Progiciel.Licence;
	using Lanlavik.Progiciel.ServiceModel;
	using Lanlavik.Progiciel.Startup;

	/// <summary>
	/// Service that allow to initialize a new application domain.
	/// </summary>
	public class ApplicationInitializationService : Lanlavik.ServiceModel.ServiceBase, IApplicationInitializationService
	{
      ///<summary>
      /// Creates a database like <paramref name="dataSource"/> linked in local database through SQL server link.
      /// </summary>
      ///<param name="dataSource">Data source of database to create</param>
      ///<param name="logicalDataBaseName">New database name</param>
      ///<param name="applicationInfo">Application informations.</param>
      ///<param name="newDomain">New domain</param>
      ///<param name="dataSetLabel">Optional data set label</param>
      ///<param name="canWriteInExistingDataBase">If true table With logs can write in existing data base and not in current database</param>
      ///<returns><see cref="DomainLocation"/> of new domain.</returns>
      private static DomainLocation CreateDomainInDataBase(string dataSource, string logicalDataBaseName, ApplicationDescription applicationInfo, DomainDescription newDomain, string dataSetLabel, bool canWriteInExistingDataBase, DataBaseCreationContext dbCreationContext, bool isMultiAppliCompatible, out BusinessResult br)
      {	
          // The instance is cast with as, so svcApplication is null when the current application
          // is of another type; it is passed to the helper unchanged.
          var svcApplication = ServiceApplication.Instance as ServiceApplication;
      	// The helper's argument order differs from this method's: canWriteInExistingDataBase goes
      	// after dbCreationContext. br comes entirely from the helper.
      	return DomainSqlHelper.CreateDomainInDataBase(dataSource, logicalDataBaseName, applicationInfo, newDomain, dataSetLabel, svcApplication, dbCreationContext, canWriteInExistingDataBase, isMultiAppliCompatible, out br);	
      } 

    #region Methods from IApplicationInitializationService
    
    ///<inheritdoc/>
    public DomainInitializationResponse CreateDomain(DomainInitializationParameters domainInitializationParameters)
    {
      ClientAuthenticationInfo firstUserAuthenticationInfo;
      BusinessResult br;
      // Isadroit mode makes PostDatabaseCreation create the domain and its root administrator
      // through AuthenticationService. CreatedDomain is assigned first in the initializer, so both
      // out values are already set when the next two members read them.
      return new DomainInitializationResponse
                 {
                   CreatedDomain = CreateDomain(domainInitializationParameters, out firstUserAuthenticationInfo, UsersManagementMode.Isadroit, out br),
                   FirstUserAuthenticationInfo = firstUserAuthenticationInfo,
                   Br = br
                 };
    }
    
    ///<inheritdoc/>
    public DomainInitializationResponse ConvertToDomain(DomainInitializationParameters domainInitializationParameters)
    {
      var domainInitializationResponse= new DomainInitializationResponse();
      ClientAuthenticationInfo firstUserAuthenticationInfo;
      BusinessResult br;
      // The configured hosting type is turned into a string and parsed back as HostingType. Any
      // value other than OnPremise counts as hosted, and that flag feeds the database name
      // generator.
      HostingType hostingType = EnumHelper.GetValueOfEnum<HostingType>(SetupParameters.Default.Service.HostingType.ToString());
      bool cmrHosting = hostingType != HostingType.OnPremise;
      var applicationInfo = domainInitializationParameters.CurrentApplicationInfo;
      //Check if must rename databaseName
      if (domainInitializationParameters.DatabaseInitializationInfo != null && domainInitializationParameters.DatabaseInitializationInfo.RenameAfterInitialization)
      {
        // The name is built by the same rule CreateDomain uses when no name is supplied, so after
        // the rename the database carries the generated name for this domain and dataset.
        string newDatabaseName = DomainSqlHelper.GenerateDatabaseName(cmrHosting, applicationInfo.ApplicationRadical, domainInitializationParameters.DomainInfo.Id, null,domainInitializationParameters.DatasetId);
        var sqlHelper = new SqlHelper(domainInitializationParameters.SqlServerInstance);
        // Renames the database named in DatabaseInitializationInfo on the requested instance to
        // the generated name.
        sqlHelper.RenameBase(domainInitializationParameters.DatabaseInitializationInfo.LogicalDataBaseName, newDatabaseName, newDatabaseName, true);
        //Refresh ConnectionStringRule, clear connection caches.
        if (ConnectBase.ConnectionStringRule != null)
        {
          // Cached connection strings can still refer to the old database name. Clearing them
          // forces later connections to resolve the renamed database.
          ConnectBase.ConnectionStringRule.ClearAllCacheConnectionStrings();
        }
        // Pooled connections opened against the old name are discarded as well.
        SqlConnection.ClearAllPools();
        // Writing the new name back means CreateDomain sees a non-empty LogicalDataBaseName and
        // uses it instead of generating one.
        domainInitializationParameters.DatabaseInitializationInfo.LogicalDataBaseName = newDatabaseName;
      }

      // Lanlavik mode initializes the user directory for this domain. The admin then comes from
      // DomainAdmin or from the first directory user.
      domainInitializationResponse.CreatedDomain = CreateDomain(
        domainInitializationParameters, out firstUserAuthenticationInfo,
        UsersManagementMode.Lanlavik, out br);
      domainInitializationResponse.FirstUserAuthenticationInfo = firstUserAuthenticationInfo;
      domainInitializationResponse.Br = br;
      return domainInitializationResponse;
    }


    /// <summary>
    /// Returns null when something fails before database creation or during it, and the reason is
    /// left in startupBr. Otherwise it returns the new DomainLocation, even if the post-creation
    /// steps reported violations, so callers must inspect startupBr as well.
    /// </summary>
    private DomainLocation CreateDomain(DomainInitializationParameters domainInitializationInfo, out ClientAuthenticationInfo firstUserAuthenticationInfo
                          , UsersManagementMode usersManagementMode, out BusinessResult startupBr)
    {
      // Both outputs are set before any check, so every early return leaves them defined.
      startupBr = new BusinessResult();
      firstUserAuthenticationInfo = null;
      
      Requires.NotNull(domainInitializationInfo, "domainInitializationInfo");
      var applicationInfo = domainInitializationInfo.CurrentApplicationInfo;
      
      string dataSource = domainInitializationInfo.SqlServerInstance;
      string logicalDataBaseName;
      // An empty instance name yields SqlServerInstanceNotFound and null, before any database is
      // touched.
      if (string.IsNullOrEmpty(dataSource))
      {
        startupBr.Violations.Add(FrameworkBusinessErrorKinds.StartupRef.SqlServerInstanceNotFound, BusinessViolationLevel.Error);
        return null;
      }

      
	  bool isMultiAppliCompatibleDatabase=false;
	  bool installIntoExistingDatabase = false;
	  // A name is generated only when no DatabaseInitializationInfo is given or its
	  // LogicalDataBaseName is empty; otherwise the supplied name is used.
	  if (domainInitializationInfo.DatabaseInitializationInfo == null || String.IsNullOrEmpty(domainInitializationInfo.DatabaseInitializationInfo.LogicalDataBaseName))
      {
		  HostingType hostingType = EnumHelper.GetValueOfEnum<HostingType>(SetupParameters.Default.Service.HostingType.ToString());
		  bool cmrHosting = hostingType != HostingType.OnPremise;    
		  logicalDataBaseName = DomainSqlHelper.GenerateDatabaseName(cmrHosting, applicationInfo.ApplicationRadical, domainInitializationInfo.DomainInfo.Id, null,domainInitializationInfo.DatasetId);
	  }
	  else
      {      
          logicalDataBaseName = domainInitializationInfo.DatabaseInitializationInfo.LogicalDataBaseName;
      }

      // An existing database that already holds this domain for a compatible application overrides
      // any name chosen above.
      string compatibleExistingDatabase = GetCompatibleExistingDatabase(domainInitializationInfo.DomainInfo.Id,ref isMultiAppliCompatibleDatabase);
      if (compatibleExistingDatabase != null)
      {
		  // installIntoExistingDatabase later lets PostDatabaseCreation create the domain admin
		  // even when the domain already exists.
		  isMultiAppliCompatibleDatabase = true;
          logicalDataBaseName = compatibleExistingDatabase;
          installIntoExistingDatabase = true;
      }
      
      // Whether the target database already exists is recorded in connotREcreateIfDbExist and
      // handed to the DataBaseCreationContext.
      var sqlHelper = new SqlHelper(dataSource);
	  //Verify the existence of the database to create
	  bool connotREcreateIfDbExist=sqlHelper.ExistBase(logicalDataBaseName);

      // The label defaults to an empty string, so the DataSetLabel extended property below always
      // receives a value.
      string dataSetLabel = string.Empty;
      if (domainInitializationInfo.DatabaseInitializationInfo != null && domainInitializationInfo.DatabaseInitializationInfo.DataSetLabel != null)
      {
          dataSetLabel = domainInitializationInfo.DatabaseInitializationInfo.DataSetLabel;
      }
      
      //For version management we need to know if database is a new installation , migration or update ...
      MemoryStream stream = new MemoryStream();
      // The licence is copied into memory so it can be read twice: once here to validate it, and
      // again by the licence installer after the rewind further down.
      StreamHelper.CopyStream(domainInitializationInfo.LicenceStream, stream);
      BusinessResult<InstalledLicence> licenceBr = LicenceDataContainer.GetInstalledLicenceFromStreamReturnsBr(stream);      
      InstalledLicence installedLicence = licenceBr.Value;
      // An unreadable or invalid licence stops the process before any database is created, and its
      // violations are returned.
      if (!licenceBr.IsSuccess)
      {
        startupBr.Merge(licenceBr);
        return null;
      }
      DataBaseCreationContext dbCreationContext = new DataBaseCreationContext(installedLicence,domainInitializationInfo.DomainCreationMode,connotREcreateIfDbExist);
      // startupBr is replaced here by the helper's result. canWriteInExistingDataBase is always
      // passed as true from this path.
      var newDomain = CreateDomainInDataBase(dataSource, logicalDataBaseName, applicationInfo, domainInitializationInfo.DomainInfo, dataSetLabel, true, dbCreationContext, isMultiAppliCompatibleDatabase, out startupBr);
                
      // When database creation fails, null is returned and PostDatabaseCreation does not run.
      if (!startupBr.IsSuccess)
      {
        return null;
      }


      // The location is built from the request values and the resolved database name, and is
      // marked Operational.
      var domainLocation = new DomainLocation
      {
        Id = domainInitializationInfo.DomainInfo.Id,
        DataSource = dataSource,
        Name = domainInitializationInfo.DomainInfo.Name,
        ProviderClientId = domainInitializationInfo.DomainInfo.ProviderClientId,
        DataBaseState = DataBaseState.Operational,
        BaseExtendedProperties = new BaseExtendedProperties()
      };
      //Specific to WS_Domain_Info / base info
      domainLocation.BaseExtendedProperties.DataBaseName = logicalDataBaseName;
      // The DataSetLabel and ApplicationName keys use the same names that
      // GetCompatibleExistingDatabase reads from domain occurrences.
      domainLocation.BaseExtendedProperties.ExtendedProperties.Add("DataSetLabel", dataSetLabel);
      if (domainInitializationInfo.CurrentApplicationInfo != null)
      {
        domainLocation.BaseExtendedProperties.ExtendedProperties.Add("ApplicationName", domainInitializationInfo.CurrentApplicationInfo.ApplicationName);
        domainLocation.BaseExtendedProperties.ExtendedProperties.Add("VersionBase", domainInitializationInfo.CurrentApplicationInfo.CurrentBaseVersion);
      }
      
      var installLicenceParameters = new InstallLicenceParameters();
      // Copying the licence left the memory stream positioned at its end, so it is rewound for the
      // installer to read from the start.
      stream.Seek(0, SeekOrigin.Begin);
      installLicenceParameters.InStream = stream;
      // Post-creation violations are merged into startupBr, but the location is still returned.
      var postDatabaseCreationBr = this.PostDatabaseCreation(domainInitializationInfo, installLicenceParameters, usersManagementMode, domainLocation, installIntoExistingDatabase, out firstUserAuthenticationInfo);
      startupBr.Merge(postDatabaseCreationBr);
      return domainLocation;
    }
    #endregion
  
    /// <summary>
    /// Do post bdd creation.
    /// </summary>
    /// <param name="domainInitializationInfo">Creation domain informations, if null a new instance is du by this method with default values.</param>
    /// <param name="installLicenceParameters">Parameters to install new licence.</param>
    /// <param name="usersManagementMode">User management mode selected.</param>
    /// <param name="createdDomain">Created domain.</param>
    /// <param name="firstUserAuthenticationInfo">Authentication informations for admin user.</param>
    /// <param name="installIntoExistingDatabase">If true its no error when trying to insert a existing domainId, the admin user is firstUserAuthenticationInfo, if firstUserAuthenticationInfo is null, first user of the database is taken.</param>
    /// <returns>Business result encapsulate exceptions and errors.</returns>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Audited, fair enough !")]
    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Unable to referer to instance on a static context.")]
    internal BusinessResult PostDatabaseCreation(DomainInitializationParameters domainInitializationInfo, InstallLicenceParameters installLicenceParameters
    																		, UsersManagementMode usersManagementMode, DomainLocation createdDomain
    																		, bool installIntoExistingDatabase
    																		, out ClientAuthenticationInfo firstUserAuthenticationInfo)
    {
      // br is reassigned by several out parameters below, so it only ever holds the result of the
      // latest such call plus anything merged after it.
      var br = new BusinessResult();
      firstUserAuthenticationInfo = null;
      
      // A missing request or application description throws, unlike the other failures, which come
      // back as violations.
      if (domainInitializationInfo == null || domainInitializationInfo.CurrentApplicationInfo == null)
      {
        throw new ArgumentNullException("domainInitializationInfo");
      }
      //hammer the service context to initialize it.
      ServiceContext.Current.DomainLocation = createdDomain;
      // The context must point at the new domain before the directory, licence and backup calls
      // below. When createdDomain is null, the DomainId from the earlier context is kept.
      if (createdDomain != null)
      {
        ServiceContext.Current.DomainId = createdDomain.Id;
      }

      // Without DatabaseInitializationInfo, the context keeps whatever DataSetLabel it already
      // had. That label later goes into the backup DomainFilter.
      if (domainInitializationInfo.DatabaseInitializationInfo != null)
      {
        ServiceContext.Current.DataSetLabel = domainInitializationInfo.DatabaseInitializationInfo.DataSetLabel;
      }
  

      var applicationInfo = domainInitializationInfo.CurrentApplicationInfo;
      var authenticationService = new AuthenticationService();
      //Initializes the user directory if necessary.
      if (usersManagementMode == UsersManagementMode.Lanlavik)
      {
        // In Lanlavik mode the directory is initialised for the given domain; otherwise the
        // parameterless overload is used.
        authenticationService.InitializeUserDirectory(true, domainInitializationInfo.DomainInfo, out br);
      }
      else
      {
        // Both branches replace br with the directory initialization result.
        authenticationService.InitializeUserDirectory(out br);
      }
      
      // Any violation reported by directory initialization stops the process here.
      if (br.HasViolations())
      {
        return br;
      }

      ///Insert Licence
      ///IMPORTANT: We are inside the service context of the new generated domain, then this service domain will insert the licence in new data base.
      var installedLicenceService = new InstalledLicenceService();
      // The licence is written into the new database because the service context now targets the
      // new domain.
      var installedLicenceResponse = installedLicenceService.InstallLicence(installLicenceParameters);
      if (!installedLicenceResponse.Br.IsSuccess)
      {
        br.Merge(installedLicenceResponse.Br);
        return br;
      }

      ///Check and Insert Default Backup Settings
      DomainFilter domainFilter = new DomainFilter((RadicalApplication)Enum.Parse(typeof(RadicalApplication), applicationInfo.ApplicationRadical),
                                                   new Version(applicationInfo.Version),
                                                   domainInitializationInfo.ClientId,
                                                   domainInitializationInfo.DomainInfo.Id,
                                                   Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DataSetLabel);
      // The filter above uses Enum.Parse, which throws for a radical that is not a
      // RadicalApplication name, and new Version, which throws for a malformed version string.
      BackupService backupService = new BackupService();
      BusinessResult<Lanlavik.Progiciel.Data.Backup.BackupSettings> selectedConfiguration = backupService.GetSettings(domainFilter);
      // Failing to read backup settings is merged into br, but processing continues.
      if (!selectedConfiguration.IsSuccess)
      {
        br.Merge(selectedConfiguration);
      }

      // Negative domain ids are rejected; zero passes this check.
      if (domainInitializationInfo.DomainInfo == null || domainInitializationInfo.DomainInfo.Id < 0)
      {
        br.Violations.Add(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, BusinessViolationLevel.Error);
        return br;
      }

      if (usersManagementMode == UsersManagementMode.Isadroit)
      {
        BusinessResult domainExistsBr;
        var authenticationService2 = new AuthenticationService();
        // Asks the authentication service whether the domain is already registered.
        var domainExists = authenticationService2.DomainExists(domainInitializationInfo.DomainInfo.Id, out domainExistsBr);
        if (domainExistsBr.HasViolations())
        {
          // UnsupportedOperation is treated as a domain that already exists, so creation is
          // skipped unless the install targets an existing database.
          if (domainExistsBr.HasViolations(FrameworkBusinessErrorKinds.DomainRef.UnsupportedOperation))
          {
            domainExists = true;
          }
          else
          {
            br.Merge(domainExistsBr);
            return br;
          }
        }


        // The domain and its admin are created when the domain is missing, or when the install
        // goes into an existing database.
        if (!domainExists || installIntoExistingDatabase)
        {
          var domainAdmin = domainInitializationInfo.DomainAdmin;
          // The supplied admin is attached to the domain and made its root user before creation.
          domainAdmin.Domain = domainInitializationInfo.DomainInfo;
          domainAdmin.IsRoot = true;
          // br now becomes the result of the domain creation.
          authenticationService2.CreateDomain(domainInitializationInfo.DomainInfo, domainAdmin, out br);

          if (br.HasViolations())
          {
            firstUserAuthenticationInfo = null;
            return br;
          }

          // The returned credentials carry the admin's Password as EncryptedUserPass.
          firstUserAuthenticationInfo = new ClientAuthenticationInfo
                                          {
                                            UserLogin = domainAdmin.Login
                                            , EncryptedUserPass = domainAdmin.Password
                                          };
          if (domainAdmin.Domain != null)
          {
            firstUserAuthenticationInfo.DomainId = domainAdmin.Domain.Id;
          }
        }
        else
        {
          // For an existing domain, only the login is returned, with no password. DomainId falls
          // back to the requested domain id when the admin has no domain.
          var domainAdmin = domainInitializationInfo.DomainAdmin;
          firstUserAuthenticationInfo = new ClientAuthenticationInfo
          {
            UserLogin = domainAdmin.Login
          };
          if (domainAdmin.Domain != null)
          {
            firstUserAuthenticationInfo.DomainId = domainAdmin.Domain.Id;
          }
          else
          {
            firstUserAuthenticationInfo.DomainId = domainInitializationInfo.DomainInfo.Id;
          }

        }
      }
      else //Lanlavik case : we take the first user
      {
        // The supplied admin is written only when its login is non-empty and differs from the
        // reserved literal. It is then stored as root of this domain.
        if (domainInitializationInfo.DomainAdmin != null && !string.IsNullOrEmpty(domainInitializationInfo.DomainAdmin.Login) && !string.Equals(domainInitializationInfo.DomainAdmin.Login, "tools_admin"))
        {
          domainInitializationInfo.DomainAdmin.Domain = domainInitializationInfo.DomainInfo;
          domainInitializationInfo.DomainAdmin.IsRoot = true;
          BusinessResult brAddUser = new BusinessResult();
          Lanlavik.Progiciel.Data.Authentication.UserDirectoryManager.DirectoryService.UpdateUser(domainInitializationInfo.DomainAdmin, out brAddUser);
          br.Merge(brAddUser);
        }

        BusinessResult brStartupGeneralConfiguration;
        // The startup configuration decides whether the first directory user becomes the returned
        // account; its violations are merged into br.
        var startupGeneralConfiguration = InProcessAuthenticationProvider.GetStartupGeneralConfiguration(applicationInfo, out brStartupGeneralConfiguration);
        br.Merge(brStartupGeneralConfiguration);
        if (startupGeneralConfiguration != null && startupGeneralConfiguration.AuthenticationSpecificCasesInfo != null)
        {
          // During the first synchronisation, the context is pointed at the new domain again and
          // the first user of that domain is returned with an empty password.
          if (startupGeneralConfiguration.AuthenticationSpecificCasesInfo.DomainUsersState == DomainUsersState.FirstSynchro)
          {
            //hammer the service context to initialize it.
            ServiceContext.Current.DomainLocation = createdDomain;
            if (createdDomain != null)
            {
              ServiceContext.Current.DomainId = createdDomain.Id;
            }

            if (domainInitializationInfo.DatabaseInitializationInfo != null)
            {
              ServiceContext.Current.DataSetLabel = domainInitializationInfo.DatabaseInitializationInfo.DataSetLabel;
            }

            // br is replaced by the GetUsers result. First throws InvalidOperationException when
            // the domain has no users.
            User firstUser =  Lanlavik.Progiciel.Data.Authentication.UserDirectoryManager.DirectoryService.GetUsers(ServiceContext.Current.DomainId, out br).First();
            firstUserAuthenticationInfo = new ClientAuthenticationInfo()
            {
              UserLogin = firstUser.Login
            };
            firstUserAuthenticationInfo.UserPass = string.Empty;
          }
          // Whenever AuthenticationSpecificCasesInfo is present, a non-null result carrying the
          // domain id is returned. Without it, firstUserAuthenticationInfo stays null.
          if (firstUserAuthenticationInfo == null)
          {
            firstUserAuthenticationInfo = new ClientAuthenticationInfo();
          }
          firstUserAuthenticationInfo.DomainId = domainInitializationInfo.DomainInfo.Id;
        }

      }
      return br;
    }

    /// <summary>
    /// Returns the database name of the single existing occurrence of domainId that belongs to an
    /// application listed as compatible, or null. isMultiAppliCompatible is true whenever any
    /// compatibilities are configured, even when null is returned.
    /// </summary>
    private static string GetCompatibleExistingDatabase(int domainId,ref bool isMultiAppliCompatible)
    {
      isMultiAppliCompatible = false;
      var applicationDataBaseCompatibilities = ((ServiceApplication)ServiceApplication.Instance).ApplicationDataBaseCompatibilities;
      // With no configured compatibilities, the method returns null and the flag stays false.
      if (applicationDataBaseCompatibilities != null && !applicationDataBaseCompatibilities.IsNullOrEmpty())
      {
		  isMultiAppliCompatible = true;
          // Every known data source is searched for the domain, with an empty application name.
          IEnumerable<DomainLocation> domainOccurences = DomainSqlHelper.GetDomainOccurences(SqlHelper.GetDataSources(), string.Empty, domainId);
          if (!domainOccurences.IsNullOrEmpty())
          {
              IEnumerable<DomainLocation> compatibleDatabases = new List<DomainLocation>();
              foreach (var domainOccurence in domainOccurences)
              {
                  // Each occurrence is added once for every compatible application whose name
                  // equals its ApplicationName property. For example, with three occurrences where
                  // only one matches, the sequence holds one entry.
                  compatibleDatabases = compatibleDatabases.Concat(applicationDataBaseCompatibilities.Cast<ApplicationDescription>().Where(compatibleApplication => string.Equals(compatibleApplication.ApplicationName, domainOccurence.BaseExtendedProperties.ExtendedProperties["ApplicationName"])).Select(compatibleApplication => domainOccurence));
              }
              // Exactly one match is required. Zero matches, or several (for example, two
              // occurrences that both match), give null, so an ambiguous domain is not installed
              // into.
              if (!compatibleDatabases.IsNullOrEmpty() && compatibleDatabases.Count() == 1)
              {
                  return compatibleDatabases.First().DataBaseName;
              }
          }        
      }
      return null;
    }
    #region Methods from IApplicationInitializationService
    /// <inheritdoc/>
    public IEnumerable<string> GetSqlServerInstances(out BusinessResult br)
    {
      // The result is always an empty BusinessResult.
      br = new BusinessResult();
      return SqlHelper.GetDataSources();
      }

    /// <summary>
    /// Gets current sql server instance used.
    /// </summary>
    /// <returns>Sql server instance name.</returns>
    public BusinessResult<SqlServerInstance> GetCurrentSqlServerInstance()
    {
      var br = new BusinessResult<SqlServerInstance>();
      // Without a service context, an empty instance is returned.
      if (ServiceContext.Current == null)
      {
        br.Value = new SqlServerInstance();
        return br;
      }

      // The default SqlHelper data source is used unless the current domain location names one.
      var sqlHelper = new SqlHelper();
      string serverName = sqlHelper.DataSource;
      if (ServiceContext.Current.DomainLocation != null && !string.IsNullOrEmpty(ServiceContext.Current.DomainLocation.DataSource))
      {
        serverName = ServiceContext.Current.DomainLocation.DataSource;
      }

      if (!string.IsNullOrEmpty(serverName))
      {
        var sqlHelperForServerName = new SqlHelper(serverName);
        // The version is read from the chosen server itself.
        Version sqlServerVersion = sqlHelperForServerName.SqlServerVersion;        
        br.Value = new SqlServerInstance() { Name = serverName, Version = sqlServerVersion };
      }
      else
      {
        br.Value = new SqlServerInstance();
      }
      return br;
    }

    /// <summary>
    /// Gets sql servers with their version.
    /// </summary>
    /// <returns>Sql servers with their version.</returns>
    public BusinessResult<IEnumerable<SqlServerInstance>> GetSqlServerInstancesVersion()
    {
      var br = new BusinessResult<IEnumerable<SqlServerInstance>>();
      br.Value = Lanlavik.Progiciel.Data.Domain.DomainSqlHelper.GetDataSourcesVersion();
      return br;
    }

    /// <summary>
    /// Gets sql servers with their version. 
    /// </summary>
    /// <param name="filterOlderVersion">If true only sql servers with this version or with an older version are returned else only sql servers with this version or with a newer version are returned.</param>
    /// <returns>Sql servers with their version.</returns>
    public BusinessResult<IEnumerable<SqlServerInstance>> GetSqlServerInstancesVersionFiltered(bool filterOlderVersion)
    {
      var br = new BusinessResult<IEnumerable<SqlServerInstance>>();
      br.Value = Lanlavik.Progiciel.Data.Domain.DomainSqlHelper.GetDataSourcesVersion();
      // Instances are grouped by CommercialVersion. When they all share one value, the list is
      // returned unfiltered.
      int dataSourceGroupByCount = br.Value.GroupBy(i => i.CommercialVersion).Count();
      if (dataSourceGroupByCount > 1)
      {
        string filterVersion;
        if (filterOlderVersion)
        {
          // CommercialVersion is a string, so the ordering is by string comparison. For instances
          // with versions 2016, 2019 and 2019, true keeps the 2016 instance and false keeps both
          // 2019 instances.
          filterVersion = br.Value.OrderBy(i => i.CommercialVersion).First().CommercialVersion;
        }
        else
        {
          filterVersion = br.Value.OrderBy(i => i.CommercialVersion).Last().CommercialVersion;
        }
        // The Where is deferred and evaluated whenever the caller enumerates the value.
        br.Value = br.Value.Where(i => i.CommercialVersion == filterVersion);
      }
      return br;
    }

    /// <inheritdoc/>
    public bool DomainExistsInDatabase(int domainId,string currentApplicationName, out BusinessResult br)
    {
      br = new BusinessResult();
      // Every data source is searched for the domain under the given application name; a found
      // domain gives true, and br is always empty.
      return DomainSqlHelper.GetApplicationDomain(SqlHelper.GetDataSources(),currentApplicationName,string.Empty, domainId) != null;
    }
    #endregion
  }
}
