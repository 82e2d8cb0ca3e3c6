namespace Lanlavik.Progiciel.MailerService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="wsMailer", ConfigurationName="MailerService.wsMailerSoap")]
    public interface wsMailerSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="wsMailer/EmailEnvoyer", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        EmailEnvoyerResponse EmailEnvoyer(EmailEnvoyerRequest request);
    }
}
