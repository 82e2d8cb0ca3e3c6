/*
 * Sends localization loads, saves, deletes and place lookups to InnerInterface from
 * ServiceProxyBase. BeforeCall and AfterCall bracket each call under the operation name. A
 * FaultException is passed to OnFaultException and rethrown with no second attempt. Any other
 * exception is shown to OnExceptionCall, which decides whether the call is repeated once with the
 * same arguments. A failed repeat goes to OnExceptionSecondCall and then propagates.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Localizations;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Implements ILocalizationService directly, and each operation is virtual so a subclass can
    /// override it on its own.
    /// </summary>
    public class ILocalizationService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Common.Localizations.ILocalizationService>, Lanlavik.Porc.Core.Common.Localizations.ILocalizationService
    {
		/// <summary>
		/// Hands all four arguments to ServiceProxyBase unchanged; no extra initialization happens
		/// here.
		/// </summary>
		public ILocalizationService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
		:base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}




        /// <summary>
        /// farmId and localizationPart are forwarded untouched. The result list is returned just as
        /// the inner call produced it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Localizations.Localization>> LoadLocalizations(System.Guid farmId, Lanlavik.Porc.Core.Common.Localizations.LocalizationPart localizationPart)
        {
            // BeforeCall is outside the try, so a failure there skips both the call and AfterCall.
            BeforeCall("LoadLocalizations");
            try
            {
                return InnerInterface.LoadLocalizations(farmId, localizationPart); 
            }
            catch (FaultException err)
            {
                // This catch is listed first, so faults never reach the retry logic. The bare
                // throw rethrows the same fault object.
                OnFaultException(err);
                throw;
            }
            catch (Exception e)
            {
                // Example: a non-fault error on the first attempt with true from OnExceptionCall
                // leads to a second call; if that call succeeds, its result is returned and the
                // first error is dropped.
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.LoadLocalizations(farmId, localizationPart); 
                    }
                    catch (Exception e2)
                    {
                        // Catches every exception type from the second attempt, faults too, so
                        // OnFaultException is not called for them.
                        OnExceptionSecondCall(e2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                // Runs exactly once per public call, on success, on rethrow and after a retry.
                AfterCall("LoadLocalizations"); 
            }
        }




        /// <summary>
        /// The localizations list is passed as supplied, null or empty included; a retry submits
        /// the same list again.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SaveLocalizations(System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Localizations.Localization> localizations)
        {
            BeforeCall("SaveLocalizations");
            try
            {
                return InnerInterface.SaveLocalizations(localizations); 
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
                        return InnerInterface.SaveLocalizations(localizations); 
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
                AfterCall("SaveLocalizations"); 
            }
        }




        /// <summary>
        /// childIds and grandChildIds go to the service exactly as supplied; this proxy gives the
        /// Guid-to-Guid dictionary no meaning. The returned Guid list is passed back unaltered.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteLocalization(System.Guid localizationId, System.Collections.Generic.List<System.Guid> childIds, System.Collections.Generic.Dictionary<System.Guid, System.Guid> grandChildIds)
        {
            BeforeCall("DeleteLocalization");
            try
            {
                return InnerInterface.DeleteLocalization(localizationId, childIds, grandChildIds); 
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
                        return InnerInterface.DeleteLocalization(localizationId, childIds, grandChildIds); 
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
                AfterCall("DeleteLocalization"); 
            }
        }




        /// <summary>
        /// The result type comes from the Breeding namespace, which is why this file imports
        /// Lanlavik.Porc.Core.Breeding as well.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.ProductionUnitBreeder>> GetLocalizationUniquePlace(System.Guid localizationId)
        {
            BeforeCall("GetLocalizationUniquePlace");
            try
            {
                return InnerInterface.GetLocalizationUniquePlace(localizationId); 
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
                        return InnerInterface.GetLocalizationUniquePlace(localizationId); 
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
                AfterCall("GetLocalizationUniquePlace"); 
            }
        }
    }
}
