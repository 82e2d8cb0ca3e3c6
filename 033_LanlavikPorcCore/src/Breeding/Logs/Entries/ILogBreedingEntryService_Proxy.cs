/*
 * Client-side proxy for ILogBreedingEntryService. Each interface method passes its arguments
 * unchanged to base.InnerInterface and wraps the call in the ServiceProxyBase hooks. BeforeCall
 * runs first. A FaultException is reported to OnFaultException and rethrown without a retry. Any
 * other exception lets OnExceptionCall decide whether to make one more attempt. AfterCall runs in
 * a finally block on every path.
 */
using System;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel;


namespace  Lanlavik.Porc.Core.Breeding.Logs.Entries
{
    using Lanlavik.Data;
    
    
    public class ILogBreedingEntryService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Breeding.Logs.Entries.ILogBreedingEntryService>, Lanlavik.Porc.Core.Breeding.Logs.Entries.ILogBreedingEntryService
    {
        
        /// <summary>
        /// Keeps no state of its own. All four arguments go unchanged to the base constructor.
        /// </summary>
        public ILogBreedingEntryService_Proxy(System.String endpointConfigurationName, System.String wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Logs.Entries.LogBreedingEntryLoaded> LoadLogBreedingEntryLoaded(System.Guid productionUnitId, System.DateTime today)
        {
            // This literal names the call for the hooks and matches the one passed to AfterCall
            // below. Keep both equal to the method name if it is renamed.
            this.BeforeCall("LoadLogBreedingEntryLoaded");
            try
            {
                // On success the result returns straight away. The finally block still calls
                // AfterCall before control leaves the method.
                return base.InnerInterface.LoadLogBreedingEntryLoaded(productionUnitId, today);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                // This catch must come before the System.Exception catch: FaultException derives
                // from Exception, and the compiler rejects a specific catch placed after a general
                // one. Faults are never retried.
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // If OnExceptionCall returns true, the call is made exactly once more with the
                // same productionUnitId and today. If it returns false, the first exception is
                // rethrown unchanged.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadLogBreedingEntryLoaded(productionUnitId, today);
                    }
                    catch (System.Exception exRetry)
                    {
                        // The retry gets no further attempt. Its exception goes to
                        // OnExceptionSecondCall, even when it is a FaultException, and a bare
                        // throw keeps its original stack trace.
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
                // Runs once per call, whether the outcome came from the first attempt, the retry,
                // or a rethrown exception.
                this.AfterCall("LoadLogBreedingEntryLoaded");
            }
        }
        
        /// <summary>
        /// Same wrapper as LoadLogBreedingEntryLoaded. The filter is a reference, so a retry sends
        /// the same object the first attempt received.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Logs.Entries.LogBreedingEntry>> LoadLogBreedingEntries(Lanlavik.Porc.Core.Breeding.Logs.Entries.FilterLogBreedingEntry filter)
        {
            this.BeforeCall("LoadLogBreedingEntries");
            try
            {
                return base.InnerInterface.LoadLogBreedingEntries(filter);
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
                        return base.InnerInterface.LoadLogBreedingEntries(filter);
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
                // The name string must stay identical to the one given to BeforeCall.
                this.AfterCall("LoadLogBreedingEntries");
            }
        }
    }
}
