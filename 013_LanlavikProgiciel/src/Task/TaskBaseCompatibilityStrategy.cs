/*
 * Two ways to decide whether a task can run against a database version. ProviderStrategy hands the
 * domain, task id and version to a task application provider. ServiceApplicationStrategy asks the
 * running service application, or, in test mode, checks the domain database status.
 */
namespace Lanlavik.Progiciel.Task
{
    using System;
    using Progiciel.Domain;

#pragma warning disable SA1201 // Elements must appear in the correct order
    internal class ProviderStrategy : ITaskBaseCompatibilityStrategy
#pragma warning restore SA1201 // Elements must appear in the correct order
    {
        #region Attributes
        /// <summary>
        /// All values are captured once at construction and passed unchanged on each call.
        /// </summary>
        private ITaskApplicationProvider _provider;
        private readonly int _domainId;
        private Guid _taskId;
        private readonly string _versionBase;
        #endregion

        #region Constructors
        public ProviderStrategy(ITaskApplicationProvider provider, int domainId, Guid taskId, string versionBase)
        {
            _provider = provider;
            _domainId = domainId;
            _taskId = taskId;
            _versionBase = versionBase;
        }
        #endregion

        #region ITaskBaseCompatibilityStrategy Members

        public bool IsBaseCompatible()
        {
            return _provider.IsTaskCompatibleWithBase(_domainId, _taskId, _versionBase);
        }

        #endregion
    }

    /// <summary>
    /// Holds the application description and version for the test-mode status check, and the
    /// version string for the service application check.
    /// </summary>
    internal class ServiceApplicationStrategy : ITaskBaseCompatibilityStrategy
    {
        #region Attributes

        private readonly string _versionBase;
        private readonly Version _version;
        private readonly global::Lanlavik.Data.ApplicationDescription _appliInfo;

        #endregion

        #region Constructors

        public ServiceApplicationStrategy(Version version, global::Lanlavik.Data.ApplicationDescription appliInfo, string versionBase)
        {
            _version = version;
            _appliInfo = appliInfo;
            _versionBase = versionBase;
        }

        #endregion

        #region ITaskBaseCompatibilityStrategy Members

        public bool IsBaseCompatible()
        {
            // In test mode, the result depends on the domain status for _appliInfo and _version,
            // and _versionBase is not used. Outside test mode, only _versionBase is passed on.
            if (global::Lanlavik.ServiceModel.ServiceApplicationBase.IsInTestMode)
            {
                // Tests unitaires Tasks
                return Data.Domain.DomainSqlHelper.GetDomainStatus(_appliInfo, _version) == Data.Domain.DatabaseStatus.Ok;
            }

            // Actuellement le versionnage base ne se fait que sur les versions Serveur
            return global::Lanlavik.ServiceModel.ServiceApplicationBase.Instance.IsBaseTaskCompatible(_versionBase);
        }

        #endregion
    }
}
