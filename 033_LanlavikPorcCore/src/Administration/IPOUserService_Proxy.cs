/*
 * Client proxy for IPOUserService that forwards each user operation, with its arguments unchanged,
 * to InnerInterface from ServiceProxyBase and returns the result untouched. Each method brackets
 * the forwarded call between BeforeCall and AfterCall, both given the operation name, with
 * AfterCall in a finally block so it runs whether the call returns or throws. A FaultException is
 * passed to OnFaultException and rethrown with no retry. Any other exception is given to
 * OnExceptionCall; if that returns true the same call is made a second time, and a failure there
 * is passed to OnExceptionSecondCall and rethrown, so at most two attempts occur.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Porc.Core.Administration
{
    #region IPOUserService_Proxy
    /// <summary>
    /// Satisfies IPOUserService purely by delegation; the base class type argument ties
    /// InnerInterface to IPOUserService, so each forwarded call is checked against the same
    /// contract.
    /// </summary>
    public class IPOUserService_Proxy : ServiceProxyBase<IPOUserService>, IPOUserService
    {
        #region Constructors
        /// <summary>
        /// All four arguments go to the base constructor as given; nothing else is initialized
        /// here.
        /// </summary>
        public IPOUserService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context,ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context,serviceProvider)
        { }
        #endregion
		#region BusinessResult<POUser> LoadUser()
		#region LoadUser
		public virtual BusinessResult<POUser> LoadUser(Guid userId)
		{
			// Called before the try, so an exception thrown by BeforeCall itself skips the finally
			// block and AfterCall is not reached.
			BeforeCall("LoadUser");
			try
			{
				return InnerInterface.LoadUser(userId);
			}
			catch (FaultException e)
			{
				// OnFaultException is only a notification point here: unless it throws on its own,
				// the bare throw that follows rethrows the original fault.
				OnFaultException(e);
				throw;
			}
			catch (Exception e)
			{
				// Example: if the first LoadUser call throws a non-fault exception and
				// OnExceptionCall returns true, LoadUser is called again with the same userId; if
				// that succeeds its result is returned and the first exception is discarded.
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.LoadUser(userId);
					}
					catch (Exception e2)
					{
						// The exception rethrown here is the second one, e2, not the first; the
						// first exception only ever reaches OnExceptionCall.
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				// Reached when OnExceptionCall returns false, rethrowing the first exception with
				// its original stack trace.
				throw;
			}
			finally
			{
				// Runs once per LoadUser call even when two attempts were made, so BeforeCall and
				// AfterCall stay paired one to one.
				AfterCall("LoadUser");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult<POUser> LoadUserByUserDirectoryId()
		#region LoadUserByUserDirectoryId
		public virtual BusinessResult<POUser> LoadUserByUserDirectoryId(Guid userDirectoryId)
		{
			BeforeCall("LoadUserByUserDirectoryId");
			try
			{
				return InnerInterface.LoadUserByUserDirectoryId(userDirectoryId);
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
						return InnerInterface.LoadUserByUserDirectoryId(userDirectoryId);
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
				AfterCall("LoadUserByUserDirectoryId");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult<POUserData> LoadUserDataByUserDirectoryId()
		#region LoadUserDataByUserDirectoryId
		public virtual BusinessResult<POUserData> LoadUserDataByUserDirectoryId(Guid userDirectoryId)
		{
			BeforeCall("LoadUserDataByUserDirectoryId");
			try
			{
				return InnerInterface.LoadUserDataByUserDirectoryId(userDirectoryId);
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
						return InnerInterface.LoadUserDataByUserDirectoryId(userDirectoryId);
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
				AfterCall("LoadUserDataByUserDirectoryId");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult< List< POUser > > LoadUsers()
		#region LoadUsers
		/// <summary>
		/// farmGroupId is nullable and is forwarded as is, including null, on both attempts; the
		/// proxy does not interpret it.
		/// </summary>
		public virtual BusinessResult<List<POUser>> LoadUsers(Nullable<Guid> farmGroupId)
		{
			BeforeCall("LoadUsers");
			try
			{
				return InnerInterface.LoadUsers(farmGroupId);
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
						return InnerInterface.LoadUsers(farmGroupId);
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
				AfterCall("LoadUsers");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult<IEnumerable<Lanlavik.Progiciel.Data.Domain.User>> LoadUsersDirectory()
		#region LoadUsersDirectory
		/// <summary>
		/// The domain id is an int, unlike the Guid keys of the other lookups, and is passed
		/// through without conversion.
		/// </summary>
		public virtual BusinessResult<IEnumerable<Lanlavik.Progiciel.Data.Domain.User>> LoadUsersDirectory(int domainId)
		{
			BeforeCall("LoadUsersDirectory");
			try
			{
				return InnerInterface.LoadUsersDirectory(domainId);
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
						return InnerInterface.LoadUsersDirectory(domainId);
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
				AfterCall("LoadUsersDirectory");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult<Lanlavik.Progiciel.Data.Domain.User> LoadUserDirectory()
		#region LoadUserDirectory
		public virtual BusinessResult<Lanlavik.Progiciel.Data.Domain.User> LoadUserDirectory(Guid userId)
		{
			BeforeCall("LoadUserDirectory");
			try
			{
				return InnerInterface.LoadUserDirectory(userId);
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
						return InnerInterface.LoadUserDirectory(userId);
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
				AfterCall("LoadUserDirectory");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult<Guid> AddUser()
		#region AddUser
		/// <summary>
		/// A successful AddUser returns the Guid result from the inner call; when the retry runs,
		/// farmGroupId and the same user object are sent again.
		/// </summary>
		public virtual BusinessResult<Guid> AddUser(Nullable<Guid> farmGroupId,POUser user)
		{
			BeforeCall("AddUser");
			try
			{
				return InnerInterface.AddUser(farmGroupId,user);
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
						return InnerInterface.AddUser(farmGroupId,user);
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
				AfterCall("AddUser");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult AddUserDirectory()
		#region AddUserDirectory
		public virtual BusinessResult AddUserDirectory(POUser user)
		{
			BeforeCall("AddUserDirectory");
			try
			{
				return InnerInterface.AddUserDirectory(user);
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
						return InnerInterface.AddUserDirectory(user);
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
				AfterCall("AddUserDirectory");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult<Guid> UpdateUser()
		#region UpdateUser
		/// <summary>
		/// Same shape as AddUser: a nullable farmGroupId and a user, with the Guid result passed
		/// back unchanged.
		/// </summary>
		public virtual BusinessResult<Guid> UpdateUser(Nullable<Guid> farmGroupId,POUser user)
		{
			BeforeCall("UpdateUser");
			try
			{
				return InnerInterface.UpdateUser(farmGroupId,user);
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
						return InnerInterface.UpdateUser(farmGroupId,user);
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
				AfterCall("UpdateUser");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult< List< Guid > > DeleteUsers()
		#region DeleteUsers
		/// <summary>
		/// Three arguments, including currentUserId, are forwarded in order; the list of ids comes
		/// back from the inner call without any change by the proxy.
		/// </summary>
		public virtual BusinessResult<List<Guid>> DeleteUsers(Nullable<Guid> farmGroupId,List<Guid> userIds,Guid currentUserId)
		{
			BeforeCall("DeleteUsers");
			try
			{
				return InnerInterface.DeleteUsers(farmGroupId,userIds,currentUserId);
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
						return InnerInterface.DeleteUsers(farmGroupId,userIds,currentUserId);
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
				AfterCall("DeleteUsers");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult< bool > ExistUserByUserDirectoryId()
		#region ExistUserByUserDirectoryId
		/// <summary>
		/// The bool answer comes from the inner call inside a BusinessResult; the proxy supplies no
		/// default when the call fails, it throws instead.
		/// </summary>
		public virtual BusinessResult<bool> ExistUserByUserDirectoryId(Guid userDirectoryId)
		{
			BeforeCall("ExistUserByUserDirectoryId");
			try
			{
				return InnerInterface.ExistUserByUserDirectoryId(userDirectoryId);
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
						return InnerInterface.ExistUserByUserDirectoryId(userDirectoryId);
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
				AfterCall("ExistUserByUserDirectoryId");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult< List< Guid > > ExistUsersByUserDirectoryIds()
		#region ExistUsersByUserDirectoryIds
		/// <summary>
		/// Takes a list of directory ids and returns whatever list of Guids the inner call yields.
		/// </summary>
		public virtual BusinessResult<List<Guid>> ExistUsersByUserDirectoryIds(List<Guid> userDirectoryIds)
		{
			BeforeCall("ExistUsersByUserDirectoryIds");
			try
			{
				return InnerInterface.ExistUsersByUserDirectoryIds(userDirectoryIds);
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
						return InnerInterface.ExistUsersByUserDirectoryIds(userDirectoryIds);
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
				AfterCall("ExistUsersByUserDirectoryIds");
			}	
		}
		#endregion
		#endregion
		#region BusinessResult< int > GetVolumeUsersNumber()
		#region GetVolumeUsersNumber
		/// <summary>
		/// The only operation with no arguments, so the retry is an identical repeat of the first
		/// call.
		/// </summary>
		public virtual BusinessResult<int> GetVolumeUsersNumber()
		{
			BeforeCall("GetVolumeUsersNumber");
			try
			{
				return InnerInterface.GetVolumeUsersNumber();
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
						return InnerInterface.GetVolumeUsersNumber();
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
				// Closes the last operation the same way as the others, once per call whether it
				// returned a count or threw.
				AfterCall("GetVolumeUsersNumber");
			}	
		}
		#endregion
		#endregion
    }
    #endregion
}
