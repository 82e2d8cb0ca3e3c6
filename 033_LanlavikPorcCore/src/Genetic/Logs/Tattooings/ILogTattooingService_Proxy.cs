/*
 * Client proxy for the tattooing log service. Both methods pass their arguments unchanged to
 * InnerInterface between BeforeCall and AfterCall. They share the same error path: faults are
 * reported and rethrown, and other exceptions may earn a single retry decided by OnExceptionCall.
 */
namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
	public class ILogTattooingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Genetic.Logs.Tattooings.ILogTattooingService>, Lanlavik.Porc.Core.Genetic.Logs.Tattooings.ILogTattooingService
	{
		public ILogTattooingService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		
		#region 1.LoadLogTattooingLoaded
		
		/// <summary>
		/// The kind and today values reach the inner service exactly as given, because the proxy
		/// does no processing of its own.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Genetic.Logs.Tattooings.LogTattooingLoaded> LoadLogTattooingLoaded(System.Guid farmId, System.Guid productionUnitId, Lanlavik.Porc.Core.Genetic.Logs.Tattooings.TattooingPeriodKind kind, System.DateTime today)
		{
			this.BeforeCall("LoadLogTattooingLoaded");
			try
			{
				return this.InnerInterface.LoadLogTattooingLoaded(farmId, productionUnitId, kind, today);
			}
			catch (System.ServiceModel.FaultException __FaultException)
			{
				this.OnFaultException(__FaultException);
				// The bare throw keeps the original stack trace after OnFaultException has seen
				// the fault.
				throw;
			}
			catch (System.Exception __Exception)
			{
				bool bRetry = this.OnExceptionCall(__Exception);
				if (bRetry)
				{
					try
					{
						// The retry reuses the same argument values, and nothing is rebuilt
						// between attempts.
						return this.InnerInterface.LoadLogTattooingLoaded(farmId, productionUnitId, kind, today);
					}
					catch (System.Exception __ExceptionRetry)
					{
						this.OnExceptionSecondCall(__ExceptionRetry);
						throw;
					}
				}
				throw;
			}
			finally
			{
				// Runs even after a rethrow, so each BeforeCall that returns is matched by one
				// AfterCall with the same name.
				this.AfterCall("LoadLogTattooingLoaded");
			}
		}
		#endregion
		
		#region 2.LoadLogTattooings
		
		public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Genetic.Logs.Tattooings.LogTattooingLoaded> LoadLogTattooings(System.Guid farmId, Lanlavik.Porc.Core.Genetic.Logs.Tattooings.FilterLogTattooing filter)
		{
			this.BeforeCall("LoadLogTattooings");
			try
			{
				// The same filter reference is passed to the first attempt and to any retry.
				return this.InnerInterface.LoadLogTattooings(farmId, filter);
			}
			catch (System.ServiceModel.FaultException __FaultException)
			{
				this.OnFaultException(__FaultException);
				throw;
			}
			catch (System.Exception __Exception)
			{
				bool bRetry = this.OnExceptionCall(__Exception);
				if (bRetry)
				{
					try
					{
						return this.InnerInterface.LoadLogTattooings(farmId, filter);
					}
					catch (System.Exception __ExceptionRetry)
					{
						this.OnExceptionSecondCall(__ExceptionRetry);
						throw;
					}
				}
				throw;
			}
			finally
			{
				this.AfterCall("LoadLogTattooings");
			}
		}
		#endregion
	}
}
