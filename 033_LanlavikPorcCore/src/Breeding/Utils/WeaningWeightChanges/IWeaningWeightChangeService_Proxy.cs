namespace Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges
{
    /// <summary>Implements the good work when invoking proxy about IWeaningWeightChangeService.</summary>
    public class IWeaningWeightChangeService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IWeaningWeightChangeService>, IWeaningWeightChangeService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="endpointConfigurationName">The end point configuration name.</param>
        /// <param name="wcfFileConfig">The wcf config file name.</param>
        /// <param name="context">The context.</param>
        /// <param name="serviceProvider">The service provider.</param>
        public IWeaningWeightChangeService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Update Breeding weanings weight for the weaning weight change SP.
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
        /// <returns>
        /// with datas containing :
        ///  -updated weaning : weaning not yet measured updated
        ///  -missing weaning : Weaning measured after the end of the year
        /// </returns>
        public virtual Lanlavik.Data.BusinessResult UpdateBreedingWeaningWeight(WeaningWeightChange weaningWeightChange)
        {
            // The hook name is repeated in AfterCall; the two must stay equal for the pairing to
            // hold.
            this.BeforeCall("UpdateBreedingWeaningWeight");
            try {
                // This is an update, so a retry after a lost reply may send the same change to the
                // service twice.
                return this.InnerInterface.UpdateBreedingWeaningWeight(weaningWeightChange);
            } catch (System.ServiceModel.FaultException fault) {
                // A fault means the service answered; it goes to the hook and is never retried.
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                // Only non-fault failures reach this point, and they are retried once if the hook
                // says so.
                if (this.OnExceptionCall(ex)) {
                    try {
                        return this.InnerInterface.UpdateBreedingWeaningWeight(weaningWeightChange);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        // The second failure is reported to its own hook and rethrown unchanged.
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // This runs after success, after a fault and after a failed retry.
                this.AfterCall("UpdateBreedingWeaningWeight");
            }
        }
    }
}
