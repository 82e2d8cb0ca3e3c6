/*
 * Holds the settings that describe how the service environment runs: debug mode, the side it runs
 * on, libraries without contracts and whether context changes are allowed off the main thread. The
 * side is fixed at construction, but a per-thread test override can replace it, and a static
 * Parameters property exposes one shared instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Configuration;
using System.Collections.Generic;

namespace Lanlavik.ServiceModel.Runtime
{
    /// <summary>
    /// Base class for configuring the service environment.
    /// </summary>
    public class ServiceParametersBase
    {
        private bool _isDebugMode;
        /// <summary>
        /// ThreadStatic, so each thread starts with null and an override set on one thread never
        /// affects Side on another.
        /// </summary>
        [ThreadStatic]
        private static Side? _testSide;
        private readonly Side _side;
        private Collection<string> _librariesWithoutContracts;
        private bool _changeContextInSecondaryThreadAllowed;

        public bool IsDebugMode
        {
            get { return _isDebugMode; }
            set { _isDebugMode = value; }
        }

        public Side Side
        {
            get
            {
                // A non-null override wins; for example with TestSideContext set on this thread,
                // Side returns it whatever the constructor received.
                if (_testSide != null)
                {
                    return (Side)_testSide;
                }
                return _side;
            }
        }

        /// <summary>
        /// This should be used only for testing. For production, use <see cref="Side"/> property.
        /// It is sometimes useful to simulate Backoffice and Web code in production-like code.
        /// </summary>
        internal static Side? TestSideContext
        {
            // Setting null restores the constructor's side for this thread only.
            set { _testSide = value; }
            get { return _testSide; }
        }

        public ServiceParametersBase(Side side)
        {
            _side = side;
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public Collection<string> LibrariesWithoutContracts
        {
            get { return _librariesWithoutContracts; }
            // Stores and returns the same collection instance; null until assigned.
            set { _librariesWithoutContracts = value; }
        }

        /// <summary>
        /// if true, allows the change the value of <see cref="ApplicationResources"/>
        /// on secondary thread (not main thread)
        /// </summary>
        public bool ChangeContextInSecondaryThreadAllowed
        {
            get { return _changeContextInSecondaryThreadAllowed; }
            set { _changeContextInSecondaryThreadAllowed = value; }
        }

        /// <summary>
        /// Empty hook that derived classes may override to react to deployment group configuration.
        /// </summary>
        internal virtual void ClientConfigurationConfigLoading(IEnumerable<DeploymentGroupConfig> deploymentGroupConfiguration)
        {
        }

        /// <summary>
        /// Pour usage interne uniquement
        /// </summary>
        internal static ServiceParametersBase Parameters { get; set; }
    }
}
