/*
 * Client-side proxies forward calls for three service interfaces: culling causes, breeding outputs
 * and breeding weanings. Each class inherits its connection setup and its InnerInterface from
 * ServiceProxyBase<T> and adds no state of its own. Every method follows the same path: BeforeCall
 * with the operation name, a call on InnerInterface, and AfterCall in a finally block. A
 * FaultException is reported through OnFaultException and rethrown without a retry. Any other
 * exception goes to OnExceptionCall, whose boolean result decides whether the same call is made
 * exactly once more.
 */
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Proxy for ICullingCauseService that covers loading, adding, updating, deleting and importing
    /// culling causes. Each method passes its arguments through unchanged and returns the inner
    /// result as is, so any validation and any BusinessResult error reporting come from the inner
    /// service, not from this class.
    /// </summary>
    public class ICullingCauseService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ICullingCauseService>, ICullingCauseService, Lanlavik.ServiceModel.IServiceBase
    {

        /// <summary>
        /// Hands all four arguments straight to the base constructor. The base class therefore owns
        /// endpoint selection, configuration loading, the client context and the service provider,
        /// and every later call relies on the InnerInterface it sets up.
        /// </summary>
        public ICullingCauseService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) :
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }


        /// <summary>
        /// Loads culling causes for farm
        /// </summary>
        /// <param name="farmId">farm id</param>
        /// <param name="part">load part</param>
        /// <returns>load result</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<CullingCause>> LoadCullingCauses(System.Guid farmId, CullingCausePart part)
        {
            // Opens the hook pair for this operation. The matching AfterCall sits in the finally
            // block, so each BeforeCall is followed by exactly one AfterCall. This holds whether
            // the call succeeds, throws, or is retried.
            BeforeCall("LoadCullingCauses");
            try
            {
                // First attempt. On success the BusinessResult goes back to the caller untouched,
                // and the finally block still runs AfterCall before control returns.
                return InnerInterface.LoadCullingCauses(farmId, part);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // A FaultException skips the retry path entirely. This catch has to stay above the
                // general Exception catch: FaultException derives from Exception, and C# rejects a
                // more general catch placed before a more specific one.
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                // The hook's boolean result picks the branch. True allows one more attempt with
                // the same arguments. False falls through to the bare rethrow below, so the caller
                // receives the first exception.
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // Second and last attempt; nothing loops. For example, if the first call
                        // throws a non-fault exception and OnExceptionCall returns true, a
                        // successful second call returns its result and the caller never sees the
                        // first exception.
                        return InnerInterface.LoadCullingCauses(farmId, part);
                    }
                    catch (System.Exception exSec)
                    {
                        // Any failure of the retry lands here, including a FaultException, so in
                        // that case OnFaultException is not called. The bare throw then propagates
                        // the second exception, and the first one is dropped.
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                // Reached only when OnExceptionCall returned false. A bare throw keeps the first
                // exception's stack trace intact for the caller.
                throw;
            }
            finally
            {
                // Runs once per public call, after both attempts when a retry happened, and before
                // any exception leaves the method.
                AfterCall("LoadCullingCauses");
            }
        }

        /// <summary>
        /// Loads a culling cause
        /// </summary>
        /// <param name="id">culling cause id</param>
        /// <returns>load result</returns>
        public virtual Lanlavik.Data.BusinessResult<CullingCause> LoadCullingCause(System.Guid id)
        {
            BeforeCall("LoadCullingCause");
            try
            {
                // Single-item load by id alone, with no farm id. The proxy passes the Guid as
                // given, including Guid.Empty, and does not check it.
                return InnerInterface.LoadCullingCause(id);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry repeats the id lookup with the same Guid. A successful second
                        // attempt returns its result as if the first had not failed, and AfterCall
                        // still runs exactly once.
                        return InnerInterface.LoadCullingCause(id);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("LoadCullingCause");
            }
        }

        /// <summary>
        /// Adds a culling cause
        /// </summary>
        /// <param name="farmId">farm id</param>
        /// <param name="cause">culling cause</param>
        /// <returns>action result</returns>
        public virtual Lanlavik.Data.BusinessResult AddCullingCause(System.Guid farmId, CullingCause cause)
        {
            BeforeCall("AddCullingCause");
            try
            {
                // The same CullingCause reference goes to the inner service. If a retry happens,
                // that same object is sent again, together with the same farm id.
                return InnerInterface.AddCullingCause(farmId, cause);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The add is repeated only when OnExceptionCall returns true. Whether the
                        // first attempt already had an effect is not checked here, so the hook
                        // alone decides whether repeating the call is acceptable.
                        return InnerInterface.AddCullingCause(farmId, cause);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("AddCullingCause");
            }
        }

        /// <summary>
        /// Add culling causes
        /// </summary>
        /// <param name="farmId">farm id</param>
        /// <param name="causes">culling causes</param>
        /// <returns>action result</returns>
        public virtual Lanlavik.Data.BusinessResult AddCullingCauses(System.Guid farmId, System.Collections.Generic.List<CullingCause> causes)
        {
            BeforeCall("AddCullingCauses");
            try
            {
                // The list reference is forwarded without a null or empty check. An empty or null
                // list reaches the inner service exactly as the caller passed it.
                return InnerInterface.AddCullingCauses(farmId, causes);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry reuses the same list instance. Any change made to it between
                        // the two attempts would be visible to the second call, because the list
                        // is not copied.
                        return InnerInterface.AddCullingCauses(farmId, causes);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("AddCullingCauses");
            }
        }

        /// <summary>
        /// Updates a culling cause
        /// </summary>
        /// <param name="farmId">farm id</param>
        /// <param name="cause">culling cause</param>
        /// <returns>action result</returns>
        public virtual Lanlavik.Data.BusinessResult UpdateCullingCause(System.Guid farmId, CullingCause cause)
        {
            BeforeCall("UpdateCullingCause");
            try
            {
                // The farm id and cause travel together to the inner update. The proxy does not
                // compare the cause's own data with the farm id.
                return InnerInterface.UpdateCullingCause(farmId, cause);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // A failed update is repeated at most once, under the same OnExceptionCall
                        // decision as every other method in these proxies.
                        return InnerInterface.UpdateCullingCause(farmId, cause);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("UpdateCullingCause");
            }
        }

        /// <summary>
        /// delete culling causes
        /// </summary>
        /// <param name="ids">culling causes ids</param>
        /// <returns>action result</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteCullingCauses(System.Collections.Generic.List<System.Guid> ids)
        {
            BeforeCall("DeleteCullingCauses");
            try
            {
                // Unlike the other mutating methods here, this one returns a BusinessResult
                // carrying a list of Guids, passed back unchanged from the inner service. No farm
                // id is involved; only the ids list is forwarded.
                return InnerInterface.DeleteCullingCauses(ids);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The second attempt sends the same ids list. A FaultException on this
                        // attempt is routed to OnExceptionSecondCall, not OnFaultException.
                        return InnerInterface.DeleteCullingCauses(ids);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("DeleteCullingCauses");
            }
        }

        /// <summary>
        /// Load repository culling causes
        /// </summary>
        /// <param name="repositoryId">repository id</param>
        /// <returns>Repository culing causes</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<RepositoryCullingCause>> LoadRepositoryCullingCauses(System.Guid repositoryId)
        {
            BeforeCall("LoadRepositoryCullingCauses");
            try
            {
                // This lookup is keyed by a repository id rather than a farm id. It returns
                // RepositoryCullingCause items rather than CullingCause.
                return InnerInterface.LoadRepositoryCullingCauses(repositoryId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // Repeats the repository lookup with the same id when the hook allows it.
                        return InnerInterface.LoadRepositoryCullingCauses(repositoryId);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("LoadRepositoryCullingCauses");
            }
        }

        /// <summary>
        /// Forwards six arguments unchanged, including the nullable repository id, the code list,
        /// the two strings and the flag. The result is a BusinessResult wrapping a dictionary from
        /// string to lists of Guids, exactly as the inner service builds it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<System.Guid>>> ImportCullingCauses(System.Guid farmId, System.Nullable<System.Guid> repositoryId, System.Collections.Generic.List<string> cullingCauseCodes, string language, string country, bool isToCreate)
        {
            BeforeCall("ImportCullingCauses");
            try
            {
                // A null repositoryId and null strings or lists are passed through as they are,
                // because the proxy performs no checks of its own.
                return InnerInterface.ImportCullingCauses(farmId, repositoryId, cullingCauseCodes, language, country, isToCreate);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry sends all six arguments again with the same values and
                        // references, including isToCreate.
                        return InnerInterface.ImportCullingCauses(farmId, repositoryId, cullingCauseCodes, language, country, isToCreate);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("ImportCullingCauses");
            }
        }

    }

}

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    /// <summary>
    /// Proxy for IBreedingOutputService, covering saving outputs, loading sows to cull, searching
    /// breeders and loading outputs by period. It uses the same one-retry pattern as the culling
    /// cause proxy.
    /// </summary>
    public class IBreedingOutputService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IBreedingOutputService>, IBreedingOutputService, Lanlavik.ServiceModel.IServiceBase
    {

        /// <summary>
        /// Same base-constructor pass-through as the other proxies, with no fields of its own.
        /// </summary>
        public IBreedingOutputService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) :
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }


        /// <summary>
        /// Saves breeding outputs
        /// </summary>
        /// <param name="specificationId">specification id</param>
        /// <param name="poContext">porc context</param>
        /// <param name="addedEntities">added entities</param>
        /// <param name="updatedEntities">updated entities</param>
        /// <param name="deletedIds">deleted entities</param>
        /// <returns>saving result</returns>
        public virtual Lanlavik.Data.BusinessResult Save(int specificationId, Lanlavik.Porc.Core.Common.POContext poContext, System.Collections.Generic.List<BreedingOutput> addedEntities, System.Collections.Generic.List<BreedingOutput> updatedEntities, System.Collections.Generic.List<System.Guid> deletedIds, System.Nullable<int> sucklingDurationMax)
        {
            // The operation name passed to the hooks is simply "Save", with no service prefix.
            // Code inside BeforeCall and AfterCall sees only this string.
            BeforeCall("Save");
            try
            {
                // Added, updated and deleted sets go to the inner service in a single call, along
                // with the nullable maximum suckling duration. Splitting them into separate calls
                // would cost this one-call shape.
                return InnerInterface.Save(specificationId, poContext, addedEntities, updatedEntities, deletedIds, sucklingDurationMax);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // A retry resends all three lists and the context object by reference,
                        // exactly as they were passed in.
                        return InnerInterface.Save(specificationId, poContext, addedEntities, updatedEntities, deletedIds, sucklingDurationMax);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("Save");
            }
        }

        /// <summary>
        /// Loads breeders to cull
        /// </summary>
        /// <param name="productionUnitId">Production unit id</param>
        /// <returns>action result</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<ToCullBreeder>> LoadSowsToCull(System.Guid productionUnitId)
        {
            BeforeCall("LoadSowsToCull");
            try
            {
                // Only the production unit id is forwarded. The list of ToCullBreeder items comes
                // back exactly as the inner service returns it.
                return InnerInterface.LoadSowsToCull(productionUnitId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return InnerInterface.LoadSowsToCull(productionUnitId);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("LoadSowsToCull");
            }
        }

        /// <summary>
        /// Loads breeders
        /// </summary>
        /// <param name="productionUnitId">production unit id</param>
        /// <param name="text">text filter</param>
        /// <param name="nb">number of items to load</param>
        /// <returns>action result</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<OutputBreeder>> LoadBreeders(System.Guid productionUnitId, string text, int nb)
        {
            BeforeCall("LoadBreeders");
            try
            {
                // The text filter and count are forwarded without validation. A negative or zero
                // nb, or a null text, reaches the inner service unchanged.
                return InnerInterface.LoadBreeders(productionUnitId, text, nb);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return InnerInterface.LoadBreeders(productionUnitId, text, nb);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("LoadBreeders");
            }
        }

        /// <summary>
        /// Loads breeders identified by ids
        /// </summary>
        /// <param name="productionUnitId">production unit id</param>
        /// <param name="ids">breeders ids</param>
        /// <returns>action result</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<OutputBreeder>> LoadBreeders(System.Guid productionUnitId, System.Collections.Generic.List<System.Guid> ids)
        {
            // This overload reports the same "LoadBreeders" name to BeforeCall as the text-search
            // overload. Code in the hooks therefore cannot tell the two overloads apart by name.
            BeforeCall("LoadBreeders");
            try
            {
                return InnerInterface.LoadBreeders(productionUnitId, ids);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry repeats the id-based lookup with the same ids list instance.
                        return InnerInterface.LoadBreeders(productionUnitId, ids);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                // The AfterCall name matches the text-search overload as well, so both hooks of
                // the pair use identical strings for both overloads.
                AfterCall("LoadBreeders");
            }
        }

        /// <summary>
        /// Loads breeding output loaded
        /// </summary>
        /// <param name="productionUnitId">production unit id</param>
        /// <param name="filter">period filter</param>
        /// <returns>action result</returns>
        public virtual Lanlavik.Data.BusinessResult<BreedingOutputLoaded> LoadBreedingOutputsLoaded(System.Guid productionUnitId, Lanlavik.Porc.Core.Breeding.Filters.FilterPeriod filter)
        {
            BeforeCall("LoadBreedingOutputsLoaded");
            try
            {
                // The FilterPeriod object is passed by reference to the inner service. The result
                // type BreedingOutputLoaded comes back as is.
                return InnerInterface.LoadBreedingOutputsLoaded(productionUnitId, filter);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return InnerInterface.LoadBreedingOutputsLoaded(productionUnitId, filter);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("LoadBreedingOutputsLoaded");
            }
        }

    }

}

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
    /// <summary>
    /// Proxy for IBreedingWeaningService, covering loading weanings and weaning sows, saving
    /// weanings, loading sows to wean, and saving or loading default values. It follows the same
    /// hook and retry pattern.
    /// </summary>
    public class IBreedingWeaningService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IBreedingWeaningService>, IBreedingWeaningService, Lanlavik.ServiceModel.IServiceBase
    {

        /// <summary>
        /// Delegates construction to the base class, like the other two proxies.
        /// </summary>
        public IBreedingWeaningService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) :
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }


        /// <summary>
        /// Loads weanings
        /// </summary>
        /// <param name="productionUnitId">production unit id</param>
        /// <param name="filter">weaned period filter</param>
        /// <returns>weaning load result</returns>
        public virtual Lanlavik.Data.BusinessResult<BreedingWeaningLoaded> LoadWeanings(System.Guid productionUnitId, Lanlavik.Porc.Core.Breeding.Filters.FilterPeriod filter)
        {
            BeforeCall("LoadWeanings");
            try
            {
                // Forwards the production unit id and the period filter. The result type
                // BreedingWeaningLoaded is not inspected here.
                return InnerInterface.LoadWeanings(productionUnitId, filter);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return InnerInterface.LoadWeanings(productionUnitId, filter);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("LoadWeanings");
            }
        }

        /// <summary>
        /// Loads weaning sows
        /// </summary>
        /// <param name="specificationId">specification id</param>
        /// <param name="productionUnitId">production unit id</param>
        /// <param name="text">text to find</param>
        /// <param name="nb">number of item to load</param>
        /// <returns>weaning sows load result</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<WeaningSow>> LoadWeaningSows(int specificationId, System.Guid productionUnitId, string text, int nb)
        {
            BeforeCall("LoadWeaningSows");
            try
            {
                // The specification id, unit id, text and count are forwarded unchanged. As with
                // the breeder search, nb is not range-checked.
                return InnerInterface.LoadWeaningSows(specificationId, productionUnitId, text, nb);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return InnerInterface.LoadWeaningSows(specificationId, productionUnitId, text, nb);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("LoadWeaningSows");
            }
        }

        /// <summary>
        /// Loads weaning sows
        /// </summary>
        /// <param name="productionUnitId">production unit id</param>
        /// <param name="ids">ids to find</param>
        /// <returns>weaning sows load result</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<WeaningSow>> LoadWeaningSows(System.Guid productionUnitId, System.Collections.Generic.List<System.Guid> ids)
        {
            // This second overload also reports "LoadWeaningSows" to the hooks, the same name as
            // the text-search overload above.
            BeforeCall("LoadWeaningSows");
            try
            {
                return InnerInterface.LoadWeaningSows(productionUnitId, ids);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return InnerInterface.LoadWeaningSows(productionUnitId, ids);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("LoadWeaningSows");
            }
        }

        /// <summary>
        /// Saves weanings
        /// </summary>
        /// <param name="specificationId">specification  id</param>
        /// <param name="farmId">farm id</param>
        /// <param name="productionUnitId">production unit id</param>
        /// <param name="addedWeanings">entities to add</param>
        /// <param name="updatedWeanings">entities to update</param>
        /// <param name="deletedWeanings">entities to delete</param>
        /// <param name="updateBreedersLocalization">update breeders localization or not</param>
        /// <returns>save result</returns>
        public virtual Lanlavik.Data.BusinessResult<BreedingWeaningSaved> SaveWeanings(int specificationId, System.Guid farmId, System.Guid productionUnitId, System.Collections.Generic.List<BreedingWeaning> addedWeanings, System.Collections.Generic.List<BreedingWeaning> updatedWeanings, System.Collections.Generic.List<BreedingWeaning> deletedWeanings, bool updateBreedersLocalization)
        {
            BeforeCall("SaveWeanings");
            try
            {
                // The three weaning lists and the updateBreedersLocalization flag go to the inner
                // service in one call. Retrying therefore resends the whole batch rather than any
                // single part of it.
                return InnerInterface.SaveWeanings(specificationId, farmId, productionUnitId, addedWeanings, updatedWeanings, deletedWeanings, updateBreedersLocalization);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // If this second save attempt throws, OnExceptionSecondCall receives that
                        // exception and it propagates. The exception from the first attempt is not
                        // rethrown.
                        return InnerInterface.SaveWeanings(specificationId, farmId, productionUnitId, addedWeanings, updatedWeanings, deletedWeanings, updateBreedersLocalization);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("SaveWeanings");
            }
        }

        /// <summary>
        /// Loads sows to wean
        /// </summary>
        /// <param name="userId">the user id</param>
        /// <param name="productionUnitId">the production unit id</param>
        /// <param name="filter">filter</param>
        /// <param name="today">today date</param>
        /// <returns>action result</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<SowToWean>> LoadSowsToWean(System.Guid userId, System.Guid productionUnitId, SowToWeanParams filter, System.DateTime today)
        {
            BeforeCall("LoadSowsToWean");
            try
            {
                // The caller supplies today's date as an argument; the proxy never reads the
                // clock. As a DateTime is a value type, the same value goes to both attempts.
                return InnerInterface.LoadSowsToWean(userId, productionUnitId, filter, today);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return InnerInterface.LoadSowsToWean(userId, productionUnitId, filter, today);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("LoadSowsToWean");
            }
        }

        /// <summary>
        /// Save the default value
        /// </summary>
        /// <param name="productionUnitId">production unit id</param>
        /// <param name="userId">user id</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>action result</returns>
        public virtual Lanlavik.Data.BusinessResult SaveDefaultValue(System.Guid productionUnitId, System.Guid userId, DefaultValueBreedingWeaning defaultValue)
        {
            BeforeCall("SaveDefaultValue");
            try
            {
                // Saves the default value for a pairing of production unit and user. The proxy
                // returns the plain BusinessResult from the inner service without adding data.
                return InnerInterface.SaveDefaultValue(productionUnitId, userId, defaultValue);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return InnerInterface.SaveDefaultValue(productionUnitId, userId, defaultValue);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                AfterCall("SaveDefaultValue");
            }
        }

        /// <summary>
        /// Load the default value
        /// </summary>
        /// <param name="farmId">the farm id</param>
        /// <param name="productionUnitId">the production unit id</param>
        /// <param name="userId">the user id</param>
        /// <returns>action result</returns>
        public virtual Lanlavik.Data.BusinessResult<BreedingWeaningDefaultValueLoaded> LoadDefaultValues(System.Guid farmId, System.Guid productionUnitId, System.Guid userId)
        {
            BeforeCall("LoadDefaultValues");
            try
            {
                // Loads defaults by farm, production unit and user ids. All three are forwarded
                // unchanged, and their order must match the inner interface signature.
                return InnerInterface.LoadDefaultValues(farmId, productionUnitId, userId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return InnerInterface.LoadDefaultValues(farmId, productionUnitId, userId);
                    }
                    catch (System.Exception exSec)
                    {
                        OnExceptionSecondCall(exSec);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                // Last hook of the last method. It runs once whether the load succeeded, failed or
                // was retried, just like every other AfterCall in these proxies.
                AfterCall("LoadDefaultValues");
            }
        }

    }

}
