/*
 * Client-side proxy for ILogBreedingUltrasonographyService. Both methods take a farmId in addition
 * to their other arguments and forward everything unchanged to base.InnerInterface. Each call is
 * bracketed by BeforeCall and AfterCall. FaultExceptions are reported and rethrown without a
 * retry. Other exceptions get at most one retry, decided by OnExceptionCall, and a failed retry is
 * reported to OnExceptionSecondCall.
 */
using System;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel;


namespace  Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies
{
    using Lanlavik.Data;
    
    
    public class ILogBreedingUltrasonographyService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies.ILogBreedingUltrasonographyService>, Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies.ILogBreedingUltrasonographyService
    {
        
        /// <summary>
        /// Constructor with no body; the four arguments are handed to ServiceProxyBase unchanged.
        /// </summary>
        public ILogBreedingUltrasonographyService_Proxy(System.String endpointConfigurationName, System.String wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// farmId, productionUnitId and today reach InnerInterface in that order, on the first
        /// attempt and on any retry.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies.LogBreedingUltrasonographyLoaded> LoadLogBreedingUltrasonographyLoaded(System.Guid farmId, System.Guid productionUnitId, System.DateTime today)
        {
            this.BeforeCall("LoadLogBreedingUltrasonographyLoaded");
            try
            {
                return base.InnerInterface.LoadLogBreedingUltrasonographyLoaded(farmId, productionUnitId, today);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                // A FaultException is reported here and then rethrown unchanged. No second attempt
                // follows.
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // A true result from OnExceptionCall permits one repeat of the call. A false
                // result rethrows the first exception with its stack trace.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadLogBreedingUltrasonographyLoaded(farmId, productionUnitId, today);
                    }
                    catch (System.Exception exRetry)
                    {
                        // The exception from the repeated call replaces the first one as the
                        // exception the caller sees.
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
                // Runs after every outcome, so each BeforeCall for this name is followed by
                // exactly one AfterCall.
                this.AfterCall("LoadLogBreedingUltrasonographyLoaded");
            }
        }
        
        /// <summary>
        /// Returns LogBreedingUltrasonographyLoaded, the same result type as
        /// LoadLogBreedingUltrasonographyLoaded, not a list. farmId and filter are passed through
        /// as given.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies.LogBreedingUltrasonographyLoaded> LoadLogBreedingUltrasonographies(System.Guid farmId, Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies.FilterLogBreedingUltrasonography filter)
        {
            this.BeforeCall("LoadLogBreedingUltrasonographies");
            try
            {
                return base.InnerInterface.LoadLogBreedingUltrasonographies(farmId, filter);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // Same decision point as above; only exceptions other than FaultException reach
                // it.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadLogBreedingUltrasonographies(farmId, filter);
                    }
                    catch (System.Exception exRetry)
                    {
                        // A second failure is final and propagates after the hook.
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
                // Matches the BeforeCall literal for this method.
                this.AfterCall("LoadLogBreedingUltrasonographies");
            }
        }
    }
}
