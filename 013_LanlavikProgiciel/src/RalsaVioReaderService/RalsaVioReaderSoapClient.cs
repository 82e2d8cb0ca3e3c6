#pragma warning disable 1591

namespace Lanlavik.Progiciel.RalsaVioReaderService
{

    /// <summary>
    /// Client de service
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RalsaVioReaderSoapClient : System.ServiceModel.ClientBase<RalsaVioReaderSoap>, RalsaVioReaderSoap
    {

        /// <summary>
        /// Constructeur
        /// </summary>
        public RalsaVioReaderSoapClient()
        {
        }

        /// <summary>
        /// Constructeur, à partir d'un nom de configuration
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration</param>
        public RalsaVioReaderSoapClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        /// <summary>
        /// Constructeur, à partir d'un nom de configuration et d'une adresse
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration</param>
        /// <param name="remoteAddress">Adresse du service</param>
        public RalsaVioReaderSoapClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Constructeur, à partir d'un nom de configuration et d'un EndPointAddress
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration</param>
        /// <param name="remoteAddress">EndPointAddress du service</param>
        public RalsaVioReaderSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Constructeur, à partir d'un binding et d'un EndPointAddress
        /// </summary>
        public RalsaVioReaderSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// GetMessages
        /// </summary>
        /// <param name="request">Parametres de la méthode</param>
        /// <returns>Objet de retour de la méthode</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMessagesResponse RalsaVioReaderSoap.GetMessages(GetMessagesRequest request)
        {
            return base.Channel.GetMessages(request);
        }

        /// <summary>
        /// GetMessages
        /// </summary>
        public EAMessageCI[] GetMessages(string requesterApplicationInfos, FrameworkInfos requesterFrameworkInfos, string AdrIp)
        {
            GetMessagesRequest inValue = new GetMessagesRequest();
            inValue.Body = new GetMessagesRequestBody();
            inValue.Body.requesterApplicationInfos = requesterApplicationInfos;
            inValue.Body.requesterFrameworkInfos = requesterFrameworkInfos;
            inValue.Body.AdrIp = AdrIp;
            GetMessagesResponse retVal = ((RalsaVioReaderSoap)(this)).GetMessages(inValue);
            return retVal.Body.GetMessagesResult;
        }

        /// <summary>
        /// GetMessagesAsync
        /// </summary>
        /// <param name="request">Parametres de la méthode</param>
        /// <returns>Objet de retour de la méthode</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetMessagesResponse> RalsaVioReaderSoap.GetMessagesAsync(GetMessagesRequest request)
        {
            return base.Channel.GetMessagesAsync(request);
        }

        /// <summary>
        /// GetMessagesAsync
        /// </summary>
        public System.Threading.Tasks.Task<GetMessagesResponse> GetMessagesAsync(string requesterApplicationInfos, FrameworkInfos requesterFrameworkInfos, string AdrIp)
        {
            GetMessagesRequest inValue = new GetMessagesRequest();
            inValue.Body = new GetMessagesRequestBody();
            inValue.Body.requesterApplicationInfos = requesterApplicationInfos;
            inValue.Body.requesterFrameworkInfos = requesterFrameworkInfos;
            inValue.Body.AdrIp = AdrIp;
            return ((RalsaVioReaderSoap)(this)).GetMessagesAsync(inValue);
        }

        /// <summary>
        /// VerifyUser
        /// </summary>
        /// <param name="request">Parametres de la méthode</param>
        /// <returns>Objet de retour de la méthode</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VerifyUserResponse RalsaVioReaderSoap.VerifyUser(VerifyUserRequest request)
        {
            return base.Channel.VerifyUser(request);
        }

        /// <summary>
        /// VerifyUser
        /// </summary>
        public bool VerifyUser(string codeGisa, int productId, out bool zoneRouge, out UserState state, out string errorCode)
        {
            VerifyUserRequest inValue = new VerifyUserRequest();
            inValue.Body = new VerifyUserRequestBody();
            inValue.Body.codeGisa = codeGisa;
            inValue.Body.productId = productId;
            VerifyUserResponse retVal = ((RalsaVioReaderSoap)(this)).VerifyUser(inValue);
            zoneRouge = retVal.Body.zoneRouge;
            state = retVal.Body.state;
            errorCode = retVal.Body.errorCode;
            return retVal.Body.VerifyUserResult;
        }

        /// <summary>
        /// VerifyUserAsync
        /// </summary>
        /// <param name="request">Parametres de la méthode</param>
        /// <returns>Objet de retour de la méthode</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VerifyUserResponse> RalsaVioReaderSoap.VerifyUserAsync(VerifyUserRequest request)
        {
            return base.Channel.VerifyUserAsync(request);
        }

        /// <summary>
        /// VerifyUserAsync
        /// </summary>
        public System.Threading.Tasks.Task<VerifyUserResponse> VerifyUserAsync(string codeGisa, int productId)
        {
            VerifyUserRequest inValue = new VerifyUserRequest();
            inValue.Body = new VerifyUserRequestBody();
            inValue.Body.codeGisa = codeGisa;
            inValue.Body.productId = productId;
            return ((RalsaVioReaderSoap)(this)).VerifyUserAsync(inValue);
        }

        /// <summary>
        /// VerifyUserProtection2013
        /// </summary>
        /// <param name="request">Parametres de la méthode</param>
        /// <returns>Objet de retour de la méthode</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VerifyUserProtection2013Response RalsaVioReaderSoap.VerifyUserProtection2013(VerifyUserProtection2013Request request)
        {
            return base.Channel.VerifyUserProtection2013(request);
        }

        /// <summary>
        /// VerifyUserProtection2013
        /// </summary>
        public bool VerifyUserProtection2013(string clientId, string applicationName, out bool zoneRouge, out UserState state, out string errorCode)
        {
            VerifyUserProtection2013Request inValue = new VerifyUserProtection2013Request();
            inValue.Body = new VerifyUserProtection2013RequestBody();
            inValue.Body.clientId = clientId;
            inValue.Body.applicationName = applicationName;
            VerifyUserProtection2013Response retVal = ((RalsaVioReaderSoap)(this)).VerifyUserProtection2013(inValue);
            zoneRouge = retVal.Body.zoneRouge;
            state = retVal.Body.state;
            errorCode = retVal.Body.errorCode;
            return retVal.Body.VerifyUserProtection2013Result;
        }

        /// <summary>
        /// VerifyUserProtection2013Async
        /// </summary>
        /// <param name="request">Parametres de la méthode</param>
        /// <returns>Objet de retour de la méthode</returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VerifyUserProtection2013Response> RalsaVioReaderSoap.VerifyUserProtection2013Async(VerifyUserProtection2013Request request)
        {
            return base.Channel.VerifyUserProtection2013Async(request);
        }

        /// <summary>
        /// VerifyUserProtection2013Async
        /// </summary>
        public System.Threading.Tasks.Task<VerifyUserProtection2013Response> VerifyUserProtection2013Async(string clientId, string applicationName)
        {
            VerifyUserProtection2013Request inValue = new VerifyUserProtection2013Request();
            inValue.Body = new VerifyUserProtection2013RequestBody();
            inValue.Body.clientId = clientId;
            inValue.Body.applicationName = applicationName;
            return ((RalsaVioReaderSoap)(this)).VerifyUserProtection2013Async(inValue);
        }
    }
}
#pragma warning restore 1591
