namespace Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges
{
    /// <summary>Implements the good work when invoking proxy about IAdditionalNoChangeService.</summary>
    public class IAdditionalNoChangeService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IAdditionalNoChangeService>, IAdditionalNoChangeService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="endpointConfigurationName">The end point configuration name.</param>
        /// <param name="wcfFileConfig">The wcf config file name.</param>
        /// <param name="context">The context.</param>
        /// <param name="serviceProvider">The service provider.</param>
        public IAdditionalNoChangeService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Update Breeder Additional No.
        ///
        /// Exceptions:
        ///   System.ServiceModel.FaultException:
        ///     <list type="bullet"><item><description>ExceptionWithMessageTechnological</description></item>
        /// <item><description>ExceptionWithMessageFunctional</description></item>
        /// <item><description>ExceptionWithDataFunctional</description></item>
        /// <item><description>ExceptionWithReportFunctional</description></item>
        /// <item><description>ExceptionSessionExpired</description></item>
        /// <item><description>ExceptionUnknown</description></item></list>
        /// </summary>
        /// <param name="additionalNoTarget">The additional No target.</param>
        /// <param name="farmId">Farm id.</param>
        /// <param name="productionUnitId">Production unit id.</param>
        /// <param name="breederId">The sow id.</param>
        /// <returns>Done message.</returns>
        public virtual Lanlavik.Data.BusinessResult UpdateBreederAdditionalNo(System.Guid farmId, System.Guid productionUnitId, System.Guid breederId, string additionalNoTarget)
        {
            // The hook name must match the AfterCall name.
            this.BeforeCall("UpdateBreederAdditionalNo");
            try {
                // The argument order here (farm, unit, breeder, target) differs from the order in
                // the parameter documentation; the signature is what counts.
                return this.InnerInterface.UpdateBreederAdditionalNo(farmId, productionUnitId, breederId, additionalNoTarget);
            } catch (System.ServiceModel.FaultException fault) {
                // A fault is reported and rethrown as is, never retried.
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                // This is a write, yet a non-fault failure may still be sent again once if the
                // hook returns true.
                if (this.OnExceptionCall(ex)) {
                    try {
                        // The same additionalNoTarget is sent again on the retry.
                        return this.InnerInterface.UpdateBreederAdditionalNo(farmId, productionUnitId, breederId, additionalNoTarget);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        // After the second failure the exception propagates unchanged.
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // This runs on every exit, so the hooks stay paired.
                this.AfterCall("UpdateBreederAdditionalNo");
            }
        }
    }
}
