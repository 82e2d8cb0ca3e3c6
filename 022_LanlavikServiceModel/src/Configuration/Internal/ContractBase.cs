/*
 * Base for a loaded contract. GetService asks the subclass for the type to create through
 * GetContractType and passes it, with the context and provider, to InternalGetService.
 * CloseService lets callers such as FindContract release the contract's service.
 */
namespace Lanlavik.ServiceModel.Configuration.Internal
{
    #region Using Directives

    using System;
    using Lanlavik.ServiceModel.Configuration;

    #endregion

    internal abstract class ContractBase
    {
        protected string _contractName = String.Empty;
        protected AssemblyContracts _assemblyContracts;

        protected ContractBase()
        {
        }

        internal abstract void CloseService(bool throwExceptionIfNotOpened);

        protected abstract TService InternalGetService<TService>(System.Type type, ClientContextBase context, ServiceProvider serviceProvider);

        protected abstract System.Type GetContractType();

        internal TService GetService<TService>(ClientContextBase context, ServiceProvider serviceProvider)
        {
            System.Type typeContract = GetContractType();
            return this.InternalGetService<TService>(typeContract, context, serviceProvider);
        }
    }
}
