/*
 * Two client proxies for health export. The first serves production units, export tasks and
 * treatment checks. The second serves the streaming contract, whose LoadData returns an
 * ExportDataLoadResponse rather than a BusinessResult. Each proxy derives from ServiceProxyBase
 * over its own interface and also implements that interface, so it can stand wherever the
 * interface is expected. Every method brackets its InnerInterface call with BeforeCall and
 * AfterCall, reports faults without a retry, and lets OnExceptionCall grant one retry for other
 * exceptions.
 */
namespace Lanlavik.Porc.Core.Health.Exports
{
	public class IExportHealthService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Health.Exports.IExportHealthService>, Lanlavik.Porc.Core.Health.Exports.IExportHealthService
	{
		public IExportHealthService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		
		#region 1.LoadProductionUnits
		
		/// <summary>
		/// The nullable farmGroupId and farmId are forwarded as given, so a null value is passed
		/// through rather than replaced here.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Health.Exports.ExportHealthProductionUnit>> LoadProductionUnits(System.Guid userId, System.Guid userProfileId, System.Nullable<System.Guid> farmGroupId, System.Nullable<System.Guid> farmId, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey repositoryExportKey)
		{
			this.BeforeCall("LoadProductionUnits");
			try
			{
				return this.InnerInterface.LoadProductionUnits(userId, userProfileId, farmGroupId, farmId, repositoryExportKey);
			}
			catch (System.ServiceModel.FaultException __FaultException)
			{
				this.OnFaultException(__FaultException);
				throw;
			}
			catch (System.Exception __Exception)
			{
				// A true result from OnExceptionCall is the only way a second attempt happens;
				// false lets the first exception propagate.
				bool bRetry = this.OnExceptionCall(__Exception);
				if (bRetry)
				{
					try
					{
						return this.InnerInterface.LoadProductionUnits(userId, userProfileId, farmGroupId, farmId, repositoryExportKey);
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
				this.AfterCall("LoadProductionUnits");
			}
		}
		#endregion
		
		#region 2.ExportDataTask
		
		/// <summary>
		/// The void method follows the same pattern: nothing is returned on success, and the
		/// finally block still runs.
		/// </summary>
		public virtual void ExportDataTask(System.Guid taskId, System.Guid taskQueueId)
		{
			this.BeforeCall("ExportDataTask");
			try
			{
				this.InnerInterface.ExportDataTask(taskId, taskQueueId);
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
						this.InnerInterface.ExportDataTask(taskId, taskQueueId);
						// This return ends the method after a successful retry. Without it,
						// control would fall through to the throw below and rethrow an exception
						// that had already been recovered from.
						return;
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
				this.AfterCall("ExportDataTask");
			}
		}
		#endregion
		
		#region 3.ExistHealthTreatmentInPeriod
		
		/// <summary>
		/// The id list and both period dates reach the inner service exactly as given, including an
		/// empty or null list.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> ExistHealthTreatmentInPeriod(System.Collections.Generic.List<System.Guid> productionUnitIds, System.DateTime startPeriodDate, System.DateTime endPeriodDate)
		{
			this.BeforeCall("ExistHealthTreatmentInPeriod");
			try
			{
				return this.InnerInterface.ExistHealthTreatmentInPeriod(productionUnitIds, startPeriodDate, endPeriodDate);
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
						return this.InnerInterface.ExistHealthTreatmentInPeriod(productionUnitIds, startPeriodDate, endPeriodDate);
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
				this.AfterCall("ExistHealthTreatmentInPeriod");
			}
		}
		#endregion
	}
	/// <summary>
	/// A separate proxy for the streaming contract; it takes the same four constructor arguments as
	/// the other proxies.
	/// </summary>
	public class IExportHealthServiceStreaming_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Health.Exports.IExportHealthServiceStreaming>, Lanlavik.Porc.Core.Health.Exports.IExportHealthServiceStreaming
	{
		public IExportHealthServiceStreaming_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)
			: base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		
		#region 1.LoadData
		
		public virtual Lanlavik.Porc.Core.Common.ExportDatas.ExportDataLoadResponse LoadData(Lanlavik.Porc.Core.Health.Exports.ExportHealthLoadStreamingParameter parameter)
		{
			this.BeforeCall("LoadData");
			try
			{
				// The same parameter object is sent on the first attempt and on any retry.
				return this.InnerInterface.LoadData(parameter);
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
						return this.InnerInterface.LoadData(parameter);
					}
					catch (System.Exception __ExceptionRetry)
					{
						// A failure on the retry is reported through OnExceptionSecondCall, and
						// the retry's exception, not the first one, is rethrown.
						this.OnExceptionSecondCall(__ExceptionRetry);
						throw;
					}
				}
				throw;
			}
			finally
			{
				// AfterCall runs here both after a normal return and after any rethrow above.
				this.AfterCall("LoadData");
			}
		}
		#endregion
	}
}
