/*
 * Client proxy for the breeder health-treatment service. It covers loading sows and breeders for
 * treatment, loading recorded treatments and their batch ids, and saving changes. Each of the five
 * methods calls the matching InnerInterface method between BeforeCall and AfterCall, both named
 * after the method itself. A FaultException goes to OnFaultException and is rethrown at once. Any
 * other exception goes to OnExceptionCall, whose true result triggers one repeat with identical
 * arguments; if that repeat fails, the error goes to OnExceptionSecondCall and is rethrown.
 */
namespace Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments
{
	public class IBreederHealthTreatmentService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments.IBreederHealthTreatmentService>, Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments.IBreederHealthTreatmentService
	{
		/// <summary>
		/// The arguments go straight to ServiceProxyBase; the constructor sets no state of its own.
		/// </summary>
		public IBreederHealthTreatmentService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		
		#region 1.LoadHealthTreatmentPreloadedSows
		
		/// <summary>
		/// The production unit id, filter and today are handed to the inner service with no
		/// processing in between.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentBreeder>> LoadHealthTreatmentPreloadedSows(System.Guid productionUnitId, Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentBreederParams filter, System.DateTime today)
		{
			this.BeforeCall("LoadHealthTreatmentPreloadedSows");
			try
			{
				return this.InnerInterface.LoadHealthTreatmentPreloadedSows(productionUnitId, filter, today);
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
						return this.InnerInterface.LoadHealthTreatmentPreloadedSows(productionUnitId, filter, today);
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
				this.AfterCall("LoadHealthTreatmentPreloadedSows");
			}
		}
		#endregion
		
		#region 2.LoadBreederHealthTreatmentBreeders
		
		/// <summary>
		/// The text, nb and nullable treatmentDate values are forwarded as given, so a null
		/// treatmentDate reaches the inner service as null.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentBreeder>> LoadBreederHealthTreatmentBreeders(System.Guid productionUnitId, string text, int nb, System.Nullable<System.DateTime> treatmentDate, System.DateTime today)
		{
			this.BeforeCall("LoadBreederHealthTreatmentBreeders");
			try
			{
				return this.InnerInterface.LoadBreederHealthTreatmentBreeders(productionUnitId, text, nb, treatmentDate, today);
			}
			catch (System.ServiceModel.FaultException __FaultException)
			{
				// A fault from the first attempt skips OnExceptionCall entirely, so it can never
				// lead to a retry.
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
						return this.InnerInterface.LoadBreederHealthTreatmentBreeders(productionUnitId, text, nb, treatmentDate, today);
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
				this.AfterCall("LoadBreederHealthTreatmentBreeders");
			}
		}
		#endregion
		
		#region 3.LoadBreederHealthTreatments
		
		/// <summary>
		/// BreederHealthTreatmentLoaded is written unqualified, so it resolves through this file's
		/// namespace or one that encloses it.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<BreederHealthTreatmentLoaded> LoadBreederHealthTreatments(System.Guid productionUnitId, Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentFilter filter, Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments.BreederHealthTreatmentPart part)
		{
			this.BeforeCall("LoadBreederHealthTreatments");
			try
			{
				return this.InnerInterface.LoadBreederHealthTreatments(productionUnitId, filter, part);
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
						return this.InnerInterface.LoadBreederHealthTreatments(productionUnitId, filter, part);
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
				this.AfterCall("LoadBreederHealthTreatments");
			}
		}
		#endregion
		
		#region 4.LoadBreederHealthTreatmentBatchId
		
		/// <summary>
		/// The returned dictionary, keyed by SowHealthTreatmentKey with nullable Guid values, comes
		/// straight from the inner service; the proxy neither builds nor alters it.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.Dictionary<Lanlavik.Porc.Core.Health.SowHealthTreatmentKey, System.Nullable<System.Guid>>> LoadBreederHealthTreatmentBatchId(System.Guid productionUnitId, System.Collections.Generic.List<Lanlavik.Porc.Core.Health.SowHealthTreatmentKey> sowHealthTreatmentKeys)
		{
			this.BeforeCall("LoadBreederHealthTreatmentBatchId");
			try
			{
				return this.InnerInterface.LoadBreederHealthTreatmentBatchId(productionUnitId, sowHealthTreatmentKeys);
			}
			catch (System.ServiceModel.FaultException __FaultException)
			{
				this.OnFaultException(__FaultException);
				throw;
			}
			catch (System.Exception __Exception)
			{
				// The decision to retry rests wholly with OnExceptionCall; this method only acts
				// on its bool result.
				bool bRetry = this.OnExceptionCall(__Exception);
				if (bRetry)
				{
					try
					{
						return this.InnerInterface.LoadBreederHealthTreatmentBatchId(productionUnitId, sowHealthTreatmentKeys);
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
				this.AfterCall("LoadBreederHealthTreatmentBatchId");
			}
		}
		#endregion
		
		#region 5.SaveBreederHealthTreatments
		
		/// <summary>
		/// Added, updated and deleted treatments travel as three separate lists in one call,
		/// together with specificationId and the production unit id.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult SaveBreederHealthTreatments(int specificationId, System.Guid productionUnitId, System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments.BreederHealthTreatment> addedBreederHealthTreatments, System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments.BreederHealthTreatment> updatedBreederHealthTreatments, System.Collections.Generic.List<System.Guid> deletedBreederHealthTreatmentIds)
		{
			this.BeforeCall("SaveBreederHealthTreatments");
			try
			{
				return this.InnerInterface.SaveBreederHealthTreatments(specificationId, productionUnitId, addedBreederHealthTreatments, updatedBreederHealthTreatments, deletedBreederHealthTreatmentIds);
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
						// A retry sends the same three list references in a second call to the
						// inner service.
						return this.InnerInterface.SaveBreederHealthTreatments(specificationId, productionUnitId, addedBreederHealthTreatments, updatedBreederHealthTreatments, deletedBreederHealthTreatmentIds);
					}
					catch (System.Exception __ExceptionRetry)
					{
						this.OnExceptionSecondCall(__ExceptionRetry);
						throw;
					}
				}
				// Reached when OnExceptionCall returns false; the first exception then propagates
				// unchanged.
				throw;
			}
			finally
			{
				// AfterCall runs once here even when the save was attempted twice.
				this.AfterCall("SaveBreederHealthTreatments");
			}
		}
		#endregion
	}
}
