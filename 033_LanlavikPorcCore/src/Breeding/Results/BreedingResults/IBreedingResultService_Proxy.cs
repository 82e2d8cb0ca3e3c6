/*
 * Forwards breeding result calls (sow input delays, their default values, the latest breeding
 * information and the last weaning date) to the service reached through the base class's
 * InnerInterface, and returns its result unchanged. Every method follows the same sequence:
 * BeforeCall with the method name, the inner call, then AfterCall in a finally block. A
 * FaultException is passed to OnFaultException and rethrown without a retry. Any other exception
 * goes to OnExceptionCall; if that returns true, the call is made once more with the same
 * arguments. The class holds no state of its own; everything it shares lives in ServiceProxyBase.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Results.BreedingResults
{
    /// <summary>
    /// Because the class implements IBreedingResultService as well as deriving from the generic
    /// base, it can be used wherever the interface is expected; the methods are virtual so a
    /// subclass can wrap them again.
    /// </summary>
    public class IBreedingResultService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IBreedingResultService>, IBreedingResultService
    {
        /// <summary>
        /// All four arguments go to the base constructor unchanged, and this class adds no setup of
        /// its own.
        /// </summary>
        public IBreedingResultService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.SowInputDelay>> LoadSowInputDelays(int specificationId, Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.FilterSowInputDelay filterSowInputDelay)
        {
            // BeforeCall sits outside the try, so if it throws, the finally block does not run and
            // AfterCall is not called. The literal must stay equal to the method name and to the
            // string passed to AfterCall.
            this.BeforeCall("LoadSowInputDelays");
            try
            {
                return base.InnerInterface.LoadSowInputDelays(specificationId, filterSowInputDelay);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                // Faults reported by the service take this branch only, so they are never retried;
                // after OnFaultException returns, the same fault reaches the caller.
                base.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // OnExceptionCall's return value decides whether exactly one more attempt is made.
                // A false result falls through to the rethrow below, so the caller gets the first
                // exception.
                if (base.OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry passes the same specificationId and the same filter object
                        // again. At most two attempts are made.
                        return base.InnerInterface.LoadSowInputDelays(specificationId, filterSowInputDelay);
                    }
                    catch (System.Exception ex2)
                    {
                        // This rethrow sends out the second exception, so the caller never sees
                        // the first one.
                        base.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                // AfterCall runs once per call whether the first attempt, the retry or neither
                // succeeded.
                this.AfterCall("LoadSowInputDelays");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.DefaultValueSowInputDelay> LoadSowInputDelaysDefaultValues(int specificationId, System.Guid productionUnitId)
        {
            this.BeforeCall("LoadSowInputDelaysDefaultValues");
            try
            {
                return base.InnerInterface.LoadSowInputDelaysDefaultValues(specificationId, productionUnitId);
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
                        return base.InnerInterface.LoadSowInputDelaysDefaultValues(specificationId, productionUnitId);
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
                this.AfterCall("LoadSowInputDelaysDefaultValues");
            }
        }

        /// <summary>
        /// Returns the non-generic BusinessResult. On a retry the same defaultValue instance is
        /// sent a second time.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SaveSowInputDelayDefaultValue(System.Guid productionUnitId, Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.DefaultValueSowInputDelay defaultValue)
        {
            this.BeforeCall("SaveSowInputDelayDefaultValue");
            try
            {
                return base.InnerInterface.SaveSowInputDelayDefaultValue(productionUnitId, defaultValue);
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
                        return base.InnerInterface.SaveSowInputDelayDefaultValue(productionUnitId, defaultValue);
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
                this.AfterCall("SaveSowInputDelayDefaultValue");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Results.LastInformations.BreedingLastInformation>> LoadBreedingLastInformation(int specificationId, System.Guid productionUnitId)
        {
            this.BeforeCall("LoadBreedingLastInformation");
            try
            {
                return base.InnerInterface.LoadBreedingLastInformation(specificationId, productionUnitId);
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
                        return base.InnerInterface.LoadBreedingLastInformation(specificationId, productionUnitId);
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
                this.AfterCall("LoadBreedingLastInformation");
            }
        }

        /// <summary>
        /// The list reaches the inner service as it is; how a null or empty list is handled depends
        /// on that service, not on this wrapper.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Nullable<System.DateTime>> GetLastWeaningDate(System.Collections.Generic.IList<System.Guid> productionUnitIds)
        {
            this.BeforeCall("GetLastWeaningDate");
            try
            {
                return base.InnerInterface.GetLastWeaningDate(productionUnitIds);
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
                        return base.InnerInterface.GetLastWeaningDate(productionUnitIds);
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
                // AfterCall also runs when GetLastWeaningDate fails on both attempts, before the
                // exception leaves the method.
                this.AfterCall("GetLastWeaningDate");
            }
        }
    }
}
