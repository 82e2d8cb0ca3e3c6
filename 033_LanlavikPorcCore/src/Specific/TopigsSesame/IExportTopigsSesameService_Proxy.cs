/*
 * Forwards ExportDataTask to the inner interface of ServiceProxyBase between BeforeCall and
 * AfterCall, rethrowing faults through OnFaultException and retrying other exceptions once when
 * OnExceptionCall returns true.
 */
namespace Lanlavik.Porc.Core.Specific.TopigsSesame
{
	using System;
	
	using Lanlavik.ServiceModel;
	using Lanlavik.ServiceModel.Runtime.Proxies;
	
	
	public class IExportTopigsSesameService_Proxy : ServiceProxyBase<IExportTopigsSesameService>, IExportTopigsSesameService
	{
		
		public IExportTopigsSesameService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : 
				base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{
		}
		
		public virtual void ExportDataTask(System.Guid taskId, System.Guid taskQueueId, bool isTestEnvironment)
		{
            this.BeforeCall("ExportDataTask");
            try
            {
                try
                {
                    this.InnerInterface.ExportDataTask(taskId, taskQueueId, isTestEnvironment);
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    this.OnFaultException(ex);
                    throw;
                }
                catch (System.Exception ex)
                {
                    // Up to two calls to the inner ExportDataTask can happen, and OnExceptionCall
                    // alone decides whether the second one is made.
                    if (this.OnExceptionCall(ex))
                    {
                        try
                        {
                            this.InnerInterface.ExportDataTask(taskId, taskQueueId, isTestEnvironment);
                            return;
                        }
                        catch (System.Exception ex1)
                        {
                            // The exception from the retry replaces the original one; on this path
                            // the first exception is never rethrown.
                            this.OnExceptionSecondCall(ex1);
                            throw;
                        }
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            finally
            {
                this.AfterCall("ExportDataTask");
            }
		}
	}
}
