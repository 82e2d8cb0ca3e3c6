using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Startup.Diagnostics;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Domain;

namespace Lanlavik.Progiciel.Startup
{
	/// <summary>
	/// IDomainsProvider decorator tracing calls and managing login process logs.
	/// </summary>
	/// <remarks>
	/// This decorator trace calls on IDomainsProvider methods in trace file.
	/// It logs information about login to applications.
	/// </remarks>
	public class TracingDomainsProviderDecorator : IDomainsProvider, IDecorator<IDomainsProvider>, IDisposable
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the IDomainsProvider decorator.
		/// </summary>
		public TracingDomainsProviderDecorator()
		{
            // The parameterless constructor wraps a fresh DomainsProvider but leaves
            // StartupTraceHelper.IsActive untouched, so tracing stays in whatever state it already
            // had.
            SetDecoratedInstance(new DomainsProvider());
		}

        ///<summary>
        ///Initializes a new instance of the IDomainsProvider decorator.
        ///</summary>
        ///<param name="tracedDomainsProvider">The instance of IDomainsProvider to be decorated</param>
        public TracingDomainsProviderDecorator(DomainsProvider tracedDomainsProvider)
        {
            // This constructor turns tracing on for the whole process through a static flag, so
            // any other code using StartupTraceHelper starts tracing too.
            SetDecoratedInstance(tracedDomainsProvider);
            StartupTraceHelper.IsActive = true;
        }
		#endregion

		#region IDomainsProvider Membres

        ///<inheritdoc/>
        public void CreateDomain(DomainDescription domainInfo, User firstUser, out BusinessResult br)
        {
            // Only the method name is traced, never the arguments, so logins and passwords passed
            // to these methods stay out of the trace file.
            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            // Each call traces first and then delegates; if the wrapped call throws, the trace
            // line has already been written.
            TracedDomainsProvider.CreateDomain(domainInfo, firstUser, out br);
        }

        ///<inheritdoc/>
        public IEnumerable<DomainContextInformation> GetApplicationDomainsList(string clientId, ApplicationDescription applicationInfo, out BusinessResult br)
        {
            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            return TracedDomainsProvider.GetApplicationDomainsList(clientId, applicationInfo, out br);
        }

        ///<inheritdoc/>
        public bool DomainExists(Int32 domainId, out BusinessResult br)
		{
            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            return TracedDomainsProvider.DomainExists(domainId, out br);
		}

        ///<inheritdoc/>
        public User Authenticate(AuthenticationInfo authenticationInfo, bool checkedAccess, out bool isApplicationDomainInitialized, out BusinessResult br)
		{
            // The out parameters are passed straight through, so callers see exactly the values
            // the wrapped provider sets.
            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            return TracedDomainsProvider.Authenticate(authenticationInfo, checkedAccess, out isApplicationDomainInitialized, out br);
		}

        ///<inheritdoc/>
        public void SendNewPassword(int domainId, string userLogin, string userMail, string friendlyApplicationName, out BusinessResult br)
        {

            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            TracedDomainsProvider.SendNewPassword(domainId, userLogin, userMail, friendlyApplicationName, out br);

        }

        ///<inheritdoc/>
        public void ChangePassword(Guid userId, string oldPassword, string newPassword, out BusinessResult br)
        {
            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            TracedDomainsProvider.ChangePassword(userId, oldPassword, newPassword, out br);
        }

        ///<inheritdoc/>
        public void ChangePassword(int domainId, string userLogin, string newPassword, out BusinessResult br)
        {
            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            TracedDomainsProvider.ChangePassword(domainId, userLogin, newPassword, out br);
        }

        ///<inheritdoc/>
        public bool IsUserRoot(int domainId, string userLogin, out BusinessResult br)
        {
            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            return TracedDomainsProvider.IsUserRoot(domainId, userLogin, out br);
        }

        ///<inheritdoc/>
        public IEnumerable<User> GetRootUsersInDomain(DomainDescription domain, out BusinessResult br)
        {
            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            return TracedDomainsProvider.GetRootUsersInDomain(domain, out br);
        }

        ///<inheritdoc/>
        public void InitializeUserDirectory(out BusinessResult br)
        {
            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            TracedDomainsProvider.InitializeUserDirectory(out br);
        }

        ///<inheritdoc/>
        public bool HasUserEmailAddress(int domainId, string userLogin, out BusinessResult br)
        {
            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            return TracedDomainsProvider.HasUserEmailAddress(domainId, userLogin, out br);
        }

        #endregion

        #region IDecorator<IDomainsProvider> Membres

        /// <summary>
        /// Decorated instance of the domains provider.
        /// </summary>
        protected IDomainsProvider TracedDomainsProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Description of <see cref="TracingDomainsProviderDecorator" />.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static ObjectDescription<TracingDomainsProviderDecorator> Description = new ObjectDescription<TracingDomainsProviderDecorator>(ObjectScope.Application);

		/// <summary>
		/// Sets the decorated instance to use.
		/// </summary>
		/// <param name="decoratedObject">The decorated instance to use</param>
		public void SetDecoratedInstance(IDomainsProvider decoratedObject)
		{
			// Passing null here is accepted, but any later member call then throws
			// NullReferenceException.
			TracedDomainsProvider = decoratedObject;
		}
		#endregion

		#region IDispose membres
		
		/// <summary>
		/// Release the decorator's resources.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly" )]
        public virtual void Dispose()
		{
			// No finalizer calls Dispose(false), so tracing is switched off only when Dispose is
			// called explicitly.
			Dispose(true);
		}
		
		
		/// <summary>
		/// Released any unmanaged resources used by this instance.
		/// </summary>
		/// <param name="disposing">
		/// A boolean value indicating whether managed resources should be released.
		/// </param>
		protected virtual void Dispose(bool disposing)  
		{
            // IsActive is static, so disposing any one decorator stops tracing for every instance,
            // including ones that are still in use.
            StartupTraceHelper.IsActive = false;
		}
		
		#endregion

        #region IDomainsProvider Members


 
        /// <summary>
        /// Method to get communication data with server 
        /// </summary>
        /// <param name="applicationInfo">Application Code</param>
        /// <param name="br">Result of the operation</param>
        /// <returns>StartupGeneralConfiguration</returns>
        public StartupGeneralConfiguration GetStartupGeneralConfiguration(ApplicationDescription applicationInfo, out BusinessResult br)
        {
            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            return TracedDomainsProvider.GetStartupGeneralConfiguration(applicationInfo, out br);
        }
        /// <inheritdoc/>
        public void InvalidateDomainsCache()
        {
            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            TracedDomainsProvider.InvalidateDomainsCache();
        }

        /// <inheritdoc/>
        public void ClearDomainsCache()
        {
            StartupTraceHelper.WriteLine(this, MethodInfo.GetCurrentMethod().Name);
            TracedDomainsProvider.ClearDomainsCache();
        }

        #endregion


        /// <summary>
        /// Get AuthenticationSpecificCases
        /// </summary>
        public AuthenticationSpecificCases AuthenticationSpecificCases
        {
            // This property and GetServerConfiguration delegate without writing a trace line.
            get { return TracedDomainsProvider.AuthenticationSpecificCases; }
        }
        
        /// <summary>
        /// Gets the server configuration. Should only be used when the client is hosted in a web application.
        /// </summary>
        public ServerConfiguration GetServerConfiguration()
        {
            return TracedDomainsProvider.GetServerConfiguration();
        }



        /// <summary>
        /// Provide information about deployment environnement 
        /// </summary>
        public HostingType HostingType
        {
            // HostingType comes from static configuration, not from the decorated provider, so
            // swapping the decorated instance has no effect on it.
            get { return ServiceApplicationConfigurationHelper.HostingType; }
        }

        /// <summary>
        /// Tell weither we run as hosted application 
        /// </summary>
        /// <returns>true if hosted otherwise false</returns>
        [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
        public bool IsHostedApp()
        {
            // A value given on the debug command line overrides the configured HostingType, so a
            // developer can force either mode.
            if (CommandLineParameters.Default.Debug.Startup.IsHosted.HasValue)
            {
                return CommandLineParameters.Default.Debug.Startup.IsHosted.Value;
            }
            
            // Any HostingType besides None, Mono or Portal throws, which means a new enum value
            // must be added to this switch.
            switch (HostingType)
            {
                case HostingType.None:
                    return false;

                case HostingType.Mono:
                case HostingType.Portal:
                    return true;

                default:
                    throw new Exception("Invalid Deployment Configuration - Check HostingType in service Parameters.Setup.config");
            }
        }


        /// <summary>
        /// Method used when starting application in Mono-Domain mode.
        /// It allows client to save the serverConfiguration information into the application context.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public void KeepServerConfiguration(ServerConfiguration serverConfiguration)
        {
            // The configuration is stored in static application state, so it is shared by every
            // decorator instance and outlives this one.
            ServiceApplicationConfigurationHelper.ServerConfiguration = serverConfiguration;
        }

        /// <summary>
        /// Method used when starting application in OnDemand mode.
        /// It allows to retrieve the SQL instances list
        /// </summary>
        public IEnumerable<string> SqlServerInstanceConnectionStrings
        {
            get 
            { 
                BusinessResult br;
                // Each read of this property calls the service again, and the BusinessResult is
                // dropped, so failures that are only reported through it cannot be seen here.
                return ServiceProviderHelper<IApplicationInitializationService>.Instance.GetSqlServerInstances(out br); 
            }
        }

        
        /// <summary>
        /// Method to determinate if password sending is enable 
        /// </summary>
        public bool IsPasswordSendingEnabled()
        {
           
            // As in IsHostedApp, a debug command-line value takes priority over the server check.
            if (CommandLineParameters.Default.Debug.Startup.IsPasswordSendingEnabled.HasValue)
            {
                return CommandLineParameters.Default.Debug.Startup.IsPasswordSendingEnabled.Value;
            }
            
            // The configuration is refreshed before it is read, so the answer reflects the current
            // connection state rather than a cached one.
            ServiceApplicationConfigurationHelper.RefreshConfiguration();
            return ServiceApplicationConfigurationHelper.HasServerInternetConnection;
        }

    }
}
