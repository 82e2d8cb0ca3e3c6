/*
 * Wraps each IPOProfileService operation in a client proxy that forwards the call, with its
 * arguments unchanged, to InnerInterface from ServiceProxyBase and returns that result as it comes
 * back. Every method follows the same sequence: BeforeCall with the operation name, the forwarded
 * call, then AfterCall with the same name in a finally block, so AfterCall runs on success and on
 * failure. A FaultException goes to OnFaultException and is rethrown with no second attempt. Any
 * other exception goes to OnExceptionCall, and only when that returns true is the call made once
 * more; a failure of that second call goes to OnExceptionSecondCall and is rethrown.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Administration
{
    #region IPOProfileService_Proxy
    /// <summary>
    /// Implements IPOProfileService by delegating to the inner interface provided by
    /// ServiceProxyBase&lt;IPOProfileService&gt;; every method is virtual, so a subclass can change
    /// one operation without touching the others.
    /// </summary>
    public class IPOProfileService_Proxy : ServiceProxyBase<IPOProfileService>, IPOProfileService
    {
        #region Constructors
        /// <summary>
        /// Passes the endpoint configuration name, the configuration file, the client context and
        /// the service provider to the base constructor unchanged; the class declares no fields of
        /// its own.
        /// </summary>
        public IPOProfileService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context,ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context,serviceProvider)
        { }
        #endregion
		#region BusinessResult<POProfile> LoadProfile()
		#region LoadProfile
		public virtual BusinessResult<POProfile> LoadProfile(Guid profileId)
		{
			BeforeCall("LoadProfile");
			try
			{
				return InnerInterface.LoadProfile(profileId);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				// The bare throw rethrows the original fault with its stack trace, and because the
				// catch blocks are siblings this fault never reaches the general Exception handler
				// below.
				throw;
			}
			catch (Exception e)
			{
				// Only a true result from OnExceptionCall leads to the retry; on false the first
				// exception is rethrown at the final throw.
				if (OnExceptionCall(e))
				{
					try
					{
						// The retry passes the same profileId and returns the second result
						// directly; there is at most one retry, and a FaultException here is
						// handled by the catch below rather than by OnFaultException.
						return InnerInterface.LoadProfile(profileId);
					}
					catch (Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				throw;
			}
			finally
			{
				// Runs once per call, even after a retry, whether the method returns or throws.
				AfterCall("LoadProfile");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult< List< POUserProfile > > LoadUserProfiles()
		#region LoadUserProfiles
		public virtual BusinessResult<List<POUserProfile>> LoadUserProfiles(Guid userId)
		{
			BeforeCall("LoadUserProfiles");
			try
			{
				return InnerInterface.LoadUserProfiles(userId);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.LoadUserProfiles(userId);
					}
					catch (Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				throw;
			}
			finally
			{
				AfterCall("LoadUserProfiles");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult< List< POProfile > > LoadProfiles()
		#region LoadProfiles
		public virtual BusinessResult<List<POProfile>> LoadProfiles(POContext poContext)
		{
			BeforeCall("LoadProfiles");
			try
			{
				return InnerInterface.LoadProfiles(poContext);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.LoadProfiles(poContext);
					}
					catch (Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				throw;
			}
			finally
			{
				AfterCall("LoadProfiles");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult AddProfile()
		#region AddProfile
		public virtual BusinessResult AddProfile(POProfile profile)
		{
			BeforeCall("AddProfile");
			try
			{
				return InnerInterface.AddProfile(profile);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.AddProfile(profile);
					}
					catch (Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				throw;
			}
			finally
			{
				AfterCall("AddProfile");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult UpdateProfile()
		#region UpdateProfile
		public virtual BusinessResult UpdateProfile(POProfile profile)
		{
			BeforeCall("UpdateProfile");
			try
			{
				return InnerInterface.UpdateProfile(profile);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.UpdateProfile(profile);
					}
					catch (Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				throw;
			}
			finally
			{
				AfterCall("UpdateProfile");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult< List< Guid > > DeleteProfiles()
		#region DeleteProfiles
		public virtual BusinessResult<List<Guid>> DeleteProfiles(List<Guid> profileIds)
		{
			BeforeCall("DeleteProfiles");
			try
			{
				return InnerInterface.DeleteProfiles(profileIds);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.DeleteProfiles(profileIds);
					}
					catch (Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				throw;
			}
			finally
			{
				AfterCall("DeleteProfiles");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult UpdateProfileLicence()
		#region UpdateProfileLicence
		/// <summary>
		/// Both arguments, the context and the list of function names, are passed in the same order
		/// on the first call and on the retry.
		/// </summary>
		public virtual BusinessResult UpdateProfileLicence(POContext context,List<string> notValidFunctionNames)
		{
			BeforeCall("UpdateProfileLicence");
			try
			{
				return InnerInterface.UpdateProfileLicence(context,notValidFunctionNames);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.UpdateProfileLicence(context,notValidFunctionNames);
					}
					catch (Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				throw;
			}
			finally
			{
				AfterCall("UpdateProfileLicence");
			}	
		}
		#endregion
		#endregion
    }
    #endregion
}
