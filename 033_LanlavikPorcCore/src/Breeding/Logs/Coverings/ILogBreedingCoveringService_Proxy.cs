/*
 * Client-side proxy for ILogBreedingCoveringService that forwards its two load methods to the
 * base's inner service. Both methods go through a private helper. The helper wraps the call in the
 * base's BeforeCall and AfterCall hooks, rethrows faults after reporting them, and retries other
 * exceptions once if OnExceptionCall returns true.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings
{
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    using System;
    using System.ServiceModel;

    public class ILogBreedingCoveringService_Proxy : ServiceProxyBase<ILogBreedingCoveringService>, ILogBreedingCoveringService, IServiceBase
    {
        public ILogBreedingCoveringService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        public virtual BusinessResult<LogBreedingCoveringLoaded> LoadLogBreedingCoveringLoaded(Guid farmId, Guid productionUnitId, DateTime today)
        {
            // The today value is captured with the other arguments, so a retry sends the same
            // date, not a newly taken one.
            return CallWithRetry("LoadLogBreedingCoveringLoaded", service => service.LoadLogBreedingCoveringLoaded(farmId, productionUnitId, today));
        }

        public virtual BusinessResult<LogBreedingCoveringLoaded> LoadLogBreedingCoverings(Guid farmId, FilterLogBreedingCovering filter)
        {
            return CallWithRetry("LoadLogBreedingCoverings", service => service.LoadLogBreedingCoverings(farmId, filter));
        }

        private TResult CallWithRetry<TResult>(string operationName, Func<ILogBreedingCoveringService, TResult> call)
        {
            base.BeforeCall(operationName);
            try
            {
                return call(base.InnerInterface);
            }
            catch (FaultException fault)
            {
                base.OnFaultException(fault);
                throw;
            }
            catch (Exception exception)
            {
                // Only non-fault exceptions reach this branch. A true result leads to exactly one
                // further attempt, and false rethrows the first exception.
                if (base.OnExceptionCall(exception))
                {
                    try
                    {
                        return call(base.InnerInterface);
                    }
                    catch (Exception retryException)
                    {
                        base.OnExceptionSecondCall(retryException);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                // AfterCall runs once whether the operation succeeds, fails or needs the retry.
                base.AfterCall(operationName);
            }
        }
    }
}
