/*
 * Mirrors the breeder log proxy for piglet health treatment logs. Every method brackets one
 * InnerInterface call with BeforeCall and a finally-block AfterCall, both keyed by the method
 * name. A FaultException is reported and rethrown without a retry. Other exceptions are retried
 * once if OnExceptionCall returns true, and a failed retry is reported through
 * OnExceptionSecondCall. Paging arguments and filters pass straight through, so any validation of
 * counts or positions happens beyond this class.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
    /// <summary>
    /// Inherits InnerInterface and every hook from
    /// ServiceProxyBase&lt;ILogPigletHealthTreatmentService&gt; and adds no fields, so all per-call
    /// behaviour comes from the sequence inside each method.
    /// </summary>
    public class ILogPigletHealthTreatmentService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ILogPigletHealthTreatmentService>, Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.ILogPigletHealthTreatmentService
    {
        #region Constructors
        public ILogPigletHealthTreatmentService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion

        #region ILogPigletHealthTreatmentService Members
        /// <summary>
        /// The count parameter here is named nbMax, but it is forwarded exactly like nbRecord in
        /// the group method. The caller-supplied today value is reused unchanged by the retry.
        /// </summary>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.LogPigletHealthTreatmentLoaded> LoadLogPigletHealthTreatmentLoadedPaginated(System.Guid productionUnitId, int nbMax, System.DateTime today)
        {
            this.BeforeCall("LoadLogPigletHealthTreatmentLoadedPaginated");
            try
            {
                // The result wraps one LogPigletHealthTreatmentLoaded keyed by Nullable<Guid>,
                // returned directly from the inner call.
                return  this.InnerInterface.LoadLogPigletHealthTreatmentLoadedPaginated(productionUnitId, nbMax, today);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // Only the FaultException path calls OnFaultException; a FaultException raised by
                // the retry is handled by OnExceptionSecondCall instead.
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return  this.InnerInterface.LoadLogPigletHealthTreatmentLoadedPaginated(productionUnitId, nbMax, today);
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
                this.AfterCall("LoadLogPigletHealthTreatmentLoadedPaginated");
            }
        }
        
        /// <summary>
        /// filter, nbMax and the nullable firstHealthTreatmentId are passed to both attempts as the
        /// same values. A null firstHealthTreatmentId is forwarded without substitution.
        /// </summary>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.LogPigletHealthTreatment>> LoadLogPigletHealthTreatmentPaginated(Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.FilterLogPigletHealthTreatment filter, int nbMax, System.Nullable<System.Guid> firstHealthTreatmentId)
        {
            this.BeforeCall("LoadLogPigletHealthTreatmentPaginated");
            try
            {
                return  this.InnerInterface.LoadLogPigletHealthTreatmentPaginated(filter, nbMax, firstHealthTreatmentId);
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
                        return  this.InnerInterface.LoadLogPigletHealthTreatmentPaginated(filter, nbMax, firstHealthTreatmentId);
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
                this.AfterCall("LoadLogPigletHealthTreatmentPaginated");
            }
        }
        
        /// <summary>
        /// Keyed by int? rather than Guid?. For example, a lastRecord of null and an nbRecord of 50
        /// reach the inner service exactly as null and 50 on both attempts.
        /// </summary>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<int>, System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.LogPigletHealthTreatmentGroup>> LoadLogPigletHealthTreatmentGroupPaginated(System.Guid farmId, Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments.FilterLogPigletHealthTreatment filter, int nbRecord, System.Nullable<int> lastRecord)
        {
            this.BeforeCall("LoadLogPigletHealthTreatmentGroupPaginated");
            try
            {
                return  this.InnerInterface.LoadLogPigletHealthTreatmentGroupPaginated(farmId, filter, nbRecord, lastRecord);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                // A false result rethrows the original exception and skips the retry entirely.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return  this.InnerInterface.LoadLogPigletHealthTreatmentGroupPaginated(farmId, filter, nbRecord, lastRecord);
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
                // Always the last step, after either the return or the rethrow, so BeforeCall and
                // AfterCall are paired once per invocation.
                this.AfterCall("LoadLogPigletHealthTreatmentGroupPaginated");
            }
        }
        #endregion
    }
}
