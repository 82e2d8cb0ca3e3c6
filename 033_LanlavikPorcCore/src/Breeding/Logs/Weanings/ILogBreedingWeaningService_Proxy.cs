/*
 * Client-side proxy for ILogBreedingWeaningService that forwards its two load calls to
 * base.InnerInterface. It adds BeforeCall and AfterCall around each call and handles exceptions in
 * three ways: faults are reported and rethrown, other errors get an optional single retry decided
 * by OnExceptionCall, and a retry failure is reported to OnExceptionSecondCall and propagates.
 */
using System;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel;


namespace  Lanlavik.Porc.Core.Breeding.Logs.Weanings
{
    using Lanlavik.Data;
    
    
    public class ILogBreedingWeaningService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Breeding.Logs.Weanings.ILogBreedingWeaningService>, Lanlavik.Porc.Core.Breeding.Logs.Weanings.ILogBreedingWeaningService
    {
        
        /// <summary>
        /// No fields or setup of its own; it only calls the base constructor with the same four
        /// arguments.
        /// </summary>
        public ILogBreedingWeaningService_Proxy(System.String endpointConfigurationName, System.String wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Logs.Weanings.LogBreedingWeaningLoaded> LoadLogBreedingWeaningLoaded(System.Guid productionUnitId, System.DateTime today)
        {
            // Called before the try, so a throw from BeforeCall skips the inner call and never
            // reaches AfterCall.
            this.BeforeCall("LoadLogBreedingWeaningLoaded");
            try
            {
                return base.InnerInterface.LoadLogBreedingWeaningLoaded(productionUnitId, today);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                // FaultException is caught ahead of the general handler, which the compiler
                // requires because it derives from Exception. Faults are never retried.
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // OnExceptionCall chooses between one more attempt with the same productionUnitId
                // and today, and rethrowing the first error.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadLogBreedingWeaningLoaded(productionUnitId, today);
                    }
                    catch (System.Exception exRetry)
                    {
                        // Even a FaultException thrown by the retry lands here, not in
                        // OnFaultException, because this catch takes every exception type.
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
                // Runs exactly once per call on every exit path.
                this.AfterCall("LoadLogBreedingWeaningLoaded");
            }
        }
        
        /// <summary>
        /// The list result comes straight from InnerInterface. The filter instance is reused if a
        /// retry happens.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Logs.Weanings.LogBreedingWeaning>> LoadLogBreedingWeanings(Lanlavik.Porc.Core.Breeding.Logs.Weanings.FilterLogBreedingWeaning filter)
        {
            this.BeforeCall("LoadLogBreedingWeanings");
            try
            {
                return base.InnerInterface.LoadLogBreedingWeanings(filter);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadLogBreedingWeanings(filter);
                    }
                    catch (System.Exception exRetry)
                    {
                        // The retry's failure is reported, then rethrown with a bare throw.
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
                // The name literal must match the one given to BeforeCall.
                this.AfterCall("LoadLogBreedingWeanings");
            }
        }
    }
}
