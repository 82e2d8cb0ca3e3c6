/*
 * Client-side proxy for IImportGenealogyStreamingService whose single operation forwards its
 * parameter to InnerInterface and returns the service's StreamResponse unchanged. The call is
 * bracketed by BeforeCall and AfterCall, both given the name "ImportGenealogies".
 */
using Lanlavik.ServiceModel.Runtime.Proxies;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using System;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Import genealogies streaming service
    /// </summary>
    public class IImportGenealogyStreamingService_Proxy : ServiceProxyBase<IImportGenealogyStreamingService>, IImportGenealogyStreamingService
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="endpointConfigurationName">endpointConfigurationName</param>
        /// <param name="wcfFileConfig">wcfFileConfig</param>
        /// <param name="context">context</param>
        /// <param name="serviceProvider">serviceProvider</param>
        public IImportGenealogyStreamingService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }

        /// <summary>
        /// Importe les généalogies
        /// </summary>
        /// <param name="parameter">parameter</param>
        /// <returns>StreamResponse</returns>
        public virtual StreamResponse ImportGenealogies(ImportGenealogyStreamParameter parameter)
        {
            BeforeCall("ImportGenealogies");
            try
            {
                return this.InnerInterface.ImportGenealogies(parameter);
            }
            catch (FaultException fe)
            {
                // This must precede the general catch, since FaultException is a subclass of
                // Exception. Faults are reported and rethrown, and they never reach the retry
                // branch.
                this.OnFaultException(fe);
                throw;
            }
            catch (Exception ex)
            {
                // When OnExceptionCall returns true, the same parameter object is sent once more.
                // When it returns false, the original exception is rethrown.
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.ImportGenealogies(parameter);
                    }
                    catch (Exception exc)
                    {
                        // A second failure is reported through OnExceptionSecondCall and rethrown,
                        // so the caller sees the retry's exception rather than the first one.
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally { AfterCall("ImportGenealogies"); }
        }
    }
}
