/*
 * Forwards each call of the tattooing-farrowing log service to the base class's InnerInterface and
 * wraps it in a fixed sequence of hooks. BeforeCall and AfterCall bracket every call and receive
 * the method's own name. A FaultException goes to OnFaultException and is rethrown without a
 * retry. Any other exception lets OnExceptionCall decide whether the same call is made once more.
 */
namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
	public class ILogTattooingFarrowingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.ILogTattooingFarrowingService>, Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.ILogTattooingFarrowingService
	{
		public ILogTattooingFarrowingService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		
		#region 1.LoadLogTattooingFarrowingLoaded
		
		public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.LogTattooingFarrowingLoaded> LoadLogTattooingFarrowingLoaded(System.Guid farmId, System.Guid productionUnitId, Lanlavik.Porc.Core.Breeding.BreedingEventKind period, System.DateTime today, int specificationId)
		{
			// BeforeCall sits outside the try, so if it throws, neither the inner call nor
			// AfterCall runs.
			this.BeforeCall("LoadLogTattooingFarrowingLoaded");
			try
			{
				return this.InnerInterface.LoadLogTattooingFarrowingLoaded(farmId, productionUnitId, period, today, specificationId);
			}
			catch (System.ServiceModel.FaultException __FaultException)
			{
				// FaultException is caught before the general handler, so a fault from the first
				// attempt is never retried.
				this.OnFaultException(__FaultException);
				throw;
			}
			catch (System.Exception __Exception)
			{
				// When OnExceptionCall returns true, the call is repeated exactly once with the
				// same arguments; there is no loop.
				bool bRetry = this.OnExceptionCall(__Exception);
				if (bRetry)
				{
					try
					{
						return this.InnerInterface.LoadLogTattooingFarrowingLoaded(farmId, productionUnitId, period, today, specificationId);
					}
					catch (System.Exception __ExceptionRetry)
					{
						// Anything the retry throws, including a FaultException, lands here rather
						// than in OnFaultException, and this second exception is the one rethrown.
						this.OnExceptionSecondCall(__ExceptionRetry);
						throw;
					}
				}
				// Without a retry, the bare throw rethrows the original exception with its stack
				// trace intact.
				throw;
			}
			finally
			{
				// Runs once per public call whatever the outcome, even when two attempts were
				// made.
				this.AfterCall("LoadLogTattooingFarrowingLoaded");
			}
		}
		#endregion
		
		#region 2.LoadLogTattooingFarrowings
		
		public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.LogTattooingFarrowingLoaded> LoadLogTattooingFarrowings(System.Guid farmId, Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.FilterLogTattooingFarrowing filter, int specificationId)
		{
			// The string given to BeforeCall and AfterCall matches the method name, as in every
			// method here.
			this.BeforeCall("LoadLogTattooingFarrowings");
			try
			{
				return this.InnerInterface.LoadLogTattooingFarrowings(farmId, filter, specificationId);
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
						return this.InnerInterface.LoadLogTattooingFarrowings(farmId, filter, specificationId);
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
				this.AfterCall("LoadLogTattooingFarrowings");
			}
		}
		#endregion
	}
}
