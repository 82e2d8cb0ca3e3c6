/*
 * Forwards the single LoadData operation of IExportGeneticServiceStreaming to InnerInterface from
 * ServiceProxyBase. It uses the shared wrapper: BeforeCall and AfterCall around the call, a
 * FaultException reported and rethrown, and other exceptions retried once only when
 * OnExceptionCall returns true.
 */
using System;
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
    public class IExportGeneticServiceStreaming_Proxy : ServiceProxyBase<IExportGeneticServiceStreaming>, IExportGeneticServiceStreaming
    {
        #region partial
        public IExportGeneticServiceStreaming_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) :
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion partial

		#region public virtual Lanlavik.Porc.Core.Common.ExportDatas.ExportDataLoadResponse LoadData(ExportGeneticLoadStreamingParameter parameter)
		public virtual Lanlavik.Porc.Core.Common.ExportDatas.ExportDataLoadResponse LoadData(ExportGeneticLoadStreamingParameter parameter)
		{
			BeforeCall("LoadData");
			try
			{
				return InnerInterface.LoadData(parameter);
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
						// The retry reuses the same parameter object.
						return InnerInterface.LoadData(parameter);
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
				// AfterCall runs as soon as InnerInterface.LoadData returns, before the caller has
				// used the returned ExportDataLoadResponse in any way.
				AfterCall("LoadData");
			}
		}
		#endregion
    }
    #endregion partial
}
