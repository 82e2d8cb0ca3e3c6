/*
 * Forwards IExportGeneticService operations to InnerInterface from ServiceProxyBase. These are
 * ExportDataTask, which takes taskId and taskQueueId and returns nothing, and LoadDeliveries,
 * which returns a BusinessResult for a list of ids. Both use the shared wrapper: BeforeCall and
 * AfterCall by operation name, a FaultException reported through OnFaultException and rethrown,
 * and any other exception retried once only when OnExceptionCall returns true.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.ExportDatas;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
    #region partial
    public class IExportGeneticService_Proxy : ServiceProxyBase<IExportGeneticService>, IExportGeneticService
    {
        #region partial
        public IExportGeneticService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) :
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion partial

		#region public virtual void ExportDataTask(System.Guid taskId, System.Guid taskQueueId)
		public virtual void ExportDataTask(System.Guid taskId, System.Guid taskQueueId)
		{
			BeforeCall("ExportDataTask");
			try
			{
				// This is a void call, so the caller learns of a failure only through a rethrown
				// exception.
				InnerInterface.ExportDataTask(taskId, taskQueueId);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						// The retry passes the same taskId and taskQueueId again. If it succeeds,
						// the first exception is discarded and the method returns after AfterCall.
						InnerInterface.ExportDataTask(taskId, taskQueueId);
					}
					catch(System.Exception ex)
					{
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				AfterCall("ExportDataTask");
			}
		}
		#endregion
		#region public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<ExportGeneticDelivery>> LoadDeliveries(System.Collections.Generic.List<System.Guid> deliveryIds)
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<ExportGeneticDelivery>> LoadDeliveries(System.Collections.Generic.List<System.Guid> deliveryIds)
		{
			BeforeCall("LoadDeliveries");
			try
			{
				// deliveryIds is passed on as the same list reference, so a null list, an empty
				// list or duplicate ids reach InnerInterface unchanged.
				return InnerInterface.LoadDeliveries(deliveryIds);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.LoadDeliveries(deliveryIds);
					}
					catch(System.Exception ex)
					{
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				AfterCall("LoadDeliveries");
			}
		}
		#endregion
    }
    #endregion partial
}
