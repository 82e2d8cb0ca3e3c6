/*
 * Reacts to service provider management events. Only OnExceptionCall does anything: it passes the
 * exception to WindowsServicesRestarerHelper together with the current application. The
 * configuration-loading event and UnhandledServiceException are accepted and ignored.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.Progiciel.Windows.Deployment
{
	internal class UIDeploymentProviderManagementHandler : IServiceProviderManagementInternalEvents
	{
		#region IServiceProviderManagementEvents members
		public void ClientConfigurationConfigLoading(IEnumerable<DeploymentGroupConfig> deploymentGroupConfiguration)
		{

		}

		public void OnExceptionCall(Exception ex)
		{
			WindowsServicesRestarerHelper.TryHandleServiceException(ex, Lanlavik.Progiciel.Windows.Application.Current);
		}

		public void UnhandledServiceException(UnhandledServiceException ex)
		{
		}
		#endregion
	}
}
