/*
 * Client-side forwarder for the boar AI export streaming contract. Its single operation, LoadData,
 * is wrapped in the same BeforeCall and AfterCall bracket and the same one-retry rule used by the
 * other ServiceProxyBase proxies.
 */
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Porc.Core.Common.ExportDatas;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
	public class IExportBoarAIServiceStreaming_Proxy : ServiceProxyBase<IExportBoarAIServiceStreaming>, IExportBoarAIServiceStreaming
	{
		public IExportBoarAIServiceStreaming_Proxy(String endpointConfigurationName, String wcfFileConfig, ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }

		public virtual Lanlavik.Porc.Core.Common.ExportDatas.ExportDataLoadResponse LoadData(Lanlavik.Porc.Core.Breeding.Boars.Exports.ExportBoarAILoadStreamingParameter parameter)
		{
			BeforeCall("LoadData");
			try
			{
				return InnerInterface.LoadData(parameter);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch(Exception e)
			{
				// If OnExceptionCall returns true, a non-fault exception leads to one retry that
				// passes the same parameter object again. A second failure is sent to
				// OnExceptionSecondCall and then rethrown.
				if (OnExceptionCall(e)) 
				{
					try { return InnerInterface.LoadData(parameter); }
					catch(Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				else
					throw;
			}
			finally { AfterCall("LoadData"); }
		}
	}
}
