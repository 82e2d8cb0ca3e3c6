/*
 * Forwards each import-database operation to InnerInterface, which comes from ServiceProxyBase,
 * and wraps every call the same way: BeforeCall with the operation name, then the call, then
 * AfterCall in a finally block. A FaultException goes to OnFaultException and is rethrown without
 * a retry. Any other exception asks OnExceptionCall whether to try once more with the same
 * arguments. If the second attempt also fails, OnExceptionSecondCall sees the error and it is
 * rethrown. The proxy keeps no state of its own; the channel and the hooks belong to the base
 * class.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.ImportDatabases;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Common.ImportDatabases
{
    /// <summary>
    /// Implements IImportDatabaseService itself, so this proxy can be used wherever that interface
    /// is expected. Every operation is virtual, so a subclass can override one of them and keep the
    /// others.
    /// </summary>
    public class IImportDatabaseService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Common.ImportDatabases.IImportDatabaseService>, Lanlavik.Porc.Core.Common.ImportDatabases.IImportDatabaseService
    {
		/// <summary>
		/// Passes all four arguments unchanged to ServiceProxyBase and does no setup of its own.
		/// </summary>
		public IImportDatabaseService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
		:base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}




        /// <summary>
        /// The name given to BeforeCall and AfterCall is a string literal that matches the method
        /// name. If the method is renamed without changing both literals, calls are reported under
        /// the old name.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult EmptyDomainDatabase(int domainId, System.Guid farmGroupId)
        {
            // BeforeCall sits outside the try, so if it throws, neither the call nor AfterCall
            // runs. Once the try is entered, AfterCall runs exactly once, even when a retry
            // happens.
            BeforeCall("EmptyDomainDatabase");
            try
            {
                return InnerInterface.EmptyDomainDatabase(domainId, farmGroupId); 
            }
            catch (FaultException err)
            {
                // This catch comes before the general Exception catch, so service faults never
                // reach OnExceptionCall and are never retried. The bare throw rethrows the
                // original fault with its stack trace intact.
                OnFaultException(err);
                throw;
            }
            catch (Exception e)
            {
                // The boolean from OnExceptionCall alone decides the retry: true repeats the call
                // once, false rethrows the first exception. Example: a channel error on the first
                // attempt, true from OnExceptionCall and success on the second attempt give the
                // caller the second result as if nothing had failed.
                if (OnExceptionCall(e))
                {
                    try
                    {
                        // The retry sends the same domainId and farmGroupId again, and there is no
                        // third attempt.
                        return InnerInterface.EmptyDomainDatabase(domainId, farmGroupId); 
                    }
                    catch (Exception e2)
                    {
                        // Any exception from the retry lands here, a FaultException included,
                        // because this inner catch takes every Exception type; OnFaultException is
                        // not called for it.
                        OnExceptionSecondCall(e2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                // Runs after a success, after a rethrown fault and after a retry, so each
                // BeforeCall is paired with a single AfterCall.
                AfterCall("EmptyDomainDatabase"); 
            }
        }




        /// <summary>
        /// farmIds is passed through as given, whether null or empty, with no check here.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult EmptyFarms(int domainId, System.Collections.Generic.List<System.Guid> farmIds)
        {
            BeforeCall("EmptyFarms");
            try
            {
                return InnerInterface.EmptyFarms(domainId, farmIds); 
            }
            catch (FaultException err)
            {
                OnFaultException(err);
                throw;
            }
            catch (Exception e)
            {
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.EmptyFarms(domainId, farmIds); 
                    }
                    catch (Exception e2)
                    {
                        OnExceptionSecondCall(e2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("EmptyFarms"); 
            }
        }




        /// <summary>
        /// tVAlist arrives as one string and goes to the service as it is; this proxy neither
        /// splits nor validates it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult EmptyFarmsTVA(int domainId, string tVAlist)
        {
            BeforeCall("EmptyFarmsTVA");
            try
            {
                return InnerInterface.EmptyFarmsTVA(domainId, tVAlist); 
            }
            catch (FaultException err)
            {
                OnFaultException(err);
                throw;
            }
            catch (Exception e)
            {
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.EmptyFarmsTVA(domainId, tVAlist); 
                    }
                    catch (Exception e2)
                    {
                        OnExceptionSecondCall(e2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("EmptyFarmsTVA"); 
            }
        }




        /// <summary>
        /// Both lists are forwarded in this order, deleted first and kept second. Both have the
        /// same type, so nothing here catches a call site that swaps them.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult EmptyProductionUnits(int domainId, System.Collections.Generic.List<System.Guid> productionUnitDeleted, System.Collections.Generic.List<System.Guid> productionUnitKepted)
        {
            BeforeCall("EmptyProductionUnits");
            try
            {
                return InnerInterface.EmptyProductionUnits(domainId, productionUnitDeleted, productionUnitKepted); 
            }
            catch (FaultException err)
            {
                OnFaultException(err);
                throw;
            }
            catch (Exception e)
            {
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.EmptyProductionUnits(domainId, productionUnitDeleted, productionUnitKepted); 
                    }
                    catch (Exception e2)
                    {
                        OnExceptionSecondCall(e2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("EmptyProductionUnits"); 
            }
        }




        /// <summary>
        /// The only operation here without parameters, so a retry after a non-fault failure repeats
        /// the call exactly. The BusinessResult&lt;bool&gt; is returned as received.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<bool> HasDomainPreferenceValue()
        {
            BeforeCall("HasDomainPreferenceValue");
            try
            {
                return InnerInterface.HasDomainPreferenceValue(); 
            }
            catch (FaultException err)
            {
                OnFaultException(err);
                throw;
            }
            catch (Exception e)
            {
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.HasDomainPreferenceValue(); 
                    }
                    catch (Exception e2)
                    {
                        OnExceptionSecondCall(e2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("HasDomainPreferenceValue"); 
            }
        }




        /// <summary>
        /// The string array from the service is returned to the caller as received, with no check
        /// on its contents.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.String[]> LoadDefaultValue(System.Guid userId)
        {
            BeforeCall("LoadDefaultValue");
            try
            {
                return InnerInterface.LoadDefaultValue(userId); 
            }
            catch (FaultException err)
            {
                OnFaultException(err);
                throw;
            }
            catch (Exception e)
            {
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.LoadDefaultValue(userId); 
                    }
                    catch (Exception e2)
                    {
                        OnExceptionSecondCall(e2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("LoadDefaultValue"); 
            }
        }




        /// <summary>
        /// If the first attempt fails and OnExceptionCall returns true, the same paths array is
        /// submitted a second time.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SaveDefaultValue(System.String[] paths, System.Guid userId)
        {
            BeforeCall("SaveDefaultValue");
            try
            {
                return InnerInterface.SaveDefaultValue(paths, userId); 
            }
            catch (FaultException err)
            {
                OnFaultException(err);
                throw;
            }
            catch (Exception e)
            {
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.SaveDefaultValue(paths, userId); 
                    }
                    catch (Exception e2)
                    {
                        OnExceptionSecondCall(e2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("SaveDefaultValue"); 
            }
        }




        public virtual Lanlavik.Data.BusinessResult InsertDataPortefolioDelegation(System.Guid farmGroupId)
        {
            BeforeCall("InsertDataPortefolioDelegation");
            try
            {
                return InnerInterface.InsertDataPortefolioDelegation(farmGroupId); 
            }
            catch (FaultException err)
            {
                OnFaultException(err);
                throw;
            }
            catch (Exception e)
            {
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.InsertDataPortefolioDelegation(farmGroupId); 
                    }
                    catch (Exception e2)
                    {
                        OnExceptionSecondCall(e2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("InsertDataPortefolioDelegation"); 
            }
        }
    }
}
