/*
 * Client-side proxy that implements IHealthReasonService by forwarding each operation to the
 * InnerInterface from ServiceProxyBase inside a common envelope. BeforeCall is called first,
 * outside the try. A FaultException is passed to OnFaultException and rethrown without a retry.
 * Any other exception is passed to OnExceptionCall, whose boolean decides whether the same call is
 * repeated once. If the repeat fails, OnExceptionSecondCall is called and that exception is
 * rethrown. AfterCall, in a finally block, closes every call that got past BeforeCall.
 */
namespace Lanlavik.Porc.Core.Health.Lists
{
	
	/// <summary>
	/// No state of its own; each method only forwards, and results and exceptions pass through
	/// unchanged apart from the hook calls.
	/// </summary>
	public class IHealthReasonService_Proxy: Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IHealthReasonService>, IHealthReasonService
	{
	   

	   #region Constructor

		/// <summary>Constructeur du proxy</summary>
		/// <param name="endpointConfigurationName">Nom de l'endpoint dans le fichier de configuration</param>
		/// <param name="wcfFileConfig">Fichier de configuration Wcf</param>
		/// <param name="context">Contexte du service</param>
		/// <param name="serviceProvider">Provider de service</param>
		public IHealthReasonService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : base (endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		#endregion
	
		#region IHealthReasonService Membres
		
	   public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Lists.HealthReason>> LoadHealthReasons(System.Guid farmId)
		{
			// The string given to BeforeCall and AfterCall is the method name; both literals
			// should name the same method so the hooks see matching pairs.
			BeforeCall("LoadHealthReasons");
			try
			{
				return InnerInterface.LoadHealthReasons(farmId);
			}
			catch (System.ServiceModel.FaultException _faultException)
			{
				// Only FaultException reaches this handler; the rethrow keeps the original fault
				// for the caller.
				OnFaultException(_faultException);
				throw ;
			}
			catch (System.Exception _ex)
			{
				// A false result skips the retry and rethrows the first exception.
				if (OnExceptionCall(_ex))
				{
					try
					{
						// The second attempt reads farmId again, so it asks for the same farm's
						// list.
						return InnerInterface.LoadHealthReasons(farmId);
					}
					catch (System.Exception _exc)
					{
						// After a failed retry the first exception is no longer rethrown; the
						// caller sees only this second one.
						OnExceptionSecondCall(_exc);
						throw ;
					}
				}
				else
				{
					throw ;
				}
			}
			finally
			{
				// Also runs when BeforeCall succeeded but both attempts threw, so every BeforeCall
				// that returned is paired with one AfterCall.
				AfterCall("LoadHealthReasons");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Health.Lists.HealthReason> LoadHealthReason(System.Guid id)
		{
			BeforeCall("LoadHealthReason");
			try
			{
				// id is forwarded as is; this proxy does not check for Guid.Empty.
				return InnerInterface.LoadHealthReason(id);
			}
			catch (System.ServiceModel.FaultException _faultException)
			{
				OnFaultException(_faultException);
				throw ;
			}
			catch (System.Exception _ex)
			{
				if (OnExceptionCall(_ex))
				{
					try
					{
						return InnerInterface.LoadHealthReason(id);
					}
					catch (System.Exception _exc)
					{
						OnExceptionSecondCall(_exc);
						throw ;
					}
				}
				else
				{
					throw ;
				}
			}
			finally
			{
				AfterCall("LoadHealthReason");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult AddHealthReason(System.Guid farmId, Lanlavik.Porc.Core.Health.Lists.HealthReason healthReason)
		{
			BeforeCall("AddHealthReason");
			try
			{
				// A retry resends the same healthReason object and farmId.
				return InnerInterface.AddHealthReason(farmId, healthReason);
			}
			catch (System.ServiceModel.FaultException _faultException)
			{
				OnFaultException(_faultException);
				throw ;
			}
			catch (System.Exception _ex)
			{
				if (OnExceptionCall(_ex))
				{
					try
					{
						return InnerInterface.AddHealthReason(farmId, healthReason);
					}
					catch (System.Exception _exc)
					{
						OnExceptionSecondCall(_exc);
						throw ;
					}
				}
				else
				{
					throw ;
				}
			}
			finally
			{
				AfterCall("AddHealthReason");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult AddHealthReasons(System.Guid farmId, System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Lists.HealthReason> healthReasons)
		{
			BeforeCall("AddHealthReasons");
			try
			{
				// The whole healthReasons list goes in one inner call, and a retry sends the
				// entire list again rather than only a part of it.
				return InnerInterface.AddHealthReasons(farmId, healthReasons);
			}
			catch (System.ServiceModel.FaultException _faultException)
			{
				OnFaultException(_faultException);
				throw ;
			}
			catch (System.Exception _ex)
			{
				if (OnExceptionCall(_ex))
				{
					try
					{
						return InnerInterface.AddHealthReasons(farmId, healthReasons);
					}
					catch (System.Exception _exc)
					{
						OnExceptionSecondCall(_exc);
						throw ;
					}
				}
				else
				{
					throw ;
				}
			}
			finally
			{
				AfterCall("AddHealthReasons");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult UpdateHealthReason(System.Guid farmId, Lanlavik.Porc.Core.Health.Lists.HealthReason healthReason)
		{
			BeforeCall("UpdateHealthReason");
			try
			{
				// Same envelope as AddHealthReason; only the inner operation differs.
				return InnerInterface.UpdateHealthReason(farmId, healthReason);
			}
			catch (System.ServiceModel.FaultException _faultException)
			{
				OnFaultException(_faultException);
				throw ;
			}
			catch (System.Exception _ex)
			{
				if (OnExceptionCall(_ex))
				{
					try
					{
						return InnerInterface.UpdateHealthReason(farmId, healthReason);
					}
					catch (System.Exception _exc)
					{
						OnExceptionSecondCall(_exc);
						throw ;
					}
				}
				else
				{
					throw ;
				}
			}
			finally
			{
				AfterCall("UpdateHealthReason");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteHealthReasons(System.Collections.Generic.List<System.Guid> ids)
		{
			BeforeCall("DeleteHealthReasons");
			try
			{
				// Unlike DeleteHealthProtocols, this returns a typed result carrying a list of
				// Guids, passed back untouched from whichever attempt succeeded.
				return InnerInterface.DeleteHealthReasons(ids);
			}
			catch (System.ServiceModel.FaultException _faultException)
			{
				OnFaultException(_faultException);
				throw ;
			}
			catch (System.Exception _ex)
			{
				if (OnExceptionCall(_ex))
				{
					try
					{
						return InnerInterface.DeleteHealthReasons(ids);
					}
					catch (System.Exception _exc)
					{
						OnExceptionSecondCall(_exc);
						throw ;
					}
				}
				else
				{
					throw ;
				}
			}
			finally
			{
				AfterCall("DeleteHealthReasons");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Lists.RepositoryHealthReason>> LoadRepositoryHealthReasons(System.Guid repositoryId)
		{
			BeforeCall("LoadRepositoryHealthReasons");
			try
			{
				// repositoryId is forwarded unchecked; the retry, if allowed, repeats it exactly.
				return InnerInterface.LoadRepositoryHealthReasons(repositoryId);
			}
			catch (System.ServiceModel.FaultException _faultException)
			{
				OnFaultException(_faultException);
				throw ;
			}
			catch (System.Exception _ex)
			{
				if (OnExceptionCall(_ex))
				{
					try
					{
						return InnerInterface.LoadRepositoryHealthReasons(repositoryId);
					}
					catch (System.Exception _exc)
					{
						OnExceptionSecondCall(_exc);
						throw ;
					}
				}
				else
				{
					throw ;
				}
			}
			finally
			{
				AfterCall("LoadRepositoryHealthReasons");
			}
		}
		#endregion
	}
}
