/*
 * Client-side proxy for ILogBreedingFarrowingService that forwards both load methods to
 * base.InnerInterface without changing their arguments or results. Each call is bracketed by
 * BeforeCall and AfterCall. FaultExceptions are passed to OnFaultException and rethrown at once.
 * Other exceptions are retried once only when OnExceptionCall returns true, and a failing retry is
 * reported to OnExceptionSecondCall before it propagates.
 */
using System;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel;


namespace  Lanlavik.Porc.Core.Breeding.Logs.Farrowings
{
    using Lanlavik.Data;
    
    
    public class ILogBreedingFarrowingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Breeding.Logs.Farrowings.ILogBreedingFarrowingService>, Lanlavik.Porc.Core.Breeding.Logs.Farrowings.ILogBreedingFarrowingService
    {
        
        /// <summary>
        /// Passes the endpoint name, config file, client context and service provider unchanged to
        /// ServiceProxyBase and adds nothing else.
        /// </summary>
        public ILogBreedingFarrowingService_Proxy(System.String endpointConfigurationName, System.String wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Logs.Farrowings.LogBreedingFarrowingLoaded> LoadLogBreedingFarrowingLoaded(System.Guid productionUnitId, System.DateTime today)
        {
            // BeforeCall runs outside the try block, so an exception it throws skips the inner
            // call, the catch handlers and AfterCall.
            this.BeforeCall("LoadLogBreedingFarrowingLoaded");
            try
            {
                return base.InnerInterface.LoadLogBreedingFarrowingLoaded(productionUnitId, today);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                // A FaultException arrives here and is never retried. After the hook it is
                // rethrown with its stack trace intact.
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // OnExceptionCall decides whether a non-fault failure is worth a second attempt.
                // Only one extra attempt is possible.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadLogBreedingFarrowingLoaded(productionUnitId, today);
                    }
                    catch (System.Exception exRetry)
                    {
                        // Any exception from the second attempt, fault or not, is handled here and
                        // then propagates to the caller.
                        this.OnExceptionSecondCall(exRetry);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // Always paired with the BeforeCall above under the same name, including after a
                // rethrow.
                this.AfterCall("LoadLogBreedingFarrowingLoaded");
            }
        }
        
        /// <summary>
        /// Follows the same one-retry pattern. The same filter instance is used for both attempts.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Logs.Farrowings.LogBreedingFarrowing>> LoadLogBreedingFarrowings(Lanlavik.Porc.Core.Breeding.Logs.Farrowings.FilterLogBreedingFarrowing filter)
        {
            this.BeforeCall("LoadLogBreedingFarrowings");
            try
            {
                return base.InnerInterface.LoadLogBreedingFarrowings(filter);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // Returning false rethrows the original exception rather than the one from a
                // retry, since no retry takes place.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadLogBreedingFarrowings(filter);
                    }
                    catch (System.Exception exRetry)
                    {
                        this.OnExceptionSecondCall(exRetry);
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // Executes after the return value or exception of either attempt is settled.
                this.AfterCall("LoadLogBreedingFarrowings");
            }
        }
    }
}
