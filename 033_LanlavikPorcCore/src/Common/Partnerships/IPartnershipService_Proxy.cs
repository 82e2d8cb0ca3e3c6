/*
 * Relays partnership loads and saves to InnerInterface supplied by ServiceProxyBase, naming each
 * operation to BeforeCall before the call and to AfterCall in a finally block. Faults are handed
 * to OnFaultException and rethrown immediately, with no retry. Other exceptions go to
 * OnExceptionCall. If it returns true, the call is repeated once with the same arguments, and a
 * second failure is passed to OnExceptionSecondCall and rethrown. The proxy holds no state, so
 * each call is independent of the others.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Partnerships;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
    /// <summary>
    /// Implements IPartnershipService itself, and each operation is virtual, so a subclass can
    /// replace one operation while keeping the shared error pattern in the rest.
    /// </summary>
    public class IPartnershipService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Common.Partnerships.IPartnershipService>, Lanlavik.Porc.Core.Common.Partnerships.IPartnershipService
    {
		/// <summary>
		/// Forwards all four arguments unchanged to ServiceProxyBase; the constructor body is
		/// empty.
		/// </summary>
		public IPartnershipService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
		:base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}




        /// <summary>
        /// partnershipIds is an IEnumerable handed to the inner call as it is. No list is built
        /// here, so a retry passes the same sequence object again.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Partnerships.Partnership>> LoadPartnerships(System.Collections.Generic.IEnumerable<System.Guid> partnershipIds, Lanlavik.Porc.Core.Common.Partnerships.PartnershipPart part)
        {
            // BeforeCall is outside the try, so if it throws, AfterCall does not run.
            BeforeCall("LoadPartnerships");
            try
            {
                return InnerInterface.LoadPartnerships(partnershipIds, part); 
            }
            catch (FaultException err)
            {
                // Matched before the general Exception catch, so faults skip OnExceptionCall
                // entirely. The bare throw keeps the stack trace.
                OnFaultException(err);
                throw;
            }
            catch (Exception e)
            {
                // Only a true result from OnExceptionCall allows the one retry. False rethrows the
                // first exception unchanged.
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.LoadPartnerships(partnershipIds, part); 
                    }
                    catch (Exception e2)
                    {
                        // Every exception from the second attempt arrives here, faults included,
                        // so OnFaultException does not see retry faults.
                        OnExceptionSecondCall(e2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                // Runs once for each public call, whether the call returned, threw or was retried.
                AfterCall("LoadPartnerships"); 
            }
        }




        /// <summary>
        /// Both ids are nullable and forwarded as they are, so a null farmGroupId or farmId reaches
        /// the service untouched; what null means is decided there.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Partnerships.PartnershipActivation>> LoadPartnershipsActivations(System.Nullable<System.Guid> farmGroupId, System.Nullable<System.Guid> farmId)
        {
            BeforeCall("LoadPartnershipsActivations");
            try
            {
                return InnerInterface.LoadPartnershipsActivations(farmGroupId, farmId); 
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
                        return InnerInterface.LoadPartnershipsActivations(farmGroupId, farmId); 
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
                AfterCall("LoadPartnershipsActivations"); 
            }
        }




        /// <summary>
        /// poContext is passed through without inspection; the returned list of parameters is
        /// handed back as received.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Partnerships.PartnershipParameter>> LoadPartnershipParameters(Lanlavik.Porc.Core.Common.POContext poContext)
        {
            BeforeCall("LoadPartnershipParameters");
            try
            {
                return InnerInterface.LoadPartnershipParameters(poContext); 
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
                        return InnerInterface.LoadPartnershipParameters(poContext); 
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
                AfterCall("LoadPartnershipParameters"); 
            }
        }




        /// <summary>
        /// A single PartnershipParameter is forwarded. If OnExceptionCall returns true after a
        /// failed attempt, the same object is submitted a second time.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SavePartnershipParameter(Lanlavik.Porc.Core.Common.Partnerships.PartnershipParameter partnershipParameter)
        {
            BeforeCall("SavePartnershipParameter");
            try
            {
                return InnerInterface.SavePartnershipParameter(partnershipParameter); 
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
                        return InnerInterface.SavePartnershipParameter(partnershipParameter); 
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
                AfterCall("SavePartnershipParameter"); 
            }
        }




        /// <summary>
        /// Three nullable ids and a Partnership are forwarded in the order the interface declares
        /// them, and none is checked for null here. Example: with only farmId set, farmGroupId and
        /// productionUnitId reach the service as null on the first attempt and on any retry.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Common.Partnerships.PartnershipUserParameter> LoadPartnershipUserParameter(System.Nullable<System.Guid> farmGroupId, System.Nullable<System.Guid> farmId, System.Nullable<System.Guid> productionUnitId, Lanlavik.Porc.Core.Common.Partnerships.Partnership partnership)
        {
            BeforeCall("LoadPartnershipUserParameter");
            try
            {
                return InnerInterface.LoadPartnershipUserParameter(farmGroupId, farmId, productionUnitId, partnership); 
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
                        return InnerInterface.LoadPartnershipUserParameter(farmGroupId, farmId, productionUnitId, partnership); 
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
                AfterCall("LoadPartnershipUserParameter"); 
            }
        }

    }
}
