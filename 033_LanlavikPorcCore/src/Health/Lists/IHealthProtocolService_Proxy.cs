/*
 * Client-side proxy that implements IHealthProtocolService by forwarding each operation to the
 * InnerInterface supplied by ServiceProxyBase, wrapping every call in the same envelope. A call
 * runs BeforeCall and then the inner call. A FaultException goes to OnFaultException and is
 * rethrown. Any other exception goes to OnExceptionCall, and a true result allows exactly one
 * retry with the same arguments. A failed retry goes to OnExceptionSecondCall and is rethrown, and
 * AfterCall runs in a finally block after success or failure alike.
 */
namespace Lanlavik.Porc.Core.Health.Lists
{
	
	/// <summary>
	/// Declares no fields; InnerInterface and the hook methods come from ServiceProxyBase, which
	/// receives the four constructor arguments unchanged.
	/// </summary>
	public class IHealthProtocolService_Proxy: Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IHealthProtocolService>, IHealthProtocolService
	{
	   

	   #region Constructor

		/// <summary>Constructeur du proxy</summary>
		/// <param name="endpointConfigurationName">Nom de l'endpoint dans le fichier de configuration</param>
		/// <param name="wcfFileConfig">Fichier de configuration Wcf</param>
		/// <param name="context">Contexte du service</param>
		/// <param name="serviceProvider">Provider de service</param>
		public IHealthProtocolService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : base (endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		#endregion
	
		#region IHealthProtocolService Membres
		
	   /// <summary>
	   /// The result's Guid? type argument matches the type of firstHealthProtocolId; nbMax and the
	   /// start id are forwarded as given, with no range or null check in this proxy.
	   /// </summary>
	   public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>,System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Lists.HealthProtocol>> LoadHealthProtocols(System.Guid productionUnitId, int nbMax, System.Nullable<System.Guid> firstHealthProtocolId)
		{
			// BeforeCall sits outside the try, so if it throws, no inner call is made and
			// AfterCall does not run; its name literal matches the one given to AfterCall and
			// should be kept in step with it when renaming.
			BeforeCall("LoadHealthProtocols");
			try
			{
				return InnerInterface.LoadHealthProtocols(productionUnitId, nbMax, firstHealthProtocolId);
			}
			catch (System.ServiceModel.FaultException _faultException)
			{
				// Faults are never retried: this catch comes before the general one, and C#
				// requires the more specific type first, so swapping the two would not compile.
				OnFaultException(_faultException);
				// A bare throw rethrows the original fault object with its stack trace intact.
				throw ;
			}
			catch (System.Exception _ex)
			{
				// At most one retry can happen: the retry has its own catch, so a second failure
				// never comes back to this check.
				if (OnExceptionCall(_ex))
				{
					try
					{
						// The retry reuses the identical arguments and returns its result
						// directly.
						return InnerInterface.LoadHealthProtocols(productionUnitId, nbMax, firstHealthProtocolId);
					}
					catch (System.Exception _exc)
					{
						// The second exception, not the first, is reported here and then rethrown.
						OnExceptionSecondCall(_exc);
						throw ;
					}
				}
				else
				{
					// When OnExceptionCall returns false, the first exception propagates
					// unchanged.
					throw ;
				}
			}
			finally
			{
				// Runs once per call, whether the first attempt succeeded, the retry succeeded or
				// both failed.
				AfterCall("LoadHealthProtocols");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult AddHealthProtocol(System.Guid productionUnitId, int specificationId, Lanlavik.Porc.Core.Health.Lists.HealthProtocol healthProtocol)
		{
			BeforeCall("AddHealthProtocol");
			try
			{
				// A retry resubmits the same healthProtocol instance with the same
				// productionUnitId and specificationId.
				return InnerInterface.AddHealthProtocol(productionUnitId, specificationId, healthProtocol);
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
						return InnerInterface.AddHealthProtocol(productionUnitId, specificationId, healthProtocol);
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
				AfterCall("AddHealthProtocol");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult UpdateHealthProtocol(System.Guid productionUnitId, int specificationId, Lanlavik.Porc.Core.Health.Lists.HealthProtocol healthProtocol)
		{
			BeforeCall("UpdateHealthProtocol");
			try
			{
				return InnerInterface.UpdateHealthProtocol(productionUnitId, specificationId, healthProtocol);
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
						return InnerInterface.UpdateHealthProtocol(productionUnitId, specificationId, healthProtocol);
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
				AfterCall("UpdateHealthProtocol");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult DeleteHealthProtocols(System.Collections.Generic.List<System.Guid> ids)
		{
			BeforeCall("DeleteHealthProtocols");
			try
			{
				// On both attempts the same ids list reference is passed, with no null or empty
				// check in this proxy.
				return InnerInterface.DeleteHealthProtocols(ids);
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
						return InnerInterface.DeleteHealthProtocols(ids);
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
				AfterCall("DeleteHealthProtocols");
			}
		}
		
		
	   /// <summary>
	   /// The caller passes today in, so both attempts use the same date even if the retry happens
	   /// later.
	   /// </summary>
	   public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Health.Projections.ProjectionHealthLoaded> GetHealthProtocolProjection(System.Guid farmGroupId, Lanlavik.Porc.Core.Health.Projections.HealthProjectionFilter filter, System.DateTime today)
		{
			BeforeCall("GetHealthProtocolProjection");
			try
			{
				return InnerInterface.GetHealthProtocolProjection(farmGroupId, filter, today);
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
						return InnerInterface.GetHealthProtocolProjection(farmGroupId, filter, today);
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
				AfterCall("GetHealthProtocolProjection");
			}
		}
		#endregion
	}
}
