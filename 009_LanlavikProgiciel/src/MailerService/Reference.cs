namespace Lanlavik.Progiciel.MailerService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EmailEnvoyer", WrapperNamespace="wsMailer", IsWrapped=true)]
    public class EmailEnvoyerRequest {
        /// <remarks/>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="wsMailer")]
        public Lanlavik.Progiciel.MailerService.AuthHeader AuthHeader;
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="wsMailer", Order=0)]
        public cMailParam leMail;
        public EmailEnvoyerRequest() {
        }
        public EmailEnvoyerRequest(Lanlavik.Progiciel.MailerService.AuthHeader AuthHeader, cMailParam leMail) {
            this.AuthHeader = AuthHeader;
            this.leMail = leMail;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EmailEnvoyerResponse", WrapperNamespace="wsMailer", IsWrapped=true)]
    public class EmailEnvoyerResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="wsMailer", Order=0)]
        public bool EmailEnvoyerResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="wsMailer", Order=1)]
        public string sErr;

        public EmailEnvoyerResponse() {
        }

        public EmailEnvoyerResponse(bool EmailEnvoyerResult, string sErr) {
            this.EmailEnvoyerResult = EmailEnvoyerResult;
            this.sErr = sErr;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class wsMailerSoapClient : System.ServiceModel.ClientBase<Lanlavik.Progiciel.MailerService.wsMailerSoap>, Lanlavik.Progiciel.MailerService.wsMailerSoap {
        
        public wsMailerSoapClient() {
        }
        
        public wsMailerSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public wsMailerSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public wsMailerSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public wsMailerSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Progiciel.MailerService.EmailEnvoyerResponse Lanlavik.Progiciel.MailerService.wsMailerSoap.EmailEnvoyer(Lanlavik.Progiciel.MailerService.EmailEnvoyerRequest request) {
            return base.Channel.EmailEnvoyer(request);
        }
        
        public bool EmailEnvoyer(Lanlavik.Progiciel.MailerService.AuthHeader AuthHeader, cMailParam leMail, out string sErr) {
            Lanlavik.Progiciel.MailerService.EmailEnvoyerRequest inValue = new Lanlavik.Progiciel.MailerService.EmailEnvoyerRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.leMail = leMail;
            Lanlavik.Progiciel.MailerService.EmailEnvoyerResponse retVal = ((Lanlavik.Progiciel.MailerService.wsMailerSoap)(this)).EmailEnvoyer(inValue);
            sErr = retVal.sErr;
            return retVal.EmailEnvoyerResult;
        }
    }
}
