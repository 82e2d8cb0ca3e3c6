/*
 * Hosts a WPF application of type TApplication as a MarshalByRefObject and resolves remoting
 * services for callers. Services are registered under a contract name with AddServiceDescription.
 * GetService then looks them up by the full name of the requested type and builds them through a
 * lazily created ObjectContext owned by this object. The returned instance must be of that type
 * and derive from MarshalByRefObject. The explicit interface members forward to the protected
 * ones. Initialize must run before the interface Close, because closing uses the application it
 * creates.
 */
namespace Lanlavik.Windows.Remoting
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    using Lanlavik.ComponentModel;
    using Lanlavik.Runtime;
    using Lanlavik.Runtime.Remoting;
    using Lanlavik.Windows;

    /// <summary>
    /// Represents a specialized <see cref="System.Windows.Application"/> dedicated to .NET Remoting hosting.
    /// </summary>
    /// <typeparam name="TApplication">
    /// The type of application. This must inherit from <see cref="ApplicationBase"/> class.
    /// </typeparam>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public abstract class RemotingApplicationBase<TApplication> : MarshalByRefObject, IRemotingApplication, IRemotingServiceProvider, IOperationContextClient, IObjectProviderOwner, IObjectProvider
        where TApplication : ApplicationBase, new()
    {
        #region Fields

        /// <summary>
        /// Stays null until Initialize creates the application. It also acts as the guard that
        /// keeps Initialize from running twice.
        /// </summary>
        private TApplication _currentApplication = default(TApplication);
        private ObjectContext _context;
        private Dictionary<String, IObjectDescription<IRemotingServiceBase>> _serviceDescriptions;

        #endregion

        #region Constructors

        protected RemotingApplicationBase()
        {
        }

        #endregion

        #region Properties

        protected TApplication CurrentApplication
        {
            get { return _currentApplication; }
        }

        /// <summary>
        /// Created on first use with this object as owner. Every InstanceFor and TranslateFor call
        /// then shares a single context.
        /// </summary>
        private ObjectContext Context
        {
            get
            {
                if (_context == null)
                {
                    _context = new ObjectContext(this);
                }
                return _context;
            }
        }

        /// <summary>
        /// Maps contract names to reflection-based descriptions and is created on first use.
        /// </summary>
        private Dictionary<String, IObjectDescription<IRemotingServiceBase>> ServiceDescriptions
        {
            get
            {
                if (_serviceDescriptions == null)
                {
                    _serviceDescriptions = new Dictionary<String, IObjectDescription<IRemotingServiceBase>>();
                }
                return _serviceDescriptions;
            }
        }

        #endregion

        #region Methods

        #region AddServiceDescription

        /// <summary>
        /// contractName must equal the FullName of the type later passed to GetService. For
        /// example, a contract N.IOrders must be registered as "N.IOrders", or lookup fails. Each
        /// argument is rejected if null or empty.
        /// </summary>
        protected void AddServiceDescription(String contractName, String assemblyName, String typeName)
        {
            if (String.IsNullOrEmpty(contractName))
            {
                throw new ArgumentNullException("contractName", "contractName can't be null or empty");
            }

            if (String.IsNullOrEmpty(assemblyName))
            {
                throw new ArgumentNullException("assemblyName", "assemblyName can't be null or empty");
            }

            if (String.IsNullOrEmpty(typeName))
            {
                throw new ArgumentNullException("typeName", "typeName can't be null or empty");
            }

            // Every service registered here gets LocalSession scope and is loaded by assembly and
            // type name only when first resolved.
            IObjectDescription<IRemotingServiceBase> objectDescription = new ReflectionTypeDescription<IRemotingServiceBase>(ObjectScope.LocalSession, assemblyName, typeName);

            // Dictionary.Add throws ArgumentException on a duplicate key, so each contract name
            // can be registered only once.
            ServiceDescriptions.Add(contractName, objectDescription);
        }

        #endregion

        #region GetServiceDescription

        private IObjectDescription<IRemotingServiceBase> GetServiceDescription<TService>() where TService : class, IRemotingServiceBase
        {
            Type serviceType = typeof(TService);
            
            IObjectDescription<IRemotingServiceBase> serviceDescription = null;
            // An unregistered contract raises RemotingContractNotExistException typed with the
            // requested contract.
            if (ServiceDescriptions.TryGetValue(serviceType.FullName, out serviceDescription) == false)
            {
                throw new RemotingContractNotExistException<TService>();
            }

            return serviceDescription;
        }

        #endregion

        #region GetService

        private TService GetService<TService>() where TService : class, IRemotingServiceBase
        {
            IObjectDescription<IRemotingServiceBase> serviceDescription = GetServiceDescription<TService>();
            if (serviceDescription == null)
            {
                throw new InvalidOperationException("description can't be null");
            }

            IRemotingServiceBase instance = InstanceFor(serviceDescription);

            // as yields null when the built object does not implement TService, and that case is
            // reported as an InvalidCastException.
            TService castInstance = instance as TService;
            if (castInstance == null)
            {
                throw new InvalidCastException("instance must be a TService type");
            }

            // The service must be marshaled by reference across the remoting boundary.
            // IsSubclassOf accepts any type derived from MarshalByRefObject but not
            // MarshalByRefObject itself.
            if (castInstance.GetType().IsSubclassOf(typeof(MarshalByRefObject)) == false)
            {
                throw new InvalidCastException("service must derive from MarshalByRefObject class");
            }

            return castInstance;
        }

        #endregion

        #region IoC

        protected TDescriptableObject InstanceFor<TDescriptableObject>(IObjectDescription<TDescriptableObject> description) where TDescriptableObject : class
        {
            return Context.InstanceFor(description);
        }

        protected void TranslateFor(IObjectDescription refDescription, IObjectDescription bindedDescription)
        {
            Context.TranslateFor(refDescription, bindedDescription);
        }

        #endregion

        #region SetRemotingContext method

        /// <summary>
        /// The derived class decides how to apply the context received through
        /// IOperationContextClient.
        /// </summary>
        protected abstract void SetRemotingContext(IRemotingContext remotingContext);

        void IOperationContextClient.SetRemotingContext(IRemotingContext value)
        {
            this.SetRemotingContext(value);
        }

        #endregion

        #region Initialize method

        /// <summary>
        /// Initializes the remoting application.
        /// </summary>
        protected virtual void Initialize()
        {
            // starts current application
            if (_currentApplication == null)
            {
                // The remoting flag is set before the application is constructed, so its
                // constructor and startup code run with it already set.
                ApplicationBase.IsRemoting = true;
                _currentApplication = new TApplication();
                _currentApplication.Initialize();
                // With OnExplicitShutdown, closing windows does not end the hosted application; it
                // ends only through an explicit shutdown.
                _currentApplication.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                _currentApplication.OnStartupInternal();
                _currentApplication.OnLoaded();
            }
        }

        void IRemotingApplication.Initialize()
        {
            this.Initialize();
        }

        #endregion

        #region Close method

        protected abstract void Close();

        void IRemotingApplication.Close()
        {
            this.CloseInternal();
        }

        /// <summary>
        /// Throws NullReferenceException if Initialize never created the application.
        /// </summary>
        private void CloseInternal()
        {
            _currentApplication.Close();
        }

        #endregion

        #region IRemotingServiceProvider

        TService IRemotingServiceProvider.GetService<TService>()
        {
            return this.GetService<TService>();
        }

        #endregion

        #region IObjectProvider

        TDescriptableObject IObjectProvider.InstanceFor<TDescriptableObject>(IObjectDescription<TDescriptableObject> description)
        {
            return this.InstanceFor<TDescriptableObject>(description);
        }

        void IObjectProvider.TranslateFor(IObjectDescription refDescription, IObjectDescription bindedDescription)
        {
            TranslateFor(refDescription, bindedDescription);
        }
        
        #endregion

        #region IObjectProviderOwner

        ObjectContext IObjectProviderOwner.Context
        {
            get { return this.Context; }
        }
        
        #endregion

        #endregion
    }
}
