namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings
{
    /// <summary>Implements the good work when invoking proxy about IWorkSheetBreedingCoveringService.</summary>
    public class IWorkSheetBreedingCoveringService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IWorkSheetBreedingCoveringService>, IWorkSheetBreedingCoveringService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="endpointConfigurationName">The end point configuration name.</param>
        /// <param name="wcfFileConfig">The wcf config file name.</param>
        /// <param name="context">The context.</param>
        /// <param name="serviceProvider">The service provider.</param>
        public IWorkSheetBreedingCoveringService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Load a paginated list of WorkSheetBreedingCovering business object(s).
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
        /// <param name="specificationId">Can't be null.</param>
        /// <param name="productionUnitId">Can't be null.</param>
        /// <param name="firstBreederId">Can be null.</param>
        /// <param name="nbRecord">Can't be null.</param>
        /// <param name="today">Can't be null.</param>
        /// <returns>A list of WorkSheetBreedingCovering.</returns>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<WorkSheetBreedingCovering>> LoadWorkSheetBreedingCoveringPaginated(int specificationId, System.Guid productionUnitId, System.Nullable<System.Guid> firstBreederId, int nbRecord, System.DateTime today)
        {
            // The name passed here must match the one given to AfterCall below, so that each
            // before hook is paired with its after hook.
            this.BeforeCall("LoadWorkSheetBreedingCoveringPaginated");
            try {
                // InnerInterface is the channel to the remote service; this proxy only wraps it
                // and adds no logic of its own.
                return this.InnerInterface.LoadWorkSheetBreedingCoveringPaginated(specificationId, productionUnitId, firstBreederId, nbRecord, today);
            } catch (System.ServiceModel.FaultException fault) {
                // A fault is an answer the service sent back, so it is handed to the fault hook
                // and rethrown as is, never retried.
                this.OnFaultException(fault);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            } catch (System.Exception ex) {
                // Any other failure is retried at most once, and only when the hook returns true.
                if (this.OnExceptionCall(ex)) {
                    try {
                        // The retry sends the same arguments again, so it is only sound when
                        // repeating the request does no harm.
                        return this.InnerInterface.LoadWorkSheetBreedingCoveringPaginated(specificationId, productionUnitId, firstBreederId, nbRecord, today);
                    } catch (System.Exception ex2) {
                        // A failure on the second try goes to its own hook and is rethrown; no
                        // third attempt is made.
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // This runs on success, on a fault and after a failed retry alike, so AfterCall is
                // always called once per call.
                this.AfterCall("LoadWorkSheetBreedingCoveringPaginated");
            }
        }
    }
}
