/*
 * Exposes the breeder health treatment log service through the same per-call sequence used by the
 * other proxies. Each call runs BeforeCall with the method name, then the call on InnerInterface.
 * A FaultException goes to OnFaultException and is rethrown. Other exceptions are retried once
 * when OnExceptionCall returns true, a failed retry is reported to OnExceptionSecondCall, and
 * AfterCall runs in finally. All three methods return PaginatedBusinessResult and pass their
 * record count and position arguments through untouched, so the proxy neither checks nor adjusts
 * paging values.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
    /// <summary>
    /// Has no fields, so an instance carries no state of its own between calls to its three
    /// methods.
    /// </summary>
    public class ILogBreederHealthTreatmentService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ILogBreederHealthTreatmentService>, Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ILogBreederHealthTreatmentService
    {
        #region Constructors
        public ILogBreederHealthTreatmentService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion

        #region ILogBreederHealthTreatmentService Members
        /// <summary>
        /// The date comes from the caller rather than from the clock, so both attempts use the same
        /// today value even if the retry runs later. The result wraps a single
        /// LogBreederHealthTreatmentLoaded, not a list, keyed by Nullable&lt;Guid&gt;.
        /// </summary>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentLoaded> LoadLogBreederHealthTreatmentLoadedPaginated(System.Guid productionUnitId, int nbRecord, System.DateTime today)
        {
            this.BeforeCall("LoadLogBreederHealthTreatmentLoadedPaginated");
            try
            {
                return  this.InnerInterface.LoadLogBreederHealthTreatmentLoadedPaginated(productionUnitId, nbRecord, today);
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
                        return  this.InnerInterface.LoadLogBreederHealthTreatmentLoadedPaginated(productionUnitId, nbRecord, today);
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
                this.AfterCall("LoadLogBreederHealthTreatmentLoadedPaginated");
            }
        }
        
        /// <summary>
        /// firstHealthTreatmentId has the same type as the result's first type argument. A null
        /// value is forwarded as null, and the same filter object is used for both attempts.
        /// </summary>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatment>> LoadLogBreederHealthTreatmentPaginated(Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatment filter, int nbRecord, System.Nullable<System.Guid> firstHealthTreatmentId)
        {
            this.BeforeCall("LoadLogBreederHealthTreatmentPaginated");
            try
            {
                // nbRecord is not range-checked here, so a zero or negative count reaches the
                // inner service as given.
                return  this.InnerInterface.LoadLogBreederHealthTreatmentPaginated(filter, nbRecord, firstHealthTreatmentId);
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
                        return  this.InnerInterface.LoadLogBreederHealthTreatmentPaginated(filter, nbRecord, firstHealthTreatmentId);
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
                this.AfterCall("LoadLogBreederHealthTreatmentPaginated");
            }
        }
        
        /// <summary>
        /// Unlike the other two methods, this one uses int? for both lastRecord and the result's
        /// first type argument. farmId, filter, nbRecord and lastRecord go to both attempts
        /// unchanged.
        /// </summary>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<int>, System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.LogBreederHealthTreatmentGroup>> LoadLogBreederHealthTreatmentGroupPaginated(System.Guid farmId, Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.FilterLogBreederHealthTreatment filter, int nbRecord, System.Nullable<int> lastRecord)
        {
            this.BeforeCall("LoadLogBreederHealthTreatmentGroupPaginated");
            try
            {
                return  this.InnerInterface.LoadLogBreederHealthTreatmentGroupPaginated(farmId, filter, nbRecord, lastRecord);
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
                        return  this.InnerInterface.LoadLogBreederHealthTreatmentGroupPaginated(farmId, filter, nbRecord, lastRecord);
                    }
                    catch (System.Exception ex2)
                    {
                        // Reached only when OnExceptionCall allowed the retry and the retry threw.
                        // The first exception is then dropped and this one propagates to the
                        // caller.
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
                // Fires once per call, whether the method returned, rethrew the first exception or
                // rethrew the retry's exception.
                this.AfterCall("LoadLogBreederHealthTreatmentGroupPaginated");
            }
        }
        #endregion
    }
}
