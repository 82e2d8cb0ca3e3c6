/*
 * Routes four license-initialization operations through the InnerInterface of the base class, with
 * BeforeCall and AfterCall around each one under the operation name. Service faults are reported
 * through OnFaultException and rethrown at once. Other exceptions are offered to OnExceptionCall.
 * If it returns true, the call is repeated one time, and a second failure goes to
 * OnExceptionSecondCall before it is rethrown.
 */
using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Initialization;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Initialization
{
    /// <summary>
    /// Also implements ILicenseInitializationService, so it can stand in directly for the service
    /// interface. Every operation is virtual and can be overridden one at a time.
    /// </summary>
    public class ILicenseInitializationService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Common.Initialization.ILicenseInitializationService>, Lanlavik.Porc.Core.Common.Initialization.ILicenseInitializationService
    {
		/// <summary>
		/// Forwards its four arguments unchanged to ServiceProxyBase and does nothing else.
		/// </summary>
		public ILicenseInitializationService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
		:base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}




        /// <summary>
        /// The same licenseInitialization value goes to both attempts when a retry happens; this
        /// proxy does not inspect or change it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SaveLicenseInitialization(System.Guid userDirectoryId, Lanlavik.Porc.Core.Common.Initialization.LicenseInitialization licenseInitialization)
        {
            // BeforeCall runs before the try, so if it throws, AfterCall is skipped as well.
            BeforeCall("SaveLicenseInitialization");
            try
            {
                return InnerInterface.SaveLicenseInitialization(userDirectoryId, licenseInitialization); 
            }
            catch (FaultException err)
            {
                // Faults never take the retry path, because this catch is matched before the
                // general one. The bare throw keeps the original stack trace.
                OnFaultException(err);
                throw;
            }
            catch (Exception e)
            {
                // A second attempt happens only when OnExceptionCall returns true. False falls
                // through to the bare throw and keeps the first exception.
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.SaveLicenseInitialization(userDirectoryId, licenseInitialization); 
                    }
                    catch (Exception e2)
                    {
                        // Receives whatever the second attempt threw, faults included, before it
                        // reaches the caller.
                        OnExceptionSecondCall(e2);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                // Runs once per public call, whether the call returned, threw or was retried.
                AfterCall("SaveLicenseInitialization"); 
            }
        }




        public virtual Lanlavik.Data.BusinessResult InitProviderLicense(System.Guid userDirectoryId)
        {
            BeforeCall("InitProviderLicense");
            try
            {
                return InnerInterface.InitProviderLicense(userDirectoryId); 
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
                        return InnerInterface.InitProviderLicense(userDirectoryId); 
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
                AfterCall("InitProviderLicense"); 
            }
        }




        /// <summary>
        /// Both client ids are forwarded as given; null or equal values are not checked before the
        /// call.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult UpdateClientId(string oldClientId, string newClientId)
        {
            BeforeCall("UpdateClientId");
            try
            {
                return InnerInterface.UpdateClientId(oldClientId, newClientId); 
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
                        return InnerInterface.UpdateClientId(oldClientId, newClientId); 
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
                AfterCall("UpdateClientId"); 
            }
        }




        /// <summary>
        /// Takes no arguments, so a retry repeats the first call exactly. The literal keeps the
        /// "Licence" spelling of the member name, so the names stay matched.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult UpdateLicence()
        {
            BeforeCall("UpdateLicence");
            try
            {
                return InnerInterface.UpdateLicence(); 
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
                        return InnerInterface.UpdateLicence(); 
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
                AfterCall("UpdateLicence"); 
            }
        }

    }
}
