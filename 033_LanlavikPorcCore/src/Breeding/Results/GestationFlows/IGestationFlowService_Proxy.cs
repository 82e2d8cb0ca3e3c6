/*
 * Forwards gestation flow calls to the inner service: the flow itself, a paged list of sows, and
 * filter initialisation. Each method brackets the inner call with BeforeCall and AfterCall using
 * its own name. FaultExceptions are reported through OnFaultException and rethrown without a
 * retry. Other exceptions allow one retry with identical arguments when OnExceptionCall returns
 * true; a failed retry is reported through OnExceptionSecondCall and rethrown.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    public class IGestationFlowService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IGestationFlowService>, IGestationFlowService
    {
        /// <summary>
        /// The constructor holds no logic; endpoint and context handling belong to the base class.
        /// </summary>
        public IGestationFlowService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// Passes the same filter and today to both attempts, so the retry asks for exactly the
        /// same flow.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<GestationFlow> LoadGestationFlow(int specificationId, FilterGestationFlow filter, System.DateTime today)
        {
            this.BeforeCall("LoadGestationFlow");
            try
            {
                return base.InnerInterface.LoadGestationFlow(specificationId, filter, today);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                base.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                if (base.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadGestationFlow(specificationId, filter, today);
                    }
                    catch (System.Exception ex2)
                    {
                        base.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                this.AfterCall("LoadGestationFlow");
            }
        }

        /// <summary>
        /// Paged load of sows: nbMax and firstBreederId are forwarded in the order the interface
        /// declares. The result's first type argument is Guid?, matching firstBreederId.
        /// </summary>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<GestationFlowSow>> LoadGestationFlowSows(int specificationId, FilterGestationFlow filter, int nbMax, System.Nullable<System.Guid> firstBreederId, System.DateTime today)
        {
            this.BeforeCall("LoadGestationFlowSows");
            try
            {
                return base.InnerInterface.LoadGestationFlowSows(specificationId, filter, nbMax, firstBreederId, today);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                base.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                if (base.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadGestationFlowSows(specificationId, filter, nbMax, firstBreederId, today);
                    }
                    catch (System.Exception ex2)
                    {
                        base.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                this.AfterCall("LoadGestationFlowSows");
            }
        }

        /// <summary>
        /// Returns a FilterGestationFlow from the service rather than changing the one passed in
        /// here; the caller gets whatever object the inner service returns.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<FilterGestationFlow> InitFilter(int specificationId, Lanlavik.Porc.Core.Breeding.Preferences.PreferenceBatchesManagement preferenceBatchesManagement, FilterGestationFlow filter)
        {
            this.BeforeCall("InitFilter");
            try
            {
                return base.InnerInterface.InitFilter(specificationId, preferenceBatchesManagement, filter);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                base.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // Without a true result from OnExceptionCall, InitFilter is not called a second
                // time.
                if (base.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.InitFilter(specificationId, preferenceBatchesManagement, filter);
                    }
                    catch (System.Exception ex2)
                    {
                        base.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                // AfterCall runs once however InitFilter ends, so each BeforeCall that returned
                // normally is matched by exactly one AfterCall.
                this.AfterCall("InitFilter");
            }
        }
    }
}
