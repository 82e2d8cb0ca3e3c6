/*
 * Forwards three career-integrity calls to the InnerInterface supplied by ServiceProxyBase,
 * wrapping each in the same call pattern. Each method first calls BeforeCall with its own name
 * and, in a finally block, AfterCall with that same name, so the pair runs whether the call
 * returns or throws. A FaultException is passed to OnFaultException and rethrown with no retry.
 * Any other exception goes to OnExceptionCall; when that returns true the same call is made once
 * more with the same arguments. If that second attempt fails, its exception goes to
 * OnExceptionSecondCall before being rethrown.
 */
namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    /// <summary>Implements the good work when invoking proxy about ICareerIntegrityService.</summary>
    public class ICareerIntegrityService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ICareerIntegrityService>, ICareerIntegrityService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="endpointConfigurationName">The end point configuration name.</param>
        /// <param name="wcfFileConfig">The wcf config file name.</param>
        /// <param name="context">The context.</param>
        /// <param name="serviceProvider">The service provider.</param>
        public ICareerIntegrityService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Invalidate Career sow field for CareerIntegrity.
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
        /// <param name="farmIds">can't be null.</param>
        /// <param name="specificationId">can't be null.</param>
        /// <returns>the result with no data returned.</returns>
        public virtual Lanlavik.Data.BusinessResult CheckInvalidateCareerSow(System.Collections.Generic.List<System.Guid> farmIds, int specificationId)
        {
            // The same name string is passed to AfterCall in the finally block, so both hooks are
            // keyed to this one operation.
            this.BeforeCall("CheckInvalidateCareerSow");
            try {
                return this.InnerInterface.CheckInvalidateCareerSow(farmIds, specificationId);
            } catch (System.ServiceModel.FaultException fault) {
                // The fault clause must precede the general one: FaultException derives from
                // Exception, so the reverse order would not compile, and this order keeps faults
                // out of the retry path.
                this.OnFaultException(fault);
                // A bare throw rethrows the original fault with its stack trace intact after the
                // hook has seen it.
                throw;
            } catch (System.Exception ex) {
                // OnExceptionCall decides whether a non-fault failure gets one more attempt; false
                // leads to the rethrow in the else branch.
                if (this.OnExceptionCall(ex)) {
                    try {
                        // Only one retry is made, with the same farmIds list and specificationId;
                        // nothing loops back if it fails again.
                        return this.InnerInterface.CheckInvalidateCareerSow(farmIds, specificationId);
                    } catch (System.Exception ex2) {
                        // A FaultException thrown by the retry also lands here rather than in
                        // OnFaultException, because the outer fault clause does not cover code
                        // inside this catch block.
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // Runs once per call even when a retry happened, so each BeforeCall is matched by
                // exactly one AfterCall.
                this.AfterCall("CheckInvalidateCareerSow");
            }
        }
        
        /// <summary>
        /// Invalidate Career Sow parameter for the CareerIntegrity.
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
        /// <param name="farmId">can't be null.</param>
        /// <param name="specificationId">can't be null.</param>
        public virtual void CheckInvalidateCareerSowParameter(System.Guid farmId, int specificationId)
        {
            this.BeforeCall("CheckInvalidateCareerSowParameter");
            try {
                // Same wrapper with no return value; success is just leaving the try block without
                // an exception.
                this.InnerInterface.CheckInvalidateCareerSowParameter(farmId, specificationId);
            } catch (System.ServiceModel.FaultException fault) {
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        // The retried void call yields nothing to check; returning normally ends
                        // the method after AfterCall.
                        this.InnerInterface.CheckInvalidateCareerSowParameter(farmId, specificationId);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("CheckInvalidateCareerSowParameter");
            }
        }
        
        /// <summary>
        /// Invalidate Career sow field for CareerIntegrity reports.
        /// </summary>
        /// <param name="farmIds">can't be null.</param>
        /// <param name="specificationId">can't be null.</param>
        /// <param name="firstBreederId">can be null.</param>
        /// <param name="nbRecord">can't be null.</param>
        /// <returns>A list of CareerIntegrityReport.</returns>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<CareerIntegrityReport>> CheckInvalidateReportCareerSow(System.Collections.Generic.List<System.Guid> farmIds, int specificationId, System.Nullable<System.Guid> firstBreederId, int nbRecord)
        {
            // Same pattern for the paginated report check, bracketed by its own operation name.
            this.BeforeCall("CheckInvalidateReportCareerSow");
            try {
                return this.InnerInterface.CheckInvalidateReportCareerSow(farmIds, specificationId, firstBreederId, nbRecord);
            } catch (System.ServiceModel.FaultException fault) {
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        // The retry requests the same page again, starting at the same
                        // firstBreederId with the same nbRecord, so the caller gets that page or
                        // an exception.
                        return this.InnerInterface.CheckInvalidateReportCareerSow(farmIds, specificationId, firstBreederId, nbRecord);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // AfterCall runs here even when the first attempt and the retry both failed,
                // before the last exception leaves the method.
                this.AfterCall("CheckInvalidateReportCareerSow");
            }
        }
    }
}
