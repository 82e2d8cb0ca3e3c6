/*
 * Serves a contract by creating its implementation type inside the current process rather than
 * through a channel.
 */
namespace Lanlavik.ServiceModel.Configuration.Internal
{
    #region Using Directives

    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using Lanlavik.ServiceModel.Configuration;

    #endregion


    /// <summary>
    /// Gère un contrat en mode DirectCall 
    /// </summary>
    internal class InProcessContract : ContractBase
    {
        /// <summary>
        /// Private to avoid externals access to the implementation
        /// </summary>
        private readonly Type _implementationType;

        /// <summary>
        /// Returns the implementation type, so GetService creates an instance of that class.
        /// </summary>
        protected override System.Type GetContractType()
        {
            return this._implementationType;
        }

        /// <summary>
        /// Creates a new instance from the type's assembly and type names through
        /// Activator.CreateInstance and Unwrap, using its parameterless constructor. The cast
        /// throws InvalidCastException if the instance does not implement TService.
        /// </summary>
        protected override TService InternalGetService<TService>(System.Type type, ClientContextBase context, ServiceProvider serviceProvider)
        {
            var implementation = (TService)System.Activator.CreateInstance(type.Assembly.FullName, type.FullName).Unwrap();
            return implementation;
        }

        public InProcessContract(AssemblyContracts assemblyContracts, System.Type ImplementationType)
        {
            this._implementationType = ImplementationType;
            this._assemblyContracts = assemblyContracts;
        }

        internal override void CloseService(bool throwExceptionIfNotOpened)
        {
            // DO NOTHING
        }
    }
}
