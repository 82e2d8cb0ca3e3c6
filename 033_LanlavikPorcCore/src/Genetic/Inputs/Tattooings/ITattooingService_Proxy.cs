/*
 * Forwards each tattooing operation of ITattooingService to the InnerInterface held by
 * ServiceProxyBase, wrapping every call in the same bracket of hooks. Each method calls BeforeCall
 * with its own name, invokes the same-named inner method with its arguments unchanged, and returns
 * the inner result as it is. A FaultException goes to OnFaultException and is rethrown without a
 * retry. Any other exception goes to OnExceptionCall, whose true answer triggers exactly one
 * retry, and a failure of that retry goes to OnExceptionSecondCall before being rethrown.
 * AfterCall with the same name runs in finally, so it follows success, retry and rethrow alike.
 */
namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    using Lanlavik.Porc.Core.Genetic.Inputs;
    using Lanlavik.Porc.Core.Breeding;

    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    
    /// <summary>
    /// Declares no fields, so any state it relies on, InnerInterface included, lives in
    /// ServiceProxyBase&lt;ITattooingService&gt;; every method is virtual, so a subclass can
    /// replace a single wrapper.
    /// </summary>
    public class ITattooingService_Proxy : ServiceProxyBase<ITattooingService>, ITattooingService
    {
        /// <summary>
        /// Passes all four arguments to the base constructor unchanged and does nothing else, so
        /// whatever the hooks and InnerInterface need must come from that base call.
        /// </summary>
        public ITattooingService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// The paging arguments nbRecord and lastFarrowingId reach the service exactly as given,
        /// because the proxy checks neither; a zero or negative nbRecord or a null lastFarrowingId
        /// is left for the service to interpret.
        /// </summary>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingFarrowingLoaded> LoadTattooingFarrowings(System.Guid productionUnitId, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.FilterPeriodTattooingFarrowing filter, int nbRecord, System.Nullable<System.Guid> lastFarrowingId)
        {
            // BeforeCall sits outside the try, so if it throws, neither the inner call nor
            // AfterCall runs, and its exception reaches the caller directly.
            this.BeforeCall("LoadTattooingFarrowings");
            try
            {
                // On success the inner result is returned untouched, and the finally block still
                // calls AfterCall before control leaves the method.
                return this.InnerInterface.LoadTattooingFarrowings(productionUnitId, filter, nbRecord, lastFarrowingId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // A FaultException is caught here before the general catch, so it never reaches
                // OnExceptionCall; a fault is reported and rethrown without any retry.
                this.OnFaultException(ex);
                // A bare throw keeps the fault's original stack trace for the caller.
                throw;
            }
            catch (System.Exception ex)
            {
                // OnExceptionCall decides whether one retry happens. For example, if the first
                // call throws a non-fault exception and the hook returns true, a successful second
                // call returns normally and AfterCall runs once.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // There is only one retry, because this second call is not guarded by
                        // another OnExceptionCall.
                        return this.InnerInterface.LoadTattooingFarrowings(productionUnitId, filter, nbRecord, lastFarrowingId);
                    }
                    catch (System.Exception ex2)
                    {
                        // Any exception from the retry lands here, a FaultException included, so a
                        // fault on the second attempt goes to OnExceptionSecondCall rather than
                        // OnFaultException; the rethrow carries ex2, and the first exception is
                        // not passed on.
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    // When no retry is wanted, the first exception is rethrown as it is.
                    throw;
                }
            }
            finally
            {
                // Runs on every path that got past BeforeCall, so BeforeCall and AfterCall stay
                // paired under the same name.
                this.AfterCall("LoadTattooingFarrowings");
            }
        }
        
        /// <summary>
        /// Uses the same wrapper as above, and only the inner method and its four arguments differ;
        /// on a retry those same arguments are sent again.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingFarrowing> LoadTattooingFarrowing(int specificationId, System.Guid farmId, System.Guid productionUnitId, System.Guid farrowingId)
        {
            this.BeforeCall("LoadTattooingFarrowing");
            try
            {
                return this.InnerInterface.LoadTattooingFarrowing(specificationId, farmId, productionUnitId, farrowingId);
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
                        return this.InnerInterface.LoadTattooingFarrowing(specificationId, farmId, productionUnitId, farrowingId);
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
                this.AfterCall("LoadTattooingFarrowing");
            }
        }
        
        /// <summary>
        /// This overload and the next both report the name LoadTattooingSows to the hooks, so
        /// BeforeCall and AfterCall cannot tell them apart by name.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow>> LoadTattooingSows(System.Collections.Generic.List<System.Guid> farrowingIds)
        {
            this.BeforeCall("LoadTattooingSows");
            try
            {
                return this.InnerInterface.LoadTattooingSows(farrowingIds);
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
                        return this.InnerInterface.LoadTattooingSows(farrowingIds);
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
                this.AfterCall("LoadTattooingSows");
            }
        }
        
        /// <summary>
        /// The text and nb values are forwarded without checks, so an empty text or a zero nb is
        /// passed through to the service.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow>> LoadTattooingSows(System.Guid productionUnitId, string text, int nb)
        {
            this.BeforeCall("LoadTattooingSows");
            try
            {
                return this.InnerInterface.LoadTattooingSows(productionUnitId, text, nb);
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
                        return this.InnerInterface.LoadTattooingSows(productionUnitId, text, nb);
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
                this.AfterCall("LoadTattooingSows");
            }
        }
        
        public virtual Lanlavik.Data.BusinessResult UpdateTattooingFarrowing(int specificationId, System.Guid farmId, System.Guid productionUnitId, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingFarrowing tattooingFarrowing)
        {
            this.BeforeCall("UpdateTattooingFarrowing");
            try
            {
                return this.InnerInterface.UpdateTattooingFarrowing(specificationId, farmId, productionUnitId, tattooingFarrowing);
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
                        // When OnExceptionCall returns true, UpdateTattooingFarrowing is invoked a
                        // second time with the same tattooingFarrowing object, and the proxy does
                        // not check whether the first attempt already took effect.
                        return this.InnerInterface.UpdateTattooingFarrowing(specificationId, farmId, productionUnitId, tattooingFarrowing);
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
                this.AfterCall("UpdateTattooingFarrowing");
            }
        }
        
        /// <summary>
        /// Returns the service's list of Guids unchanged.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteTattooingFarrowings(int specificationId, System.Guid farmId, System.Guid productionUnitId, System.Collections.Generic.List<System.Guid> breedingEventIds)
        {
            this.BeforeCall("DeleteTattooingFarrowings");
            try
            {
                return this.InnerInterface.DeleteTattooingFarrowings(specificationId, farmId, productionUnitId, breedingEventIds);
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
                        // The retry resends the same breedingEventIds list instance along with the
                        // same three identifiers.
                        return this.InnerInterface.DeleteTattooingFarrowings(specificationId, farmId, productionUnitId, breedingEventIds);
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
                this.AfterCall("DeleteTattooingFarrowings");
            }
        }
        
        /// <summary>
        /// farrowingId may be null and is forwarded as such, alongside the other five arguments, on
        /// both the first call and any retry.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.LastTattooing>> LoadLastTattooing(int specificationId, System.Guid productionUnitId, int farrowingYear, System.Guid crossBreedId, System.Nullable<System.Guid> farrowingId, Lanlavik.Porc.Core.Breeding.IdentificationKind identificationKind)
        {
            this.BeforeCall("LoadLastTattooing");
            try
            {
                return this.InnerInterface.LoadLastTattooing(specificationId, productionUnitId, farrowingYear, crossBreedId, farrowingId, identificationKind);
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
                        return this.InnerInterface.LoadLastTattooing(specificationId, productionUnitId, farrowingYear, crossBreedId, farrowingId, identificationKind);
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
                // As in every wrapper here, the name given to AfterCall matches the one given to
                // BeforeCall at the top of the method.
                this.AfterCall("LoadLastTattooing");
            }
        }
    }
}
