/*
 * Client-side proxy that implements IHealthResourceService by forwarding each operation to the
 * InnerInterface from ServiceProxyBase within a shared envelope. The sequence is BeforeCall, the
 * inner call, and on failure either OnFaultException for a FaultException or OnExceptionCall for
 * anything else. Only the second path may retry, and only once, with the same arguments; a failed
 * retry goes to OnExceptionSecondCall. Every exception that leaves a method is rethrown with a
 * bare throw, and AfterCall runs in finally. Several operations take no arguments, and two form a
 * save and load pair keyed by farmId and kind.
 */
namespace Lanlavik.Porc.Core.Health.Lists
{
	
	/// <summary>
	/// The class adds no fields; behaviour differs between methods only by the inner operation
	/// called and the name string given to the hooks.
	/// </summary>
	public class IHealthResourceService_Proxy: Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IHealthResourceService>, IHealthResourceService
	{
	   

	   #region Constructor

		/// <summary>Constructeur du proxy</summary>
		/// <param name="endpointConfigurationName">Nom de l'endpoint dans le fichier de configuration</param>
		/// <param name="wcfFileConfig">Fichier de configuration Wcf</param>
		/// <param name="context">Contexte du service</param>
		/// <param name="serviceProvider">Provider de service</param>
		public IHealthResourceService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : base (endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		#endregion
	
		#region IHealthResourceService Membres
		
	   public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.TherapeuticClass>> LoadTherapeuticClasses()
		{
			// BeforeCall runs before the try, so a failure inside it skips both the inner call and
			// AfterCall.
			BeforeCall("LoadTherapeuticClasses");
			try
			{
				// With no arguments, a retry sends exactly the same request as the first attempt.
				return InnerInterface.LoadTherapeuticClasses();
			}
			catch (System.ServiceModel.FaultException _faultException)
			{
				// A FaultException is never retried; it is reported once and rethrown.
				OnFaultException(_faultException);
				throw ;
			}
			catch (System.Exception _ex)
			{
				// The boolean from OnExceptionCall is the only thing deciding whether a second
				// attempt is made.
				if (OnExceptionCall(_ex))
				{
					try
					{
						return InnerInterface.LoadTherapeuticClasses();
					}
					catch (System.Exception _exc)
					{
						// Reports the retry's exception, which then replaces the first one for the
						// caller.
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
				// Runs after the return value is computed, or after the exception is rethrown.
				AfterCall("LoadTherapeuticClasses");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.HealthUnit>> LoadHealthUnits(int specificationId)
		{
			BeforeCall("LoadHealthUnits");
			try
			{
				// specificationId is passed through with no range check in this proxy.
				return InnerInterface.LoadHealthUnits(specificationId);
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
						return InnerInterface.LoadHealthUnits(specificationId);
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
				AfterCall("LoadHealthUnits");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.UnitFactor>> LoadUnitFactors(int specificationId)
		{
			BeforeCall("LoadUnitFactors");
			try
			{
				// Takes the same specificationId parameter as LoadHealthUnits and forwards it the
				// same way.
				return InnerInterface.LoadUnitFactors(specificationId);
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
						return InnerInterface.LoadUnitFactors(specificationId);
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
				AfterCall("LoadUnitFactors");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.HealthReasonFamily>> LoadHealthReasonFamilies()
		{
			BeforeCall("LoadHealthReasonFamilies");
			try
			{
				// Parameterless like LoadTherapeuticClasses; retries repeat the identical request.
				return InnerInterface.LoadHealthReasonFamilies();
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
						return InnerInterface.LoadHealthReasonFamilies();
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
				AfterCall("LoadHealthReasonFamilies");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.AdministrationRoute>> LoadAdministrationRoutes()
		{
			BeforeCall("LoadAdministrationRoutes");
			try
			{
				// Same envelope; the list result comes back unchanged from whichever attempt
				// succeeds.
				return InnerInterface.LoadAdministrationRoutes();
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
						return InnerInterface.LoadAdministrationRoutes();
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
				AfterCall("LoadAdministrationRoutes");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult SaveLastHealthRepository(System.Guid farmId, System.Guid repositoryId, Lanlavik.Porc.Core.Common.Repositories.RepositoryKind kind)
		{
			BeforeCall("SaveLastHealthRepository");
			try
			{
				// farmId, repositoryId and kind are all resent unchanged on a retry.
				return InnerInterface.SaveLastHealthRepository(farmId, repositoryId, kind);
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
						return InnerInterface.SaveLastHealthRepository(farmId, repositoryId, kind);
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
				AfterCall("SaveLastHealthRepository");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult<System.Guid> LoadLastHealthRepository(System.Guid farmId, Lanlavik.Porc.Core.Common.Repositories.RepositoryKind kind)
		{
			BeforeCall("LoadLastHealthRepository");
			try
			{
				// Takes the same farmId and kind that SaveLastHealthRepository takes, without its
				// repositoryId; the result carries a single Guid.
				return InnerInterface.LoadLastHealthRepository(farmId, kind);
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
						return InnerInterface.LoadLastHealthRepository(farmId, kind);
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
				AfterCall("LoadLastHealthRepository");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.RepositoryHealthReasonFamily>> LoadRepositoryHealthReasonFamilies()
		{
			BeforeCall("LoadRepositoryHealthReasonFamilies");
			try
			{
				// No arguments, so the first attempt and any retry send identical requests.
				return InnerInterface.LoadRepositoryHealthReasonFamilies();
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
						return InnerInterface.LoadRepositoryHealthReasonFamilies();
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
				AfterCall("LoadRepositoryHealthReasonFamilies");
			}
		}
		
		
	   public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.RepositoryTherapeuticClass>> LoadRepositoryTherapeuticClasses()
		{
			BeforeCall("LoadRepositoryTherapeuticClasses");
			try
			{
				// Last operation in the envelope; as in the others, a non-fault exception is
				// retried only if OnExceptionCall returns true.
				return InnerInterface.LoadRepositoryTherapeuticClasses();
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
						return InnerInterface.LoadRepositoryTherapeuticClasses();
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
				// The name literal matches the one given to BeforeCall above, so the hooks receive
				// a matched pair.
				AfterCall("LoadRepositoryTherapeuticClasses");
			}
		}
		#endregion
	}
}
