using Lanlavik.ServiceModel.Activation;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.Threading;

namespace Lanlavik.ServiceModel.Configuration.Internal
{
    /// <summary>
    /// Interface entre les instances services et le serveur applicatif
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ApplicationHost
    {
        private readonly string _serviceManagerEndPointName = string.Empty;
        private readonly string _wcfConfigFilePath = string.Empty;
        /// <summary>
        /// Communication avec le ServiceManager
        /// </summary>
        private IServiceManager _serviceManager;

        /// <summary>
        /// Fournisseur de service
        /// </summary>
        private readonly ServiceProvider _serviceProvider;
        /// <summary>
        /// Compteur d'essai de connexion à une host
        /// </summary>
        private int _nbTryActivateManager;
        /// <summary>
        /// With a 5 s wait, 6 retries give about 30 s before the error is raised.
        /// </summary>
        private readonly int _maxRetryActivateManager = 6;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="serviceManagerEndPointName">Endpoint de communication</param>
        /// <param name="wcfConfigFilePath">Fichier de Conf WCF</param>
        /// <param name="serviceProvider">Fournisseur de service</param>
        internal ApplicationHost(string serviceManagerEndPointName, string wcfConfigFilePath, ServiceProvider serviceProvider)
        {
            _serviceManagerEndPointName = serviceManagerEndPointName;
            _wcfConfigFilePath = wcfConfigFilePath;
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Récupère l'adresse réseaux à partir du ep name
        /// Ouvre le channel
        /// Envoi au serveur l'order de lancement du service
        /// </summary>
        /// <param name="address">adresse réseau du service</param>
        /// <param name="serviceProxyBase">Service</param>
        internal void ActivateService(string address, IServiceProxyBase serviceProxyBase)
        {
            // The manager channel is created lazily and again after a failed call.
            if (_serviceManager == null)
                CreateManager();

            serviceProxyBase.ApplicationHost = this;
            try
            {
                _serviceManager.OpenService(address);
            }
            catch (EndpointNotFoundException endPointNotFoundException)
            {
                // Dropped so the next call builds a fresh channel.
                _serviceManager = null;

                // En mode debug on retente de joindre la host pendant 30s, 
                // le temps pour l'utilsateur de redémarrer l'application hote si différente de l'hote IGS
                if (ServiceParametersBase.Parameters.IsDebugMode && _nbTryActivateManager < _maxRetryActivateManager)
                {
                    Thread.Sleep(5000);
                    _nbTryActivateManager++;
                    // Each retry recurses; the counter is reset only after the whole chain
                    // succeeds or throws.
                    this.ActivateService(address, serviceProxyBase);
                }
                else
                {
                    ThrowEndPointException(endPointNotFoundException, address);
                }
            }
            // Reached on success, and also after a successful retry, so the next activation gets a
            // full set of retries.
            _nbTryActivateManager = 0;
        }

        /// <summary>
        /// Cast une erreur en système d'erreur ZALNETRO
        /// </summary>
        /// <param name="e">Cause</param>
        /// <param name="address">Adresse lors de l'erreur</param>
        private static void ThrowEndPointException(EndpointNotFoundException e, string address)
        {
            Diagnostics.Trace.Write(e, Diagnostics.TraceLevel.Error);
            Diagnostics.Trace.Write(FrameworkResources.Instance.GetString("Errors.EndpointNotFoundException", address), Diagnostics.TraceLevel.Error);
            // The address scheme picks the message; anything that is neither tcp nor http is
            // reported as a named-pipe error.
            switch (Description.Communication.SchemeToProtocol(StringHelper.ExtractWord(1, address, ":")))
            {
                case Description.Protocol.NetTcp:
                    throw new Exception(FrameworkResources.Instance.GetString("Errors.NetTcpEndPointError"), e);
                case Description.Protocol.Http:
                    throw new Exception(FrameworkResources.Instance.GetString("Errors.HttpEndPointError"), e);
                default:
                    throw new Exception(FrameworkResources.Instance.GetString("Errors.NetPipeEndPointError"), e);
            }
        }

        /// <summary>
        /// Créé la communication avec ServiceManager 
        /// </summary>
        private void CreateManager()
        {
            var customChannelFactory = new CustomChannelFactory<IServiceManager>(_serviceManagerEndPointName, _wcfConfigFilePath, _serviceProvider);
            _serviceManager = customChannelFactory.CreateChannel();
        }

        /// <summary>
        /// Ferme la communcation avec le ServiceManager (si besoin)
        /// </summary>
        internal void CloseManager()
        {
            if (_serviceManager != null)
            {
                ((ICommunicationObject)_serviceManager).Close();
                _serviceManager = null;
            }
        }

        /// <summary>
        /// Ferme le service
        /// </summary>
        /// <param name="address">Addresse du service</param>
        internal void CloseService(string address)
        {
            _serviceManager.CloseService(address);
        }


        /// <summary>
        /// Active le service en fonction de son état et ouvre une communication
        /// </summary>
        /// <param name="address">l'adresse du service</param>
        internal void CheckService(string address)
        {
            // Called with no manager created yet, this cast gives null and the catch block would
            // fail on it.
            var communicationObject = (ICommunicationObject)_serviceManager;
            try
            {
                OpenServiceIfClosed(address);
            }
            catch (Exception)
            {
                // A faulted channel cannot be closed cleanly and must be aborted instead.
                if (communicationObject.State != CommunicationState.Faulted)
                {
                    communicationObject.Close();
                }
                else
                {
                    communicationObject.Abort();
                }

                // Retries once on a new channel; only EndpointNotFoundException is translated, and
                // other errors pass through unchanged.
                CreateManager();

                try
                {
                    OpenServiceIfClosed(address);
                }
                catch (EndpointNotFoundException ex)
                {
                    ThrowEndPointException(ex, address);
                }
            }
        }

        /// <summary>
        /// Ouvre le service s'il est fermé
        /// </summary>
        /// <param name="address">Adresse du service</param>
        private void OpenServiceIfClosed(string address)
        {
            // Asks the manager first so a service that is already open is not opened twice.
            if (!_serviceManager.IsOpenService(address))
            {
                _serviceManager.OpenService(address);
            }
        }

        #region Dispose 
        /// <summary>
        /// Closes the manager channel; the class declares no finalizer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Reset
        /// </summary>
        /// <param name="disposing">Si true, clean des objets managés</param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseManager();
            }
        }
        #endregion
    }
}
