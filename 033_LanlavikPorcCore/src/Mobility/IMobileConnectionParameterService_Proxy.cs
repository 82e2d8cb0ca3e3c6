/*
 * Exposes the mobility service operations through the shared proxy sequence. Each method brackets
 * one InnerInterface call with BeforeCall and a finally-block AfterCall. A FaultException is
 * reported and rethrown without a retry, while other exceptions are retried once if
 * OnExceptionCall returns true. Return shapes vary: a plain MobileConnectionParameter, a
 * BusinessResult, and void. The void method reports failure only by throwing.
 */
using System;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Mobility
{
    /// <summary>
    /// Has no fields; each method's behaviour comes entirely from the inner interface and the hooks
    /// inherited from ServiceProxyBase&lt;IMobileConnectionParameterService&gt;.
    /// </summary>
    public class IMobileConnectionParameterService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IMobileConnectionParameterService>, Lanlavik.Porc.Core.Mobility.IMobileConnectionParameterService
    {
        #region Constructors
        public IMobileConnectionParameterService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion

        #region IMobileConnectionParameterService Members
        /// <summary>
        /// Returns MobileConnectionParameter directly rather than wrapped in a BusinessResult, so
        /// any error state can only reach the caller as an exception or inside that object.
        /// </summary>
        public virtual Lanlavik.Porc.Core.Mobility.MobileConnectionParameter GetComputerNameAndMobilityPort()
        {
            this.BeforeCall("GetComputerNameAndMobilityPort");
            try
            {
                return  this.InnerInterface.GetComputerNameAndMobilityPort();
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return  this.InnerInterface.GetComputerNameAndMobilityPort();
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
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
                this.AfterCall("GetComputerNameAndMobilityPort");
            }
        }
        
        /// <summary>
        /// productionUnitId and deleteDate go unchanged to both attempts. A retry reissues the
        /// delete with the same date, and nothing here checks whether the first attempt had already
        /// taken effect.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult DeleteBreedingEventsAfterDate(System.Guid productionUnitId, System.DateTime deleteDate)
        {
            this.BeforeCall("DeleteBreedingEventsAfterDate");
            try
            {
                return  this.InnerInterface.DeleteBreedingEventsAfterDate(productionUnitId, deleteDate);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return  this.InnerInterface.DeleteBreedingEventsAfterDate(productionUnitId, deleteDate);
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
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
                this.AfterCall("DeleteBreedingEventsAfterDate");
            }
        }
        
        /// <summary>
        /// Despite its name, this method is synchronous at the proxy level: it returns void once
        /// the inner call returns, and it returns no task to await.
        /// </summary>
        public virtual void ExecuteMobileSyncTaskAsync(int specificationId, System.Guid taskId, System.Guid taskQueueId)
        {
            this.BeforeCall("ExecuteMobileSyncTaskAsync");
            try
            {
                // With no return value, the absence of an exception is the only success signal the
                // caller receives.
                this.InnerInterface.ExecuteMobileSyncTaskAsync(specificationId, taskId, taskQueueId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry has no return statement. When it succeeds, control leaves the
                        // catch, runs AfterCall in finally and ends the method normally.
                        this.InnerInterface.ExecuteMobileSyncTaskAsync(specificationId, taskId, taskQueueId);
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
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
                // Runs once per call, including after a successful retry, a rethrown
                // FaultException or a rethrown retry failure.
                this.AfterCall("ExecuteMobileSyncTaskAsync");
            }
        }
        #endregion
    }
}
