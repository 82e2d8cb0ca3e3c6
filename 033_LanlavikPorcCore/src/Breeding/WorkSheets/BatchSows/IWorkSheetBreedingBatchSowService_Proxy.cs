namespace Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows
{
    /// <summary>Implements the good work when invoking proxy about IWorkSheetBreedingBatchSowService.</summary>
    public class IWorkSheetBreedingBatchSowService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IWorkSheetBreedingBatchSowService>, IWorkSheetBreedingBatchSowService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="endpointConfigurationName">The end point configuration name.</param>
        /// <param name="wcfFileConfig">The wcf config file name.</param>
        /// <param name="context">The context.</param>
        /// <param name="serviceProvider">The service provider.</param>
        public IWorkSheetBreedingBatchSowService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Load a paginated list of WorkSheetBreedingBatchSow business object(s) from the production unit and the batch.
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
        /// <param name="productionUnitId">Can't be null.</param>
        /// <param name="batchId">Can't be null.</param>
        /// <param name="nbRecord">Can't be null.</param>
        /// <param name="firstBreederId">Can be null.</param>
        /// <returns>A list of WorkSheetBreedingBatchSow.</returns>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<WorkSheetBreedingBatchSow>> LoadWorkSheetBreedingBatchSowPaginated(System.Guid productionUnitId, System.Guid batchId, int nbRecord, System.Nullable<System.Guid> firstBreederId)
        {
            // The same hook name must be given to AfterCall so the two hooks stay paired.
            this.BeforeCall("LoadWorkSheetBreedingBatchSowPaginated");
            try {
                // The arguments pass through unchanged; a null firstBreederId is sent to the
                // service as it is.
                return this.InnerInterface.LoadWorkSheetBreedingBatchSowPaginated(productionUnitId, batchId, nbRecord, firstBreederId);
            } catch (System.ServiceModel.FaultException fault) {
                // A service fault is never retried: the hook sees it and it is rethrown with its
                // stack intact.
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                // Failures that are not faults get one more attempt, but only when OnExceptionCall
                // agrees.
                if (this.OnExceptionCall(ex)) {
                    try {
                        // The second attempt repeats the first call with identical arguments.
                        return this.InnerInterface.LoadWorkSheetBreedingBatchSowPaginated(productionUnitId, batchId, nbRecord, firstBreederId);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        // After the second failure the exception is rethrown and no further retry
                        // follows.
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // It runs whichever way the call ends, so every BeforeCall is matched by one
                // AfterCall.
                this.AfterCall("LoadWorkSheetBreedingBatchSowPaginated");
            }
        }
    }
}
