namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions
{
    /// <summary>Implements the good work when invoking proxy about IBreederDeletionService.</summary>
    public class IBreederDeletionService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IBreederDeletionService>, IBreederDeletionService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="endpointConfigurationName">The end point configuration name.</param>
        /// <param name="wcfFileConfig">The wcf config file name.</param>
        /// <param name="context">The context.</param>
        /// <param name="serviceProvider">The service provider.</param>
        public IBreederDeletionService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Load Breeder Deletion(s) with the paging.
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
        /// <param name="filter">The filter.</param>
        /// <param name="nbRecord">The page size.</param>
        /// <param name="firstBreederId">The first breeder id if exists.</param>
        /// <param name="today">Present day.</param>
        /// <returns>With data containing paginated list of breeder deletion.</returns>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<BreederDeletion>> LoadBreederDeletion(FilterBreederDeletion filter, int nbRecord, System.Nullable<System.Guid> firstBreederId, System.DateTime today)
        {
            // The same name is used in AfterCall to pair the hooks.
            this.BeforeCall("LoadBreederDeletion");
            try {
                // The filter object is passed to the channel as it is; this proxy does not check
                // it.
                return this.InnerInterface.LoadBreederDeletion(filter, nbRecord, firstBreederId, today);
            } catch (System.ServiceModel.FaultException fault) {
                // A fault goes to the hook and is rethrown, with no retry.
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                // A non-fault failure is retried once when OnExceptionCall returns true.
                if (this.OnExceptionCall(ex)) {
                    try {
                        // The retry requests the same page: same filter, nbRecord, firstBreederId
                        // and today.
                        return this.InnerInterface.LoadBreederDeletion(filter, nbRecord, firstBreederId, today);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        // A second failure is reported to its hook and rethrown.
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // AfterCall runs whether the call succeeded or not.
                this.AfterCall("LoadBreederDeletion");
            }
        }
    }
}
