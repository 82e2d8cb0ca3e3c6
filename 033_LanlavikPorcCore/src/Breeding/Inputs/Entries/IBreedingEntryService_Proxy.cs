/*
 * Forwards every operation of the breeding entry service to the inner interface from
 * ServiceProxyBase, surrounding each call with the same envelope: BeforeCall, the inner call, and
 * AfterCall in a finally block. A FaultException is passed to OnFaultException and rethrown
 * without a retry. Any other exception is passed to OnExceptionCall; if that returns true the
 * operation is repeated once with identical arguments, and a failure of that retry is passed to
 * OnExceptionSecondCall and rethrown. The proxy has no fields, so the hooks and the inner
 * interface set up by the base constructor are the only shared state.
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

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Callers can use this type wherever IBreedingEntryService is expected; the generic argument
    /// ties InnerInterface to the same contract, so each method forwards to its namesake.
    /// </summary>
    public class IBreedingEntryService_Proxy : ServiceProxyBase<IBreedingEntryService>, IBreedingEntryService
    {
        #region Constructors

        /// <summary>
        /// Configuration name, WCF file path, client context and service provider are only handed
        /// to the base class, which owns what InnerInterface and the hooks rely on.
        /// </summary>
        public IBreedingEntryService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) 
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        #endregion
        
        #region ServicesImplementation

        /// <summary>
        /// firstDate and lastDate are nullable and forwarded as given; the proxy applies no default
        /// range, so null reaches the inner service unchanged.
        /// </summary>
        public virtual BusinessResult< List<BreedingEntry>> LoadBreedingEntries(Guid farmId, Guid productionUnitId, DateTime? firstDate, DateTime? lastDate)
        {
            // Each method passes its own name; keeping these strings in step with the method is
            // what lets the hooks tell the operations apart.
            this.BeforeCall("LoadBreedingEntries");
            try
            {
                return this.InnerInterface.LoadBreedingEntries(farmId, productionUnitId, firstDate, lastDate);
            }
            catch (FaultException ex)
            {
                // Faults skip the retry because this catch precedes the general one;
                // OnFaultException sees the fault before the bare throw rethrows it with its stack
                // trace.
                this.OnFaultException(ex);
                throw;
            }
            catch (Exception ex)
            {
                // When OnExceptionCall returns true, the second call reuses farmId,
                // productionUnitId and both dates exactly as first supplied.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // Deuxième appel
                         return this.InnerInterface.LoadBreedingEntries(farmId, productionUnitId, firstDate, lastDate);

                    }
                    catch (Exception ex2)
                    {
                        // The second failure replaces the first: only ex2 reaches
                        // OnExceptionSecondCall and the caller.
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    // No retry: the original exception propagates once the finally block has run.
                    throw;
                }
            }
            finally
            {
                // Even when the retry path is taken, AfterCall runs once, after the last attempt.
                this.AfterCall("LoadBreedingEntries");
            }
        }

        /// <summary>
        /// Deletions are passed as ids only, while added and updated entries travel as full
        /// BreedingEntry objects; a retry resends all three lists and today unchanged.
        /// </summary>
        public virtual BusinessResult< BreedingEntrySaved> SaveBreedingEntries(int specificationId, Guid farmId, Guid productionUnitId, List<BreedingEntry> addedBreedingEntries, List<BreedingEntry> updatedBreedingEntries, List<Guid> deletedBreedingEntryIds, DateTime today)
        {
            this.BeforeCall("SaveBreedingEntries");
            try
            {
                // A successful call returns BreedingEntrySaved directly; the proxy does not look
                // inside the BusinessResult, so errors reported in it pass through without
                // triggering any hook.
                return this.InnerInterface.SaveBreedingEntries(specificationId, farmId, productionUnitId, addedBreedingEntries, updatedBreedingEntries, deletedBreedingEntryIds, today);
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
                         return this.InnerInterface.SaveBreedingEntries(specificationId, farmId, productionUnitId, addedBreedingEntries, updatedBreedingEntries, deletedBreedingEntryIds, today);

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
                this.AfterCall("SaveBreedingEntries");
            }
        }

        /// <summary>
        /// Checks a batch of register numbers in one round trip; an exception on the first attempt
        /// can send the whole registerNos list a second time.
        /// </summary>
        public virtual BusinessResult< List<RegisterNoUse>> ExistRegisterNos(Guid productionUnitId, List<string> registerNos)
        {
            this.BeforeCall("ExistRegisterNos");
            try
            {
                return this.InnerInterface.ExistRegisterNos(productionUnitId, registerNos);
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
                         return this.InnerInterface.ExistRegisterNos(productionUnitId, registerNos);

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
                this.AfterCall("ExistRegisterNos");
            }
        }

        /// <summary>
        /// The check is driven by an EntryBreeder list rather than plain strings; the proxy
        /// forwards it and returns the EarTagNoUse list as the inner service builds it.
        /// </summary>
        public virtual BusinessResult< List<EarTagNoUse>> ExistEarTagNos(Guid productionUnitId, List<EntryBreeder> breeders)
        {
            this.BeforeCall("ExistEarTagNos");
            try
            {
                return this.InnerInterface.ExistEarTagNos(productionUnitId, breeders);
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
                         return this.InnerInterface.ExistEarTagNos(productionUnitId, breeders);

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
                this.AfterCall("ExistEarTagNos");
            }
        }

        /// <summary>
        /// This single-value load takes specificationId and farmId besides the unit and user,
        /// unlike LoadDefaultValues on the covering proxy, which takes only the unit and user.
        /// </summary>
        public virtual BusinessResult< DefaultValueBreedingEntry> LoadDefaultValue(int specificationId, Guid farmId, Guid productionUnitId, Guid userId)
        {
            this.BeforeCall("LoadDefaultValue");
            try
            {
                return this.InnerInterface.LoadDefaultValue(specificationId, farmId, productionUnitId, userId);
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
                         return this.InnerInterface.LoadDefaultValue(specificationId, farmId, productionUnitId, userId);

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
                this.AfterCall("LoadDefaultValue");
            }
        }

        /// <summary>
        /// The hook name matches the covering proxy's SaveDefaultValue, so that string alone does
        /// not say which of the two proxies made the call.
        /// </summary>
        public virtual BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingEntry defaultValue)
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

        /// <summary>
        /// filter is an EntryTempHerdParams object forwarded whole; no part of it is read or
        /// altered here.
        /// </summary>
        public virtual BusinessResult<EntryTempHerdLoaded> LoadTempHerdItems(Guid productionUnitId, EntryTempHerdParams filter)
        {
            this.BeforeCall("LoadTempHerdItems");
            try
            {
                return this.InnerInterface.LoadTempHerdItems(productionUnitId, filter);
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
                         return this.InnerInterface.LoadTempHerdItems(productionUnitId, filter);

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
                this.AfterCall("LoadTempHerdItems");
            }
        }

        /// <summary>
        /// today comes from the caller, so a retry searches with the same date as the first
        /// attempt.
        /// </summary>
        public virtual BusinessResult< List<EntrySearchBreeder>> SearchBreeder( int specificationId, Guid farmId,  Guid productionUnitId, string additionalNo, DateTime today)
        {
            this.BeforeCall("SearchBreeder");
            try
            {
                return this.InnerInterface.SearchBreeder(specificationId, farmId, productionUnitId, additionalNo, today);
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
                         return this.InnerInterface.SearchBreeder(specificationId, farmId, productionUnitId, additionalNo, today);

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
                this.AfterCall("SearchBreeder");
            }
        }


        /// <summary>
        /// tempHerdItemIds is forwarded as one list; the proxy does not split or check it, so an
        /// empty list goes to the inner service as given.
        /// </summary>
        public virtual BusinessResult< EntrySearchBreederResources> SearchBreederFromTempHerd(int specificationId, Guid farmGroupId, Guid farmId, Guid productionUnitId, List<Guid> tempHerdItemIds, DateTime today)
        {
            this.BeforeCall("SearchBreederFromTempHerd");
            try
            {
                return this.InnerInterface.SearchBreederFromTempHerd(specificationId, farmGroupId, farmId, productionUnitId, tempHerdItemIds, today);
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
                         return this.InnerInterface.SearchBreederFromTempHerd(specificationId, farmGroupId, farmId, productionUnitId, tempHerdItemIds, today);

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
                this.AfterCall("SearchBreederFromTempHerd");
            }
        }

        /// <summary>
        /// searchBreeders is passed by ref through every attempt: whatever the inner call assigns
        /// to it is what the caller's variable holds afterwards, and a retry passes whatever the
        /// variable holds at that moment.
        /// </summary>
        public virtual BusinessResult< EntryResources> CreateResources( int specificationId, Guid farmGroupId, Guid farmId, Guid productionUnitId, ref List<EntrySearchBreeder> searchBreeders, DateTime today)
        {
            this.BeforeCall("CreateResources");
            try
            {
                return this.InnerInterface.CreateResources(specificationId, farmGroupId, farmId, productionUnitId, ref searchBreeders, today);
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
                         return this.InnerInterface.CreateResources(specificationId, farmGroupId, farmId, productionUnitId, ref searchBreeders, today);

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
                this.AfterCall("CreateResources");
            }
        }

        /// <summary>
        /// domainId appears only in this method of the proxy; like the other arguments it is
        /// forwarded without checks, and a retry requests the same deletions again.
        /// </summary>
        public virtual BusinessResult DeleteTempHerdItems(int specificationId, int domainId, Guid farmId, Guid productionUnitId, List<Guid> tempHerdItemsIds)
        {
            this.BeforeCall("DeleteTempHerdItems");
            try
            {
                return this.InnerInterface.DeleteTempHerdItems(specificationId, domainId, farmId, productionUnitId, tempHerdItemsIds);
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
                         return this.InnerInterface.DeleteTempHerdItems(specificationId, domainId, farmId, productionUnitId, tempHerdItemsIds);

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
                this.AfterCall("DeleteTempHerdItems");
            }
        }

        /// <summary>
        /// The result wraps a nullable BreedingEntrySource, so a successful call can still carry no
        /// source; the proxy returns it without interpretation.
        /// </summary>
        public virtual BusinessResult<BreedingEntrySource?> LoadBreedingEntrySource(Guid breederId)
        {
            this.BeforeCall("LoadBreedingEntrySource");
            try
            {
                return this.InnerInterface.LoadBreedingEntrySource(breederId);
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
                        return this.InnerInterface.LoadBreedingEntrySource(breederId);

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
                // Closes the pairing for the last operation; an exception thrown by AfterCall
                // itself would replace the returned value or the exception already propagating.
                this.AfterCall("LoadBreedingEntrySource");
            }
        }

        #endregion

    }
}
