/*
 * Wraps each call to the breeding covering service in one client-side envelope that forwards to
 * the inner service interface provided by ServiceProxyBase. Every method runs BeforeCall with its
 * own name, makes the inner call, and runs AfterCall in a finally block, so the two hooks pair up
 * on success, on failure and after a retry. A FaultException is handed to OnFaultException and
 * rethrown unchanged, never retried. Any other exception goes to OnExceptionCall, whose boolean
 * decides whether the same call is made exactly once more with the same arguments; a failing retry
 * goes to OnExceptionSecondCall and that second exception propagates.
 */
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Inputs;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    /// <summary>
    /// Implements the service interface itself, so callers can hold it as IBreedingCoveringService
    /// while ServiceProxyBase supplies InnerInterface and the hook methods used below.
    /// </summary>
    public class IBreedingCoveringService_Proxy : ServiceProxyBase<IBreedingCoveringService>, IBreedingCoveringService
    {
        #region Constructors

        /// <summary>
        /// All four arguments go straight to the base constructor; the proxy declares no fields, so
        /// everything the hooks and InnerInterface depend on is set up there.
        /// </summary>
        public IBreedingCoveringService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) 
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        #endregion
        
        #region ServicesImplementation

        /// <summary>
        /// Members are virtual so a derived proxy can override a single operation and still reuse
        /// the base hooks; the inner result is returned as is, with no checks on productionUnitId
        /// or filter.
        /// </summary>
        public virtual BusinessResult< BreedingCoveringLoaded> LoadBreedingCoverings(Guid productionUnitId, FilterPeriod filter)
        {
            // The name string is the only thing that identifies the operation to the hooks, and it
            // must match the one passed to AfterCall below.
            this.BeforeCall("LoadBreedingCoverings");
            try
            {
                // A successful first call returns here; the finally block still runs AfterCall
                // before the value reaches the caller.
                return this.InnerInterface.LoadBreedingCoverings(productionUnitId, filter);
            }
            catch (FaultException ex)
            {
                // This catch sits before the general Exception catch, so a FaultException is
                // reported to OnFaultException and never reaches the retry path.
                this.OnFaultException(ex);
                // A bare throw rethrows the same exception with its original stack trace after the
                // hook has seen it.
                throw;
            }
            catch (Exception ex)
            {
                // OnExceptionCall decides the retry: true makes one more identical call, false
                // rethrows the first exception. For example, an error for which it returns true
                // leads to a second LoadBreedingCoverings with the same productionUnitId and
                // filter.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // Deuxième appel
                         return this.InnerInterface.LoadBreedingCoverings(productionUnitId, filter);

                    }
                    catch (Exception ex2)
                    {
                        // Only the second exception is reported and rethrown; the first one,
                        // already passed to OnExceptionCall, is dropped. There is no third
                        // attempt.
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    // Declining the retry rethrows the original exception unchanged.
                    throw;
                }
            }
            finally
            {
                // Runs once per public call whatever the outcome, including after a retry, so
                // BeforeCall and AfterCall always come in pairs.
                this.AfterCall("LoadBreedingCoverings");
            }
        }

        /// <summary>
        /// The three lists are forwarded in the order the interface declares them; on a retry the
        /// same list instances are sent again.
        /// </summary>
        public virtual BusinessResult< BreedingCoveringSaved> SaveBreedingCoverings(int specificationId, Guid farmId, Guid productionUnitId, List<BreedingCovering> addedBreedingCoverings, List<BreedingCovering> updatedBreedingCoverings, List<BreedingCovering> deletedBreedingCoverings)
        {
            this.BeforeCall("SaveBreedingCoverings");
            try
            {
                return this.InnerInterface.SaveBreedingCoverings(specificationId, farmId, productionUnitId, addedBreedingCoverings, updatedBreedingCoverings, deletedBreedingCoverings);
            }
            catch (FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // Deuxième appel
                         return this.InnerInterface.SaveBreedingCoverings(specificationId, farmId, productionUnitId, addedBreedingCoverings, updatedBreedingCoverings, deletedBreedingCoverings);

                    }
                    catch (Exception ex2)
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
                this.AfterCall("SaveBreedingCoverings");
            }
        }

        /// <summary>
        /// today is passed through from the caller rather than read from the clock here, so the
        /// first call and a retry use the same date.
        /// </summary>
        public virtual BusinessResult< List<SowToCover>> LoadSowsToCover(Guid userId, Guid productionUnitId, CoveringSowParams filter, DateTime today)
        {
            this.BeforeCall("LoadSowsToCover");
            try
            {
                return this.InnerInterface.LoadSowsToCover(userId, productionUnitId, filter, today);
            }
            catch (FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // Deuxième appel
                         return this.InnerInterface.LoadSowsToCover(userId, productionUnitId, filter, today);

                    }
                    catch (Exception ex2)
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
                this.AfterCall("LoadSowsToCover");
            }
        }


        /// <summary>
        /// Both LoadCoveringSows overloads report the same name to BeforeCall and AfterCall, so the
        /// hooks cannot tell this text-and-count search from the lookup by ids below.
        /// </summary>
        public virtual BusinessResult< List<CoveringSow>> LoadCoveringSows(Guid productionUnitId, string text, int nb)
        {
            this.BeforeCall("LoadCoveringSows");
            try
            {
                return this.InnerInterface.LoadCoveringSows(productionUnitId, text, nb);
            }
            catch (FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // Deuxième appel
                         return this.InnerInterface.LoadCoveringSows(productionUnitId, text, nb);

                    }
                    catch (Exception ex2)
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
                this.AfterCall("LoadCoveringSows");
            }
        }

        /// <summary>
        /// Same envelope as the other overload; ids is forwarded unchanged, so an empty or null
        /// list goes to the inner service as given.
        /// </summary>
        public virtual BusinessResult< List<CoveringSow>> LoadCoveringSows(Guid productionUnitId, List<Guid> ids)
        {
            this.BeforeCall("LoadCoveringSows");
            try
            {
                return this.InnerInterface.LoadCoveringSows(productionUnitId, ids);
            }
            catch (FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // Deuxième appel
                         return this.InnerInterface.LoadCoveringSows(productionUnitId, ids);

                    }
                    catch (Exception ex2)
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
                this.AfterCall("LoadCoveringSows");
            }
        }

        /// <summary>
        /// The typed BusinessResult is returned without inspection; only exceptions reach the
        /// hooks, business errors carried inside the result pass straight through.
        /// </summary>
        public virtual BusinessResult<DefaultValueBreedingCoveringLoaded> LoadDefaultValues(Guid productionUnitId, Guid userId)
        {
            this.BeforeCall("LoadDefaultValues");
            try
            {
                return this.InnerInterface.LoadDefaultValues(productionUnitId, userId);
            }
            catch (FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // Deuxième appel
                         return this.InnerInterface.LoadDefaultValues(productionUnitId, userId);

                    }
                    catch (Exception ex2)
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
                this.AfterCall("LoadDefaultValues");
            }
        }

        /// <summary>
        /// Returns the non-generic BusinessResult with the same envelope as the typed methods, so a
        /// retry after an exception sends the same defaultValue a second time.
        /// </summary>
        public virtual BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingCovering defaultValue)
        {
            this.BeforeCall("SaveDefaultValue");
            try
            {
                return this.InnerInterface.SaveDefaultValue(productionUnitId, userId, defaultValue);
            }
            catch (FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // Deuxième appel
                         return this.InnerInterface.SaveDefaultValue(productionUnitId, userId, defaultValue);

                    }
                    catch (Exception ex2)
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
                this.AfterCall("SaveDefaultValue");
            }
        }

        #endregion

    }
}
