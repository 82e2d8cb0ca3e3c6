/*
 * Starts and stops Windows services by name through a local maintenance endpoint. Each call first
 * tries the UpdaterAPI named pipe and falls back to the LocalMaintenance pipe only when the first
 * one is not listening. Both go through a WCF channel whose message encoder is wrapped with
 * Deflate compression.
 */
extern alias stubs;
using stubs::Lanlavik.MaintenanceService;
using stubs::Lanlavik.MaintenanceService.CopiedServiceModel;
using System.Net.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.MaintenanceService
{
    /// <summary>
    /// Classe utilitaire pour démarrer et arrêter des services Windows via le service de maintenance local.
    /// </summary>
    public static class ServiceControllerHelper
    {
        /// <summary>
        /// A new proxy is built on every call. Only EndpointNotFoundException triggers the second
        /// address; any other failure, or a failure on the fallback, reaches the caller.
        /// </summary>
        public static void StartService(string name)
        {
            try
            {
                // Primary endpoint. If nothing listens on this pipe, the fallback below is tried
                // with the same service name.
                var proxy = CreateProxy("net.pipe://LOCALHOST/IS-US/UpdaterAPI/Lanlavik.MaintenanceService.IWindowsServicesControllerServiceV1.svc");
                proxy.StartService(name);
            }
            catch (EndpointNotFoundException)
            {
                var proxy = CreateProxy("net.pipe://localhost/IS-MS/LocalMaintenance/Lanlavik.MaintenanceService.IWindowsServicesControllerServiceV1.svc");
                proxy.StartService(name);
            }
        }

        /// <summary>
        /// Same two-step endpoint order as StartService, sending the stop request instead.
        /// </summary>
        public static void StopService(string name)
        {
            try
            {
                var proxy = CreateProxy("net.pipe://LOCALHOST/IS-US/UpdaterAPI/Lanlavik.MaintenanceService.IWindowsServicesControllerServiceV1.svc");
                proxy.StopService(name);
            }
            catch (EndpointNotFoundException)
            {
                var proxy = CreateProxy("net.pipe://localhost/IS-MS/LocalMaintenance/Lanlavik.MaintenanceService.IWindowsServicesControllerServiceV1.svc");
                proxy.StopService(name);
            }
        }

        /// <summary>
        /// Builds a named-pipe binding and wraps its message encoder so that requests and replies
        /// are Deflate-compressed, then creates a typed channel to the given address.
        /// </summary>
        private static IWindowsServicesControllerServiceV1 CreateProxy(string pipeName)
        {
            // Transport security mode is None and no protection level is applied to the pipe
            // traffic.
            var binding = new CustomBinding(new NetNamedPipeBinding { Security = { Transport = { ProtectionLevel = ProtectionLevel.None }, Mode = NetNamedPipeSecurityMode.None } });
            // Walks the elements from the end and replaces only the first message encoding element
            // found. The transport element stays last, which WCF requires.
            for (int i = binding.Elements.Count - 1; i >= 0; i--)
            {
                System.ServiceModel.Channels.BindingElement element = binding.Elements[i];
                System.ServiceModel.Channels.MessageEncodingBindingElement encodingBindingElement = element as System.ServiceModel.Channels.MessageEncodingBindingElement;
                if (encodingBindingElement != null)
                {
                    var compressionType = CompressionType.Deflate;
                    element = new CompressMessageEncodingBindingElement(encodingBindingElement, compressionType);
                    binding.Elements[i] = element;
                    break;
                }
            }
            ChannelFactory<IWindowsServicesControllerServiceV1> cf = new ChannelFactory<IWindowsServicesControllerServiceV1>(
                            binding,
                            new EndpointAddress(pipeName)
                        );
            // The returned proxy is the channel itself; its contract calls go straight to the
            // endpoint address given above.
            var connection = cf.CreateChannel();
            return connection;
        }
    }
}
